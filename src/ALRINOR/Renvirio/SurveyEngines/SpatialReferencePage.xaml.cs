/*
 * Builds a XAML page that, only for the RenvirioField product, binds a new
 * SpatialReferenceViewModel and hides the button grid; for any other product, or when no
 * application service resolves, the page stays unbound.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpatialReferencePage : ContentPage
    {
        private IRenvirioApplication RenvirioApp = DependencyService.Get<IRenvirioApplication>();

        public SpatialReferencePage()
        {
            // Setup failures are logged rather than rethrown, so the page is still constructed.
            try
            {
                InitializeComponent();

                if (RenvirioApp != null && RenvirioApp.Product == ProductType.RenvirioField)
                {
                    BindingContext = new SpatialReferenceViewModel();
                    ButtonHolderGrid.IsVisible = false;
                }
            }
            catch (Exception ex) { log4net.LogManager.GetLogger(typeof(SpatialReferencePage)).Error(ex); }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
