/*
 * Declares the delegate types for adding licenses: a start signal, progress through an
 * IProgressTransaction, and a finish that hands over a sequence of ILicenseAddInfo results.
 */
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class LicenseFileControllerEvents
    {
        #region Delegates

        public delegate void OnLicenseAddFinishedEventHandler(System.Collections.Generic.IEnumerable<ILicenseAddInfo> licenseInfo);

        public delegate void OnLicenseAddProgressEventHandler(ALRINOR.SystemUtilities.IProgressTransaction progress);

        public delegate void OnLicenseAddStartedEventHandler();

        #endregion
    }
}
