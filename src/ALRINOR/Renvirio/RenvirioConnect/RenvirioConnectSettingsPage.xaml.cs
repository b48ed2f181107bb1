/*
 * Builds the settings page with a new RenvirioConnectSettingsViewModel as its binding context, and
 * does nothing when view model properties change.
 */
using ALRINOR.Renvirio.SurveyEngines;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.RenvirioConnect
{
	public partial class RenvirioConnectSettingsPage : ContentPageWithToolbar
	{
		public RenvirioConnectSettingsPage()
		{
			InitializeComponent();
			BindingContext = new RenvirioConnectSettingsViewModel();
		}

        protected override void ViewModelPropertyChanged(string name)
        {
        }
    }
}
