/*
 * Binds the antenna settings page to a new settings view model.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class AntennaSettingsPage : ContentPage
	{
		public AntennaSettingsPage ()
		{
			InitializeComponent ();
			BindingContext = new AntennaSettingsViewModel ();
		}
	}
}
