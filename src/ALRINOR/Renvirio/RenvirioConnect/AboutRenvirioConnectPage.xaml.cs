/*
 * Shows app information by loading the page layout and binding it to a new about view model; any
 * exception during setup is caught and logged.
 */
using System;

using Xamarin.Forms;
using ALRINOR.Renvirio.XForms.Interfaces;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    public partial class AboutRenvirioConnectPage : ContentPage
    {
        public AboutRenvirioConnectPage()
        {
            try
            {
                this.InitializeComponent();

                this.BindingContext = new AboutRenvirioConnectViewModel();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(typeof(AboutRenvirioConnectPage)).Error(ex);
            }
        }
    }
}
