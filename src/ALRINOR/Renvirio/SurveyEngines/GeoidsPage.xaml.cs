/*
 * Controls which toolbar commands the geoid list page shows. Once a view model arrives as the
 * binding context, the page stores it and shows Add, then switches between Add and Clear/Delete as
 * selection mode starts and ends. On a SmartNet rover, ShowItems is never called.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.SurveyDevices;
using ALRINOR.Renvirio.XForms;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeoidsPage : ContentPageWithToolbar
    {
        GeoidsViewModel ViewModel { get { return m_Inpc as GeoidsViewModel; } }

        public GeoidsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // The body is queued on the main thread, so the base call, the stored view model and
            // the toolbar setup all happen after this method returns.
            Xamarin.Forms.Device.BeginInvokeOnMainThread( () =>
            {
                base.OnBindingContextChanged();
                m_Inpc = (GeoidsViewModel)BindingContext;
                PrepareViewToolbarItems();

                if (DependencyService.Get<ISystemInfo>().IsSmartNetRover())
                    return;

                ShowItems("Add");   
                            
            });

        }

        protected override void ViewModelPropertyChanged(string name)
        {
            if (DependencyService.Get<ISystemInfo>().IsSmartNetRover())
                return;

            // Only this property changes the toolbar, and each change resets the set of visible
            // items.
            if (name == "SelectionStarted")
            {
                if (ViewModel.SelectionStarted)
                    ShowItems("Clear", "Delete");
                else
                    ShowItems("Add");

            }
        }
    }
}
