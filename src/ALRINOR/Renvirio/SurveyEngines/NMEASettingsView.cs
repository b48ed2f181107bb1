/*
 * Hosts the NMEA settings screen on its own layout and passes each resume on to its view model.
 */
using Android.App;
using Android.Net.Wifi;
using Android.OS;
using ALRINOR.Renvirio.Framework;
using System.Net.Http;

namespace ALRINOR.Renvirio.SurveyEngines
{
	[Activity(Icon = "@drawable/settings")]
	public class NMEASettingsView : RenvirioActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			this.Title = Strings.NMEASettingTitle;
			SetContentView(Resource.Layout.nmea_settings_view);
		}

		protected override void OnResume()
		{
			base.OnResume();
			var nmeaSettingsViewModel = ViewModel as NMEASettingsViewModel;
			// Nothing is forwarded when the bound view model is missing or of another type.
			nmeaSettingsViewModel?.OnResume();
		}
	}
}
