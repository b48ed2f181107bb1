using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.Renvirio.SurveyEngines.DataListManagers;
using Xamarin.Forms;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class SurveyScreensTests
    {
        [Fact]
        public void GeoidOnOffer_IsCopiedIntoTheModelFolderAndReportedByName()
        {
            string root = Path.Combine(Path.GetTempPath(), "survey-screens-" + Path.GetRandomFileName());
            string source = Path.Combine(root, "offer"), target = Path.Combine(root, "models");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(source, "Region.gem"), "region");
            File.WriteAllText(Path.Combine(source, "Local.gem"), "local");
            File.WriteAllText(Path.Combine(target, "Local.gem"), "local");
            try
            {
                var manager = new GeoidSettingsDataListManager(source, target);
                string added = null;
                manager.GeoidDownloaded += (s, e) => added = e.Name;

                // Only the model the device lacks is on offer.
                Assert.Equal(new[] { "Region" }, manager.DataItems.Select(x => x.Name).ToArray());

                manager.AddFile(manager.DataItems[0]);

                Assert.Equal("Region", added);
                Assert.Equal("region", File.ReadAllText(Path.Combine(target, "Region.gem")));
                Assert.Empty(manager.DataItems);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void RtkListItems_MapBackToTheirFormatAndNetworkType()
        {
            foreach (EnumListItem item in BaseUtilities.GetRTKDataFormatListItems())
                Assert.Equal(item.BaseValue, (int)BaseUtilities.GetRTKDataFormatEnumValue(item));

            EnumListItem vrs = BaseUtilities.GetRTKNetworkTypeListItem(RTKNetworkType.VRS);
            Assert.Equal(RTKNetworkType.VRS, BaseUtilities.GetRTKNetworkTypeEnumValue(vrs));
            Assert.Equal(6, BaseUtilities.GetRTKNetworkTypeListItems().Length);
        }

        private class FileImages : ALRINOR.Renvirio.XForms.Interfaces.IImageSourceProvider
        {
            public ImageSource GetSource(string name) => ImageSource.FromFile(name);
        }

        private class KeyText : ALRINOR.Renvirio.AppCore.IStringValueProvider
        {
            public string this[string key] => key;
            public bool TryGetProperty(string name, out string result) { result = name; return true; }
        }

        [Fact]
        public void CommonResources_EveryTemplateBuildsItsContent()
        {
            Xamarin.Forms.Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.AppCore.IStringValueProvider>(new KeyText());
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.XForms.Interfaces.IImageSourceProvider>(new FileImages());

            var resources = new CommonResources();
            var templates = resources.Where(kv => kv.Value is DataTemplate).ToList();

            Assert.True(templates.Count >= 37);
            foreach (var kv in templates)
                Assert.NotNull(((DataTemplate)kv.Value).CreateContent());
        }

        private class Navigation : IRenvirioNavigation
        {
            public object Popup;
            public object PopupInstance => Popup;
            public object NavigationInstance { set { } }
            public void ShowView<T>(object parameter = null) { }
            public void ShowPopup<T>(object vm, bool animate = true) { Popup = vm; }
            public void Close(bool animated = true) { }
            public Task Close() => Task.CompletedTask;
        }

        [Fact]
        public void Mountpoints_AreListedFromTheCastersSourceTable()
        {
            UseEngine();
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_NETWORK", "1");
            var caster = new TcpListener(IPAddress.Loopback, 0);
            caster.Start();
            Task.Run(() =>
            {
                using (TcpClient client = caster.AcceptTcpClient())
                {
                    var s = client.GetStream();
                    var reader = new StreamReader(s, Encoding.ASCII);
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    byte[] by = Encoding.ASCII.GetBytes("SOURCETABLE 200 OK\r\n\r\n" +
                        "STR;MP_ETRS;Ref;RTCM 3.2;1005(1);2;GPS;NET;CHE;47.38;8.54;0;0;sNTRIP;none;B;N;500;$CRS=ETRS89,x\r\n" +
                        "STR;MP_PLAIN;Ref;RTCM 3.2;1005(1);2;GPS;NET;CHE;47.38;8.54;0;0;sNTRIP;none;B;N;500;misc\r\nENDSOURCETABLE\r\n");
                    s.Write(by, 0, by.Length);
                }
            });
            var vm = new SelectMountpointViewModel();
            var previous = vm.NavigationInstance;
            var navigation = new Navigation();
            vm.NavigationInstance = navigation;
            try
            {
                int port = ((IPEndPoint)caster.LocalEndpoint).Port;
                vm.Server = new RealtimeDataServer { Name = "caster", Address = "127.0.0.1", PortNumber = port, UserID = "u", Password = "p" };
                vm.ShowSourceTable.Execute(null);
                for (int i = 0; i < 200 && navigation.Popup == null; i++)
                    Thread.Sleep(50);
            }
            finally
            {
                vm.NavigationInstance = previous;
                caster.Stop();
            }

            var list = Assert.IsType<ALRINOR.Renvirio.AppCore.SelectionListDialogViewModel>(navigation.Popup);
            Assert.Equal(new[] { "MP_ETRS", "MP_PLAIN" }, list.Items.Select(x => x.Name));
            Assert.Equal(new object[] { "ETRS89", "" }, list.Items.Select(x => x.Value));
        }

        /// <summary>The app as MainActivity makes it, with the engine not started (Startup needs a licence).</summary>
        private static GNSSSurveyEngine UseEngine()
        {
            Xamarin.Forms.Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
            if (!MvvmCross.Platform.Mvx.CanResolve<MvvmCross.Plugins.Messenger.IMvxMessenger>())   // as MainActivity
                MvvmCross.Platform.Mvx.RegisterSingleton<MvvmCross.Plugins.Messenger.IMvxMessenger>(new MvvmCross.Plugins.Messenger.MvxMessengerHub());
            var engine = GNSSSurveyEngine.GetInstance();
            var app = new ALRINOR.Renvirio.RenvirioConnect.RenvirioConnectApp(Android.App.Application.Context, engine);
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.IRenvirioApplication>(app);
            DependencyService.RegisterSingleton<IApplication>(app);
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.ISurveyEngineSettings>(engine);
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.ISystemInfo>(new ALRINOR.Renvirio.SystemInfo());
            Directory.CreateDirectory(GNSSMeasurementEngine.Settings.Path);   // as Startup does
            return engine;
        }

        [Fact]
        public void NewRtkProfileWizard_GoesPageByPageAndRefusesEmptyNames()
        {
            UseEngine();
            var wizard = new WizardViewModel();
            var previous = wizard.NavigationInstance;
            var navigation = new Navigation();
            wizard.NavigationInstance = navigation;
            try
            {
                var profile = Assert.IsType<NewProfileViewModel>(wizard.CurrentWizardPage);
                wizard.GoToNext.Execute(null);
                Assert.Same(profile, wizard.CurrentWizardPage);           // no profile name
                profile.Name = "Caster " + Guid.NewGuid().ToString("N");
                wizard.GoToNext.Execute(null);
                Assert.IsType<SelectProfileTypeViewModel>(wizard.CurrentWizardPage);
                wizard.GoToNext.Execute(null);                            // internet, the first type
                var server = Assert.IsType<NTRIPServerViewModel>(wizard.CurrentWizardPage);
                wizard.GoToNext.Execute(null);
                Assert.Same(server, wizard.CurrentWizardPage);            // no server name
                string strServer = "caster " + Guid.NewGuid().ToString("N");
                server.Name = strServer;
                server.Address = "127.0.0.1";
                wizard.GoToNext.Execute(null);
                var mountpoint = Assert.IsType<SelectMountpointViewModel>(wizard.CurrentWizardPage);
                wizard.GoToNext.Execute(null);
                Assert.Same(mountpoint, wizard.CurrentWizardPage);        // no mountpoint
                mountpoint.Mountpoint = "MP1";
                wizard.GoToNext.Execute(null);
                Assert.IsType<InternetRTKDetailsViewModel>(wizard.CurrentWizardPage);

                // what the pages stored into the new profile
                var connection = (IInternetConnection)((IRealtimeProfile)wizard.Wizard.Parameters[1]).Device.SourceConnection;
                Assert.Equal(strServer, connection.Server.Name);
                Assert.Equal("MP1", connection.MountpointID);
            }
            finally
            {
                wizard.NavigationInstance = previous;
            }
        }

        // The reference antenna list's Automatic entry leaves the antenna name empty, which the engine reads as
        // automatic; its label is no antenna.
        [Fact]
        public void ReferenceAntennaAutomatic_IsStoredAsNoAntennaName()
        {
            var engine = UseEngine();
            var profile = ((IGNSSSurveyEngine2)engine).ProfileManager.CreateProfile();
            profile.Device = (IRealtimeDevice)DependencyService.Get<ALRINOR.Renvirio.Devices.IMobilePhone>(DependencyFetchTarget.NewInstance);   // as SelectProfileTypeViewModel
            profile.Device.SourceConnection = (IRealtimeSourceConnection)DependencyService.Get<IInternetConnection>(DependencyFetchTarget.NewInstance);
            var settings = ((IInternetConnection)profile.Device.SourceConnection).RealtimeCorrectionSettings;
            settings.DataFormat = RTKDataFormat.Automatic;
            var vm = new InternetRTKDetailsViewModel { Parameters = new object[] { profile } };
            var previous = vm.NavigationInstance;
            var navigation = new Navigation();
            vm.NavigationInstance = navigation;
            try
            {
                vm.Items.Single(i => i.Name == Strings.ReferenceAntenna).ShowProperties.Execute(null);
                for (int i = 0; i < 100 && navigation.Popup == null; i++)
                    Thread.Sleep(50);
                var list = Assert.IsType<ALRINOR.Renvirio.AppCore.SelectionListDialogViewModel>(navigation.Popup);
                list.SelectItem.Execute(list.Items.Single(i => i.Name == Strings.OptionAutomatic));

                Assert.Equal("", settings.ReferenceAntennaName);
            }
            finally
            {
                vm.NavigationInstance = previous;
            }
        }

        // Deleting the server that is the active one leaves no server selected, so the wizard's next step asks for one.
        [Fact]
        public void DeletingTheActiveServer_LeavesNoneSelected()
        {
            var engine = UseEngine();
            var manager = ((IGNSSSurveyEngine2)engine).DataServerManager;
            var server = new RealtimeDataServer { Name = "gone " + Guid.NewGuid().ToString("N"), Address = "127.0.0.1" };
            manager.AddServer(server);
            var vm = new NTRIPServersViewModel();
            var previous = vm.NavigationInstance;
            var navigation = new Navigation();
            vm.NavigationInstance = navigation;
            try
            {
                var item = vm.Items.Single(i => ((IRealtimeDataServer)i.Value).ID == server.ID);
                vm.SelectServer.Execute(item);
                vm.SelectItems.Execute(item);
                vm.DeleteSelection.Execute(null);
                Assert.IsType<ALRINOR.Renvirio.AppCore.ConfirmationDialogViewModel>(navigation.Popup).Apply.Execute(null);
                for (int i = 0; i < 100 && manager.QueryServer(server.ID) != null; i++)
                    Thread.Sleep(50);

                Assert.Null(manager.QueryServer(server.ID));
                Assert.Null(vm.SelectedDataServer);
            }
            finally
            {
                vm.NavigationInstance = previous;
            }
        }

        // The geoid row switches the engine's geoid and saves the engine settings, which Startup loads again.
        // (Switching a model file on needs AlrinorGeoidModelClass, which the native stand-in lacks.)
        [Fact]
        public void GeoidRowSwitchedOff_IsStoredInTheEngineSettingsFile()
        {
            UseEngine();
            string path = GNSSMeasurementEngine.Settings.Path;
            File.Delete(Path.Combine(path, "GNSSSettings.xml"));

            new GeoidSettingsItemViewModel().IsActive = false;

            var stored = new GNSSSettings(path);
            stored.Load();
            Assert.Equal("WGS 1984", stored.CoordinateSystem.SpatialReference.Name);   // saved, as the row built it
            Assert.Null(stored.CoordinateSystem.SpatialReference.Datum.Geoid?.GeoidModel);   // read back as off
        }

        // The coordinate system list marks the survey's stored system active, so a long press cannot select it for deletion.
        [Fact]
        public void CoordinateSystemList_MarksTheSurveysSystemActive()
        {
            var engine = UseEngine();
            DependencyService.RegisterSingleton<ALRINOR.Renvirio.ICoordinateUtilities>(new ALRINOR.Renvirio.Utilities.CoordUtil());   // as MainActivity
            var f = new ALRINOR.Renvirio.SpatialReferences.SpatialReferenceFactoryClass();
            var site = f.CreateProjectedCoordinateSystem("Site " + Guid.NewGuid().ToString("N"),
                new ALRINOR.Renvirio.SpatialReferences.UTMProjectionClass { ZoneNumber = 32, Hemisphere = ALRINOR.Renvirio.SpatialReferences.alrinorHemisphere.alrinorNorthernHemisphere },
                (ALRINOR.Renvirio.SpatialReferences.IGeographicCoordinateSystem)f.CreateGeographicCoordinateSystem("WGS 1984", f.GetDatumByType(6326)));
            f.GetSpatialReferenceSet(String.Empty).SaveSpatialReference(site);
            var previous = engine.SpatialReference;
            var previousTrf = engine.DatumTransformation;
            engine.ChangeSpatialReference(site, null);
            try
            {
                var vm = new CoordinateSystemsViewModel();
                var item = vm.DataItems.Single(i => i.Name == site.Name);
                Assert.True(item.IsActive);
                vm.SelectItems.Execute(item);
                Assert.False(vm.SelectionStarted);
            }
            finally
            {
                engine.ChangeSpatialReference(previous, previousTrf);
                f.GetSpatialReferenceSet(String.Empty).DeleteSpatialReference(site.Name);
            }
        }

        // The CSCS list marks only the file the transformation uses active, not another whose name is part of it.
        [Fact]
        public void CscsList_MarksOnlyTheSelectedFileActive()
        {
            UseEngine();
            DependencyService.RegisterSingleton<ICscsFileManager>(new ALRINOR.Renvirio.XForms.Services.ModelFileManager());   // as MainActivity
            string folder = ALRINOR.Renvirio.Sys.GetApplicationPath(ALRINOR.Renvirio.Sys.ApplicationPathType.CSCSModels);
            string name = "Grid" + Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(folder, name + ".csc"), "");
            File.WriteAllText(Path.Combine(folder, name + "2007.csc"), "");
            try
            {
                var vm = new CscsViewModel(null, name + "2007.csc");
                Assert.Equal(new[] { name + "2007" }, vm.DataItems.Where(i => i.IsActive).Select(i => i.Name).ToArray());
            }
            finally
            {
                File.Delete(Path.Combine(folder, name + ".csc"));
                File.Delete(Path.Combine(folder, name + "2007.csc"));
            }
        }

        // A transformation that fails to be built in Validate keeps the dialog open instead of accepting it.
        [Fact]
        public void TransformationThatFailsToBeBuilt_IsNotAccepted()
        {
            UseEngine();
            var f = new ALRINOR.Renvirio.SpatialReferences.SpatialReferenceFactoryClass();
            var vm = new DatumTransformationEditViewModel(NotificationManager.GetInstance());
            vm.SpatialReference = f.CreateGeographicCoordinateSystem("OSGB 1936", f.GetDatumByType((int)ALRINOR.Renvirio.SpatialReferences.alrinorDatumType.alrinorDatumOSGB1936));

            Assert.False(vm.Validate());   // creating, with no transformation type chosen
            Assert.Null(vm.DatumTransformation);
        }

        // A transformation refused for its missing CSCS file converts its translations from feet to metres once
        // when it is then accepted.
        [Fact]
        public void TransformationInFeet_RefusedForAMissingCscsFile_IsConvertedOnce()
        {
            UseEngine();
            var units = (IUnitSettings)DependencyService.Get<IApplication>().SystemSettings.Get(UnitSettings.Name);
            var previous = units.UnitOfLength;
            units.UnitOfLength = new ALRINOR.Renvirio.SpatialReferences.ScalarReferenceFactoryClass().GetScalarReferenceByType(103);   // ft
            try
            {
                var f = new ALRINOR.Renvirio.SpatialReferences.SpatialReferenceFactoryClass();
                var vm = new DatumTransformationEditViewModel(NotificationManager.GetInstance());
                vm.SpatialReference = f.CreateGeographicCoordinateSystem("OSGB 1936", f.GetDatumByType((int)ALRINOR.Renvirio.SpatialReferences.alrinorDatumType.alrinorDatumOSGB1936));
                vm.SelectedTransformationType = new ALRINOR.Renvirio.GNSS.ListItem(ALRINOR.Renvirio.AlrinorTransformationTypes.BursaWolf, "Bursa-Wolf");
                vm.TransformationName = "Feet";
                vm.XTranslation = 10;
                vm.UseCSCS = true;
                Assert.False(vm.Validate());
                vm.UseCSCS = false;
                Assert.True(vm.Validate());
                Assert.Equal(3.048, vm.XTranslation, 9);
            }
            finally
            {
                units.UnitOfLength = previous;
            }
        }

        // The antenna height dialog takes the height in the unit of length the user chose and stores it in metres
        // in the system settings file, which the app reads again at its next start.
        [Fact]
        public void AntennaHeightInFeet_IsStoredInMetres_AndReadBackAfterAReload()
        {
            UseEngine();
            var app = DependencyService.Get<IApplication>();
            var units = (IUnitSettings)app.SystemSettings.Get(UnitSettings.Name);
            var previous = units.UnitOfLength;
            units.UnitOfLength = new ALRINOR.Renvirio.SpatialReferences.ScalarReferenceFactoryClass().GetScalarReferenceByType(103);   // ft
            try
            {
                new AntennaHeightViewModel { StringHeight = "5,25" }.Apply.Execute(null);

                var restarted = new ALRINOR.Renvirio.RenvirioConnect.RenvirioConnectApp(Android.App.Application.Context, GNSSSurveyEngine.GetInstance());
                Assert.Equal(1.6002, ((ISurveySettings)restarted.SystemSettings.Get(SurveySettings.Name)).AntennaHeight, 9);
                Assert.Equal(5.25, new AntennaHeightViewModel().Height, 9);
            }
            finally
            {
                units.UnitOfLength = previous;
                app.SystemSettings.Save();
            }
        }

        // With the antenna the search hands the engine, the cut-off angle row of the antenna settings sets the
        // engine's setting 15000 and the device, and the engine settings file keeps it.
        [Fact]
        public void CutOffAngleRow_SetsTheEngineSettingAndTheDevice_AndIsSaved()
        {
            var engine = UseEngine();
            var previous = engine.Device;
            var antenna = (ALRINOR.Renvirio.GNSS.Devices.IGNSSDeviceConfiguration)engine.DeviceDriverFactory.GetDriverByID(ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GG04).CreateDevice();
            engine.Device = (ALRINOR.Renvirio.ISurveyDevice)antenna;   // as AntennaSearchViewModel does
            string file = Path.Combine(GNSSMeasurementEngine.Settings.Path, "GNSSSettings.xml");
            DateTime written = File.GetLastWriteTimeUtc(file);
            engine.Get(15000, out object before);
            Assert.NotEqual(14.0, before);
            var vm = new AntennaSettingsViewModel();
            var navigation = new Navigation();
            var previousNavigation = vm.NavigationInstance;
            vm.NavigationInstance = navigation;
            try
            {
                var row = vm.Items.First(i => i.Name == Strings.CutOffAngle);
                vm.ShowSettings.Execute(row);
                for (int i = 0; i < 100 && navigation.Popup == null; i++)
                    Thread.Sleep(50);
                var dialog = Assert.IsType<CompositeDialogViewModel>(navigation.Popup);
                Assert.IsType<CutOffAngleViewModel>(dialog.Content).ProgressValue = 7;   // the slider goes in steps of 2°
                dialog.OkCommand.Execute(null);

                var stored = new GNSSSettings(GNSSMeasurementEngine.Settings.Path);
                for (int i = 0; i < 100 && stored.General.CutOffAngle != 14; i++, Thread.Sleep(50))
                    if (File.GetLastWriteTimeUtc(file) != written)   // opened by the save (reading first would block it)
                        try { stored.Load(); } catch (IOException) { }
                Assert.Equal(14.0, stored.General.CutOffAngle);
                engine.Get(15000, out object angle);
                Assert.Equal(14.0, angle);
                Assert.Equal(14.0, antenna.CutOffAngle);
                Assert.Equal("14°", row.Description);
            }
            finally
            {
                vm.NavigationInstance = previousNavigation;
                engine.Device = previous;
            }
        }

        // With no antenna on the engine (the stored driver gives none) the antenna settings still list the rows that need none.
        [Fact]
        public void AntennaSettings_WithoutAnAntenna_ListTheirRows()
        {
            var engine = UseEngine();
            var previous = engine.Device;
            GNSSMeasurementEngine.SetDevice(null);
            try
            {
                var vm = new AntennaSettingsViewModel();
                Assert.Equal(new[] { Strings.CutOffAngle, Strings.ResetAntenna, Strings.Info }, vm.Items.Select(i => i.Name));
            }
            finally
            {
                engine.Device = previous;
            }
        }

        // The upgrade row of the antenna settings opens the auth code page through the app's navigation; its
        // key row takes the receiver's controller (registered as MainActivity does), which refuses a malformed code.
        [Fact]
        public void UpgradeRow_OpensTheAuthCodePage_WhoseKeyRowRefusesAMalformedCode()
        {
            var engine = UseEngine();
            DependencyService.RegisterSingleton<ILicenseFileController>(new LicenseFileSelectionController());   // as MainActivity
            DependencyService.RegisterSingleton<INovatelLicenseController>(new NovatelLicenseController());
            if (!MvvmCross.Platform.Mvx.CanResolve<MvvmCross.Core.ViewModels.IMvxViewModelLoader>())
                MvvmCross.Platform.Mvx.RegisterSingleton<MvvmCross.Core.ViewModels.IMvxViewModelLoader>(new MvvmCross.Core.ViewModels.MvxViewModelLoader());
            var previous = engine.Device;
            engine.Device = (ALRINOR.Renvirio.ISurveyDevice)engine.DeviceDriverFactory.GetDriverByID(ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GG04).CreateDevice();
            var previousApp = Application.Current;
            DependencyService.Register<ALRINOR.Renvirio.XForms.Services.StaticStringValueProvider>();   // as App does
            DependencyService.Register<ALRINOR.Renvirio.XForms.Services.DefaultImageSourceProvider>();
            Application.Current = new Application { Resources = new CommonResources() };
            var vm = new AntennaSettingsViewModel();
            var previousNavigation = vm.NavigationInstance;
            var stack = new NavigationPage(new ContentPage()).Navigation;
            vm.NavigationInstance = new ALRINOR.Renvirio.XForms.Services.RenvirioNavigation { NavigationInstance = stack };
            var popups = Rg.Plugins.Popup.Services.PopupNavigation.Instance;
            try
            {
                vm.ShowSettings.Execute(vm.Items.First(i => i.Name == Strings.UpgradeAntennaTitle));
                for (int i = 0; i < 100 && stack.NavigationStack.Count < 2; i++)
                    Thread.Sleep(50);
                var upgrade = Assert.IsType<UpgradeAntennaViewModel>(Assert.IsType<UpgradeAntennaPage>(stack.NavigationStack.Last()).BindingContext);
                upgrade.Entries.Single(e => e.Title == Strings.AuthCodeEnterTitle).ItemClickCommand.Execute(null);
                var key = Assert.IsType<LicenseKeyEditViewModel>(popups.PopupStack.Last().BindingContext);
                Assert.Equal(Strings.AuthCodeEnterKeyTitle, key.Title);
                key.LicenseKey = "ABCDEF,123456";
                key.OkCommand.Execute(null);
                var refusal = Assert.IsType<ALRINOR.Renvirio.AppCore.ConfirmationDialogViewModel>(popups.PopupStack.Last().BindingContext);
                Assert.Equal(ALRINOR.Renvirio.AppCore.Strings.LicenseKeyValidationMessage, refusal.Message);
            }
            finally
            {
                popups.PopAllAsync(false).Wait();
                vm.NavigationInstance = previousNavigation;
                engine.Device = previous;
                Application.Current = previousApp;
            }
        }

        // Without an antenna that can do Smart Positions the row shows off, and the user's stored choice stays on.
        [Fact]
        public void SmartPositionsRow_WithoutASupportingAntenna_KeepsTheStoredChoice()
        {
            UseEngine();
            var app = DependencyService.Get<IApplication>();
            var smart = ((IPositionSettings)app.SystemSettings.Get("ALRINOR.Renvirio.Framework.PositionSettings")).SmartPositions;
            object previous = ((PropertySet)smart).Get("IsActive");
            smart.IsActive = true;
            try
            {
                var row = new SmartPositionsSettingsItemViewModel();
                Assert.False(row.IsActive);
                Assert.True(smart.IsActive);
            }
            finally
            {
                if (previous == null) ((PropertySet)smart).Remove("IsActive"); else smart.IsActive = (bool)previous;
                app.SystemSettings.Save();
            }
        }

        // The antenna row of a settings screen that is gone can be collected, although the engine and its antenna live on.
        [Fact]
        public void AntennaRow_OfAClosedSettingsScreen_IsCollected()
        {
            var engine = UseEngine();
            var previous = engine.Device;
            engine.Device = (ALRINOR.Renvirio.ISurveyDevice)engine.DeviceDriverFactory.GetDriverByID(ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GG04).CreateDevice();
            try
            {
                WeakReference row = NewAntennaRow();
                for (int i = 0; i < 3 && row.IsAlive; i++)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                Assert.False(row.IsAlive);
            }
            finally
            {
                engine.Device = previous;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static WeakReference NewAntennaRow() => new WeakReference(new AntennaSettingsItemViewModel());

        private class Connection : ITaskTracker, ITaskTrackerEvents
        {
            public bool Stopped;
            public string Name => "connection";
            public TaskState State => TaskState.Busy;
            public string Message => "";
            public void Start(object obj) { }
            public void Stop(object obj) { Stopped = true; }
            public void Abort(object obj) { }
            public event TaskTrackerEvents.OnStartedEventHandler OnStarted;
            public event TaskTrackerEvents.OnStoppedEventHandler OnStopped;
            public event TaskTrackerEvents.OnAbortedEventHandler OnAborted;
            public event TaskTrackerEvents.OnResumedEventHandler OnResumed;
            public event TaskTrackerEvents.OnFinishedEventHandler OnFinished;
            public event TaskTrackerEvents.OnProgressEventHandler OnProgress;
        }

        // Cancel in the RTK connection dialog stops the connection it tracks.
        [Fact]
        public void RtkConnectionDialog_Cancel_StopsTheConnection()
        {
            Xamarin.Forms.Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
            var connection = new Connection();
            var dialog = new TaskTrackerViewModel(connection);
            var previous = dialog.NavigationInstance;
            dialog.NavigationInstance = new Navigation();
            try
            {
                dialog.Cancel.Execute(null);
                Assert.True(connection.Stopped);
            }
            finally
            {
                dialog.NavigationInstance = previous;
            }
        }
    }
}