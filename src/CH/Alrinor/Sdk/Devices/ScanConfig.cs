/*
 * Wraps a Java scan-setup object so C# can set and read which device kinds and links a scan
 * covers. Every member forwards to the Java method of the same name on the object's Java peer,
 * found through the static _members table by a "name.signature" key, and returns the Java result.
 * For managed subclasses the path also runs the other way: each Register attribute names a
 * Get...Handler that caches, in a cb_ field, a delegate to an n_ callback, which finds the managed
 * peer and calls the overriding C# member.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Devices {
    // Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']"
    [global::Android.Runtime.Register ("ch/alrinor/sdk/Devices/ScanConfig", DoNotGenerateAcw=true)]
    public class ScanConfig : global::Java.Lang.Object {
        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='isBleAdapterOn' and count(parameter)=0]"
        public unsafe virtual bool BleAdapterOn {
            // Binds the getter to Java isBleAdapterOn with JNI signature ()Z (no arguments,
            // boolean result); GetIsBleAdapterOnHandler is how Java reaches a C# override of this
            // getter.
            [Register ("isBleAdapterOn", "()Z", "GetIsBleAdapterOnHandler")]
            get {
                try {
                    // The key must match the Java name and signature exactly, because the method
                    // is looked up by it at run time and a mismatch fails only when the getter is
                    // first used. The call is virtual, so a Java override of isBleAdapterOn runs.
                    bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isBleAdapterOn.()Z", this, null);
                    return __rm;
                } finally {
                }
            }
            // Binds the setter to Java setBleAdapterOn with signature (Z)V: one boolean in,
            // nothing returned.
            [Register ("setBleAdapterOn", "(Z)V", "GetSetBleAdapterOn_ZHandler")]
            set {
                try {
                    // One argument slot on the stack; it only has to live until the JNI call
                    // returns, which it does before this method exits.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // The C# bool becomes a Java boolean, matching the Z in the signature.
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setBleAdapterOn.(Z)V", this, __args);
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='isDisto3DD' and count(parameter)=0]"
        public unsafe virtual bool IsDisto3DD {
            // Read-only: only the Java getter isDisto3DD is bound, so there is no setter and no
            // setter handler.
            [Register ("isDisto3DD", "()Z", "GetIsDisto3DDHandler")]
            get {
                try {
                    bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDisto3DD.()Z", this, null);
                    return __rm;
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='isDistoBle' and count(parameter)=0]"
        public unsafe virtual bool IsDistoBle {
            // Read-only, like IsDisto3DD; it has the same ()Z shape and goes through the same
            // forwarding path.
            [Register ("isDistoBle", "()Z", "GetIsDistoBleHandler")]
            get {
                try {
                    bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDistoBle.()Z", this, null);
                    return __rm;
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='isDistoWifi' and count(parameter)=0]"
        public unsafe virtual bool IsDistoWifi {
            // Read-only getter with the same shape; only Java's isDistoWifi decides the value.
            [Register ("isDistoWifi", "()Z", "GetIsDistoWifiHandler")]
            get {
                try {
                    bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDistoWifi.()Z", this, null);
                    return __rm;
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='isYeti' and count(parameter)=0]"
        public unsafe virtual bool IsYeti {
            // Read-only getter bound to Java isYeti.
            [Register ("isYeti", "()Z", "GetIsYetiHandler")]
            get {
                try {
                    bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isYeti.()Z", this, null);
                    return __rm;
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='isWifiAdapterOn' and count(parameter)=0]"
        public unsafe virtual bool WifiAdapterOn {
            // Read and written through the Java pair isWifiAdapterOn/setWifiAdapterOn, in the same
            // way as BleAdapterOn.
            [Register ("isWifiAdapterOn", "()Z", "GetIsWifiAdapterOnHandler")]
            get {
                try {
                    bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isWifiAdapterOn.()Z", this, null);
                    return __rm;
                } finally {
                }
            }
            [Register ("setWifiAdapterOn", "(Z)V", "GetSetWifiAdapterOn_ZHandler")]
            set {
                try {
                    // Single stack slot, filled with the new value as a Java boolean.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setWifiAdapterOn.(Z)V", this, __args);
                } finally {
                }
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/constructor[@name='ScanConfig' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe ScanConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java object is already bound to this instance, the constructor stops here, so a
            // second Java object is never made for the same C# instance.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Passing GetType() rather than typeof(ScanConfig) means a managed subclass gets
                // the Java class for its own type, not the plain ScanConfig class.
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
                // TransferLocalRef hands the new local reference to this instance, so nothing here
                // deletes it. The handle must be set before FinishCreateInstance, which works on
                // this instance.
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction with the same ()V signature; the Start, SetHandle, Finish
                // order must be kept.
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='setBle' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setBle", "(Z)V", "GetSetBle_ZHandler")]
        public unsafe virtual void SetBle (bool p0)
        {
            try {
                // One slot for the single boolean argument of Java setBle.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                // Virtual call, so a Java override of setBle runs; if the argument order or the
                // signature changes on the Java side, this key must change with it.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setBle.(Z)V", this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='setConnection' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
        [Register ("setConnection", "(ZZ)V", "GetSetConnection_ZZHandler")]
        public unsafe virtual void SetConnection (bool p0, bool p1)
        {
            try {
                // Two slots in Java parameter order. Both are booleans, so swapping p0 and p1
                // still compiles and runs but silently swaps the two settings.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                // The (ZZ)V key must match Java setConnection's boolean, boolean signature.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setConnection.(ZZ)V", this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='setDevices' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
        [Register ("setDevices", "(ZZZZ)V", "GetSetDevices_ZZZZHandler")]
        public unsafe virtual void SetDevices (bool p0, bool p1, bool p2, bool p3)
        {
            try {
                // Four boolean slots; slot 0 to 3 map to Java parameters 1 to 4. Because every
                // argument has the same type, a reordered call gives no error, so keep the (ZZZZ)
                // order exactly.
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (p2);
                __args [3] = new JniArgumentValue (p3);
                // One JNI call sets all four flags together.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setDevices.(ZZZZ)V", this, __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='ScanConfig']/method[@name='setWifi' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setWifi", "(Z)V", "GetSetWifi_ZHandler")]
        public unsafe virtual void SetWifi (bool p0)
        {
            try {
                // One slot for the boolean argument of Java setWifi.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setWifi.(Z)V", this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cached callback delegates, one per member Java can call back. Keeping each in a static
        /// field keeps it reachable, so the garbage collector cannot reclaim a delegate while Java
        /// still holds the native entry point made from it.
        /// </summary>
        static Delegate cb_isBleAdapterOn;
        static Delegate cb_setBleAdapterOn_Z;
        static Delegate cb_isDisto3DD;
        static Delegate cb_isDistoBle;
        static Delegate cb_isDistoWifi;
        static Delegate cb_isYeti;
        static Delegate cb_isWifiAdapterOn;
        static Delegate cb_setWifiAdapterOn_Z;
        static Delegate cb_setBle_Z;
        static Delegate cb_setConnection_ZZ;
        static Delegate cb_setDevices_ZZZZ;
        static Delegate cb_setWifi_Z;
#pragma warning disable 0169
        /// <summary>
        /// Named in the getter's Register attribute; the runtime calls it when registering native
        /// methods for a managed subclass's Java class.
        /// </summary>
        static Delegate GetIsBleAdapterOnHandler ()
        {
            // The delegate is created on the first call and reused on every later one.
            // CreateDelegate wraps n_IsBleAdapterOn so a managed exception is handled by the
            // runtime rather than passed raw back into Java.
            if (cb_isBleAdapterOn == null)
                cb_isBleAdapterOn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsBleAdapterOn);
            return cb_isBleAdapterOn;
        }

        /// <summary>
        /// Entry point Java calls: jnienv and native__this arrive from JNI, and the bool result
        /// goes back as a Java boolean.
        /// </summary>
        static bool n_IsBleAdapterOn (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer: the reference belongs to the Java caller, so it is neither kept nor
            // released here; GetObject returns the managed peer already bound to it. The ! only
            // silences the nullability warning and adds no check.
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Goes through the virtual property, so the C# override that made Java call here is
            // the code that runs.
            return __this.BleAdapterOn;
        }

        static Delegate GetSetBleAdapterOn_ZHandler ()
        {
            if (cb_setBleAdapterOn_Z == null)
                cb_setBleAdapterOn_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetBleAdapterOn_Z);
            return cb_setBleAdapterOn_Z;
        }

        static void n_SetBleAdapterOn_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Assigning the property runs the managed override of the setter.
            __this.BleAdapterOn = p0;
        }

        static Delegate GetIsDisto3DDHandler ()
        {
            if (cb_isDisto3DD == null)
                cb_isDisto3DD = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDisto3DD);
            return cb_isDisto3DD;
        }

        static bool n_IsDisto3DD (IntPtr jnienv, IntPtr native__this)
        {
            // Same peer lookup as n_IsBleAdapterOn; the result comes from the C# override of
            // IsDisto3DD.
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsDisto3DD;
        }

        static Delegate GetIsDistoBleHandler ()
        {
            if (cb_isDistoBle == null)
                cb_isDistoBle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDistoBle);
            return cb_isDistoBle;
        }

        static bool n_IsDistoBle (IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsDistoBle;
        }

        static Delegate GetIsDistoWifiHandler ()
        {
            if (cb_isDistoWifi == null)
                cb_isDistoWifi = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDistoWifi);
            return cb_isDistoWifi;
        }

        static bool n_IsDistoWifi (IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsDistoWifi;
        }

        static Delegate GetIsYetiHandler ()
        {
            if (cb_isYeti == null)
                cb_isYeti = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsYeti);
            return cb_isYeti;
        }

        static bool n_IsYeti (IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsYeti;
        }

        static Delegate GetIsWifiAdapterOnHandler ()
        {
            if (cb_isWifiAdapterOn == null)
                cb_isWifiAdapterOn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsWifiAdapterOn);
            return cb_isWifiAdapterOn;
        }

        static bool n_IsWifiAdapterOn (IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.WifiAdapterOn;
        }

        static Delegate GetSetWifiAdapterOn_ZHandler ()
        {
            if (cb_setWifiAdapterOn_Z == null)
                cb_setWifiAdapterOn_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetWifiAdapterOn_Z);
            return cb_setWifiAdapterOn_Z;
        }

        static void n_SetWifiAdapterOn_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            // Same lookup as the other callbacks; the value is passed to the overriding setter
            // unchanged.
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.WifiAdapterOn = p0;
        }

        static Delegate GetSetBle_ZHandler ()
        {
            if (cb_setBle_Z == null)
                cb_setBle_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetBle_Z);
            return cb_setBle_Z;
        }

        static void n_SetBle_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Forwards to the virtual SetBle, so a C# override receives the Java argument as is.
            __this.SetBle (p0);
        }

        static Delegate GetSetConnection_ZZHandler ()
        {
            if (cb_setConnection_ZZ == null)
                cb_setConnection_ZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZ_V) n_SetConnection_ZZ);
            return cb_setConnection_ZZ;
        }

        static void n_SetConnection_ZZ (IntPtr jnienv, IntPtr native__this, bool p0, bool p1)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The arguments keep the same order Java passed them in.
            __this.SetConnection (p0, p1);
        }

        static Delegate GetSetDevices_ZZZZHandler ()
        {
            if (cb_setDevices_ZZZZ == null)
                cb_setDevices_ZZZZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZZZZ_V) n_SetDevices_ZZZZ);
            return cb_setDevices_ZZZZ;
        }

        static void n_SetDevices_ZZZZ (IntPtr jnienv, IntPtr native__this, bool p0, bool p1, bool p2, bool p3)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // All four flags are passed on in Java's order to the overriding SetDevices.
            __this.SetDevices (p0, p1, p2, p3);
        }

        static Delegate GetSetWifi_ZHandler ()
        {
            if (cb_setWifi_Z == null)
                cb_setWifi_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetWifi_Z);
            return cb_setWifi_Z;
        }

        static void n_SetWifi_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            CH.Alrinor.Sdk.Devices.ScanConfig __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.ScanConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Forwards to the virtual SetWifi with the boolean Java passed.
            __this.SetWifi (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds this type's Java class and resolves its methods and constructors by the
        /// "name.signature" keys used above; the class name must match the one in the Register
        /// attribute on the class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/ScanConfig", typeof (ScanConfig));

        internal static IntPtr class_ref {
            get {
                // JNI handle of the Java class that _members resolved.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Gives the base class this type's member table, so calls on this instance resolve
            // against this type's own Java class.
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            // Reports this type's own Java class to the base class, which compares it with the
            // runtime type.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            // Paired with ThresholdClass: the managed type that the Java class above belongs to.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer says whether this instance takes over
        /// the reference it is given.
        /// </summary>
        protected ScanConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
