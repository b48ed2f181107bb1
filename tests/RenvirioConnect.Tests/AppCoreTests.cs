/*
 * Tests pieces of the application core: licence checks for updates, dialog view models and pages,
 * coordinate formatting, XML-compatible names, accuracy-limit input, settings-screen construction
 * and tool loading. The static constructor registers fake licence and application services with
 * DependencyService and loads the MvvmCross messenger. Two static fakes are shared between tests.
 * Tests that change them first take a lock on the fake. The coordinate and limits tests set Units
 * and Position back to null at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.XForms;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class AppCoreTests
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

        /// <summary>
        /// QueryLicense returns Info only when its product matches the requested one, so a licence
        /// for another product counts as no licence. Every other member reports failure or an empty
        /// result.
        /// </summary>
        private class FakeLicenseManager : ILicenseManager
        {
            public ILicenseInfo Info;
            public bool AddLicense(string strLicenseKey) => false;
            public ILicenseInfo GetInfoFromKey(string strKey) => null;
            public ILicenseInfo QueryLicense(ProductType eProduct) => Info != null && Info.Product == eProduct ? Info : null;
            public bool GetLicenseFile(uint unEquipmentId, out string strLicense, out string strErrorMsg) { strLicense = strErrorMsg = ""; return false; }
            public System.Collections.Generic.List<string> ExtractKeys(ProductType eProduct, string strLicense) => new System.Collections.Generic.List<string>();
            public bool CreateLicense(bool bTransferLicense, uint unEquipmentId, uint unSerialNumber, out string strErrorMsg) { strErrorMsg = ""; return false; }
        }

        /// <summary>
        /// Application fake with no network and no antenna file, whose SystemSettings is the shared
        /// settings fake.
        /// </summary>
        private class FakeApplication : IApplication
        {
            public IGNSSAntennaFile GetAntennaFile() => null;
            public ISystemSettings SystemSettings => s_settings;
            public ProductType Product => ProductType.RenvirioConnect;
            public bool FileExists(string path) => System.IO.File.Exists(path);
            public bool IsNetworkAvailable() => false;
        }

        private class FakeUnitSettings : IUnitSettings
        {
            public IScalarReference UnitOfArea { get; set; }
            public IScalarReference UnitOfLength { get; set; }
            public string ConvertDistanceToString(double dVal, bool bAutoFormat = false) => dVal.ToString();
            public IScalarReference GetUnitByType(alrinorScalarReferenceBaseType eType) => UnitOfLength;
            public void SetUnitByType(alrinorScalarReferenceBaseType eType, IScalarReference Unit) => UnitOfLength = Unit;
        }

        private class FakeLimits : ILimitsSettings
        {
            public double AccuracyLimit2D { get; set; }
            public double AccuracyLimit3D { get; set; }
            public double AccuracyLimitHeight { get; set; }
            public bool IsActive { get; set; }
        }

        private class FakePositionSettings : IPositionSettings
        {
            public PositionUsageType PositionUsage { get; set; }
            public ILimitsSettings Limits { get; set; }
            public IStreamingSettings Streaming { get; set; }
            public string MeasuredPointsFilter { get; set; }
            public ISmartPositionSettings SmartPositions { get; set; }
        }

        /// <summary>
        /// Get answers only the units and position setting names, with whatever the tests put in
        /// Units and Position. Any other name gives null, or the given default in the two-argument
        /// overload.
        /// </summary>
        private class FakeSystemSettings : ISystemSettings
        {
            public IUnitSettings Units;
            public IPositionSettings Position;
            public string Name { get; set; }
            public IPropertySet Parent => null;
            public IEnumerable<IProperty> Properties => Enumerable.Empty<IProperty>();
            public void Set(string strName, object objVal) { }
            public object Get(string strName) => strName == RenvirioSettings.Units.Name ? Units : strName == RenvirioSettings.Position.Name ? (object)Position : null;
            public object Get(string strName, object obDefaultValue) => Get(strName) ?? obDefaultValue;
            public bool Remove(string strName) => false;
            public ISettingsManager UserSettings => null;
            public void Save() { }
        }

        private static readonly FakeLicenseManager s_licenses = new FakeLicenseManager();
        private static readonly FakeSystemSettings s_settings = new FakeSystemSettings();

        /// <summary>
        /// Runs once before the tests. It sets Xamarin.Forms platform services for the pages and
        /// converters built below and registers the fakes as singletons for DependencyService
        /// lookups. It also loads the messenger plugin that the dialog test resolves through Mvx.
        /// </summary>
        static AppCoreTests()
        {
            Xamarin.Forms.Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
            DependencyService.RegisterSingleton<ILicenseManager>(s_licenses);
            DependencyService.RegisterSingleton<IApplication>(new FakeApplication());
            MvvmCross.Plugins.Messenger.PluginLoader.Instance.EnsureLoaded();
        }

        /// <summary>
        /// Licence expiry is set relative to today and maintenance expiry relative to the release
        /// date. For example, Field, Unlimited, 10 and -30 gives a licence that is still valid but
        /// whose maintenance ended 30 days before the release, so the expected result is false.
        /// </summary>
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
            // The lock keeps the shared Info in place while the check reads it.
            lock (s_licenses)
            {
                s_licenses.Info = new FakeLicense
                {
                    Product = product,
                    License = type,
                    ExpiryDate = DateTime.Now.AddDays(expiresInDays),
                    MaintenanceInfo = maintenanceAfterReleaseDays == null ? null : new FakeMaintenance { ExpiryDate = release.AddDays(maintenanceAfterReleaseDays.Value) }
                };
                // The product asked for equals the fake licence's product, so QueryLicense hands
                // back that licence and not null.
                Assert.Equal(expected, BaseUtilities.IsLicenseValidForUpdate(product, release));
            }
        }

        [Fact]
        public void IsLicenseValidForUpdate_NoLicence()
        {
            lock (s_licenses)
            {
                // With Info null, QueryLicense returns null for every product, and having no
                // licence must mean no update.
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
            // Keeps only dialog messages whose sender is this view model; the token is disposed at
            // the end to unsubscribe.
            var token = Mvx.Resolve<IMvxMessenger>().Subscribe<DialogMessage>(m => { if (m.Sender == vm) received = m; });
            DialogViewResult? result = null;
            vm.OnClosed += r => result = r;

            var page = new SelectionListDialogPage { BindingContext = vm };
            // Wait blocks until the page is on the popup stack, before the tap below.
            PopupNavigation.Instance.PushAsync(page).Wait();

            // Runs the page's command with the second item, the same as tapping Feet.
            page.CustomCommand.Execute(items[1]);

            Assert.DoesNotContain(page, PopupNavigation.Instance.PopupStack);
            Assert.Same(items[1], vm.SelectedItem);
            Assert.Equal(DialogViewResult.OK, result);
            Assert.NotNull(received);
            Assert.True(received.Confirm);
            // PayLoad is the index of the chosen item, 1 here, and the next line checks that only
            // that item is marked active.
            Assert.Equal(1, received.PayLoad);
            Assert.Equal(new[] { false, true, false }, items.Select(i => i.IsActive));
            token.Dispose();
        }
        [Fact]
        public void ProgressDialogCanceledWithoutAHandlerStopsTheTrackedWork()
        {
            var dialog = new ProgressIndicatorDialogViewModel();
            // Canceling with no handler attached must still mark the dialog as canceled, after
            // which CanProgress reports false.
            dialog.Cancel();
            Assert.True(dialog.Canceled);
            Assert.False(dialog.CanProgress());
        }

        [Fact]
        public void CompositeDialogShowsTheViewOfItsContent()
        {
            var content = new SelectionListDialogViewModel { Items = new List<SelectableListViewItem> { new SelectableListViewItem { Name = "A" } } };
            var vm = new CompositeDialogViewModel { Content = content };
            var page = new CompositeDialogPage { BindingContext = vm };
            // ContentHost is looked up by name in the page. It must hold a view whose binding
            // context is the content view model itself.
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
                // No MaintenanceInfo is set, so the last entry shows the no-maintenance text.
                s_licenses.Info = new FakeLicense { Product = ProductType.RenvirioConnect, Edition = EditionType.Professional, License = LicenseType.Unlimited, ExpiryDate = expiry };
                var page = new LicenseInformationPage();
                var list = Assert.IsType<ListView>(page.Content);
                var entries = ((IEnumerable<TwoLineListViewItem>)list.ItemsSource).ToList();
                Assert.Equal(new[] { ALRINOR.Renvirio.AppCore.Strings.LicenseInfoProductTitle, ALRINOR.Renvirio.AppCore.Strings.LicenseInfoEditionTitle, ALRINOR.Renvirio.AppCore.Strings.LicenseInfoTypeTitle, ALRINOR.Renvirio.AppCore.Strings.LicenseInfoEndDate, ALRINOR.Renvirio.AppCore.Strings.LicenseInfoCCPExpirationDateTitle },
                    entries.Select(e => e.Title));
                // The end date appears in the current culture's short date pattern, the d format.
                Assert.Equal(expiry.ToString("d"), entries[3].Description);
                Assert.Equal(ALRINOR.Renvirio.AppCore.Strings.LicensingNoCPP, entries[4].Description);
            }
        }
        [Fact]
        public void FormatCoordinates()
        {
            // Invariant culture fixes the decimal point in the expected strings; the finally block
            // restores the old culture whatever the outcome.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                lock (s_settings)
                {
                    var units = new ScalarReferenceFactoryClass();
                    var f = new SpatialReferenceFactoryClass();
                    var wgs = f.CreateGeographicCoordinateSystem("WGS 1984", f.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));
                    var utm = f.CreateProjectedCoordinateSystem("UTM 32", new UTMProjectionClass { ZoneNumber = 32, Hemisphere = alrinorHemisphere.alrinorNorthernHemisphere }, (IGeographicCoordinateSystem)wgs);
                    // Unit type 103 is the length unit that the expected strings label ft: 30.48 m
                    // becomes 100 ft and 304.8 m becomes 1000 ft.
                    s_settings.Units = new FakeUnitSettings { UnitOfLength = units.GetScalarReferenceByType(103) };
                    var converter = new FormatCoordinateValueConverter();

                    // geographic: degrees, minutes, seconds with the hemisphere; the height in the user's unit
                    IPoint geo = new PointClass();
                    geo.SpatialReference = wgs;
                    geo.X = -8.5; geo.Y = 47.25; geo.Z = 30.48;
                    // The parameter gives the coordinate and the number of decimals. -8.5 is 8
                    // degrees and 30 minutes; a western value prints without a sign, followed by
                    // W, with the degrees padded to two places by a leading space.
                    Assert.Equal(" 8° 30' 00.00000'' W", converter.Convert(geo, typeof(string), "X:5", null));
                    Assert.Equal("47° 15' 00.00000'' N", converter.Convert(geo, typeof(string), "Y:5", null));
                    // The height is converted into the user's unit: 30.48 / 0.3048 = 100, printed
                    // with five decimals.
                    Assert.Equal("100.00000 ft", converter.Convert(geo, typeof(string), "Z:5", null));

                    // projected: easting and northing converted from meters into the user's unit
                    IPoint grid = new PointClass();
                    grid.SpatialReference = utm;
                    // A projected point has no hemisphere letters. Its NaN height prints as a
                    // single dash.
                    grid.X = 304.8; grid.Y = 5205285.4154; grid.Z = double.NaN;
                    Assert.Equal("1000.000 ft", converter.Convert(grid, typeof(string), "X:3", null));
                    // The expected northing is computed with the same division and formatting, so
                    // rounding is compared like for like.
                    Assert.Equal((5205285.4154 / 0.3048).ToString("0.000") + " ft", converter.Convert(grid, typeof(string), "Y:3", null));
                    Assert.Equal("-", converter.Convert(grid, typeof(string), "Z:3", null));
                    s_settings.Units = null;
                }
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
        [Fact]
        public void XmlCompatibleNamesDropOtherCharacters()
        {
            // Letters and digits are kept, spaces and brackets are dropped, and a leading digit
            // gets an underscore in front.
            Assert.Equal("_2ndLevelm", AppUtilities.MakeXmlCompatible("2nd Level (m)"));
            // The non-ASCII letters and the degree sign are dropped as well, so this name ends up
            // empty.
            Assert.Equal("", AppUtilities.MakeXmlCompatible("深さ (°)"));
        }
        [Fact]
        public void LimitsAcceptTwoDecimalsAndRejectMore()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                lock (s_settings)
                {
                    var units = new ScalarReferenceFactoryClass();
                    s_settings.Units = new FakeUnitSettings { UnitOfLength = units.GetScalarReferenceByType(103) };
                    // Limits are stored in meters: 0.3048 m and 0.6096 m are 1 ft and 2 ft.
                    s_settings.Position = new FakePositionSettings { Limits = new FakeLimits { AccuracyLimit2D = 0.3048, AccuracyLimit3D = 0, AccuracyLimitHeight = 0.6096 } };
                    var vm = new LimitsViewModel();

                    // stored in meters, shown in the user's unit
                    Assert.Equal("ft", vm.MetricUnit);
                    // A whole number of feet is shown without decimals.
                    Assert.Equal("1", vm.StringAccuracyLimit2D);
                    Assert.Equal("2", vm.StringAccuracyLimitHeight);

                    vm.StringAccuracyLimit2D = "1.25";
                    // AccuracyLimit2D reads back the typed number, 1.25.
                    Assert.Equal(1.25, vm.AccuracyLimit2D);
                    // A comma is also accepted as the decimal separator, even under invariant
                    // culture.
                    vm.StringAccuracyLimit2D = "2,5";
                    Assert.Equal(2.5, vm.AccuracyLimit2D);
                    vm.StringAccuracyLimit2D = "1.234";   // more than two decimals: rejected
                    Assert.Equal(2.5, vm.AccuracyLimit2D);
                    vm.StringAccuracyLimit2D = "abc";     // not a number: rejected
                    Assert.Equal(2.5, vm.AccuracyLimit2D);
                    vm.StringAccuracyLimit2D = "";        // empty: no limit
                    Assert.True(double.IsNaN(vm.AccuracyLimit2D));
                    Assert.Equal("", vm.StringAccuracyLimit2D);
                    s_settings.Units = null;
                    s_settings.Position = null;
                }
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
        [Fact]
        public void SettingsScreenBuildsItsGroupsFromTheBundle()
        {
            var vm = new RenvirioSettingsViewModel();
            // The bundle names the categories, separated by semicolons. Under each category name
            // it lists the assembly-qualified item types, which the view model creates in that
            // order.
            vm.Init(new MvvmCross.Core.ViewModels.MvxBundle(new Dictionary<string, string>
            {
                { "Categories", "Sensor;System" },
                { "Sensor", typeof(SettingsItemViewModel).AssemblyQualifiedName + ";" + typeof(ActivatableSettingsItemViewModel).AssemblyQualifiedName },
                { "System", typeof(ActivatableSettingsItemViewModel).AssemblyQualifiedName },
            }));

            Assert.Equal(new[] { "Sensor", "System" }, vm.Categories.Select(c => c.Name));
            Assert.Equal(new[] { typeof(SettingsItemViewModel), typeof(ActivatableSettingsItemViewModel) }, vm.Categories[0].Items.Select(i => i.GetType()));
            Assert.IsType<ActivatableSettingsItemViewModel>(Assert.Single(vm.Categories[1].Items));
        }

        /// <summary>
        /// A tool with a fixed Enabled state and empty Init and Execute, made for the category test
        /// to create from XML by class name.
        /// </summary>
        public class ListedTool : RenvirioTool
        {
            public ListedTool() : base(Guid.NewGuid(), "Listed", "Tools", "", "", 0) { }
            public override ToolState State => ToolState.Enabled;
            public override void Init(IApplication app) { }
            public override void Execute() { }
        }

        [Fact]
        public void ToolCategoryLoadsEachToolUnderItsNode()
        {
            // Names this test assembly and namespace, and the nested class with the plus sign that
            // reflection uses. The element is repeated twice inside the category.
            string tool = "<tool><assembly>RenvirioConnect.Tests</assembly><namespace>RenvirioConnect.Tests</namespace><classname>AppCoreTests+ListedTool</classname></tool>";
            var doc = new System.Xml.XPath.XPathDocument(new System.IO.StringReader("<category name=\"Edit\" description=\"Editing\">" + tool + tool + "</category>"));

            var category = new ToolCategory(doc.CreateNavigator());

            Assert.Equal("Edit", category.Name);
            // Both identical tool elements are loaded, so duplicate entries are not merged into
            // one.
            Assert.Equal(2, category.NumberOfTools);
            Assert.All(category.Tools, t => Assert.IsType<ListedTool>(t));
        }
    }
}
