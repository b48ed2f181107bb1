// Stands in for the Java runtime bridge of Android (Java.Interop): there is no Java VM here.
// Peer objects get handles from a small table in JNIEnv; a call into a Java method that has no
// managed peer throws NotSupportedException naming that method.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
    public partial interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public enum JniObjectReferenceType { Invalid, Local, Global, WeakGlobal }

    public enum JniObjectReferenceOptions { None = 0, Copy = 1, CopyAndDispose = 3 }

    public struct JniObjectReference
    {
        public IntPtr Handle { get; }
        public JniObjectReferenceType Type { get; }
        public bool IsValid => Handle != IntPtr.Zero;
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = handle == IntPtr.Zero ? JniObjectReferenceType.Invalid : (type == JniObjectReferenceType.Invalid ? JniObjectReferenceType.Local : type);
        }
        public override string ToString() => "0x" + Handle.ToString("x");
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct JniArgumentValue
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
        public JniArgumentValue(bool value) : this() { z = value; }
        public JniArgumentValue(sbyte value) : this() { b = value; }
        public JniArgumentValue(char value) : this() { c = value; }
        public JniArgumentValue(short value) : this() { s = value; }
        public JniArgumentValue(int value) : this() { i = value; }
        public JniArgumentValue(long value) : this() { j = value; }
        public JniArgumentValue(float value) : this() { f = value; }
        public JniArgumentValue(double value) : this() { d = value; }
        public JniArgumentValue(IntPtr value) : this() { l = value; }
        public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
        internal object As(char jniType) => jniType switch
        {
            'Z' => z, 'B' => b, 'C' => c, 'S' => s, 'I' => i, 'J' => j, 'F' => f, 'D' => d,
            _ => Android.Runtime.JNIEnv.Lookup(l),
        };
        public JniArgumentValue(IJavaPeerable value) : this() { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
    }

    public sealed partial class JniType
    {
        public string Name { get; }
        public JniObjectReference PeerReference { get; }
        internal JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JNIEnv.FindClassHandle(name), JniObjectReferenceType.Global);
        }
    }

    public partial class JniPeerMembers
    {
        JniType type;
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType) : this(jniPeerTypeName, managedPeerType, false) { }
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            IsInterface = isInterface;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            InstanceFields = new JniInstanceFields(this);
            StaticFields = new JniStaticFields(this);
        }
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool checkManagedPeerType, bool isInterface) : this(jniPeerTypeName, managedPeerType, isInterface) { }
        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public bool IsInterface { get; }
        public JniType JniPeerType => type ??= new JniType(JniPeerTypeName);
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticFields StaticFields { get; }

        /// <summary>A Java method that the Android stand-in implements in managed code, else an exception.</summary>
        internal unsafe T Call<T>(string member, IJavaPeerable self, JniArgumentValue* args)
        {
            if (!JavaStandIns.TryInvoke(JniPeerTypeName, member, self, args, out var r)) throw NoJava(member);
            if (typeof(T) == typeof(JniObjectReference)) return (T)(object)new JniObjectReference(JNIEnv.ToLocalJniHandle(r));
            return r == null ? default(T) : (T)r;
        }

        internal Exception NoJava(string member) =>
            new NotSupportedException("No Java runtime in this stand-in: " + JniPeerTypeName + "." + member + " has no managed implementation.");
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers m;
        internal JniInstanceMethods(JniPeerMembers members) { m = members; }

        /// <summary>
        /// Unlike Java.Interop, where this creates the Java object through JNI, the stub ignores
        /// the signature, declaring type and arguments and only takes a fresh handle from the
        /// JNIEnv table.
        /// </summary>
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            => new JniObjectReference(JNIEnv.NewPeerHandle(), JniObjectReferenceType.Local);
        /// <summary>
        /// The body is empty here, so no Java constructor runs; in Java.Interop this call runs the
        /// constructor on the instance that StartCreateInstance made.
        /// </summary>
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<JniObjectReference>(encodedMember, self, parameters);
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<object>(encodedMember, self, parameters);
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<bool>(encodedMember, self, parameters);
        public sbyte InvokeVirtualSByteMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<sbyte>(encodedMember, self, parameters);
        public char InvokeVirtualCharMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<char>(encodedMember, self, parameters);
        public short InvokeVirtualInt16Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<short>(encodedMember, self, parameters);
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<int>(encodedMember, self, parameters);
        public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<long>(encodedMember, self, parameters);
        public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<float>(encodedMember, self, parameters);
        public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<double>(encodedMember, self, parameters);

        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<JniObjectReference>(encodedMember, self, parameters);
        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<object>(encodedMember, self, parameters);
        public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<bool>(encodedMember, self, parameters);
        public short InvokeAbstractInt16Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<short>(encodedMember, self, parameters);
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<int>(encodedMember, self, parameters);
        public long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<long>(encodedMember, self, parameters);
        public float InvokeAbstractSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<float>(encodedMember, self, parameters);
        public double InvokeAbstractDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<double>(encodedMember, self, parameters);

        /// <summary>
        /// Nonvirtual calls take the same route as virtual ones here; in Java.Interop they call the
        /// named class's own method without virtual dispatch.
        /// </summary>
        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<JniObjectReference>(encodedMember, self, parameters);
        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<object>(encodedMember, self, parameters);
        public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<bool>(encodedMember, self, parameters);
        public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Call<int>(encodedMember, self, parameters);
    }

    public sealed unsafe class JniStaticMethods
    {
        readonly JniPeerMembers m;
        internal JniStaticMethods(JniPeerMembers members) { m = members; }
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => m.Call<JniObjectReference>(encodedMember, null, parameters);
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => m.Call<object>(encodedMember, null, parameters);
        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => m.Call<bool>(encodedMember, null, parameters);
        public short InvokeInt16Method(string encodedMember, JniArgumentValue* parameters) => m.Call<short>(encodedMember, null, parameters);
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => m.Call<int>(encodedMember, null, parameters);
        public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => m.Call<long>(encodedMember, null, parameters);
        public float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters) => m.Call<float>(encodedMember, null, parameters);
        public double InvokeDoubleMethod(string encodedMember, JniArgumentValue* parameters) => m.Call<double>(encodedMember, null, parameters);
    }

    /// <summary>Fields of peers live in a managed table keyed by (object handle, member).</summary>
    public sealed partial class JniInstanceFields
    {
        readonly JniPeerMembers m;
        readonly Dictionary<(IntPtr, string), object> values = new Dictionary<(IntPtr, string), object>();
        internal JniInstanceFields(JniPeerMembers members) { m = members; }
        T Get<T>(string f, IJavaPeerable self) { lock (values) return values.TryGetValue((self.PeerReference.Handle, f), out var v) ? (T)v : default(T); }
        void Set(string f, IJavaPeerable self, object v) { lock (values) values[(self.PeerReference.Handle, f)] = v; }
        public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => Get<bool>(encodedMember, self);
        public short GetInt16Value(string encodedMember, IJavaPeerable self) => Get<short>(encodedMember, self);
        public int GetInt32Value(string encodedMember, IJavaPeerable self) => Get<int>(encodedMember, self);
        public long GetInt64Value(string encodedMember, IJavaPeerable self) => Get<long>(encodedMember, self);
        public float GetSingleValue(string encodedMember, IJavaPeerable self) => Get<float>(encodedMember, self);
        public double GetDoubleValue(string encodedMember, IJavaPeerable self) => Get<double>(encodedMember, self);
        /// <summary>A new reference to the field's value, as JNI's GetObjectField gives.</summary>
        public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => new JniObjectReference(JNIEnv.NewGlobalRef(Get<IntPtr>(encodedMember, self)));
        public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, short value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, long value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, float value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, double value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => Set(encodedMember, self, JNIEnv.NewGlobalRef(value.Handle));
    }

    public sealed partial class JniStaticFields
    {
        readonly JniPeerMembers m;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal JniStaticFields(JniPeerMembers members) { m = members; }
        T Get<T>(string f) { lock (values) return values.TryGetValue(f, out var v) ? (T)v : default(T); }
        void Set(string f, object v) { lock (values) values[f] = v; }
        public bool GetBooleanValue(string encodedMember) => Get<bool>(encodedMember);
        public int GetInt32Value(string encodedMember) => Get<int>(encodedMember);
        public long GetInt64Value(string encodedMember) => Get<long>(encodedMember);
        public double GetDoubleValue(string encodedMember) => Get<double>(encodedMember);
        public float GetSingleValue(string encodedMember) => Get<float>(encodedMember);
        /// <summary>A Java enum constant or other static object field: one peer handle per field, made on first read.</summary>
        public JniObjectReference GetObjectValue(string encodedMember)
        {
            lock (values)
            {
                if (!values.TryGetValue(encodedMember, out var v))
                    values[encodedMember] = v = JNIEnv.NewPeerHandle();
                return new JniObjectReference((IntPtr)v);
            }
        }
        public void SetValue(string encodedMember, bool value) => Set(encodedMember, value);
        public void SetValue(string encodedMember, int value) => Set(encodedMember, value);
        public void SetValue(string encodedMember, long value) => Set(encodedMember, value);
        public void SetValue(string encodedMember, double value) => Set(encodedMember, value);
        public void SetValue(string encodedMember, JniObjectReference value) => Set(encodedMember, JNIEnv.NewGlobalRef(value.Handle));
    }

    public static partial class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || (impl = implementor.Target as TImplementor) == null)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null) return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(impl);
                implementor = null;
                impl.Dispose();
            }
        }
    }

    public static partial class TypeManager
    {
        static readonly List<(string[] packages, Converter<string, Type>[] lookups)> registered = new List<(string[], Converter<string, Type>[])>();
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups) { lock (registered) registered.Add((packages, lookups)); }
        /// <summary>mappings holds "java/name:Managed.Type, Assembly" lines.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings ?? Array.Empty<string>())
            {
                int i = m.IndexOf(':');
                if (i > 0 && string.CompareOrdinal(m, 0, javaType, 0, Math.Max(i, javaType.Length)) == 0 && javaType.Length == i)
                    return m.Substring(i + 1);
            }
            return null;
        }
    }


    /// <summary>
    /// Java methods that the Android stand-in implements in managed code, keyed by JNI class name
    /// and "name.(signature)result". Arguments arrive as managed values (strings, arrays, peers).
    /// </summary>
    public static partial class JavaStandIns
    {
        public delegate object Method(IJavaPeerable self, object[] args);
        static readonly Dictionary<string, Method> methods = new Dictionary<string, Method>();
        static bool initialized;

        public static void Register(string jniClass, string encodedMember, Method method)
        {
            lock (methods) methods[jniClass + "#" + encodedMember] = method;
        }

        internal static unsafe bool TryInvoke(string jniClass, string encodedMember, IJavaPeerable self, JniArgumentValue* args, out object result)
        {
            result = null;
            lock (methods)
            {
                if (!initialized) { initialized = true; Android.OS.HandheldDeviceService.Register(); }
            }
            Method m;
            lock (methods) if (!methods.TryGetValue(jniClass + "#" + encodedMember, out m)) return false;
            var types = ParameterTypes(encodedMember);
            var values = new object[types.Count];
            for (int i = 0; i < values.Length; i++) values[i] = args[i].As(types[i]);
            result = m(self, values);
            return true;
        }

        /// <summary>One JNI type letter per parameter ('L' for objects and arrays).</summary>
        static List<char> ParameterTypes(string encodedMember)
        {
            var r = new List<char>();
            int i = encodedMember.IndexOf('(') + 1;
            while (i > 0 && i < encodedMember.Length && encodedMember[i] != ')')
            {
                char ch = encodedMember[i];
                if (ch == '[') { while (encodedMember[i] == '[') i++; if (encodedMember[i] == 'L') i = encodedMember.IndexOf(';', i); i++; r.Add('L'); }
                else if (ch == 'L') { i = encodedMember.IndexOf(';', i) + 1; r.Add('L'); }
                else { r.Add(ch); i++; }
            }
            return r;
        }
    }
}
