// Stands in for the Java runtime bridge of Android (Java.Interop): there is no Java VM here.
// Peer objects get handles from a small table in JNIEnv; a call into a Java method that has no
// managed peer throws NotSupportedException naming that method.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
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
        public JniArgumentValue(IJavaPeerable value) : this() { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
    }

    public sealed class JniType
    {
        public string Name { get; }
        public JniObjectReference PeerReference { get; }
        internal JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JNIEnv.FindClassHandle(name), JniObjectReferenceType.Global);
        }
    }

    public class JniPeerMembers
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

        internal Exception NoJava(string member) =>
            new NotSupportedException("No Java runtime in this stand-in: " + JniPeerTypeName + "." + member + " has no managed implementation.");
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers m;
        internal JniInstanceMethods(JniPeerMembers members) { m = members; }

        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            => new JniObjectReference(JNIEnv.NewPeerHandle(), JniObjectReferenceType.Local);
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public sbyte InvokeVirtualSByteMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public char InvokeVirtualCharMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public short InvokeVirtualInt16Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);

        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public short InvokeAbstractInt16Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public float InvokeAbstractSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public double InvokeAbstractDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);

        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
    }

    public sealed unsafe class JniStaticMethods
    {
        readonly JniPeerMembers m;
        internal JniStaticMethods(JniPeerMembers members) { m = members; }
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public short InvokeInt16Method(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
        public double InvokeDoubleMethod(string encodedMember, JniArgumentValue* parameters) => throw m.NoJava(encodedMember);
    }

    /// <summary>Fields of peers live in a managed table keyed by (object handle, member).</summary>
    public sealed class JniInstanceFields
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
        public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => new JniObjectReference(Get<IntPtr>(encodedMember, self));
        public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, short value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, long value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, float value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, double value) => Set(encodedMember, self, value);
        public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => Set(encodedMember, self, JNIEnv.NewGlobalRef(value.Handle));
    }

    public sealed class JniStaticFields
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

    public static class EventHelper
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
}
