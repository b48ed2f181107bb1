/*
 * Page for NTRIP properties that binds a new view model and prepares its toolbar at construction.
 * It shows Add when it appears and switches between Add and Clear/Delete as a selection starts and
 * ends. When the page disappears, it unsubscribes the view model's messenger token.
 */
using ALRINOR.Renvirio.AppCore;
using MvvmCross.Platform;
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class NTRIPPropertiesPage : ContentPageWithToolbar
    {
        private NTRIPPropertiesViewModel ViewModel
        {
            get { return m_Inpc as NTRIPPropertiesViewModel; }
        }
        public NTRIPPropertiesPage()
        {
            InitializeComponent();
            BindingContext = new NTRIPPropertiesViewModel();
            PrepareViewToolbarItems();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ShowItems(new string[] { "Add" });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The token is a static field on the view model, so this check skips the unsubscribe
            // when no subscription was stored.
            if (NTRIPPropertiesViewModel.m_mvxSubToken != null)
            {
                Mvx.Resolve<MvvmCross.Plugins.Messenger.IMvxMessenger>().Unsubscribe<MvxNotificationMessage>(NTRIPPropertiesViewModel.m_mvxSubToken);
            }
        }

        protected override void ViewModelPropertyChanged(string name)
        {
            if (name == "SelectionStarted")
            {
                if (ViewModel.SelectionStarted)
                {
                    ShowItems(new string[] { "Clear", "Delete" });
                }
                else
                {
                    ShowItems(new string[] { "Add" });
                }
            }
        }
    }
}
