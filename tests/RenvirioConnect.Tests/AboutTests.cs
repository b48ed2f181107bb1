/*
 * Checks that the last entry of the About screen opens the bundled open-source licence text. A
 * fake navigation records whatever view model is shown as a popup. The test swaps that fake in,
 * runs the entry's command, puts the previous navigation back in a finally block, and then
 * inspects the HTML of the captured popup.
 */
using System.Linq;
using System.Threading.Tasks;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.RenvirioConnect;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class AboutTests
    {
        private class FakeNavigation : IRenvirioNavigation
        {
            public object Shown;
            /// <summary>
            /// The test reads the shown view model through Shown, so PopupInstance only mirrors
            /// that field.
            /// </summary>
            public object PopupInstance => Shown;
            public object NavigationInstance { set { } }
            public void ShowView<T>(object parameter = null) { }
            public void ShowPopup<T>(object vm, bool animate = true) { Shown = vm; }
            public void Close(bool animated = true) { }
            public Task Close() => Task.CompletedTask;
        }

        [Fact]
        public void OpenSourceLicences_ShowsTheEmbeddedTextInAWebViewPopup()
        {
            Xamarin.Forms.Device.PlatformServices = new Xamarin.Forms.Platform.Android.AndroidPlatformServices();
            var about = new AboutRenvirioConnectViewModel();
            var previous = about.NavigationInstance;
            var navigation = new FakeNavigation();
            about.NavigationInstance = navigation;
            try
            {
                // Flattens every category and takes the very last item, so the licence entry has
                // to stay the final item of the final category.
                about.Categories.SelectMany(g => g.Items).Last().SelectedCommand.Execute(null);
            }
            finally
            {
                about.NavigationInstance = previous;
            }

            var popup = Assert.IsType<WebViewDialogViewModel>(navigation.Shown);
            Assert.Contains("Newtonsoft.Json", popup.Html);
            Assert.Contains("Apache License", popup.Html);
        }
    }
}
