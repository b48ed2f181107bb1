/*
 * Activity for the sensor settings screen: after the base setup it sets the localized title and
 * shows the shared generic settings layout.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyEngines;
using Android.App;
using Android.OS;

namespace ALRINOR.Renvirio.Measuring
{
    [Activity(Icon = "@drawable/settings")]
    public class MeasuringDeviceSettingsView : RenvirioActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
			Title = Strings.SensorSettings;
            SetContentView(SurveyEngines.Resource.Layout.generic_settings_view);
        }
    }
}
