// Stands in for the Android OS (Android.OS): build strings, storage, clocks, binder and message
// loop. What it reports comes from environment variables (see Android.App.StandInSettings);
// storage and clocks hand on to .NET.
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public static partial class Build
    {
        public static string Manufacturer => Android.App.StandInSettings.Get("MANUFACTURER", "unknown");
        public static string Device => Android.App.StandInSettings.Get("DEVICE", "generic");
        public static string Model => Android.App.StandInSettings.Get("MODEL", "generic");
        public static string Brand => Android.App.StandInSettings.Get("BRAND", "generic");
        public static string Product => Android.App.StandInSettings.Get("PRODUCT", "generic");
        public static string Serial => Android.App.StandInSettings.Get("SERIAL", "unknown");
        public static string Display => Android.App.StandInSettings.Get("DISPLAY", "stand-in");
        /// <summary>The instruction set of this machine, named as Android names it.</summary>
        public static string CpuAbi => System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture switch
        {
            System.Runtime.InteropServices.Architecture.Arm64 => "arm64-v8a",
            System.Runtime.InteropServices.Architecture.Arm => "armeabi-v7a",
            System.Runtime.InteropServices.Architecture.X86 => "x86",
            _ => "x86_64",
        };
        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)int.Parse(Android.App.StandInSettings.Get("SDK", "28"));
            public static string Release => Android.App.StandInSettings.Get("RELEASE", "9");
        }
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16, JellyBeanMr1 = 17, Kitkat = 19, Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31
    }

    public static partial class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Android.App.StandInSettings.StorageRoot);
        /// <summary>
        /// This is the same folder as external storage, whereas Android's data directory is
        /// separate from shared storage.
        /// </summary>
        public static Java.IO.File DataDirectory => new Java.IO.File(Android.App.StandInSettings.StorageRoot);
        public static string ExternalStorageState => MediaMounted;
        public const string MediaMounted = "mounted";
        public static string DirectoryDocuments = "Documents";
        public static string DirectoryDownloads = "Download";
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(System.IO.Path.Combine(Android.App.StandInSettings.StorageRoot, type ?? ""));
    }

    /// <summary>File system statistics of the volume holding a path (statvfs through DriveInfo).</summary>
    public partial class StatFs : Java.Lang.Object
    {
        readonly System.IO.DriveInfo drive;
        public StatFs(string path) { drive = new System.IO.DriveInfo(path); }
        /// <summary>
        /// This is fixed at 4096 whatever the volume, so the block counts are bytes divided by 4096
        /// and rounded down: 10,000 free bytes give 2 available blocks. Android reports the file
        /// system's own block size.
        /// </summary>
        public int BlockSize => 4096;
        public long BlockSizeLong => BlockSize;
        public int AvailableBlocks => (int)Math.Min(int.MaxValue, AvailableBlocksLong);
        public long AvailableBlocksLong => drive.AvailableFreeSpace / BlockSize;
        public int FreeBlocks => (int)Math.Min(int.MaxValue, FreeBlocksLong);
        public long FreeBlocksLong => drive.TotalFreeSpace / BlockSize;
        public int BlockCount => (int)Math.Min(int.MaxValue, BlockCountLong);
        public long BlockCountLong => drive.TotalSize / BlockSize;
        public long AvailableBytes => drive.AvailableFreeSpace;
        public long FreeBytes => drive.TotalFreeSpace;
        public long TotalBytes => drive.TotalSize;
    }

    public static partial class SystemClock
    {
        /// <summary>Milliseconds since boot.</summary>
        public static long ElapsedRealtime() => System.Environment.TickCount64;
        /// <summary>
        /// This is the same clock as ElapsedRealtime, whereas Android's uptime stops while the
        /// device is in deep sleep.
        /// </summary>
        public static long UptimeMillis() => System.Environment.TickCount64;
        /// <summary>
        /// This has millisecond resolution, scaled up, not a nanosecond clock.
        /// </summary>
        public static long ElapsedRealtimeNanos() => System.Environment.TickCount64 * 1000000L;
        public static void Sleep(long ms) => Thread.Sleep(TimeSpan.FromMilliseconds(ms));
    }

    public partial interface IInterface : IJavaObject
    {
        IBinder AsBinder();
    }

    public partial interface IBinder : IJavaObject
    {
        IInterface QueryLocalInterface(string descriptor);
        bool Transact(int code, Parcel data, Parcel reply, TransactionFlags flags);
    }

    [Flags]
    public enum TransactionFlags { None = 0, Oneway = 1 }

    public static partial class BinderConsts
    {
        public const int FirstCallTransaction = 1;
        public const int LastCallTransaction = 0x00ffffff;
        public const int InterfaceTransaction = 0x5f4e5446;
    }

    /// <summary>A binder in this process: transactions are handed to OnTransact directly.</summary>
    [Register("android/os/Binder", DoNotGenerateAcw = true)]
    public partial class Binder : Java.Lang.Object, IBinder
    {
        IInterface owner;
        string descriptor;
        public Binder() { }
        public Binder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void AttachInterface(IInterface owner, string descriptor) { this.owner = owner; this.descriptor = descriptor; }
        public IInterface QueryLocalInterface(string descriptor) => descriptor == this.descriptor ? owner : null;
        public bool Transact(int code, Parcel data, Parcel reply, TransactionFlags flags)
        {
            data?.SetDataPosition(0);
            var r = OnTransact(code, data, reply, flags);
            reply?.SetDataPosition(0);
            return r;
        }
        /// <summary>
        /// The base answers no code, not even InterfaceTransaction, which Android's Binder handles
        /// by writing the descriptor.
        /// </summary>
        protected virtual bool OnTransact(int code, Parcel data, Parcel reply, TransactionFlags flags) => false;
        public static int CallingPid => System.Environment.ProcessId;
        /// <summary>
        /// This is fixed at 0, where Android gives the caller's uid, which is the app's own for
        /// calls within the process.
        /// </summary>
        public static int CallingUid => 0;
    }

    /// <summary>A parcel as an ordered list of values.</summary>
    public sealed partial class Parcel : Java.Lang.Object
    {
        readonly List<object> values = new List<object>();
        int pos;
        public Parcel() { }
        public Parcel(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public static Parcel Obtain() => new Parcel();
        public void Recycle() { values.Clear(); pos = 0; }
        public void SetDataPosition(int p) => pos = p;
        public int DataPosition() => pos;
        public int DataSize() => values.Count;
        object Next() => pos < values.Count ? values[pos++] : null;
        void Put(object v) { if (pos < values.Count) values[pos] = v; else values.Add(v); pos++; }
        public void WriteInterfaceToken(string name) => Put(name);
        /// <summary>
        /// A mismatch throws a plain Java.Lang.Exception, where Android throws SecurityException.
        /// </summary>
        public void EnforceInterface(string name) { if (!Equals(Next(), name)) throw new Java.Lang.Exception("Binder invocation to an incorrect interface"); }
        public void WriteNoException() => Put(0);
        /// <summary>
        /// This only skips one value and never throws, whereas Android rethrows an exception
        /// written into the reply.
        /// </summary>
        public void ReadException() => Next();
        public void WriteInt(int v) => Put(v);
        /// <summary>
        /// A value of another type gives 0 and is still consumed, where Android would read its next
        /// raw bytes as an int.
        /// </summary>
        public int ReadInt() => Next() is int i ? i : 0;
        public void WriteLong(long v) => Put(v);
        public long ReadLong() => Next() is long l ? l : 0;
        public void WriteFloat(float v) => Put(v);
        public float ReadFloat() => Next() is float f ? f : 0;
        public void WriteDouble(double v) => Put(v);
        public double ReadDouble() => Next() is double d ? d : 0;
        public void WriteString(string v) => Put(v);
        public string ReadString() => Next() as string;
        public void WriteByteArray(byte[] v) => Put(v?.Clone());
        public byte[] CreateByteArray() => (Next() as byte[])?.Clone() as byte[];
        public void WriteStrongBinder(IBinder b) => Put(b);
        public IBinder ReadStrongBinder() => Next() as IBinder;
    }

    /// <summary>The message loop of a thread; the main looper runs on a dedicated managed thread.</summary>
    public sealed partial class Looper : Java.Lang.Object
    {
        static readonly Lazy<Looper> main = new Lazy<Looper>(() => new Looper());
        internal readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        internal readonly Thread thread;
        Looper()
        {
            // An exception from a posted action is written to the error stream and the loop goes
            // on, whereas on Android an uncaught exception on the main thread ends the process.
            thread = new Thread(() => { foreach (var a in queue.GetConsumingEnumerable()) { try { a(); } catch (Exception e) { Console.Error.WriteLine(e); } } }) { IsBackground = true, Name = "main looper" };
            thread.Start();
        }
        public static Looper MainLooper => main.Value;
        /// <summary>
        /// This is null on every thread except the main looper's, even one that called Prepare,
        /// unlike Android.
        /// </summary>
        public static Looper MyLooper() => main.IsValueCreated && Thread.CurrentThread == main.Value.thread ? main.Value : null;
        public static void Prepare() { }
        /// <summary>On a thread other than the main one: runs nothing (its handlers post to the main looper) and, as on Android, does not return.</summary>
        public static void Loop()
        {
            if (MyLooper() != null) return;
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
        public Thread Thread => thread;
        /// <summary>As on Android, the main looper may not quit; other threads have none here (see MyLooper).</summary>
        public void Quit() { if (this == main.Value) throw new InvalidOperationException("Main thread not allowed to quit."); }
    }

    public partial class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        public Handler() : this(Looper.MainLooper) { }
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
        public Handler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { looper = Looper.MainLooper; }
        public Looper Looper => looper;
        public bool Post(Action action) { looper.queue.Add(action); return true; }
        public bool Post(Java.Lang.IRunnable r) => Post(r.Run);
        public bool PostDelayed(Action action, long delayMillis)
        {
            var t = new Timer(_ => looper.queue.Add(action));
            t.Change(Math.Max(0, delayMillis), Timeout.Infinite);
            return true;
        }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => PostDelayed(r.Run, delayMillis);
        /// <summary>
        /// This does nothing, so posted and delayed actions still run, unlike Android, which drops
        /// them.
        /// </summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) { }
        public virtual void HandleMessage(Message msg) { }
        public bool SendMessage(Message msg) { msg.Target = this; return Post(() => HandleMessage(msg)); }
        public Message ObtainMessage(int what) => Message.Obtain(this, what);
    }

    public sealed partial class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Handler Target { get; set; }
        public static Message Obtain() => new Message();
        public static Message Obtain(Handler h, int what) => new Message { Target = h, What = what };
        public void SendToTarget() => Target?.SendMessage(this);
    }

    /// <summary>A key/value bundle.</summary>
    public sealed partial class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) foreach (var kv in b.map) map[kv.Key] = kv.Value; }
        public Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        T Get<T>(string key, T def) => map.TryGetValue(key, out var v) && v is T t ? t : def;
        public bool ContainsKey(string key) => map.ContainsKey(key);
        public ICollection<string> KeySet() => map.Keys;
        public void Remove(string key) => map.Remove(key);
        public bool IsEmpty => map.Count == 0;
        public int Size() => map.Count;
        public void PutString(string key, string value) => map[key] = value;
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public void PutInt(string key, int value) => map[key] = value;
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public void PutLong(string key, long value) => map[key] = value;
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public void PutDouble(string key, double value) => map[key] = value;
        public double GetDouble(string key) => Get(key, 0.0);
        public void PutBoolean(string key, bool value) => map[key] = value;
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public void PutBundle(string key, Bundle value) => map[key] = value;
        public Bundle GetBundle(string key) => Get<Bundle>(key, null);
        public void PutStringArray(string key, string[] value) => map[key] = value;
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public void PutByteArray(string key, byte[] value) => map[key] = value;
        public byte[] GetByteArray(string key) => Get<byte[]>(key, null);
        public void PutAll(Bundle b) { if (b != null) foreach (var kv in b.map) map[kv.Key] = kv.Value; }
        public Java.Lang.Object Get(string key) => Get<Java.Lang.Object>(key, null);
        internal void Put(string key, Java.Lang.Object value) => map[key] = value;
    }

    /// <summary>
    /// The vendor system service of the handheld ("DeviceService", device.service.IDeviceService),
    /// as the stand-in OS offers it: GPS power and antenna operation, and the customer
    /// manufacturing data block (64 bytes, kept for the process).
    /// </summary>
    internal static partial class HandheldDeviceService
    {
        const string Stub = "device/service/IDeviceService$Stub";
        const string Proxy = "device/service/IDeviceService$Stub$Proxy";
        static readonly Dictionary<string, IBinder> services = new Dictionary<string, IBinder>();
        static bool gpsPower;
        static int antennaOperation;
        static byte[] mfgData = new byte[64];
        static string mfgString = "";

        internal static void Register()
        {
            // This is the only service registered; getService and checkService give null for any
            // other name, unlike Android, where the system services are found.
            services["DeviceService"] = new Binder();
            Java.Interop.JavaStandIns.Register("android/os/ServiceManager", "getService.(Ljava/lang/String;)Landroid/os/IBinder;", (s, a) => Find((string)a[0]));
            Java.Interop.JavaStandIns.Register("android/os/ServiceManager", "checkService.(Ljava/lang/String;)Landroid/os/IBinder;", (s, a) => Find((string)a[0]));
            Java.Interop.JavaStandIns.Register("android/os/ServiceManager", "listServices.()[Ljava/lang/String;", (s, a) => { lock (services) return new List<string>(services.Keys).ToArray(); });
            Java.Interop.JavaStandIns.Register(Stub, "asInterface.(Landroid/os/IBinder;)Ldevice/service/IDeviceService;",
                (s, a) => a[0] == null ? null : Android.Runtime.JNIEnv.Lookup(Android.Runtime.JNIEnv.NewJavaObject(Proxy)));
            Java.Interop.JavaStandIns.Register(Proxy, "getGpsPower.()Ljava/lang/String;", (s, a) => gpsPower ? "enabled" : "disabled");
            Java.Interop.JavaStandIns.Register(Proxy, "setGpsPower.(Z)V", (s, a) => gpsPower = (bool)a[0]);
            Java.Interop.JavaStandIns.Register(Proxy, "getGpsAntennaOperation.()I", (s, a) => antennaOperation);
            Java.Interop.JavaStandIns.Register(Proxy, "setGpsAntennaOperation.(I)V", (s, a) => antennaOperation = (int)a[0]);
            Java.Interop.JavaStandIns.Register(Proxy, "getCustomerMfgData.()[B", (s, a) => (byte[])mfgData.Clone());
            Java.Interop.JavaStandIns.Register(Proxy, "setCustomerMfgData.([B)Z", (s, a) => { if (!(a[0] is byte[] d) || d.Length > 64) return false; mfgData = new byte[64]; d.CopyTo(mfgData, 0); return true; });
            Java.Interop.JavaStandIns.Register(Proxy, "getCustomerMfgStringData.()Ljava/lang/String;", (s, a) => mfgString);
            Java.Interop.JavaStandIns.Register(Proxy, "setCustomerMfgStringData.(Ljava/lang/String;)Z", (s, a) => { mfgString = (string)a[0] ?? ""; return true; });
        }

        static IBinder Find(string name) { lock (services) return name != null && services.TryGetValue(name, out var b) ? b : null; }
    }
}
