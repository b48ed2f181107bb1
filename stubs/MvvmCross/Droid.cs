// Stand-in for the MvvmCross 5 Android platform contracts (MvvmCross.Platform.Droid.*): the current top activity and
// activities that announce their lifecycle.
using System;
using Android.App;
using Android.OS;
using MvvmCross.Platform.Core;

namespace MvvmCross.Platform.Core
{
    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value) { Value = value; }
        public T Value { get; private set; }
    }
}

namespace MvvmCross.Platform.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    /// <summary>The activity last resumed (and not yet destroyed), from the application's activity lifecycle callbacks.</summary>
    public class MvxAndroidLifetimeMonitor : Java.Lang.Object, Application.IActivityLifecycleCallbacks, IMvxAndroidCurrentTopActivity
    {
        private Activity m_activity;
        public MvxAndroidLifetimeMonitor() : this(Application.Context as Application ?? new Application()) { }
        public MvxAndroidLifetimeMonitor(Application application) { application.RegisterActivityLifecycleCallbacks(this); }
        public Activity Activity => m_activity;
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => m_activity = activity;
        public void OnActivityStarted(Activity activity) { }
        public void OnActivityResumed(Activity activity) => m_activity = activity;
        public void OnActivityPaused(Activity activity) { }
        public void OnActivityStopped(Activity activity) { }
        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }
        public void OnActivityDestroyed(Activity activity) { if (m_activity == activity) m_activity = null; }
    }
}

namespace MvvmCross.Platform.Droid.Views
{
    public interface IMvxEventSourceActivity
    {
        event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
        event EventHandler ResumeCalled;
        event EventHandler PauseCalled;
        event EventHandler StopCalled;
        event EventHandler DestroyCalled;
    }
}
