/*
 * Declares an abstract holder for a delegate that reports, as a single flag, whether limits are
 * exceeded.
 */
using ALRINOR.Renvirio.Devices;
using log4net;
using System.Timers;
using Xamarin.Forms;

namespace ALRINOR.Renvirio
{
    #region ===§§ EVENT ARGUMENTS ===§§===

    internal abstract class QualityGatesInspectorEvents
    {
        protected QualityGatesInspectorEvents()
        {
        }

        public delegate void OnLimitsExceededStateMessageEventHandler(bool bLimitsExceeded);
    }

    #endregion ===§§ EVENT ARGUMENTS ===§§===
}
