// Stands in for the Android OS application layer (Android.App): the process-wide application
// context, and the settings (environment variables) that say what the stand-in reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// What the Android stand-in reports, from environment variables ANDROID_STANDIN_&lt;NAME&gt;:
    /// FILES (app data folder), STORAGE (external storage root), NETWORK (0 = down),
    /// MANUFACTURER, DEVICE, MODEL, SDK, RES (the app's resource files, &lt;type&gt;/&lt;name&gt;.&lt;ext&gt;),
    /// WLAN (the interface reported as wlan0), MOCKLOCATION (0 = the app is not the mock location app).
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

        static readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();
        /// <summary>The callbacks hear of every activity's lifecycle in the process.</summary>
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (lifecycleCallbacks) lifecycleCallbacks.Add(callback); }
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { lock (lifecycleCallbacks) lifecycleCallbacks.Remove(callback); }
        internal static void Tell(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] all;
            lock (lifecycleCallbacks) all = lifecycleCallbacks.ToArray();
            foreach (var c in all) call(c);
        }

        public partial interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    /// <summary>
    /// Drives activities the way the OS does: makes an activity from an intent and calls its
    /// lifecycle methods. ActivityStarted tells the host of the stand-in about each StartActivity;
    /// StartActivitySync starts one in the app's task (Activities).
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

        /// <summary>The app's one task: its running activities, oldest first.</summary>
        public static System.Collections.Generic.IReadOnlyList<Activity> Activities { get { lock (task) return task.ToArray(); } }
        internal static readonly System.Collections.Generic.List<Activity> task = new System.Collections.Generic.List<Activity>();

        /// <summary>
        /// Starts the activity the intent names, as Android does for the launch mode and flags the app uses, and runs it
        /// up to resumed (the top one pauses, and stops once covered). An intent that clears the top finishes those above
        /// a running one; a single top activity then on top is brought to front and gets the intent through OnNewIntent.
        /// Else a new one is made.
        /// </summary>
        public Activity StartActivitySync(Intent intent)
        {
            // Only a SingleTop LaunchMode on the ActivityAttribute counts; Android also honours
            // the SingleTop intent flag, which is not read here.
            bool singleTop = intent.TargetType.GetCustomAttributes(typeof(ActivityAttribute), true).Cast<ActivityAttribute>().Any(a => a.LaunchMode == Android.Content.PM.LaunchMode.SingleTop);
            var running = Activities.LastOrDefault(a => a.GetType() == intent.TargetType);
            var top = Activities.LastOrDefault();
            if (top != null)
                CallActivityOnPause(top);
            if (running != null && intent.Flags.HasFlag(ActivityFlags.ClearTop))
                foreach (var a in Activities.Reverse().TakeWhile(a => a != running))
                {
                    if (a == top)
                        CallActivityOnStop(a);
                    CallActivityOnDestroy(a);
                }
            if (running != null && running == Activities.Last() && singleTop)
            {
                if (running != top)
                    CallActivityOnStart(running);
                CallActivityOnNewIntent(running, intent);
                CallActivityOnResume(running);
                return running;
            }
            // With ClearTop on an activity that is not single top, the running instance stays in
            // the task below the new one; Android finishes it and makes it anew.
            var activity = NewActivity(intent.TargetType, intent);
            lock (task) task.Add(activity);
            CallActivityOnCreate(activity, null);
            CallActivityOnStart(activity);
            CallActivityOnResume(activity);
            if (top != null && Activities.Contains(top))
                CallActivityOnStop(top);
            return activity;
        }

        public Activity NewActivity(Type activityType, Intent intent)
        {
            var a = (Activity)Activator.CreateInstance(activityType, true);
            a.Intent = intent ?? new Intent();
            return a;
        }
        /// <summary>Types the text into the focused view (an edit text gets it appended).</summary>
        public void SendStringSync(string text)
        {
            // Any focused TextView gets the text appended directly, with no key events; Android
            // types each character as key events, which only an editable view takes in.
            if (Android.Views.View.Focused is Android.Widget.TextView tv) tv.Text = tv.Text + text;
        }
        /// <summary>A key press (down and up): to the newest showing dialog, else to the focused view.</summary>
        public void SendKeyDownUpSync(Android.Views.Keycode key)
        {
            var dialog = ShowingDialogs.LastOrDefault();
            foreach (var action in new[] { Android.Views.KeyEventActions.Down, Android.Views.KeyEventActions.Up })
            {
                var e = new Android.Views.KeyEvent(action, key);
                if (dialog != null) dialog.DispatchKeyEvent(e);
                else Android.Views.View.Focused?.DispatchKeyEvent(e);
            }
        }
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);
        public void CallActivityOnStart(Activity activity) => activity.PerformStart();
        public void CallActivityOnResume(Activity activity) => activity.PerformResume();
        public void CallActivityOnPause(Activity activity) => activity.PerformPause();
        public void CallActivityOnStop(Activity activity) => activity.PerformStop();
        public void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
        public void CallActivityOnNewIntent(Activity activity, Intent intent) => activity.PerformNewIntent(intent);
        public void CallActivityOnResult(Activity activity, int requestCode, Result resultCode, Intent data) => activity.PerformActivityResult(requestCode, resultCode, data);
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
        /// <summary>
        /// Only IsFinishing is set: the activity stays in Instrumentation.Activities with no pause,
        /// stop or destroy, whereas Android runs those and drops it from the task.
        /// </summary>
        public virtual void Finish() { IsFinishing = true; }
        /// <summary>
        /// The action is always posted, even from the main thread; Android runs it at once when
        /// called on the UI thread.
        /// </summary>
        public void RunOnUiThread(Action action) => new Handler(Looper.MainLooper).Post(action);

        // The screen: a content view, an options menu, an action bar, fragments and a window.
        public Android.Views.View ContentView { get; private set; }
        public virtual void SetContentView(int layoutResID) => SetContentView(new Android.Views.LayoutInflater(this).Inflate(layoutResID, null));
        public virtual void SetContentView(Android.Views.View view) => ContentView = view;
        public T FindViewById<T>(int id) where T : Android.Views.View => ContentView?.FindViewById<T>(id);
        public Android.Views.View FindViewById(int id) => ContentView?.FindViewById(id);
        public Android.Views.LayoutInflater LayoutInflater => new Android.Views.LayoutInflater(this);
        public Android.Views.MenuInflater MenuInflater => new Android.Views.MenuInflater(this);
        public Window Window => window ??= new Window(this);
        public Android.Views.IWindowManager WindowManager { get; } = new Android.Views.StandInWindowManager();
        Window window;
        public ActionBar ActionBar { get; } = new ActionBar();
        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);
        FragmentManager fragmentManager;
        public int ThemeResId { get; private set; }
        public virtual void SetTheme(int resid) => ThemeResId = resid;
        /// <summary>
        /// Always true and nothing is kept; Android returns whether the feature is supported and
        /// throws once content has been added.
        /// </summary>
        public bool RequestWindowFeature(Android.Views.WindowFeatures featureId) => true;
        public void SetProgressBarIndeterminateVisibility(bool visible) { }
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; } = Android.Content.PM.ScreenOrientation.Unspecified;
        public Android.Views.View CurrentFocus => Window.CurrentFocus;
        public virtual string TitleFormattedText => Title;
        public void SetTitle(int titleId) => Title = GetString(titleId);
        /// <summary>The options menu as the host of the stand-in sees it (made by OnCreateOptionsMenu on first use and after InvalidateOptionsMenu).</summary>
        public Android.Views.StandInMenu OptionsMenu
        {
            get
            {
                if (optionsMenu == null)
                {
                    var m = new Android.Views.StandInMenu(this) { ItemSelected = OnOptionsItemSelected };
                    // Fragments that called SetHasOptionsMenu add no items here and never hear of
                    // a selection; Android asks them after the activity.
                    OnCreateOptionsMenu(m);
                    OnPrepareOptionsMenu(m);
                    optionsMenu = m;
                }
                return optionsMenu;
            }
        }
        Android.Views.StandInMenu optionsMenu;
        public virtual void InvalidateOptionsMenu() => optionsMenu = null;
        public virtual bool OnCreateOptionsMenu(Android.Views.IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(Android.Views.IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(Android.Views.IMenuItem item) => false;
        public virtual bool OnKeyDown(Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
        {
            // Back acts on key down here; Android only starts tracking Back on key down and calls
            // OnBackPressed on the matching key up.
            if (keyCode == Android.Views.Keycode.Back) { OnBackPressed(); return true; }
            return false;
        }
        public virtual bool OnKeyUp(Android.Views.Keycode keyCode, Android.Views.KeyEvent e) => false;
        public virtual bool OnTouchEvent(Android.Views.MotionEvent e) => false;
        /// <summary>Starts a contextual action bar (CurrentActionMode until it finishes).</summary>
        public Android.Views.ActionMode StartActionMode(Android.Views.ActionMode.ICallback callback) => CurrentActionMode = Android.Views.ActionMode.Start(callback, this);
        public Android.Views.ActionMode CurrentActionMode { get; private set; }
        public Result ResultCode { get; private set; } = Result.Canceled;
        public Intent ResultData { get; private set; }
        public void SetResult(Result resultCode) => ResultCode = resultCode;
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        /// <summary>
        /// The request code is dropped and no result comes back by itself: OnActivityResult runs
        /// only through Instrumentation.CallActivityOnResult, while Android delivers the started
        /// activity's SetResult values when it finishes.
        /// </summary>
        public virtual void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);
        public virtual void StartActivityForResult(Type activityType, int requestCode) => StartActivity(activityType);
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnNewIntent(Intent intent) { }
        public virtual void OnAttachedToWindow() { }
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        /// <summary>
        /// Intent is replaced with the new one; on Android it keeps returning the original until
        /// SetIntent is called.
        /// </summary>
        internal void PerformNewIntent(Intent intent) { Intent = intent; OnNewIntent(intent); }
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        /// <summary>
        /// Callbacks hear of each step after the override returns, whether or not it called the
        /// base; on Android the base method tells them, and skipping it throws.
        /// </summary>
        internal void PerformCreate(Bundle b) { OnCreate(b); Application.Tell(c => c.OnActivityCreated(this, b)); }
        internal void PerformStart() { OnStart(); Application.Tell(c => c.OnActivityStarted(this)); }
        internal void PerformResume() { OnResume(); Application.Tell(c => c.OnActivityResumed(this)); }
        internal void PerformPause() { OnPause(); Application.Tell(c => c.OnActivityPaused(this)); }
        internal void PerformStop() { OnStop(); Application.Tell(c => c.OnActivityStopped(this)); }
        internal void PerformDestroy() { OnDestroy(); Application.Tell(c => c.OnActivityDestroyed(this)); lock (Instrumentation.task) Instrumentation.task.Remove(this); }
    }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract partial class Service : ContextWrapper
    {
        protected Service() : base(Application.Context) { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(Application.Context) { }
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual bool OnUnbind(Intent intent) => false;
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        /// <summary>
        /// OnDestroy runs at once on the caller's thread; Android only asks the system to stop the
        /// service, which calls OnDestroy later and not while clients are bound.
        /// </summary>
        public void StopSelf() => OnDestroy();
        /// <summary>Shows the notification (the host of the stand-in lists it) while the service runs in the foreground.</summary>
        public void StartForeground(int id, Notification notification) => ((NotificationManager)GetSystemService(NotificationService)).Notify(id, notification);
        /// <summary>
        /// Does nothing, so the notification from StartForeground stays listed even when
        /// removeNotification is true; Android removes it then.
        /// </summary>
        public void StopForeground(bool removeNotification) { }
        public virtual void OnTaskRemoved(Intent rootIntent) { }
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
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        /// <summary>
        /// The theme is ignored; Android styles the dialog with it.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context) { }
        public Window Window => window ??= new Window(Context);
        Window window;
        public T FindViewById<T>(int id) where T : Android.Views.View => ContentView?.FindViewById<T>(id);
        public void SetContentView(int layoutResID) => SetContentView(new Android.Views.LayoutInflater(Context).Inflate(layoutResID, null));
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;
        Android.OS.Message dismissMessage;
        public void SetDismissMessage(Android.OS.Message msg) => dismissMessage = msg;
        Android.OS.Message cancelMessage;
        public void SetCancelMessage(Android.OS.Message msg) => cancelMessage = msg;
        IDialogInterfaceOnKeyListener keyListener;
        public void SetOnKeyListener(IDialogInterfaceOnKeyListener onKeyListener) => keyListener = onKeyListener;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;
        public event EventHandler<DialogKeyEventArgs> KeyPress;
        /// <summary>A key press (the host's back): the key listener, then Back cancels a cancelable dialog.</summary>
        public virtual bool DispatchKeyEvent(Android.Views.KeyEvent e)
        {
            if (keyListener != null && keyListener.OnKey(this, e.KeyCode, e)) return true;
            if (KeyPress != null) { var args = new DialogKeyEventArgs(true, e.KeyCode, e); KeyPress(this, args); if (args.Handled) return true; }
            if (e.KeyCode == Android.Views.Keycode.Back && e.Action == Android.Views.KeyEventActions.Up) { OnBackPressed(); return true; }
            return false;
        }
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }

        public partial class DialogKeyEventArgs : EventArgs
        {
            public DialogKeyEventArgs(bool handled, Android.Views.Keycode keyCode, Android.Views.KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Android.Views.Keycode KeyCode { get; }
            public Android.Views.KeyEvent Event { get; }
        }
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
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (Instrumentation.showing) Instrumentation.showing.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
            var m = dismissMessage;
            // The same Message object is sent on every dismissal; Android sends a copy made with
            // Message.obtain.
            if (m != null) m.SendToTarget();
        }
        public void Cancel()
        {
            if (!IsShowing) return;
            CancelEvent?.Invoke(this, EventArgs.Empty);
            cancelMessage?.SendToTarget();
            Dismiss();
        }
        /// <summary>
        /// Hide dismisses, raising DismissEvent and sending the dismiss message; Android's hide
        /// only makes the window invisible and reports no dismissal.
        /// </summary>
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

    /// <summary>The window of an activity or dialog: its flags, soft input mode, size and the focused view.</summary>
    public partial class Window : Java.Lang.Object
    {
        internal Window(Context context) { Context = context; }
        public Context Context { get; }
        public Android.Views.WindowManagerFlags Flags { get; private set; }
        public void AddFlags(Android.Views.WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(Android.Views.WindowManagerFlags flags) => Flags &= ~flags;
        public void SetFlags(Android.Views.WindowManagerFlags flags, Android.Views.WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public Android.Views.SoftInput SoftInputMode { get; private set; }
        public void SetSoftInputMode(Android.Views.SoftInput mode) => SoftInputMode = mode;
        public int Width { get; private set; } = -1;
        public int Height { get; private set; } = -2;
        public void SetLayout(int width, int height) { Width = width; Height = height; }
        public Android.Graphics.Drawables.Drawable BackgroundDrawable { get; private set; }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) => BackgroundDrawable = drawable;
        public void SetBackgroundDrawableResource(int resId) => BackgroundDrawable = Android.Graphics.Drawables.Drawable.FromResource(Context, resId);
        public void SetGravity(Android.Views.GravityFlags gravity) { }
        /// <summary>The view that has the focus now, in this process.</summary>
        public Android.Views.View CurrentFocus => Android.Views.View.Focused;
        public Android.Views.View DecorView => decorView ??= new Android.Widget.FrameLayout(Context);
        Android.Widget.FrameLayout decorView;
        internal void SetContent(Android.Views.View content)
        {
            var d = (Android.Widget.FrameLayout)DecorView;
            d.RemoveAllViews();
            if (content != null) { content.Parent?.RemoveView(content); d.AddView(content); }
        }
    }

    [Flags] public enum ActionBarDisplayOptions { UseLogo = 1, ShowHome = 2, HomeAsUp = 4, ShowTitle = 8, ShowCustom = 16 }
    public enum ActionBarNavigationMode { Standard = 0, List = 1, Tabs = 2 }

    public partial class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public bool IsShowing { get; private set; } = true;
        public void Show() => IsShowing = true;
        public void Hide() => IsShowing = false;
        public bool HomeAsUp { get; private set; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        /// <summary>
        /// These setters keep nothing, so DisplayOptions does not change; on Android they update
        /// the bar's display options.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        public void SetDisplayShowCustomEnabled(bool showCustom) { }
        public void SetIcon(int resId) { }
        public void SetLogo(int resId) { }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) { }
        public Android.Views.View CustomView { get; set; }
        public ActionBarDisplayOptions DisplayOptions { get; set; }
        public ActionBarNavigationMode NavigationMode { get; set; }
    }

    /// <summary>A part of an activity's screen with its own lifecycle, run by the activity's FragmentManager.</summary>
    [Register("android/app/Fragment", DoNotGenerateAcw = true)]
    public partial class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        public Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Activity Activity { get; internal set; }
        public Context Context => Activity;
        public FragmentManager FragmentManager => Activity?.FragmentManager;
        /// <summary>
        /// Made on the activity, so child containers are looked up in the activity's content view;
        /// Android looks them up in this fragment's view.
        /// </summary>
        public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(Activity);
        FragmentManager childManager;
        public Bundle Arguments { get; set; }
        public bool RetainInstance { get; set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public bool IsAdded { get; internal set; }
        public bool IsVisible => IsAdded && View != null;
        public bool IsResumed { get; internal set; }
        /// <summary>
        /// True for any fragment not added, even one never added; Android reports detached only
        /// after a Detach in a transaction.
        /// </summary>
        public bool IsDetached => !IsAdded;
        public bool IsRemoving { get; internal set; }
        public Android.Views.View View { get; internal set; }
        /// <summary>
        /// Falls back to the application's resources when not attached; Android throws
        /// IllegalStateException then.
        /// </summary>
        public Android.Content.Res.Resources Resources => Activity?.Resources ?? Application.Context.Resources;
        public string GetString(int resId) => Resources.GetString(resId);
        public bool HasOptionsMenu { get; private set; }
        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;
        public virtual void OnAttach(Activity activity) { }
        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnCreateOptionsMenu(Android.Views.IMenu menu, Android.Views.MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(Android.Views.IMenuItem item) => false;
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResult(intent, requestCode);

        /// <summary>Runs the lifecycle up to resumed (used by FragmentManager).</summary>
        internal virtual void PerformAdd(Activity activity, Android.Views.ViewGroup container)
        {
            Activity = activity;
            IsAdded = true;
            // Both overloads are called, the Activity one first; Android calls only
            // OnAttach(Context), whose base calls OnAttach(Activity).
            OnAttach(activity);
            OnAttach((Context)activity);
            OnCreate(null);
            View = OnCreateView(new Android.Views.LayoutInflater(activity), container, null);
            // OnViewCreated runs before the view is put in its container; Android adds it to the
            // container first.
            if (View != null) { OnViewCreated(View, null); if (container != null) { View.Parent?.RemoveView(View); container.AddView(View); } }
            OnActivityCreated(null);
            // Started and resumed even when the activity is not; Android moves the fragment only
            // as far as the activity's own state.
            OnStart();
            OnResume();
            IsResumed = true;
        }
        internal virtual void PerformRemove()
        {
            if (!IsAdded) return;
            IsRemoving = true;
            if (IsResumed) { OnPause(); IsResumed = false; }
            OnStop();
            OnDestroyView();
            if (View != null) { View.Parent?.RemoveView(View); View = null; }
            OnDestroy();
            OnDetach();
            IsAdded = false;
            IsRemoving = false;
        }
    }

    /// <summary>A fragment shown as a dialog: OnCreateDialog makes it, Show adds it, Dismiss (or the dialog's own dismissal) removes it.</summary>
    [Register("android/app/DialogFragment", DoNotGenerateAcw = true)]
    public partial class DialogFragment : Fragment, IDialogInterface
    {
        public DialogFragment() { }
        public DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;
        public int Theme { get; private set; }
        /// <summary>
        /// The style is ignored and only the theme kept; Android applies both.
        /// </summary>
        public void SetStyle(DialogFragmentStyle style, int theme) => Theme = theme;
        bool dismissing;
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public virtual void OnDismiss(IDialogInterface dialog) { if (!dismissing) Dismiss(); }
        public virtual void OnCancel(IDialogInterface dialog) { }
        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
        public int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();
        public void Dismiss()
        {
            if (dismissing) return;
            dismissing = true;
            try
            {
                Dialog?.Dismiss();
                if (IsAdded) FragmentManager?.BeginTransaction().Remove(this).Commit();
            }
            finally { dismissing = false; }
        }
        public void DismissAllowingStateLoss() => Dismiss();
        internal override void PerformAdd(Activity activity, Android.Views.ViewGroup container)
        {
            Activity = activity;
            IsAdded = true;
            OnAttach(activity);
            OnAttach((Context)activity);
            OnCreate(null);
            Dialog = OnCreateDialog(null);
            View = OnCreateView(new Android.Views.LayoutInflater(activity), null, null);
            if (View != null && Dialog != null) { Dialog.SetContentView(View); OnViewCreated(View, null); }
            OnActivityCreated(null);
            if (Dialog != null)
            {
                Dialog.SetCancelable(Cancelable);
                Dialog.CancelEvent += (s, e) => OnCancel(Dialog);
                Dialog.DismissEvent += (s, e) => OnDismiss(Dialog);
                Dialog.Show();
            }
            OnStart();
            OnResume();
            IsResumed = true;
        }
        internal override void PerformRemove()
        {
            base.PerformRemove();
            if (!RetainInstance) Dialog = null;
        }
        void IDialogInterface.Cancel() => Dialog?.Cancel();
        void IDialogInterface.Dismiss() => Dismiss();
    }

    public enum DialogFragmentStyle { Normal = 0, NoTitle = 1, NoFrame = 2, NoInput = 3 }

    /// <summary>The fragments of an activity, by tag and id.</summary>
    public partial class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        internal readonly List<Fragment> fragments = new List<Fragment>();
        internal FragmentManager(Activity activity) { this.activity = activity; }
        public IReadOnlyList<Fragment> Fragments => fragments;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
        public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.Id == id);
        public bool ExecutePendingTransactions() => false;
        /// <summary>
        /// Removes the newest fragment although nothing is ever on the back stack; Android reverses
        /// the last back-stack transaction and does nothing when there is none.
        /// </summary>
        public void PopBackStack() { var f = fragments.LastOrDefault(); if (f != null) Remove(f); }
        public int BackStackEntryCount => 0;
        internal void Add(Fragment f, int containerId, string tag)
        {
            f.Tag = tag;
            f.Id = containerId;
            fragments.Add(f);
            var container = containerId != 0 ? activity.FindViewById<Android.Views.ViewGroup>(containerId) : null;
            f.PerformAdd(activity, container);
        }
        internal void Remove(Fragment f)
        {
            if (!fragments.Remove(f)) return;
            f.PerformRemove();
        }
    }

    public partial class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        bool committed;
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public FragmentTransaction Add(Fragment fragment, string tag) { ops.Add(() => manager.Add(fragment, 0, tag)); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { ops.Add(() => manager.Add(fragment, containerViewId, tag)); return this; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(() =>
            {
                foreach (var f in manager.fragments.Where(f => f.Id == containerViewId).ToList()) manager.Remove(f);
                manager.Add(fragment, containerViewId, tag);
            });
            return this;
        }
        public FragmentTransaction Remove(Fragment fragment) { ops.Add(() => manager.Remove(fragment)); return this; }
        /// <summary>
        /// Show and Hide change nothing; Android sets the fragment's view visible or gone.
        /// </summary>
        public FragmentTransaction Show(Fragment fragment) => this;
        public FragmentTransaction Hide(Fragment fragment) => this;
        public FragmentTransaction AddToBackStack(string name) => this;
        public FragmentTransaction SetTransition(FragmentTransit transit) => this;
        /// <summary>Runs the operations at once, in order.</summary>
        public int Commit()
        {
            // Android schedules a commit to run later on the main thread and returns the back
            // stack id, or a negative number without AddToBackStack; here it runs now and returns
            // 0.
            if (committed) throw new Java.Lang.IllegalStateException("commit already called");
            committed = true;
            foreach (var op in ops) op();
            return 0;
        }
        public int CommitAllowingStateLoss() => Commit();
    }

    public enum FragmentTransit { None = 0, FragmentOpen = 4097, FragmentClose = 8194, FragmentFade = 4099 }

    /// <summary>An activity whose screen is a TabHost.</summary>
    public partial class TabActivity : Activity
    {
        public TabActivity() { }
        public Android.Widget.TabHost TabHost => tabHost ??= new Android.Widget.TabHost(this);
        Android.Widget.TabHost tabHost;
    }

    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    public partial class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    /// <summary>A notification as built (title, text, icon, views, intent).</summary>
    public partial class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public string Ticker { get; internal set; }
        public int SmallIcon { get; internal set; }
        public Android.Widget.RemoteViews ContentView { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool Ongoing { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public long When { get; internal set; }
        public string Category { get; internal set; }
        public int Progress { get; internal set; }
        public int ProgressMax { get; internal set; }
    }

    /// <summary>The notifications now shown, by id (for the host of the stand-in).</summary>
    public partial class NotificationManager : Java.Lang.Object
    {
        static readonly Dictionary<int, Notification> shown = new Dictionary<int, Notification>();
        static readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
        public static IReadOnlyDictionary<int, Notification> Shown { get { lock (shown) return new Dictionary<int, Notification>(shown); } }
        public void Notify(int id, Notification notification) { lock (shown) shown[id] = notification; }
        public void Cancel(int id) { lock (shown) shown.Remove(id); }
        public void CancelAll() { lock (shown) shown.Clear(); }
        public static NotificationManager FromContext(Context context) => (NotificationManager)context.GetSystemService(Context.NotificationService);
        /// <summary>An id already created keeps its first channel, as on Android.</summary>
        public void CreateNotificationChannel(NotificationChannel channel) { lock (channels) if (!channels.ContainsKey(channel.Id)) channels[channel.Id] = channel; }
        public NotificationChannel GetNotificationChannel(string channelId) { lock (channels) return channels.TryGetValue(channelId, out var c) ? c : null; }
    }

    [Flags] public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

    /// <summary>An intent to start an activity or send a broadcast later, on Send (a tap on a notification).</summary>
    public partial class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly bool broadcast;
        PendingIntent(Context context, Intent intent, bool broadcast) { this.context = context; Intent = intent; this.broadcast = broadcast; }
        public Intent Intent { get; }
        /// <summary>
        /// Request code and flags are ignored and each call makes a new object; on Android matching
        /// intents with the same request code share one, and NoCreate gives null when none exists.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, false);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, true);
        /// <summary>
        /// Send starts an activity for this one; Android would start the service.
        /// </summary>
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, false);
        public void Send()
        {
            if (broadcast) context.SendBroadcast(Intent);
            else context.StartActivity(Intent);
        }
        /// <summary>
        /// Does nothing, so Send still works afterwards; on Android a cancelled pending intent
        /// throws CanceledException when sent.
        /// </summary>
        public void Cancel() { }
    }

    /// <summary>Runs activities inside another (tabs): each is made and driven through its lifecycle.</summary>
    public partial class LocalActivityManager : Java.Lang.Object
    {
        readonly Activity parent;
        readonly Dictionary<string, Activity> activities = new Dictionary<string, Activity>();
        public LocalActivityManager(Activity parent, bool singleMode) { this.parent = parent; }
        public Activity CurrentActivity { get; private set; }
        public string CurrentId { get; private set; }
        public void DispatchCreate(Bundle state) { }
        public void DispatchResume() { CurrentActivity?.PerformResume(); }
        public void DispatchPause(bool finishing) { CurrentActivity?.PerformPause(); }
        public void DispatchStop() { CurrentActivity?.PerformStop(); }
        public void DispatchDestroy(bool finishing) { foreach (var a in activities.Values) a.PerformDestroy(); activities.Clear(); CurrentActivity = null; }
        public Activity GetActivity(string id) => activities.TryGetValue(id, out var a) ? a : null;
        /// <summary>Makes (once) and resumes the activity the intent names; its window holds its content view.</summary>
        public Window StartActivity(string id, Intent intent)
        {
            if (!activities.TryGetValue(id, out var a))
            {
                var i = new Instrumentation();
                a = i.NewActivity(intent.TargetType, intent);
                activities[id] = a;
                a.PerformCreate(null);
                a.PerformStart();
            }
            if (CurrentActivity != null && CurrentActivity != a) CurrentActivity.PerformPause();
            CurrentActivity = a;
            CurrentId = id;
            a.PerformResume();
            a.Window.SetContent(a.ContentView);
            return a.Window;
        }
        public Window DestroyActivity(string id, bool finish)
        {
            if (!activities.TryGetValue(id, out var a)) return null;
            activities.Remove(id);
            a.PerformDestroy();
            if (CurrentActivity == a) CurrentActivity = null;
            return a.Window;
        }
    }

    public enum AppOpsManagerMode { Allowed = 0, Ignored = 1, Errored = 2, Default = 3 }

    /// <summary>App operations: the mock location op is allowed unless ANDROID_STANDIN_MOCKLOCATION is 0 (the app is not the chosen mock location app).</summary>
    public partial class AppOpsManager : Java.Lang.Object
    {
        public const string OpstrMockLocation = "android:mock_location";
        public const string OpstrFineLocation = "android:fine_location";
        /// <summary>
        /// Only the op name is read: uid and package are ignored, and every other op is Allowed.
        /// Android's CheckOp throws SecurityException where this returns Errored.
        /// </summary>
        public AppOpsManagerMode CheckOp(string op, int uid, string packageName) =>
            op == OpstrMockLocation && StandInSettings.Get("MOCKLOCATION", "1") == "0" ? AppOpsManagerMode.Errored : AppOpsManagerMode.Allowed;
        public AppOpsManagerMode CheckOpNoThrow(string op, int uid, string packageName) => CheckOp(op, uid, packageName);
        public AppOpsManagerMode UnsafeCheckOpNoThrow(string op, int uid, string packageName) => CheckOp(op, uid, packageName);
    }
}
