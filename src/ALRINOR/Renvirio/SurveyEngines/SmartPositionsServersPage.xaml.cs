/*
 * Servers page that creates its own view model and keeps the toolbar in step with it. The Add item
 * is requested while no multi-selection is active, and Clear and Delete are requested once the
 * view model reports SelectionStarted as true. When the page disappears, it tells the view model
 * that it is closing.
 */
using ALRINOR.Renvirio.XForms;
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmartPositionsServersPage : ContentPageWithToolbar
    {
        public SmartPositionsServersPage()
        {
            InitializeComponent();

            BindingContext = new SmartPositionsServersViewModel();

            // The toolbar items declared in the markup exist only after InitializeComponent, so
            // PrepareViewToolbarItems has to run after it.
            PrepareViewToolbarItems();
        }

        #region Overrides of Page
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ShowItems("Add");
        }

        protected override void ViewModelPropertyChanged(string name)
        {
            if (name == "SelectionStarted")
            {
                if ((m_Inpc as SmartPositionsServersViewModel).SelectionStarted)
                {
                    ShowItems("Clear", "Delete");
                }
                else
                {
                    ShowItems("Add");
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            (BindingContext as SmartPositionsServersViewModel).OnViewClosing();
        }
        #endregion
    }
}
