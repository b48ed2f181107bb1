/*
 * Wraps a Java Bluetooth device object: C# builds one from a context, a string and a
 * BluetoothDevice, then reads its current software version and its update object, and sends
 * commands that return a response. Each member forwards through JNI to the Java method named in
 * its Register attribute. A C# subclass that overrides a member is reached from Java through the
 * cached handler delegate and the matching n_ callback, which converts arguments in both
 * directions. SendCommand copies the byte buffer back in both directions, so changes the callee
 * makes to it reach the caller.
 */
using System;
using System.Text;
using Android.Bluetooth;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using CH.Alrinor.Sdk.Commands.Response;
using CH.Alrinor.Sdk.Update;

namespace CH.Alrinor.Sdk.Devices {
    // Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='YetiDevice']"
    [global::Android.Runtime.Register ("ch/alrinor/sdk/Devices/YetiDevice", DoNotGenerateAcw=true)]
    public class YetiDevice : global::CH.Alrinor.Sdk.Devices.BleDevice {
        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='YetiDevice']/method[@name='getCurrentSoftwareVersion' and count(parameter)=0]"
        public unsafe virtual string? CurrentSoftwareVersion {
            // Binds Java getCurrentSoftwareVersion, which takes no arguments and returns a
            // java.lang.String.
            [Register ("getCurrentSoftwareVersion", "()Ljava/lang/String;", "GetGetCurrentSoftwareVersionHandler")]
            get {
                try {
                    // The result comes back as a JNI local reference to a Java string.
                    JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCurrentSoftwareVersion.()Ljava/lang/String;", this, null);
                    // TransferLocalRef: GetString turns the Java string into a C# string and
                    // releases the local reference. The ! only silences the nullability warning,
                    // so the value is not checked for null.
                    return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='YetiDevice']/method[@name='getUpdate' and count(parameter)=0]"
        public unsafe virtual CH.Alrinor.Sdk.Update.Update? Update {
            // Binds Java getUpdate, whose result type is the update class from the update package.
            [Register ("getUpdate", "()Lch/alrinor/sdk/update/Update;", "GetGetUpdateHandler")]
            get {
                try {
                    JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getUpdate.()Lch/alrinor/sdk/update/Update;", this, null);
                    // GetObject returns the C# wrapper for the returned Java object and takes over
                    // the local reference.
                    return global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.Update> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='YetiDevice']/method[@name='sendCommand' and count(parameter)=3 and parameter[1][@type='ch.alrinor.sdk.Types.Commands'] and parameter[2][@type='long'] and parameter[3][@type='byte[]']]"
        [Register ("sendCommand", "(Lch/alrinor/sdk/Types$Commands;J[B)Lch/alrinor/sdk/commands/response/Response;", "GetSendCommand_Lch_alrinor_sdk_Types_Commands_JarrayBHandler")]
        public unsafe virtual CH.Alrinor.Sdk.Commands.Response.Response? SendCommand (CH.Alrinor.Sdk.Types.Commands? p0, long p1, byte[]? p2)
        {
            // Copies p2 into a new Java byte[]; the local reference made here is released in the
            // finally block.
            IntPtr native_p2 = JNIEnv.NewArray (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // A null command is passed to Java as a null reference.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // p1 goes across as a Java long, the J in the signature.
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                // The signature key must match Java sendCommand exactly: Types$Commands, long and
                // byte[] in, Response out.
                JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("sendCommand.(Lch/alrinor/sdk/Types$Commands;J[B)Lch/alrinor/sdk/commands/response/Response;", this, __args);
                // TransferLocalRef: the wrapper takes over the local reference of the result.
                return global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Commands.Response.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // This runs even if the Java call throws. It only runs for a non-null p2, so a
                // null buffer leaves nothing to copy back or release.
                if (p2 != null) {
                    // Copies the Java array back into p2, so writes the Java side made reach the
                    // caller. For example, p2 = {1,2,3} with the Java side setting index 0 to 9
                    // leaves p2 = {9,2,3} after the call.
                    JNIEnv.CopyArray (native_p2, p2);
                    JNIEnv.DeleteLocalRef (native_p2);
                }
                // Keeps p0 and p2 reachable until the call has finished, so the garbage collector
                // cannot collect them while Java still uses them.
                GC.KeepAlive (p0);
                GC.KeepAlive (p2);
            }
        }

        /// <summary>
        /// Static caches of the callback delegates; being stored keeps them alive while Java holds
        /// native entry points made from them.
        /// </summary>
        static Delegate cb_getCurrentSoftwareVersion;
        static Delegate cb_getUpdate;
        static Delegate cb_sendCommand_Lch_alrinor_sdk_Types_Commands_JarrayB;
#pragma warning disable 0169
        static Delegate GetGetCurrentSoftwareVersionHandler ()
        {
            if (cb_getCurrentSoftwareVersion == null)
                cb_getCurrentSoftwareVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentSoftwareVersion);
            return cb_getCurrentSoftwareVersion;
        }

        static IntPtr n_GetCurrentSoftwareVersion (IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Devices.YetiDevice __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.YetiDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // NewString builds a Java string from the C# override's result; it goes back to Java
            // as a local reference.
            return JNIEnv.NewString (__this.CurrentSoftwareVersion);
        }

        static Delegate GetGetUpdateHandler ()
        {
            if (cb_getUpdate == null)
                cb_getUpdate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUpdate);
            return cb_getUpdate;
        }

        static IntPtr n_GetUpdate (IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Devices.YetiDevice __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.YetiDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // ToLocalJniHandle gives Java a new local reference to the override's result.
            return JNIEnv.ToLocalJniHandle (__this.Update);
        }

        static Delegate GetSendCommand_Lch_alrinor_sdk_Types_Commands_JarrayBHandler ()
        {
            if (cb_sendCommand_Lch_alrinor_sdk_Types_Commands_JarrayB == null)
                cb_sendCommand_Lch_alrinor_sdk_Types_Commands_JarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJL_L) n_SendCommand_Lch_alrinor_sdk_Types_Commands_JarrayB);
            return cb_sendCommand_Lch_alrinor_sdk_Types_Commands_JarrayB;
        }

        /// <summary>
        /// Called by Java when a C# subclass overrides SendCommand: native_p0 and native_p2 are JNI
        /// references that belong to the caller.
        /// </summary>
        static IntPtr n_SendCommand_Lch_alrinor_sdk_Types_Commands_JarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
        {
            CH.Alrinor.Sdk.Devices.YetiDevice __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.YetiDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // DoNotTransfer: the Java caller keeps its reference; GetObject only finds or builds
            // the wrapper.
            CH.Alrinor.Sdk.Types.Commands? p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Types.Commands> (native_p0, JniHandleOwnership.DoNotTransfer);
            // GetArray copies the Java byte[] into a new C# array, so the override works on a
            // copy.
            byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SendCommand (p0, p1, p2));
            // Copies the override's changes back into the Java array, matching how the forward
            // call copies them back into p2.
            if (p2 != null)
                JNIEnv.CopyArray (p2, native_p2);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolves the Java class and its members for every call above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/YetiDevice", typeof (YetiDevice));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this instance takes over the
        /// reference.
        /// </summary>
        protected YetiDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='YetiDevice']/constructor[@name='YetiDevice' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.bluetooth.BluetoothDevice'] and parameter[4][@type='boolean']]"
        [Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Landroid/bluetooth/BluetoothDevice;Z)V", "")]
        public unsafe YetiDevice (Context? p0, string? p1, BluetoothDevice? p2, bool p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java object already bound to this instance means construction is skipped.
            if (Handle != IntPtr.Zero)
                return;

            // Java copy of p1, released in the finally block after construction.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                // A null BluetoothDevice or Context is passed to Java as a null reference.
                __args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                __args [3] = new JniArgumentValue (p3);
                // GetType() lets a managed subclass be created with its own Java class.
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Landroid/bluetooth/BluetoothDevice;Z)V", this.GetType (), __args);
                // The handle must be set before FinishCreateInstance, which works on this
                // instance.
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Landroid/bluetooth/BluetoothDevice;Z)V", this, __args);
            } finally {
                // The Java constructor has already run, so releasing the temporary string cannot
                // affect it.
                JNIEnv.DeleteLocalRef (native_p1);
                // Keeps the context and the device reachable until construction has used their
                // handles.
                GC.KeepAlive (p0);
                GC.KeepAlive (p2);
            }
        }
    }
}
