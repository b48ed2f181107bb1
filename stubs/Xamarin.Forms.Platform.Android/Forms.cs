// Stands in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android (Forms.Init, Forms.Context,
// Forms.IsInitialized): Init hands Xamarin.Forms the platform services (PlatformServices.cs) on the
// Android stand-in's main looper, so that Device (main thread, timers, platform name) and
// DependencyService work on net10.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>The context (activity) given to Init.</summary>
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
            // The stand-in's main looper is the UI thread; the app's files are its private files folder.
            AndroidPlatformServices.MainThreadPost = action => new Handler(Looper.MainLooper).Post(action);
            AndroidPlatformServices.AppDataFolder = global::Android.App.Application.Context.FilesDir.AbsolutePath;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new AndroidDeviceInfo();
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>The screen of the stand-in (its display metrics).</summary>
    internal class AndroidDeviceInfo : DeviceInfo
    {
        readonly global::Android.Util.DisplayMetrics m_metrics = new global::Android.Util.DisplayMetrics();

        public override Size PixelScreenSize => new Size(m_metrics.WidthPixels, m_metrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

        public override double ScalingFactor => m_metrics.Density;
    }
}
