/*
 * Position settings page that creates its own view model and prepares the toolbar. It does not
 * react to any view model property change, so its toolbar stays as it was prepared.
 */
using System;
using ALRINOR.Renvirio.XForms;
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class SmartPositionsSettingsPage : ContentPageWithToolbar
    {
        private SmartPositionsSettingsViewModel ViewModel
        {
            get
            {
                return m_Inpc as SmartPositionsSettingsViewModel;
            }
        }

		public SmartPositionsSettingsPage ()
		{
		    try
            {
				InitializeComponent();

                BindingContext = new SmartPositionsSettingsViewModel();

                PrepareViewToolbarItems();
            }
            catch(Exception ex)
            {
                log4net.LogManager.GetLogger(typeof(SmartPositionsSettingsPage)).Error(ex);
            }
		}

        #region Overrides of Page
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// This is left empty, so changes to view model properties never switch toolbar items on
        /// this page.
        /// </summary>
        protected override void ViewModelPropertyChanged(string name)
        {
        }

#endregion
    }
}
