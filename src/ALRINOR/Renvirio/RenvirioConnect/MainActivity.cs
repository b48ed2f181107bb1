/*
 * The launcher activity of Renvirio Connect. Before the app is made (a DependencyService lookup
 * that finds nothing keeps that null), it registers the app's own implementations: in MvvmCross's
 * IoC the main thread dispatcher, the messenger, the view model loader, the navigation (as view
 * dispatcher), the views container, the current top activity (which the Mvx dialogs show on),
 * the notification manager and the string provider; in
 * DependencyService the one application object (for IApplication and IRenvirioApplication alike),
 * the navigation, the notification manager, the system info, the coordinate utilities, the geoid
 * and CSCS file manager, the Renvirio utilities, the Mvx extensions, the radio correction devices
 * and their connection and the location switch check (made new on each request; the internet ones
 * are registered by their [assembly: Dependency]), the location manager, the licence manager, the
 * licence file controller, the receiver's auth code controller, the update manager, the settings
 * export and import, the coordinate system import, the antenna search (a new one per fetch), the
 * engine settings, the Bluetooth device search and the antenna file's storage (a new one per fetch).
 * It starts the location service (which starts the
 * survey engine; its coordinate system is WGS 84 until one is chosen), then Forms and the app. The
 * back key goes
 * to the top popup first. The location service's notifications start it by its Android name with the
 * extra "Activity": "SettingsActivity" opens the Settings screen, "AntennaSettingsActivity" the antenna
 * search, on the main screen (at the start, or when the running one is brought to front).
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.XForms.Interfaces;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.XForms.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.Messenger;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    [Activity(Label = "Renvirio Connect", MainLauncher = true, Name = "alrinor.renvirio.zenoconnect.MainActivity", LaunchMode = LaunchMode.SingleTop)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Forms.Init(this, savedInstanceState);
            Rg.Plugins.Popup.Popup.Init(this, savedInstanceState);

            var navigation = new RenvirioNavigation();
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxDelegateMainThreadDispatcher(
                action => Xamarin.Forms.Device.BeginInvokeOnMainThread(action), () => Looper.MyLooper() != null));
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
            Mvx.RegisterSingleton<IMvxViewDispatcher>(navigation);
            Mvx.RegisterSingleton<IMvxViewsContainer>(new MvxViewsContainer());
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidLifetimeMonitor());
            Mvx.RegisterSingleton<INotificationManager>(Framework.NotificationManager.GetInstance());
            Mvx.RegisterSingleton<IStringValueProvider>(new StaticStringValueProvider());

            var surveyEngine = (ISurveyEngine3)ALRINOR.Renvirio.GNSS.GNSSSurveyEngine.GetInstance();
            var app = new RenvirioConnectApp(this, surveyEngine);
            RenvirioApp.Register(app);
            DependencyService.RegisterSingleton<IApplication>(app);
            DependencyService.RegisterSingleton<IRenvirioApplication>(app);
            DependencyService.RegisterSingleton<IRenvirioNavigation>(navigation);
            DependencyService.RegisterSingleton<INotificationManager>(Framework.NotificationManager.GetInstance());
            DependencyService.RegisterSingleton<ISystemInfo>(new SystemInfo());
            DependencyService.RegisterSingleton<ICoordinateUtilities>(new CoordUtil());
            var modelFiles = new ModelFileManager();
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.SurveyEngines.IGeoidFileManager>(modelFiles);
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.SurveyEngines.ICscsFileManager>(modelFiles);
            DependencyService.RegisterSingleton<IRenvirioUtil>(new RenvirioUtil());
            DependencyService.RegisterSingleton<IMvxExtensions>(new MvxExtensionsClass());
            DependencyService.Register<Devices.IRadio, GNSS.Realtime.Radio>();
            DependencyService.Register<GNSS.Realtime.IRadioConnection, GNSS.Realtime.RadioConnection>();
            DependencyService.Register<Devices.IBeaconRadio, GNSS.Realtime.BeaconRadio>();
            DependencyService.Register<ISystemLocationService, SystemLocationService>();
            DependencyService.RegisterSingleton<ILocationManager>(new PhoneLocationManager(this));
            DependencyService.RegisterSingleton<ILicenseManager>(new LicenseManager());
            DependencyService.RegisterSingleton<ILicenseFileController>(new LicenseFileSelectionController());
            DependencyService.RegisterSingleton<GNSS.INovatelLicenseController>(new GNSS.NovatelLicenseController());
            DependencyService.RegisterSingleton<IUpdateManager>(new MyWorldUpdateManager());
            DependencyService.RegisterSingleton<ISettingsManagementService>(new SettingsManagementService(FilesDir.AbsolutePath,
                System.IO.Path.Combine(GetExternalFilesDir(null).AbsolutePath, "Settings"), (SystemSettingsManager)app.SystemSettings));
            DependencyService.RegisterSingleton<ITrfSetImportService>(new TrfSetImportService());
            DependencyService.Register<IAntennaManager, SurveyEngines.AntennaManager>();
            DependencyService.Register<IBluetoothManager, SurveyEngines.BluetoothManager>();
            DependencyService.Register<Data.IDataStorage, GNSS.MdbDataStorage>();
            if (surveyEngine is ISurveyEngineSettings engineSettings)
                DependencyService.RegisterSingleton<ISurveyEngineSettings>(engineSettings);

            StartService(new Intent(this, typeof(AlrinorLocationService)));
            if (surveyEngine.SpatialReference == null)
                surveyEngine.ChangeSpatialReference(CoordUtil.GetGeographicCoordinateSystemForWGS84(false), null);

            LoadApplication(new App());
            ShowRequested(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            ShowRequested(intent);
        }

        private static void ShowRequested(Intent intent)
        {
            var activity = intent?.GetStringExtra("Activity");
            if (activity != "SettingsActivity" && activity != "AntennaSettingsActivity")
                return;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync(false);
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PopToRootAsync(false);
                var navigation = DependencyService.Get<IRenvirioNavigation>();
                if (activity == "SettingsActivity")
                    navigation.ShowView<RenvirioConnectSettingsViewModel>();
                else
                    navigation.ShowView<SurveyEngines.AntennaSearchViewModel>();
            });
        }

        public override void OnBackPressed()
        {
            Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);
        }
    }
}
