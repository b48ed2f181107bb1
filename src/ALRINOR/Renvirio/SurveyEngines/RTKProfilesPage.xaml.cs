/*
 * RTK profile page with the same Add, Clear and Delete toolbar switching as the servers page,
 * driven by the view model's SelectionStarted. On a SmartNet rover device both overrides return
 * before any ShowItems call, so the toolbar keeps what PrepareViewToolbarItems set.
 */
using ALRINOR.Renvirio.XForms;
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;
namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class RTKProfilesPage : ContentPageWithToolbar
    {
        private RTKProfilesViewModel ViewModel
        {
            get
            {
                return m_Inpc as RTKProfilesViewModel;
            }
        }

		public RTKProfilesPage ()
		{
			InitializeComponent ();

            BindingContext = new RTKProfilesViewModel();

            PrepareViewToolbarItems();
		}

        #region Overrides of Page

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The rover check runs on every appearance, so the Add item is requested only on
            // devices that are not SmartNet rovers.
            if (DependencyService.Get<ISystemInfo>().IsSmartNetRover())
            {
                return;
            }
            ShowItems("Add");
        }

        protected override void ViewModelPropertyChanged(string name)
        {
            // The same rover check guards selection changes, so starting a selection on a rover
            // never brings up Clear and Delete.
            if (DependencyService.Get<ISystemInfo>().IsSmartNetRover())
            {
                return;
            }
            if (name == "SelectionStarted")
            {
                if (ViewModel.SelectionStarted)
                {
                    ShowItems("Clear", "Delete");
                }
                else
                {
                    ShowItems("Add");
                }
            }
        }
        #endregion
    }
}
