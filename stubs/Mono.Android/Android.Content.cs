// Stands in for the Android OS content layer (Android.Content): the context, its system services,
// intents and the content resolver. Files and folders hand on to System.IO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string UsbService = "usb";
        public const string WifiService = "wifi";
        public const string BluetoothService = "bluetooth";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string WindowService = "window";
        public const string InputMethodService = "input_method";
        public const string SensorService = "sensor";
        public const string AudioService = "audio";
        public const string VibratorService = "vibrator";
        public const string ActivityService = "activity";
        public const string LayoutInflaterService = "layout_inflater";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract Java.Lang.Object GetSystemService(string name);
        public abstract Android.Content.PM.PackageManager PackageManager { get; }
        public abstract Android.Content.Res.Resources Resources { get; }
        public abstract ContentResolver ContentResolver { get; }
        public abstract Java.IO.File FilesDir { get; }
        public abstract Java.IO.File CacheDir { get; }
        public abstract Java.IO.File GetExternalFilesDir(string type);
        public abstract Java.IO.File[] GetExternalFilesDirs(string type);
        public abstract string PackageName { get; }
        public abstract Context ApplicationContext { get; }
        public abstract Android.Content.PM.ApplicationInfo ApplicationInfo { get; }
        public const string AppOpsService = "appops";
        /// <summary>An intent that names an activity class the app does not have throws, as on Android; else the host of the
        /// stand-in is told (Instrumentation.ActivityStarted).</summary>
        public virtual void StartActivity(Intent intent)
        {
            // Only explicit intents that name an unknown class throw here. An implicit intent that
            // no activity handles is passed on without error, whereas Android throws
            // ActivityNotFoundException for it too.
            if (intent?.Component?.ClassName != null && intent.TargetType == null)
                throw new ActivityNotFoundException("Unable to find explicit activity class {" + intent.Component.PackageName + "/" + intent.Component.ClassName + "}");
            Android.App.Instrumentation.OnActivityStarted(intent);
        }
        /// <summary>Creates the service class the intent names (once) and runs OnStartCommand.</summary>
        public virtual ComponentName StartService(Intent service)
        {
            // Runs OnStartCommand synchronously on every call, with flags 0 and start id 1;
            // Android posts it to the main thread and gives each start request a new id.
            var s = ContextWrapper.RunningService(service, create: true);
            if (s == null) return null;
            s.OnStartCommand(service, 0, 1);
            return service.Component;
        }
        public virtual bool StopService(Intent service)
        {
            Android.App.Service s;
            lock (ContextWrapper.Services)
            {
                if (service?.TargetType == null || !ContextWrapper.Services.TryGetValue(service.TargetType, out s)) return false;
                // Destroys the service even while clients are bound to it; Android destroys a
                // started service only once no bindings remain.
                ContextWrapper.Services.Remove(service.TargetType);
            }
            s.OnDestroy();
            return true;
        }
        /// <summary>
        /// The mode is ignored here; current Android versions reject the world-readable and
        /// world-writeable modes.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
        /// <summary>Delivers the intent on the main looper to every registered receiver whose filter has its action.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> targets;
            // Matches on the action alone. Categories, data and receivers declared only in a
            // manifest play no part, unlike Android's filter matching.
            lock (ContextWrapper.Receivers) targets = ContextWrapper.Receivers.Where(r => r.Value.HasAction(intent?.Action)).Select(r => r.Key).ToList();
            foreach (var r in targets) new Handler(Looper.MainLooper).Post(() => r.OnReceive(this, intent));
        }
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            if (receiver != null) lock (ContextWrapper.Receivers) ContextWrapper.Receivers[receiver] = filter ?? new IntentFilter();
            return null;
        }
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags) => RegisterReceiver(receiver, filter);
        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (ContextWrapper.Receivers)
                if (!ContextWrapper.Receivers.Remove(receiver)) throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
        }
        /// <summary>Creates the service class the intent names (once), runs OnCreate and OnBind, then reports the connection.</summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            var s = ContextWrapper.RunningService(service, create: (flags & Bind.AutoCreate) != 0);
            if (s == null) return false;
            // OnBind runs on every bind here; Android calls it once per distinct intent and reuses
            // the binder it returned.
            var binder = s.OnBind(service);
            new Handler(Looper.MainLooper).Post(() => conn.OnServiceConnected(service.Component, binder));
            return true;
        }
        /// <summary>
        /// Does nothing here; Android drops the binding and destroys a service that is no longer
        /// bound or started.
        /// </summary>
        public virtual void UnbindService(IServiceConnection conn) { }
        public string GetString(int resId) => Resources.GetString(resId);
    }

    /// <summary>The context of the stand-in: files under the folders the settings name.</summary>
    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public partial class ContextWrapper : Context
    {
        internal static readonly Dictionary<BroadcastReceiver, IntentFilter> Receivers = new Dictionary<BroadcastReceiver, IntentFilter>();
        internal static readonly Dictionary<Type, Android.App.Service> Services = new Dictionary<Type, Android.App.Service>();

        internal static Android.App.Service RunningService(Intent intent, bool create)
        {
            var type = intent?.TargetType;
            if (type == null || !typeof(Android.App.Service).IsAssignableFrom(type)) return null;
            Android.App.Service s;
            lock (Services)
            {
                if (Services.TryGetValue(type, out s)) return s;
                if (!create) return null;
                s = (Android.App.Service)Activator.CreateInstance(type, true);
                Services[type] = s;
            }
            s.OnCreate();
            return s;
        }
        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        readonly Context baseContext;
        public ContextWrapper(Context @base) { baseContext = @base; }
        public ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context BaseContext => baseContext;

        /// <summary>System services: one object per name for the process.</summary>
        public override Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name ?? "", out var s))
                {
                    // Vibrator, power, audio and activity names give null here, unlike Android,
                    // which returns a manager for each.
                    s = name switch
                    {
                        ConnectivityService => new Android.Net.ConnectivityManager(),
                        UsbService => new Android.Hardware.Usb.UsbManager(),
                        LocationService => new Android.Locations.LocationManager(),
                        InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                        NotificationService => new Android.App.NotificationManager(),
                        AppOpsService => new Android.App.AppOpsManager(),
                        WifiService => new Android.Net.Wifi.WifiManager(),
                        SensorService => new Android.Hardware.SensorManager(),
                        WindowService => new Android.Views.StandInWindowManager(),
                        LayoutInflaterService => new Android.Views.LayoutInflater(this),
                        _ => null,
                    };
                    if (s != null) services[name] = s;
                }
                return s;
            }
        }
        public override Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();
        public override Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
        public override ContentResolver ContentResolver { get; } = new ContentResolver();
        public override Java.IO.File FilesDir => Dir(Path.Combine(Android.App.StandInSettings.FilesFolder, "..", "internal"));
        public override Java.IO.File CacheDir => Dir(Path.Combine(Android.App.StandInSettings.FilesFolder, "..", "cache"));
        public override Java.IO.File GetExternalFilesDir(string type) => Dir(type == null ? Android.App.StandInSettings.FilesFolder : Path.Combine(Android.App.StandInSettings.FilesFolder, type));
        public override Java.IO.File[] GetExternalFilesDirs(string type) => new[] { GetExternalFilesDir(type) };
        public override string PackageName => Android.App.StandInSettings.Get("PACKAGE", "app.standin");
        public override Context ApplicationContext => Android.App.Application.Context;
        /// <summary>
        /// Builds a new object on each read and leaves DataDir null, unlike Android. The Uid comes
        /// from string.GetHashCode, which .NET randomizes per process, so it changes between runs;
        /// for example, a hash remainder of -1234 gives 11234.
        /// </summary>
        public override Android.Content.PM.ApplicationInfo ApplicationInfo => new Android.Content.PM.ApplicationInfo { PackageName = PackageName, Uid = 10000 + Math.Abs(PackageName.GetHashCode() % 10000) };

        static Java.IO.File Dir(string path)
        {
            path = Path.GetFullPath(path);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }

    public partial class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public partial class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context context, Type cls) { PackageName = context?.PackageName; ClassName = cls?.FullName; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string ActionCloseSystemDialogs = "android.intent.action.CLOSE_SYSTEM_DIALOGS";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        readonly Bundle extras = new Bundle();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public string DataString => Data?.ToString();
        public string Type { get; private set; }
        public string Package { get; private set; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        /// <summary>
        /// Keeps any Data already set. Android's setType clears the data and its setData clears the
        /// type, which the Data setter here does not do.
        /// </summary>
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; TargetType = FindType(component?.ClassName); return this; }
        public Intent SetClass(Context packageContext, Java.Lang.Class cls) => SetClass(packageContext, cls?.Type);
        public Intent SetClass(Context packageContext, Type cls) { Component = new ComponentName(packageContext, cls); TargetType = cls; return this; }
        public Intent SetClassName(string packageName, string className) => SetComponent(new ComponentName(packageName, className));
        /// <summary>The class by its .NET name, or an activity by the Android name its attribute gives it.</summary>
        static Type FindType(string name) => name == null ? null : AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null)
            ?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.GetCustomAttributes(typeof(Android.App.ActivityAttribute), false).Cast<Android.App.ActivityAttribute>().Any(a => a.Name == name));
        public Intent(Context context, Type type) { Component = new ComponentName(context, type); TargetType = type; }
        public Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public string Action { get; set; }
        public ComponentName Component { get; set; }
        /// <summary>The managed class the intent starts (for the host of the stand-in).</summary>
        public Type TargetType { get; private set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; private set; }
        /// <summary>
        /// Never null here; Android's getExtras returns null when no extras were added.
        /// </summary>
        public Bundle Extras => extras;
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent PutExtra(string name, string value) { extras.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { extras.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { extras.PutLong(name, value); return this; }
        public Intent PutExtra(string name, bool value) { extras.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, double value) { extras.PutDouble(name, value); return this; }
        public Intent PutExtras(Bundle b) { extras.PutAll(b); return this; }
        public string GetStringExtra(string name) => extras.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras.GetInt(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => extras.GetLong(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.GetBoolean(name, defaultValue);
        public bool HasExtra(string name) => extras.ContainsKey(name);
        public Intent PutExtra(string name, Java.Lang.Object value) { extras.Put(name, value); return this; }
        public Java.Lang.Object GetParcelableExtra(string name) => extras.Get(name);
    }

    [Flags]
    public enum Bind { None = 0, AutoCreate = 1, DebugUnbind = 2, NotForeground = 4, AboveClient = 8, AllowOomManagement = 16, WaivePriority = 32, Important = 64, AdjustWithActivity = 128 }

    [Flags]
    public enum ReceiverFlags { NotExported = 4 }

    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

    public partial interface IServiceConnection : Android.Runtime.IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    /// <summary>The manifest's intent filter of an activity (the stand-in reads no manifest).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPath { get; set; }
        public string DataPathPrefix { get; set; }
        public string DataMimeType { get; set; }
        public string[] DataSchemes { get; set; }
        public string[] DataHosts { get; set; }
        public string Label { get; set; }
        public int Priority { get; set; }
    }

    public partial class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }
        public void AddAction(string action) { if (action != null && !actions.Contains(action)) actions.Add(action); }
        public bool HasAction(string action) => action != null && actions.Contains(action);
        public int CountActions() => actions.Count;
        public int Priority { get; set; }
    }

    public partial interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        bool Contains(string key);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        ISharedPreferencesEditor Edit();
    }

    public partial interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>Preferences kept as a JSON file (string values) in the app's shared_prefs folder.</summary>
    internal sealed partial class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string path;
        readonly Dictionary<string, string> values;

        SharedPreferences(string path)
        {
            this.path = path;
            // Reads JSON rather than the XML file Android keeps. The file is read once per name
            // per process, because Open caches instances.
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        internal static SharedPreferences Open(string name)
        {
            var path = Path.GetFullPath(Path.Combine(Android.App.StandInSettings.FilesFolder, "..", "shared_prefs", name + ".json"));
            lock (open) return open.TryGetValue(path, out var p) ? p : open[path] = new SharedPreferences(path);
        }

        string Get(string key) { lock (values) return values.TryGetValue(key, out var v) ? v : null; }
        public bool Contains(string key) => Get(key) != null;
        public string GetString(string key, string defValue) => Get(key) ?? defValue;
        /// <summary>
        /// Every value is stored as text and parsed on read, so a key written with PutString("5")
        /// reads as 5 here, and a failed parse gives the default; Android throws ClassCastException
        /// when the stored type differs.
        /// </summary>
        public int GetInt(string key, int defValue) => int.TryParse(Get(key), out var v) ? v : defValue;
        public long GetLong(string key, long defValue) => long.TryParse(Get(key), out var v) ? v : defValue;
        public bool GetBoolean(string key, bool defValue) => bool.TryParse(Get(key), out var v) ? v : defValue;
        public float GetFloat(string key, float defValue) => float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : defValue;
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();
            bool clear;
            public Editor(SharedPreferences p) { prefs = p; }
            ISharedPreferencesEditor Put(string k, string v) { changes[k] = v; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value.ToString());
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value.ToString());
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value.ToString());
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            public bool Commit()
            {
                lock (prefs.values)
                {
                    if (clear) prefs.values.Clear();
                    foreach (var c in changes) { if (c.Value == null) prefs.values.Remove(c.Key); else prefs.values[c.Key] = c.Value; }
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.path));
                    File.WriteAllText(prefs.path, JsonSerializer.Serialize(prefs.values));
                }
                return true;
            }
            /// <summary>
            /// Writes to disk synchronously; Android's Apply updates memory at once and writes in
            /// the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, ClearTop = 0x04000000,
        ClearTask = 0x00008000, ReorderToFront = 0x00020000, GrantReadUriPermission = 1, GrantWriteUriPermission = 2
    }

    /// <summary>Opens content and file URIs as local files (content URIs through Android.Net.Uri.LocalPath).</summary>
    public partial class ContentResolver : Java.Lang.Object
    {
        /// <summary>
        /// Opens the URI's local path directly; Android resolves content URIs through their content
        /// provider.
        /// </summary>
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.LocalPath);
        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            var p = uri.LocalPath;
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            return new FileStream(p, FileMode.Create, FileAccess.Write);
        }
        public Stream OpenOutputStream(Android.Net.Uri uri, string mode) => OpenOutputStream(uri);
        readonly List<(Android.Net.Uri uri, bool descendants, Android.Database.ContentObserver observer)> observers = new List<(Android.Net.Uri, bool, Android.Database.ContentObserver)>();
        public void RegisterContentObserver(Android.Net.Uri uri, bool notifyForDescendants, Android.Database.ContentObserver observer) { lock (observers) observers.Add((uri, notifyForDescendants, observer)); }
        public void UnregisterContentObserver(Android.Database.ContentObserver observer) { lock (observers) observers.RemoveAll(o => o.observer == observer); }
        /// <summary>Tells the observers of the uri (or of a parent, when they asked for descendants).</summary>
        public void NotifyChange(Android.Net.Uri uri, Android.Database.ContentObserver observer)
        {
            List<Android.Database.ContentObserver> targets;
            var u = uri?.ToString() ?? "";
            // The originating observer argument is ignored, so that observer is notified too;
            // Android skips it unless it asks for self notifications. Delivery runs synchronously
            // on the caller's thread.
            lock (observers) targets = observers.Where(o => o.uri?.ToString() == u || (o.descendants && u.StartsWith(o.uri?.ToString() ?? "\0"))).Select(o => o.observer).ToList();
            foreach (var o in targets) o.DispatchChange(false, uri);
        }
        public Android.Content.Res.AssetFileDescriptor OpenAssetFileDescriptor(Android.Net.Uri uri, string mode)
        {
            if (!File.Exists(uri.LocalPath)) throw new Java.IO.FileNotFoundException(uri.LocalPath);
            return new Android.Content.Res.AssetFileDescriptor(new Java.IO.FileDescriptor(uri.LocalPath));
        }
    }

    public partial interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public partial interface IDialogInterfaceOnKeyListener : IJavaObject
    {
        bool OnKey(IDialogInterface dialog, Android.Views.Keycode keyCode, Android.Views.KeyEvent e);
    }

    public partial interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
