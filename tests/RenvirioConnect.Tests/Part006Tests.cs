using System;
using System.Collections.Generic;
using System.Linq;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class Part006Tests
    {
        private class FakeMaintenance : IMaintenanceInfo
        {
            public DateTime ExpiryDate { get; set; }
            public bool IsExpired() => ExpiryDate < DateTime.Now;
        }

        private class FakeLicense : ILicenseInfo
        {
            public ProductType Product { get; set; }
            public EditionType Edition { get; set; }
            public LicenseType License { get; set; }
            public DateTime ExpiryDate { get; set; }
            public uint SerialNumber { get; set; }
            public IMaintenanceInfo MaintenanceInfo { get; set; }
            public bool IsExpired() => ExpiryDate < DateTime.Now;
        }

        private class FakeLicenseManager : ILicenseManager
        {
            public ILicenseInfo Info;
            public bool AddLicense(string strLicenseKey) => false;
            public ILicenseInfo GetInfoFromKey(string strKey) => null;
            public ILicenseInfo QueryLicense(ProductType eProduct) => Info != null && Info.Product == eProduct ? Info : null;
        }

        private class FakeApplication : IApplication
        {
            public IGNSSAntennaFile GetAntennaFile() => null;
            public ISystemSettings SystemSettings => null;
            public ProductType Product => ProductType.RenvirioConnect;
            public bool FileExists(string path) => System.IO.File.Exists(path);
            public bool IsNetworkAvailable() => false;
        }

        private static readonly FakeLicenseManager s_licenses = new FakeLicenseManager();

        static Part006Tests()
        {
            Xamarin.Forms.Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
            DependencyService.RegisterSingleton<ILicenseManager>(s_licenses);
            DependencyService.RegisterSingleton<IApplication>(new FakeApplication());
            MvvmCross.Plugins.Messenger.PluginLoader.Instance.EnsureLoaded();
        }

        [Theory]
        // Connect: only the expiry counts
        [InlineData(ProductType.RenvirioConnect, LicenseType.Unlimited, 10, null, true)]
        [InlineData(ProductType.RenvirioConnect, LicenseType.Unlimited, -1, null, false)]
        // Field: a full licence needs maintenance beyond the release date
        [InlineData(ProductType.RenvirioField, LicenseType.Unlimited, 10, 30, true)]
        [InlineData(ProductType.RenvirioField, LicenseType.Unlimited, 10, -30, false)]
        [InlineData(ProductType.RenvirioField, LicenseType.Unlimited, 10, null, false)]
        [InlineData(ProductType.RenvirioField, LicenseType.Unlimited, -1, 30, false)]
        // Field: an evaluation licence only needs to be unexpired
        [InlineData(ProductType.RenvirioField, LicenseType.Evaluation, 10, null, true)]
        [InlineData(ProductType.RenvirioField, LicenseType.Evaluation, -1, null, false)]
        public void IsLicenseValidForUpdate(ProductType product, LicenseType type, int expiresInDays, int? maintenanceAfterReleaseDays, bool expected)
        {
            var release = new DateTime(2023, 2, 20);
            lock (s_licenses)
            {
                s_licenses.Info = new FakeLicense
                {
                    Product = product,
                    License = type,
                    ExpiryDate = DateTime.Now.AddDays(expiresInDays),
                    MaintenanceInfo = maintenanceAfterReleaseDays == null ? null : new FakeMaintenance { ExpiryDate = release.AddDays(maintenanceAfterReleaseDays.Value) }
                };
                Assert.Equal(expected, BaseUtilities.IsLicenseValidForUpdate(product, release));
            }
        }

        [Fact]
        public void IsLicenseValidForUpdate_NoLicence()
        {
            lock (s_licenses)
            {
                s_licenses.Info = null;
                Assert.False(BaseUtilities.IsLicenseValidForUpdate(ProductType.RenvirioConnect, DateTime.Now));
            }
        }

        [Fact]
        public void SelectionDialogReturnsTheTappedItem()
        {
            var items = new List<SelectableListViewItem>
            {
                new SelectableListViewItem { Name = "Meters" },
                new SelectableListViewItem { Name = "Feet" },
                new SelectableListViewItem { Name = "Inches" },
            };
            var vm = new SelectionListDialogViewModel { Items = items };
            vm.Init(0, "Units");

            DialogMessage received = null;
            var token = Mvx.Resolve<IMvxMessenger>().Subscribe<DialogMessage>(m => { if (m.Sender == vm) received = m; });
            DialogViewResult? result = null;
            vm.OnClosed += r => result = r;

            var page = new SelectionListDialogPage { BindingContext = vm };
            PopupNavigation.Instance.PushAsync(page).Wait();

            page.CustomCommand.Execute(items[1]);

            Assert.DoesNotContain(page, PopupNavigation.Instance.PopupStack);
            Assert.Same(items[1], vm.SelectedItem);
            Assert.Equal(DialogViewResult.OK, result);
            Assert.NotNull(received);
            Assert.True(received.Confirm);
            Assert.Equal(1, received.PayLoad);
            Assert.Equal(new[] { false, true, false }, items.Select(i => i.IsActive));
            token.Dispose();
        }
        [Fact]
        public void CompositeDialogShowsTheViewOfItsContent()
        {
            var content = new SelectionListDialogViewModel { Items = new List<SelectableListViewItem> { new SelectableListViewItem { Name = "A" } } };
            var vm = new CompositeDialogViewModel { Content = content };
            var page = new CompositeDialogPage { BindingContext = vm };
            var host = page.FindByName<ContentView>("ContentHost");
            Assert.NotNull(host.Content);
            Assert.Same(content, host.Content.BindingContext);
        }
        [Fact]
        public void LicenseInformationPageListsTheLicence()
        {
            lock (s_licenses)
            {
                var expiry = DateTime.Now.AddDays(10);
                s_licenses.Info = new FakeLicense { Product = ProductType.RenvirioConnect, Edition = EditionType.Professional, License = LicenseType.Unlimited, ExpiryDate = expiry };
                var page = new LicenseInformationPage();
                var list = Assert.IsType<ListView>(page.Content);
                var entries = ((IEnumerable<TwoLineListViewItem>)list.ItemsSource).ToList();
                Assert.Equal(new[] { Strings.LicenseInfoProductTitle, Strings.LicenseInfoEditionTitle, Strings.LicenseInfoTypeTitle, Strings.LicenseInfoEndDate, Strings.LicenseInfoCCPExpirationDateTitle },
                    entries.Select(e => e.Title));
                Assert.Equal(expiry.ToString("d"), entries[3].Description);
                Assert.Equal(Strings.LicensingNoCPP, entries[4].Description);
            }
        }
    }
}
