// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init (installs the platform services and device info on the main looper)
// and FormsAppCompatActivity (hosts the Xamarin.Forms Application in an activity and forwards its lifecycle).
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
            var handler = new Handler(Looper.MainLooper);
            AndroidPlatformServices.MainThreadPost = action => handler.Post(action);
            AndroidPlatformServices.IsMainThread = () => Looper.MyLooper() != null;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            IsInitialized = true;
        }

        private class AndroidDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private Xamarin.Forms.Application m_application;

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            m_application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
        }

        protected override void OnStart()
        {
            base.OnStart();
            m_application?.SendStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            m_application?.SendResume();
        }

        protected override void OnStop()
        {
            base.OnStop();
            m_application?.SendSleep();
        }

        public override void OnBackPressed()
        {
            if (m_application?.MainPage?.SendBackButtonPressed() ?? false)
                return;
            base.OnBackPressed();
        }
    }
}
