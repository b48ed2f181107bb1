/*
 * Reuses the measuring device search screen as its own antenna activity, with the same layout,
 * title and Bluetooth handling.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.App;

    [Activity(Icon = "@drawable/settings")]
    public class AntennaSearchView : MeasuringDeviceSearchView
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
