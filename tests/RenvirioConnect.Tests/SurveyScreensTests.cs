using System.IO;
using System.Linq;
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
            string root = Path.Combine(Path.GetTempPath(), "p018-" + Path.GetRandomFileName());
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
    }
}
