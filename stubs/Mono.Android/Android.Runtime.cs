// Stands in for the Android Java runtime glue (Android.Runtime): there is no Java VM here.
// JNIEnv keeps a table from handles to managed values (strings, arrays, peers), so bound code
// that passes values through handles gets them back; calls into Java code throw.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Java.Interop;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Struct, AllowMultiple = false)]
    public sealed partial class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed partial class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public sealed partial class IntDefinitionAttribute : Attribute
    {
        public IntDefinitionAttribute(string constantMember) { ConstantMember = constantMember; }
        public string ConstantMember { get; }
        public string JniField { get; set; }
    }

    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public partial interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct JValue
    {
        [System.Runtime.InteropServices.FieldOffset(0)] bool z;
        [System.Runtime.InteropServices.FieldOffset(0)] sbyte b;
        [System.Runtime.InteropServices.FieldOffset(0)] char c;
        [System.Runtime.InteropServices.FieldOffset(0)] short s;
        [System.Runtime.InteropServices.FieldOffset(0)] int i;
        [System.Runtime.InteropServices.FieldOffset(0)] long j;
        [System.Runtime.InteropServices.FieldOffset(0)] float f;
        [System.Runtime.InteropServices.FieldOffset(0)] double d;
        [System.Runtime.InteropServices.FieldOffset(0)] IntPtr l;
        public JValue(bool value) : this() { z = value; }
        public JValue(sbyte value) : this() { b = value; }
        public JValue(char value) : this() { c = value; }
        public JValue(short value) : this() { s = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
    }

    public partial class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType, isInterface) { }
    }

    public static partial class JNINativeWrapper
    {
        /// <summary>Java would call these back through JNI; here the delegate is handed on as it is.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg ?? throw new ArgumentNullException(nameof(dlg));
    }

    public static unsafe class JNIEnv
    {
        static long next = 0x1000;
        static readonly ConcurrentDictionary<IntPtr, object> table = new ConcurrentDictionary<IntPtr, object>();
        static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr>();

        internal static IntPtr NewPeerHandle() => new IntPtr(Interlocked.Add(ref next, 8));
        internal static IntPtr Register(object value)
        {
            if (value == null) return IntPtr.Zero;
            var h = NewPeerHandle();
            table[h] = value;
            return h;
        }
        internal static void SetValue(IntPtr handle, object value) { if (handle != IntPtr.Zero) table[handle] = value; }
        internal static object Lookup(IntPtr handle) => handle != IntPtr.Zero && table.TryGetValue(handle, out var v) ? v : null;
        internal static void Forget(IntPtr handle) { if (handle != IntPtr.Zero) table.TryRemove(handle, out _); }
        /// <summary>A Java object made by the stand-in that has no managed peer yet: only its class is known.</summary>
        internal sealed partial class JavaInstance { public string ClassName; }
        public static IntPtr NewJavaObject(string jniClassName) => Register(new JavaInstance { ClassName = jniClassName });
        internal static IntPtr FindClassHandle(string jniName) => classes.GetOrAdd(jniName ?? "", n => Register(n));
        public static IntPtr FindClass(string classname) => FindClassHandle(classname);

        static void Release(IntPtr handle, JniHandleOwnership transfer)
        {
            // With a transferred reference, only value handles are dropped; peers and classes stay
            // registered, where Android deletes the passed reference itself.
            if (transfer != JniHandleOwnership.DoNotTransfer && !Shared(handle)) Forget(handle);
        }

        public static IntPtr NewString(string text) => Register(text);
        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var s = Lookup(value);
            Release(value, transfer);
            return s as string ?? s?.ToString();
        }
        /// <summary>Peers and classes keep one handle; a value (string, array) reference is released with its handle.</summary>
        static bool Shared(IntPtr h) { var o = Lookup(h); return o == null || o is IJavaObject || classes.Values.Contains(h); }
        public static void DeleteLocalRef(IntPtr jobject) { if (!Shared(jobject)) Forget(jobject); }
        /// <summary>
        /// A peer, class or unknown handle comes back unchanged, and any other value gets a second
        /// handle to the same object, unlike Android, which always makes a new global reference.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => Shared(jobject) ? jobject : Register(Lookup(jobject));
        public static void DeleteGlobalRef(IntPtr jobject) { if (!Shared(jobject)) Forget(jobject); }
        public static IntPtr NewArray<T>(T[] array) => Register(array?.Clone());
        public static IntPtr NewArray(byte[] array) => Register(array?.Clone());
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var a = Lookup(array_ptr) as Array;
            Release(array_ptr, transfer);
            return a?.Clone() as Array;
        }
        public static T[] GetArray<T>(IntPtr array_ptr) => (Lookup(array_ptr) as T[])?.Clone() as T[];
        public static void CopyArray(IntPtr src, byte[] dest) { if (Lookup(src) is byte[] s && dest != null) Array.Copy(s, dest, Math.Min(s.Length, dest.Length)); }
        public static void CopyArray(byte[] src, IntPtr dest) { if (Lookup(dest) is byte[] d && src != null) Array.Copy(src, d, Math.Min(src.Length, d.Length)); }
        public static void CopyArray<T>(IntPtr src, T[] dest) { if (Lookup(src) is T[] s && dest != null) Array.Copy(s, dest, Math.Min(s.Length, dest.Length)); }
        public static void CopyArray<T>(T[] src, IntPtr dest) { if (Lookup(dest) is T[] d && src != null) Array.Copy(src, d, Math.Min(src.Length, d.Length)); }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
        public static IntPtr ToLocalJniHandle(object value) => value is IJavaObject j ? j.Handle : Register(value);

        public static IntPtr GetObjectClass(IntPtr jobject) => FindClassHandle(GetClassNameFromInstance(jobject)?.Replace('.', '/'));
        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            var o = Lookup(jobject);
            if (o is Java.Lang.Object jo) return jo.JniPeerMembers?.JniPeerTypeName?.Replace('/', '.') ?? o.GetType().FullName;
            // Values other than peers and strings report their managed type name, where Android
            // gives the Java class name.
            return o == null ? null : (o is string ? "java.lang.String" : o.GetType().FullName);
        }
        /// <summary>Without class hierarchies, an instance counts as one of a class when the peer type implements the managed interface registered for it.</summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            // clazz is ignored: any handle that maps to a value counts as an instance, while
            // Android checks the object's class.
            var o = Lookup(obj);
            return o != null;
        }
        public static string GetJniName(Type type)
        {
            var reg = type?.GetCustomAttributes(typeof(RegisterAttribute), false).OfType<RegisterAttribute>().FirstOrDefault();
            return reg?.Name ?? type?.FullName?.Replace('.', '/');
        }
        /// <summary>
        /// This never fails and gives a fresh handle on each call, where Android looks the method
        /// up and throws if it is missing.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Register(name + "." + signature);
        /// <summary>
        /// Every Java call throws NotSupportedException here instead of running the Java method.
        /// </summary>
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw NoJava(jmethod);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => throw NoJava(jmethod);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw NoJava(jmethod);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => throw NoJava(jmethod);
        /// <summary>
        /// Handles from StartCreateInstance are not entered in the table and the arguments are
        /// ignored; FinishCreateInstance does nothing, where Android builds and constructs the Java
        /// object.
        /// </summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] constructorParameters) => NewPeerHandle();
        public static IntPtr StartCreateInstance(Type type, string signature, params JValue[] constructorParameters) => NewPeerHandle();
        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] constructorParameters) { }

        static Exception NoJava(IntPtr method) => new NotSupportedException("No Java runtime in this stand-in: " + Lookup(method));
    }

    /// <summary>A Java list over a managed list; its handle maps to the list in JNIEnv.</summary>
    public partial class JavaList : Java.Lang.Object, IList
    {
        protected readonly List<object> items;
        public JavaList() { items = new List<object>(); }
        public JavaList(IEnumerable items) { this.items = items == null ? new List<object>() : items.Cast<object>().ToList(); }
        /// <summary>
        /// The list starts empty here and never reads the Java list behind the handle, unlike
        /// Android's JavaList, which reads through to it.
        /// </summary>
        public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { items = new List<object>(); }
        /// <summary>
        /// Gives the managed list registered for the handle, or a new empty JavaList for any other
        /// value; transfer is ignored.
        /// </summary>
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => handle == IntPtr.Zero ? null : (JNIEnv_Lookup(handle) as IList ?? new JavaList());
        public static IntPtr ToLocalJniHandle(IList items) => items == null ? IntPtr.Zero : (items is JavaList j ? j.Handle : new JavaList(items).Handle);
        internal static object JNIEnv_Lookup(IntPtr h) => JNIEnv.Lookup(h);
        public object this[int index] { get => items[index]; set => items[index] = value; }
        public bool IsFixedSize => false;
        public bool IsReadOnly => false;
        public int Count => items.Count;
        public bool IsSynchronized => false;
        public object SyncRoot => items;
        public int Add(object value) { items.Add(value); return items.Count - 1; }
        public void Clear() => items.Clear();
        public bool Contains(object value) => items.Contains(value);
        public void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public int IndexOf(object value) => items.IndexOf(value);
        public void Insert(int index, object value) => items.Insert(index, value);
        public void Remove(object value) => items.Remove(value);
        public void RemoveAt(int index) => items.RemoveAt(index);
    }

    public partial class JavaList<T> : JavaList, IList<T>
    {
        public JavaList() { }
        public JavaList(IEnumerable<T> items) : base(items) { }
        public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public static new IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero) return null;
            var o = JNIEnv_Lookup(handle);
            return o as IList<T> ?? (o is IEnumerable e ? new JavaList<T>(e.Cast<T>()) : new JavaList<T>());
        }
        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : (items is JavaList j ? j.Handle : new JavaList<T>(items).Handle);
        public new T this[int index] { get => (T)items[index]; set => items[index] = value; }
        public void Add(T item) => items.Add(item);
        public bool Contains(T item) => items.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) { for (int i = 0; i < items.Count; i++) array[arrayIndex + i] = (T)items[i]; }
        public int IndexOf(T item) => items.IndexOf(item);
        public void Insert(int index, T item) => items.Insert(index, item);
        public bool Remove(T item) => items.Remove(item);
        public new IEnumerator<T> GetEnumerator() => items.Cast<T>().GetEnumerator();
    }

    /// <summary>A Java map over a managed dictionary.</summary>
    public partial class JavaDictionary : Java.Lang.Object, IDictionary
    {
        protected readonly Dictionary<object, object> map = new Dictionary<object, object>();
        public JavaDictionary() { }
        public JavaDictionary(IDictionary items) { if (items != null) foreach (DictionaryEntry e in items) map[e.Key] = e.Value; }
        public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => handle == IntPtr.Zero ? null : (JavaList.JNIEnv_Lookup(handle) as IDictionary ?? new JavaDictionary());
        public static IntPtr ToLocalJniHandle(IDictionary dictionary) => dictionary == null ? IntPtr.Zero : (dictionary is JavaDictionary j ? j.Handle : new JavaDictionary(dictionary).Handle);
        public object this[object key] { get => map.TryGetValue(key, out var v) ? v : null; set => map[key] = value; }
        public bool IsFixedSize => false;
        public bool IsReadOnly => false;
        public ICollection Keys => map.Keys;
        public ICollection Values => map.Values;
        public int Count => map.Count;
        public bool IsSynchronized => false;
        public object SyncRoot => map;
        public void Add(object key, object value) => map.Add(key, value);
        public void Clear() => map.Clear();
        public bool Contains(object key) => map.ContainsKey(key);
        public void CopyTo(Array array, int index) => ((ICollection)map).CopyTo(array, index);
        public IDictionaryEnumerator GetEnumerator() => ((IDictionary)map).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Remove(object key) => map.Remove(key);
    }

    public partial class JavaDictionary<K, V> : JavaDictionary
    {
        public JavaDictionary() { }
        public JavaDictionary(IDictionary<K, V> items) { if (items != null) foreach (var e in items) map[e.Key] = e.Value; }
        public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// A handle holding anything other than an IDictionary&lt;K, V&gt; gives a new empty
        /// Dictionary&lt;K, V&gt;, not a wrapper of the Java map.
        /// </summary>
        public static new IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => handle == IntPtr.Zero ? null : (JavaList.JNIEnv_Lookup(handle) as IDictionary<K, V> ?? new Dictionary<K, V>());
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => dictionary == null ? IntPtr.Zero : new JavaDictionary<K, V>(dictionary).Handle;
    }

    public sealed partial class JavaArray<T> : Java.Lang.Object, IList<T>
    {
        readonly T[] items;
        /// <summary>
        /// items is a clone taken at construction, so writes through the indexer never reach the
        /// array registered for the handle, unlike Android, where they write to the Java array.
        /// </summary>
        public JavaArray(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { items = JNIEnv.GetArray<T>(handle) ?? Array.Empty<T>(); }
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => handle == IntPtr.Zero ? null : JNIEnv.GetArray<T>(handle);
        public static IntPtr ToLocalJniHandle(IList<T> value) => value == null ? IntPtr.Zero : JNIEnv.NewArray(value.ToArray());
        public T this[int index] { get => items[index]; set => items[index] = value; }
        public int Count => items.Length;
        public bool IsReadOnly => false;
        public void Add(T item) => throw new NotSupportedException();
        public void Clear() => throw new NotSupportedException();
        public bool Contains(T item) => Array.IndexOf(items, item) >= 0;
        public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
        public int IndexOf(T item) => Array.IndexOf(items, item);
        public void Insert(int index, T item) => throw new NotSupportedException();
        public bool Remove(T item) => throw new NotSupportedException();
        public void RemoveAt(int index) => throw new NotSupportedException();
    }

    public static partial class InputStreamAdapter
    {
        /// <summary>
        /// The stream itself is registered under a new handle, where Android wraps it in a Java
        /// InputStream.
        /// </summary>
        public static IntPtr ToLocalJniHandle(System.IO.Stream value) => value == null ? IntPtr.Zero : JNIEnv.ToLocalJniHandle((object)value);
    }
}
