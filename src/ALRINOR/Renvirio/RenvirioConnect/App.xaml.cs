/*
 * Sets up the app: registers the default image and static string providers, shows a new main
 * screen inside a navigation stack, and gives that stack's navigation to the shared navigation
 * service.
 */
using System;
using Xamarin.Forms;
using ALRINOR.Renvirio.XForms.Interfaces;
using ALRINOR.Renvirio.XForms.Services;
using ALRINOR.Renvirio.UIControls;
  
namespace ALRINOR.Renvirio.RenvirioConnect
{
    public partial class App : global::Xamarin.Forms.Application
    {
        private ILocationManager m_service = DependencyService.Get<ILocationManager>();
        /// <summary>
        /// Field initializers run before the constructor body, so both services are resolved before
        /// the providers below are registered.
        /// </summary>
        private ALRINOR.Renvirio.Framework.IRenvirioNavigation navService = DependencyService.Get<ALRINOR.Renvirio.Framework.IRenvirioNavigation>();
              
        public App()
        {

            try
            {
                DependencyService.Register<DefaultImageSourceProvider>();
                DependencyService.Register<StaticStringValueProvider>();
                InitializeComponent();
                MainPage = new NavigationPage(new MainPage());
                // Must follow the MainPage assignment, because the navigation object exists only
                // once the NavigationPage is set.
                navService.NavigationInstance = MainPage.Navigation;

            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(typeof(App)).Error("App startup failed", ex);
            }
        }

   
        protected override void OnStart()
        {

        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {

        }
    }
}
