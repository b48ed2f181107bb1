/*
 * Code-behind for the transformation list page: it keeps the bound view model in the inherited
 * m_Inpc field and picks the toolbar entries to show with ShowItems. The binding-context change
 * stores the view model and calls PrepareViewToolbarItems first. SelectionStarted changes then
 * swap between Add and Clear plus Delete.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DatumTransformationSelectionPage : ContentPageWithToolbar
    {
        #region Ctor

        private DatumTransformationSelectionViewModel ViewModel
        {
            // Yields null until OnBindingContextChanged has stored a view model of this type.
            get { return m_Inpc as DatumTransformationSelectionViewModel; }
        }

        public DatumTransformationSelectionPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Public API

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var sys = DependencyService.Get<ISystemInfo>();
            if (sys.IsSmartNetRover()) //When using a SmartNet rover hide edit mode options
                return;
            // Shows the Add entry again each time the page appears.
            ShowItems("Add");
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The direct cast throws if the context is another type; a null context is stored as
            // null.
            m_Inpc = (DatumTransformationSelectionViewModel)BindingContext;
            PrepareViewToolbarItems();

            var sys = DependencyService.Get<ISystemInfo>();
            if (sys.IsSmartNetRover()) //When using a SmartNet rover hide edit mode options
                return;
            ShowItems("Add");
        }

        #endregion


        #region Viewmodel

        protected override void ViewModelPropertyChanged(string name)
        {
            var sys = DependencyService.Get<ISystemInfo>();
            if (sys.IsSmartNetRover()) //When using a SmartNet rover hide edit mode options
                return;
            
            // Only SelectionStarted changes the toolbar; other property names are ignored.
            if (name == "SelectionStarted")
            {
                if (ViewModel.SelectionStarted)
                    ShowItems("Clear", "Delete");
                else
                    ShowItems("Add");
            }
        }
        #endregion

    }
}
