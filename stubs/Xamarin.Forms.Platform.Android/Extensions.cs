// Stands in for ColorExtensions and ContextExtensions of Xamarin.Forms.Platform.Android: Forms colours
// as Android colours, and device-independent units as pixels of the stand-in screen (its display metrics).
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
        public static double ToPixels(this Context self, double dp) => Math.Round(dp * self.Resources.DisplayMetrics.Density);
    }
}
