// Stands in for ColorExtensions and ContextExtensions of Xamarin.Forms.Platform.Android: Forms colours
// as Android colours, and device-independent units as pixels of the stand-in screen.
using System;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self) =>
            new global::Android.Graphics.Color((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
    }

    public static class ContextExtensions
    {
        /// <summary>Pixels per device-independent unit of the stand-in screen (ANDROID_STANDIN_DENSITY, default 1).</summary>
        public static double Density =>
            double.Parse(global::Android.App.StandInSettings.Get("DENSITY", "1"), System.Globalization.CultureInfo.InvariantCulture);

        public static double ToPixels(this Context self, double dp) => Math.Round(dp * Density);

    }
}
