/*
 * Shows the device capabilities screen, with its title taken from the localized Strings.Output
 * text, and inflates the capabilities layout after the base setup.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;
using log4net;
using System.Reflection;

namespace ALRINOR.Renvirio.Measuring
{
    [Activity(Icon = "@drawable/settings")]
    public class MeasuringDeviceCapabilitiesView : RenvirioActivity
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Title = Strings.Output;
            SetContentView(ALRINOR.Renvirio.SurveyEngines.Resource.Layout.measurement_device_capabilities);
        }
    }
}
