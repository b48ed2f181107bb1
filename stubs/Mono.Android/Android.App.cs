// Stands in for the Android OS application layer (Android.App): the process-wide application
// context, and the settings (environment variables) that say what the stand-in reports.
using System;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// What the Android stand-in reports, from environment variables ANDROID_STANDIN_&lt;NAME&gt;:
    /// FILES (app data folder), STORAGE (external storage root), NETWORK (0 = down),
    /// MANUFACTURER, DEVICE, MODEL, SDK.
    /// </summary>
    public static partial class StandInSettings
    {
        public static string Get(string name, string defaultValue)
        {
            var v = System.Environment.GetEnvironmentVariable("ANDROID_STANDIN_" + name);
            return string.IsNullOrEmpty(v) ? defaultValue : v;
        }
        public static string StorageRoot => Get("STORAGE", Path.Combine(Path.GetTempPath(), "android-standin", "storage"));
        public static string FilesFolder => Get("FILES", Path.Combine(StorageRoot, "Android", "data", "app", "files"));
        public static bool? NetworkUp
        {
            get { var v = Get("NETWORK", null); return v == null ? (bool?)null : v != "0" && !v.Equals("false", StringComparison.OrdinalIgnoreCase); }
        }
    }

    public partial class StandInContext : ContextWrapper
    {
        public StandInContext() : base(null) { }
    }

    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public partial class Application : ContextWrapper
    {
        static Context context;
        public Application() : base(null) { context ??= this; }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(null) { context ??= this; }
        /// <summary>The application context; the first Application object made sets it, else a plain one.</summary>
        public static Context Context
        {
            get => context ??= new StandInContext();
            internal set => context = value;
        }
        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    /// <summary>
    /// Drives activities the way the OS does: makes an activity from an intent and calls its
    /// lifecycle methods. ActivityStarted tells the host of the stand-in about each StartActivity.
    /// </summary>
    public partial class Instrumentation : Java.Lang.Object
    {
        public static event Action<Intent> ActivityStarted;
        internal static void OnActivityStarted(Intent intent) => ActivityStarted?.Invoke(intent);

        /// <summary>Dialogs now showing, newest last (for the host of the stand-in).</summary>
        public static System.Collections.Generic.IReadOnlyList<Dialog> ShowingDialogs { get { lock (showing) return showing.ToArray(); } }
        internal static readonly System.Collections.Generic.List<Dialog> showing = new System.Collections.Generic.List<Dialog>();
        /// <summary>Each toast's text as it is shown.</summary>
        public static event Action<string> ToastShown;
        internal static void OnToast(string text) { Console.Error.WriteLine("Toast: " + text); ToastShown?.Invoke(text); }

        public Activity NewActivity(Type activityType, Intent intent)
        {
            var a = (Activity)Activator.CreateInstance(activityType, true);
            a.Intent = intent ?? new Intent();
            return a;
        }
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);
        public void CallActivityOnStart(Activity activity) => activity.PerformStart();
        public void CallActivityOnResume(Activity activity) => activity.PerformResume();
        public void CallActivityOnPause(Activity activity) => activity.PerformPause();
        public void CallActivityOnStop(Activity activity) => activity.PerformStop();
        public void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
    }

    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public partial class Activity : ContextWrapper
    {
        public Activity() : base(Application.Context) { }
        public Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(Application.Context) { }
        public Intent Intent { get; set; } = new Intent();
        public bool IsFinishing { get; private set; }
        public virtual string Title { get; set; }
        public Application Application => Application.Context as Application;
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() => Finish();
        public virtual void Finish() { IsFinishing = true; }
        public void RunOnUiThread(Action action) => new Handler(Looper.MainLooper).Post(action);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public override void StartActivity(Intent intent) { base.StartActivity(intent); Instrumentation.OnActivityStarted(intent); }
        internal void PerformCreate(Bundle b) => OnCreate(b);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
    }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract partial class Service : ContextWrapper
    {
        protected Service() : base(Application.Context) { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(Application.Context) { }
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public void StopSelf() => OnDestroy();
    }

    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public string Name { get; set; }
        public bool Exported { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public bool NoHistory { get; set; }
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
        public string Process { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool Debuggable { get; set; }
    }

    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public partial class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) { Context = context; }
        public Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context Context { get; }
        public Android.Views.View ContentView { get; private set; }
        public virtual void SetContentView(Android.Views.View view) => ContentView = view;
        public string TitleText { get; private set; }
        public virtual void SetTitle(string title) => TitleText = title;
        public bool Cancelable { get; private set; } = true;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public bool IsShowing { get; private set; }
        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            lock (Instrumentation.showing) Instrumentation.showing.Add(this);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Instrumentation.showing) Instrumentation.showing.Remove(this);
        }
        public void Cancel() => Dismiss();
        public void Hide() => Dismiss();
    }

    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public partial class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }
        public string Message { get; private set; }
        public void SetMessage(string message) => Message = message;

        public partial class Builder : Java.Lang.Object
        {
            readonly Context context;
            string title, message;
            Android.Views.View view;
            bool cancelable = true;
            public Builder(Context context) { this.context = context; }
            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetMessage(string message) { this.message = message; return this; }
            public Builder SetView(Android.Views.View view) { this.view = view; return this; }
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            public AlertDialog Create()
            {
                var d = new AlertDialog(context);
                d.SetTitle(title);
                d.SetMessage(message);
                if (view != null) d.SetContentView(view);
                d.SetCancelable(cancelable);
                return d;
            }
            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }
}
