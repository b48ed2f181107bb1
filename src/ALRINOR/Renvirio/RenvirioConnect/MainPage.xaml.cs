/*
 * Runs the main screen: it builds its layout, binds a new main view model and prepares toolbar
 * items. Each time it appears, it picks which items show. The widget handler broadcasts a request
 * for the widget to be shown.
 */
using System;
using ALRINOR.Renvirio.XForms.Interfaces;
using ALRINOR.Renvirio.SpatialReferences;
using Xamarin.Forms;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.UIControls;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    public partial class MainPage : ContentPageWithToolbar
    {
        public MainPage()
        {
            InitializeComponent();
            
            this.BindingContext = new MainViewModel();
            this.PrepareViewToolbarItems();
        }

        #region ContentPage overrides

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            // Runs on every appearance, so the item set is applied again when returning from
            // another screen; only UWP gets the widget item.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.UWP)
            {
                this.ShowItems(new string[] { "settings", "widget" });
            }
            else
            {
                this.ShowItems(new string[] { "settings" });
            }
        }
        #endregion


        #region ContentPageWtihToolbar overides
        protected override void ViewModelPropertyChanged(string name)
        {
        }
        #endregion

        private void showWidgetCommand(object sender, EventArgs e)
        {
            // Sends no payload, so subscribers must listen for this exact message name with
            // MainPage as the sender type.
            MessagingCenter.Send<MainPage>(this, "ShowWidget");
        }
    }
}
