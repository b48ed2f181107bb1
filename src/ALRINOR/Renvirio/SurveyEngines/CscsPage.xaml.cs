/*
 * Drives a list page whose toolbar follows the selection state. When the binding context arrives,
 * the page stores it as its view model and shows only Add. After that, changes to SelectionStarted
 * swap Add for Clear and Delete, and back again.
 */
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CscsPage : ContentPageWithToolbar
    {
        /// <summary>
        /// Yields null until a CscsViewModel is stored in m_Inpc.
        /// </summary>
        private CscsViewModel ViewModel => m_Inpc as CscsViewModel;

        public CscsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    base.OnBindingContextChanged();

                    // This is a direct cast, so a binding context of any other type throws here.
                    m_Inpc = (CscsViewModel)BindingContext;

                    PrepareViewToolbarItems();
                    ShowItems(
                    "Add"
                    );
                });
        }

        protected override void ViewModelPropertyChanged(string name)
        {
            // Other property changes leave the toolbar unchanged.
            if (name == nameof(CscsViewModel.SelectionStarted))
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
    }
}
