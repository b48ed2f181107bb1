// Stands in for the Android OS content layer (Android.Content): the context, its system services,
// intents and the content resolver. Files and folders hand on to System.IO.
using System;
using System.Collections.Generic;
using System.IO;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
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
        public virtual void StartActivity(Intent intent) => ContextWrapper.Started.Add(intent);
        public virtual ComponentName StartService(Intent service) { ContextWrapper.Started.Add(service); return service?.Component; }
        public virtual bool StopService(Intent service) => ContextWrapper.Started.Remove(service);
        public virtual void SendBroadcast(Intent intent) { }
        public string GetString(int resId) => Resources.GetString(resId);
    }

    /// <summary>The context of the stand-in: files under the folders the settings name.</summary>
    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        internal static readonly List<Intent> Started = new List<Intent>();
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
                    s = name switch
                    {
                        ConnectivityService => new Android.Net.ConnectivityManager(),
                        UsbService => new Android.Hardware.Usb.UsbManager(),
                        LocationService => new Android.Locations.LocationManager(),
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

        static Java.IO.File Dir(string path)
        {
            path = Path.GetFullPath(path);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context context, Type cls) { PackageName = context?.PackageName; ClassName = cls?.FullName; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        readonly Bundle extras = new Bundle();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context context, Type type) { Component = new ComponentName(context, type); TargetType = type; }
        public Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public string Action { get; set; }
        public ComponentName Component { get; set; }
        /// <summary>The managed class the intent starts (for the host of the stand-in).</summary>
        public Type TargetType { get; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; private set; }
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
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, ClearTop = 0x04000000,
        ClearTask = 0x00008000, ReorderToFront = 0x00020000, GrantReadUriPermission = 1, GrantWriteUriPermission = 2
    }

    /// <summary>Opens content and file URIs as local files (content URIs through Android.Net.Uri.LocalPath).</summary>
    public class ContentResolver : Java.Lang.Object
    {
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.LocalPath);
        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            var p = uri.LocalPath;
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            return new FileStream(p, FileMode.Create, FileAccess.Write);
        }
        public Stream OpenOutputStream(Android.Net.Uri uri, string mode) => OpenOutputStream(uri);
    }
}
