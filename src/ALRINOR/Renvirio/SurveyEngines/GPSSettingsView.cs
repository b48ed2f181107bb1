/*
 * Hosts the GPS settings screen on the shared generic settings layout and passes each resume on to
 * its view model.
 */
using Android.App;
using Android.OS;
using ALRINOR.Renvirio.Framework;


namespace ALRINOR.Renvirio.SurveyEngines
{
    [Activity(Icon = "@drawable/settings")]
    public class GPSSettingsView : RenvirioActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.Title = Strings.SetGPSTitle;
            SetContentView(Resource.Layout.generic_settings_view);
        }

        protected override void OnResume()
        {
            base.OnResume();
            var gpsSettingsViewModel = ViewModel as GPSSettingsViewModel;
            // The conditional call skips the forward when no view model is bound or it is of
            // another type.
            gpsSettingsViewModel?.OnResume();
        }
    }
}
