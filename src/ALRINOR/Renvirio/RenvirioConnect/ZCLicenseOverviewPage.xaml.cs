/*
 * Shows the licence list page and lets its ZCLicenseOverviewViewModel decide, through
 * AllowBackNavigation, whether the toolbar back button is shown and whether the hardware back
 * press is passed on.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.RenvirioConnect
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZCLicenseOverviewPage : ContentPage
	{
		public ZCLicenseOverviewPage()
		{
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			if (BindingContext != null)
			{
				ZCLicenseOverviewViewModel aViewModel = BindingContext as ZCLicenseOverviewViewModel;
				if (aViewModel != null)
				{
					// The flag is read only when the binding context changes, so later changes to
					// it do not update the button.
					NavigationPage.SetHasBackButton(this, aViewModel.AllowBackNavigation);
				}
			}
		}

		protected override bool OnBackButtonPressed()
		{
			if (BindingContext != null)
			{
				ZCLicenseOverviewViewModel aViewModel = BindingContext as ZCLicenseOverviewViewModel;
				if (aViewModel != null)
				{
					if (aViewModel.AllowBackNavigation)
					{
						return false;
					}
				}
			}

			// Returning true consumes the press, so back is blocked unless the context is that
			// view model and it allows back navigation.
			return true;
		}
	}
}
