using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;
using Xunit;

namespace RenvirioConnect.Tests
{
    // The licence manager with the native stand-in (stubs/native, which holds no licence
    // and decodes no key): a key file is refused and the app's product stays not licensed.
    public class LicenseTests
    {
        private class App : IApplication
        {
            public IGNSSAntennaFile GetAntennaFile() => null;
            public ISystemSettings SystemSettings => null;
            public ProductType Product => ProductType.RenvirioConnect;
            public bool FileExists(string path) => File.Exists(path);
            public bool IsNetworkAvailable() => false;
        }

        // What another test class registered; DependencyService throws when it finds only a registered
        // sub-interface (IRenvirioApplication) without an instance for T itself.
        private static T Registered<T>() where T : class
        {
            try { return DependencyService.Get<T>(); }
            catch (System.MissingMethodException) { return null; }
        }

        [Fact]
        public void AKeyFileIsRefused_AndTheAppsProductIsNotLicensed()
        {
            Xamarin.Forms.Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
            var previousManager = Registered<ILicenseManager>();
            var previousApp = Registered<IApplication>();
            var manager = new LicenseManager();
            DependencyService.RegisterSingleton<ILicenseManager>(manager);
            DependencyService.RegisterSingleton<IApplication>(new App());
            // GetInstance keeps the first manager it found.
            typeof(LicenseManager).GetField("m_LicMgr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            string text = "Licence for equipment 1234567\nKey: 0123456789abcdefghij\nKey: 9876543210zyxwvutsrq\n";
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".key");
            File.WriteAllText(file, text);
            try
            {
                var controller = new LicenseFileSelectionController { ProductType = ProductType.RenvirioConnect };
                List<ILicenseAddInfo> added = null;
                controller.OnLicensesAddFinished += infos => added = infos.ToList();
                controller.OnFilesSelected(new[] { file });

                Assert.Empty(added);
                Assert.False(controller.Validate("0123456789abcdefghij"));
                Assert.Empty(manager.ExtractKeys(ProductType.Football, text));
                Assert.Null(manager.QueryLicense(ProductType.RenvirioConnect));
                Assert.Null(manager.QueryLicense(ProductType.Football));
                Assert.Equal("There is no valid licence for " + ProductType.RenvirioConnect.ToUiString() + ".", controller.ShowLicenseDescription);
            }
            finally
            {
                File.Delete(file);
                // Other test classes keep what they registered.
                if (previousManager != null)
                    DependencyService.RegisterSingleton(previousManager);
                if (previousApp != null)
                    DependencyService.RegisterSingleton(previousApp);
            }
        }
    }
}
