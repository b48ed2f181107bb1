// Stands in for the Java runtime's java.lang (Java.Lang): peers are plain managed objects with a
// handle in the JNIEnv table; threads hand on to System.Threading.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr handle;

        public Object() { SetHandle(JNIEnv.NewPeerHandle(), JniHandleOwnership.TransferLocalRef); }
        public Object(IntPtr handle, JniHandleOwnership transfer) { if (handle != IntPtr.Zero) SetHandle(handle, transfer); }

        public IntPtr Handle => handle;
        /// <summary>The class of the object (getClass()).</summary>
        public Class Class => Class.FromType(GetType());
        public JniObjectReference PeerReference => new JniObjectReference(handle, JniObjectReferenceType.Global);
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            // The transfer argument is ignored here; in Mono.Android it decides whether the given
            // reference is kept, copied to a global reference or deleted.
            handle = value;
            JNIEnv.SetValue(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
            => (T)GetObject(handle, transfer, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
            => (T)GetObject(handle, transfer, typeof(T));

        public static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            if (handle == IntPtr.Zero) return null;
            var o = JNIEnv.Lookup(handle);
            if (o != null && (type == null || type.IsInstanceOfType(o))) return o;
            return CreatePeer(handle, transfer, type ?? typeof(Object));
        }

        internal static object CreatePeer(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            // A Java object without a managed peer: wrap it in the type (or its generated Invoker).
            var t = type;
            if (JNIEnv.Lookup(handle) is JNIEnv.JavaInstance ji && FindRegisteredType(ji.ClassName, type) is Type registered)
                t = registered;
            else if (t.IsInterface || t.IsAbstract)
                t = t.Assembly.GetType(t.FullName + "Invoker") ?? (t.IsInterface ? t.Assembly.GetType(t.Namespace + "." + t.Name + "Invoker") : null) ?? t;
            var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (ctor == null || t.IsAbstract) throw new InvalidCastException("No managed peer type for " + type.FullName);
            return ctor.Invoke(new object[] { handle, transfer });
        }

        /// <summary>The managed type whose [Register] names the Java class, as the type manager maps it.</summary>
        static Type FindRegisteredType(string jniClassName, Type wanted)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                foreach (var ty in types)
                    if (wanted.IsAssignableFrom(ty) && !ty.IsAbstract && !ty.IsInterface
                        && ty.GetCustomAttributes(typeof(RegisterAttribute), false).OfType<RegisterAttribute>().Any(r => r.Name == jniClassName))
                        return ty;
            }
            return null;
        }

        public T JavaCast<T>() where T : class, IJavaObject => this as T ?? (T)CreatePeer(handle, JniHandleOwnership.DoNotTransfer, typeof(T));

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        /// <summary>
        /// The body is empty here, so nothing is released; in Mono.Android disposing frees the JNI
        /// reference behind the handle.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Reference equality here; Mono.Android calls the Java object's equals().
        /// </summary>
        public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);
        /// <summary>
        /// This gives the managed type name; Mono.Android calls the Java object's toString().
        /// </summary>
        public override string ToString() => base.ToString();

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(bool value) => new Boolean(value);
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));
        IntPtr handle;
        readonly string message;

        public Throwable() { SetHandle(JNIEnv.NewPeerHandle(), JniHandleOwnership.TransferLocalRef); }
        public Throwable(string message) : base(message) { this.message = message; SetHandle(JNIEnv.NewPeerHandle(), JniHandleOwnership.TransferLocalRef); }
        public Throwable(string message, Throwable cause) : base(message, cause) { this.message = message; SetHandle(JNIEnv.NewPeerHandle(), JniHandleOwnership.TransferLocalRef); }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { if (handle != IntPtr.Zero) SetHandle(handle, transfer); }

        public IntPtr Handle => handle;
        public JniObjectReference PeerReference => new JniObjectReference(handle, JniObjectReferenceType.Global);
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => typeof(Throwable);
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; JNIEnv.SetValue(value, this); }
        public virtual string LocalizedMessage => Message;
        public virtual Throwable Cause => InnerException as Throwable;
        public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e?.Message);
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public partial class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, Throwable cause) : base(message, cause) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public partial class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, Throwable cause) : base(message, cause) { }
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
        public IndexOutOfBoundsException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public ArrayIndexOutOfBoundsException() { }
        public ArrayIndexOutOfBoundsException(string message) : base(message) { }
        public ArrayIndexOutOfBoundsException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
        public IllegalArgumentException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        public IllegalStateException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string message) : base(message) { }
        public InterruptedException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract partial class Enum : Object, IComparable
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public int CompareTo(object obj) => Ordinal().CompareTo((obj as Enum)?.Ordinal() ?? -1);
        /// <summary>
        /// The hash of the handle stands in for the ordinal here, not the constant's position in
        /// its Java declaration as Java's ordinal() gives.
        /// </summary>
        public int Ordinal() => Handle.GetHashCode();
        /// <summary>
        /// Enum does not override ToString, so this is the managed type name from Object.ToString,
        /// not the constant's Java name as name() gives.
        /// </summary>
        public string Name() => ToString();
    }

    public partial interface ICharSequence : IJavaObject, System.Collections.Generic.IEnumerable<char>
    {
        int Length();
        char CharAt(int index);
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed partial class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public int Length() => value.Length;
        public char CharAt(int index) => value[index];
        public System.Collections.Generic.IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
        public override string ToString() => value;
    }

    [Register("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed partial class Boolean : Object
    {
        readonly bool value;
        public Boolean(bool value) { this.value = value; }
        /// <summary>
        /// The value stays false here, because there is no Java object to read it from.
        /// </summary>
        public Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public bool BooleanValue() => value;
        public static Boolean True { get; } = new Boolean(true);
        public static Boolean False { get; } = new Boolean(false);
        public override bool Equals(object obj) => obj is Boolean b && b.value == value;
        public override int GetHashCode() => value.GetHashCode();
        public static explicit operator bool(Boolean value) => value.value;
        public override string ToString() => value ? "true" : "false";
    }

    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed partial class Integer : Object
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        /// <summary>
        /// The value stays 0 here, because there is no Java object to read it from.
        /// </summary>
        public Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public int IntValue() => value;
        public static explicit operator int(Integer value) => value.value;
        public override string ToString() => value.ToString();
    }

    public partial interface IRunnable : IJavaObject
    {
        void Run();
    }

    public sealed partial class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action handler) { action = handler; }
        public void Run() => action?.Invoke();
    }

    /// <summary>A Java thread: hands on to a managed background thread.</summary>
    [Register("java/lang/Thread", DoNotGenerateAcw = true)]
    public partial class Thread : Object, IRunnable
    {
        readonly System.Threading.Thread thread;
        readonly Action run;
        public Thread() : this((Action)null) { }
        public Thread(Action runHandler) { run = runHandler; thread = new System.Threading.Thread(() => Run()) { IsBackground = true }; }
        public Thread(IRunnable runnable) : this(runnable == null ? (Action)null : runnable.Run) { }
        public Thread(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { thread = new System.Threading.Thread(() => Run()) { IsBackground = true }; }
        public virtual void Run() => run?.Invoke();
        public virtual void Start() => thread.Start();
        public bool IsAlive => thread.IsAlive;
        public string Name { get => thread.Name; set => thread.Name = value; }
        public void Interrupt() => thread.Interrupt();
        public void Join() => thread.Join();
        public void Join(long millis) => thread.Join(TimeSpan.FromMilliseconds(millis));
        public static void Sleep(long millis)
        {
            try { System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(millis)); }
            catch (System.Threading.ThreadInterruptedException) { throw new InterruptedException(); }
        }
        /// <summary>
        /// Each call gives a new, unstarted Thread here, so IsAlive is false and Name is null;
        /// Java's currentThread() gives the thread that is running.
        /// </summary>
        public static Thread CurrentThread() => new Thread();
    }

    public static partial class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public static long NanoTime() => System.Diagnostics.Stopwatch.GetTimestamp() * (1_000_000_000L / System.Diagnostics.Stopwatch.Frequency);
    }

    public static partial class Math
    {
        public const double Pi = System.Math.PI;
        public static double Sin(double a) => System.Math.Sin(a);
        public static double Cos(double a) => System.Math.Cos(a);
        public static double Tan(double a) => System.Math.Tan(a);
        public static double Atan(double a) => System.Math.Atan(a);
        public static double Atan2(double y, double x) => System.Math.Atan2(y, x);
        public static double Sqrt(double a) => System.Math.Sqrt(a);
        public static double Abs(double a) => System.Math.Abs(a);
        public static double Pow(double a, double b) => System.Math.Pow(a, b);
        public static double ToRadians(double angdeg) => angdeg / 180.0 * System.Math.PI;
        public static double ToDegrees(double angrad) => angrad * 180.0 / System.Math.PI;
    }

    public sealed partial class StringBuilder : Object, ICharSequence
    {
        readonly System.Text.StringBuilder sb;
        public StringBuilder() { sb = new System.Text.StringBuilder(); }
        public StringBuilder(string str) { sb = new System.Text.StringBuilder(str ?? ""); }
        public StringBuilder Append(string str) { sb.Append(str); return this; }
        public int Length() => sb.Length;
        public char CharAt(int index) => sb[index];
        public System.Collections.Generic.IEnumerator<char> GetEnumerator() => sb.ToString().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => sb.ToString();
    }

    /// <summary>A class: hands on to the managed type; its methods are the type's public methods, named as in Java (first letter lower case).</summary>
    public sealed partial class Class : Object
    {
        Class(Type type) { Type = type; }
        public Type Type { get; }
        public static Class FromType(Type type) => type == null ? null : new Class(type);
        /// <summary>
        /// This is the managed full type name, not the Java class name that getName() gives.
        /// </summary>
        public string Name => Type.FullName;
        public string SimpleName => Type.Name;
        public Java.Lang.Reflect.Method[] GetDeclaredMethods() =>
            Type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName).Select(m => new Java.Lang.Reflect.Method(m)).ToArray();
        public Java.Lang.Reflect.Method[] GetMethods() =>
            Type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static)
                .Where(m => !m.IsSpecialName).Select(m => new Java.Lang.Reflect.Method(m)).ToArray();
        public override string ToString() => "class " + Name;
    }
}

namespace Java.Lang.Reflect
{
    public sealed partial class Method : Java.Lang.Object
    {
        readonly System.Reflection.MethodInfo method;
        internal Method(System.Reflection.MethodInfo method) { this.method = method; }
        public string Name => char.ToLowerInvariant(method.Name[0]) + method.Name.Substring(1);
        /// <summary>
        /// The flag is only stored; Invoke reaches non-public methods whatever it holds, whereas
        /// Java throws IllegalAccessException for them unless it is set.
        /// </summary>
        public bool Accessible { get; set; }
        /// <summary>Calls the method; a bool result comes back as java.lang.Boolean, other values as they are (or wrapped as a string).</summary>
        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params object[] args)
        {
            var pars = method.GetParameters();
            var values = new object[pars.Length];
            for (int i = 0; i < pars.Length && i < (args?.Length ?? 0); i++)
                values[i] = args[i] is Java.Lang.Boolean b && pars[i].ParameterType == typeof(bool) ? (bool)b
                    : args[i] is IConvertible && !pars[i].ParameterType.IsInstanceOfType(args[i]) ? Convert.ChangeType(args[i], pars[i].ParameterType) : args[i];
            object r;
            try { r = method.Invoke(method.IsStatic ? null : receiver, values); }
            catch (System.Reflection.TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
            return r switch { null => null, Java.Lang.Object o => o, bool v => v ? Java.Lang.Boolean.True : Java.Lang.Boolean.False, _ => new Java.Lang.String(r.ToString()) };
        }
    }

    public partial class InvocationTargetException : Java.Lang.Exception
    {
        /// <summary>
        /// Only the message of the cause is kept, so Cause is null; Java's
        /// InvocationTargetException holds the thrown exception itself as its cause.
        /// </summary>
        public InvocationTargetException(System.Exception cause) : base(cause?.Message) { }
    }
}
