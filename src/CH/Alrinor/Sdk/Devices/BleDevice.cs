/*
 * Exposes a Java device class to .NET: each property and method forwards to the Java member of the
 * same name through JNI, found by name and signature in the shared static _members table. Calls
 * flow in two directions. Managed callers use the public or protected wrapper, which packs the
 * arguments into a stack array of JNI values and invokes the Java method. Java code calling a
 * member that a managed subclass overrides enters through the static n_ callback, which wraps the
 * raw handles as managed objects and calls the virtual member. Each callback delegate is built
 * once, on first request, by its handler method and cached in a static field.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Devices
{
    /// <summary>
    /// DoNotGenerateAcw=true maps this type onto an existing Java class, so no Java wrapper class
    /// is produced for BleDevice itself.
    /// </summary>
    [global::Android.Runtime.Register ("ch/alrinor/sdk/Devices/BleDevice", DoNotGenerateAcw=true)]
    public class BleDevice : global::CH.Alrinor.Sdk.Devices.Device {
        /// <summary>
        /// Raw handle of the Java class, read from _members, so it is valid as soon as the static
        /// field initializer has run.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Points the base class's invocation helpers at this class's member table rather than
        /// Device's, so method IDs resolve against BleDevice's Java class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType together tell the runtime which Java class and managed
        /// type this wrapper level stands for. The runtime uses them when choosing between virtual
        /// and non-virtual dispatch for subclasses.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says whether
        /// this wrapper takes over the given reference.
        /// </summary>
        protected BleDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object by calling its four-argument constructor: a Context, a String,
        /// a BluetoothDevice and a boolean, in that order.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Landroid/bluetooth/BluetoothDevice;Z)V", "")]
        public unsafe BleDevice (global::Android.Content.Context? p0, string? p1, global::Android.Bluetooth.BluetoothDevice? p2, bool p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when the Java side made this object first and is attaching its
            // managed peer; returning here keeps a second Java instance from being created.
            if (Handle != IntPtr.Zero)
                return;

            // A Java string local reference is needed for the JNI call; it is released in the
            // finally block whatever happens.
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
            try {
                // Four slots, one per constructor parameter, in signature order; a null Context or
                // BluetoothDevice is passed as a zero handle, which is Java null.
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                __args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                // The bool is stored as a JNI boolean to match the Z in the signature.
                __args [3] = new JniArgumentValue (p3);
                // GetType() lets a managed subclass be created as its own Java type instead of
                // this base Java class.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Landroid/bluetooth/BluetoothDevice;Z)V", GetType (), __args);
                // The handle is set between the start and finish steps. If the Java constructor
                // calls back into overridden methods, the runtime can then find this managed
                // object.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Landroid/bluetooth/BluetoothDevice;Z)V", this, __args);
            } finally {
                // Only the string's local reference is deleted here, because the other arguments'
                // handles belong to their wrappers.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
                // Only raw handles of p0 and p2 went to Java, so these calls keep the wrappers,
                // and the references they own, alive until the constructor has returned.
                GC.KeepAlive (p0);
                GC.KeepAlive (p2);
            }
        }

        /// <summary>
        /// Cached delegate for the Java-to-managed callback; it stays null until the runtime first
        /// asks for the handler.
        /// </summary>
        static Delegate? cb_getDiscoverServicesDelay;
#pragma warning disable 0169
        /// <summary>
        /// Named as the third argument of the Register attribute on DiscoverServicesDelay, so the
        /// runtime reaches it by name and not by a direct call. Warning 0169 is suppressed for that
        /// reason.
        /// </summary>
        static Delegate GetGetDiscoverServicesDelayHandler ()
        {
            if (cb_getDiscoverServicesDelay == null)
                cb_getDiscoverServicesDelay = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I) n_GetDiscoverServicesDelay);
            return cb_getDiscoverServicesDelay;
        }

        /// <summary>
        /// Java calls this with its own object handle. DoNotTransfer leaves that reference with the
        /// JNI caller, and reading the virtual property makes a managed override's value the one
        /// returned.
        /// </summary>
        static int n_GetDiscoverServicesDelay (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.DiscoverServicesDelay;
        }
#pragma warning restore 0169

        public virtual unsafe int DiscoverServicesDelay {
            [global::Android.Runtime.Register ("getDiscoverServicesDelay", "()I", "GetGetDiscoverServicesDelayHandler")]
            get {
                const string __id = "getDiscoverServicesDelay.()I";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                return __rm;
            } finally {
            }
            }
        }

        /// <summary>
        /// Same lazy caching as cb_getDiscoverServicesDelay, here for the boolean ModelValue
        /// getter.
        /// </summary>
        static Delegate? cb_getModelValue;
#pragma warning disable 0169
        static Delegate GetGetModelValueHandler ()
        {
            if (cb_getModelValue == null)
                cb_getModelValue = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z) n_GetModelValue);
            return cb_getModelValue;
        }

        /// <summary>
        /// Converts the managed override's bool back to a JNI boolean for the Java caller.
        /// </summary>
        static bool n_GetModelValue (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ModelValue;
        }
#pragma warning restore 0169

        /// <summary>
        /// Overrides Device's property and binds it to Java getModelValue, whose ()Z signature
        /// means no arguments and a boolean result.
        /// </summary>
        public override unsafe bool ModelValue {
            [global::Android.Runtime.Register ("getModelValue", "()Z", "GetGetModelValueHandler")]
            get {
                const string __id = "getModelValue.()Z";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            } finally {
            }
            }
        }

        static Delegate? cb_assignConnectionManager;
#pragma warning disable 0169
        static Delegate GetAssignConnectionManagerHandler ()
        {
            if (cb_assignConnectionManager == null)
                cb_assignConnectionManager = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_AssignConnectionManager);
            return cb_assignConnectionManager;
        }

        /// <summary>
        /// Entry point when Java invokes assignConnectionManager on an object whose managed
        /// subclass overrides it.
        /// </summary>
        static void n_AssignConnectionManager (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.AssignConnectionManager ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected override: runs the Java assignConnectionManager, which takes no arguments and
        /// returns nothing.
        /// </summary>
        [global::Android.Runtime.Register ("assignConnectionManager", "()V", "GetAssignConnectionManagerHandler")]
        protected override unsafe void AssignConnectionManager ()
        {
            const string __id = "assignConnectionManager.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_connect;
#pragma warning disable 0169
        static Delegate GetConnectHandler ()
        {
            if (cb_connect == null)
                cb_connect = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_Connect);
            return cb_connect;
        }

        /// <summary>
        /// Routes a Java connect() call to the managed Connect, so a subclass override runs instead
        /// of Java's own code.
        /// </summary>
        static void n_Connect (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Connect ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Forwards to Java connect(); it returns nothing, so any result must be observed through
        /// other members such as OnConnected.
        /// </summary>
        [global::Android.Runtime.Register ("connect", "()V", "GetConnectHandler")]
        public override unsafe void Connect ()
        {
            const string __id = "connect.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_getAvailableCommands;
#pragma warning disable 0169
        static Delegate GetGetAvailableCommandsHandler ()
        {
            if (cb_getAvailableCommands == null)
                cb_getAvailableCommands = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_GetAvailableCommands);
            return cb_getAvailableCommands;
        }

        /// <summary>
        /// Copies the managed string array into a new Java String array and returns its local
        /// reference for the Java caller to own.
        /// </summary>
        static IntPtr n_GetAvailableCommands (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewArray (__this.GetAvailableCommands ());
        }
#pragma warning restore 0169

        /// <summary>
        /// The signature ()[Ljava/lang/String; means the Java method returns an array of String.
        /// </summary>
        [global::Android.Runtime.Register ("getAvailableCommands", "()[Ljava/lang/String;", "GetGetAvailableCommandsHandler")]
        public override unsafe string[] GetAvailableCommands ()
        {
            const string __id = "getAvailableCommands.()[Ljava/lang/String;";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // GetArray copies the Java array into a managed string array, and TransferLocalRef
                // lets it release the returned local reference.
                return (string?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
            } finally {
            }
        }

        /// <summary>
        /// Callback cache for handleDataParsing; the long name encodes both Java parameter types.
        /// </summary>
        static Delegate? cb_handleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;
#pragma warning disable 0169
        static Delegate GetHandleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Handler ()
        {
            if (cb_handleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ == null)
                cb_handleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V) n_HandleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_);
            return cb_handleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;
        }

        /// <summary>
        /// Wraps the ReceivedData and ErrorObject handles without taking ownership, since they stay
        /// owned by the Java caller for the duration of the call.
        /// </summary>
        static void n_HandleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::CH.Alrinor.Sdk.Commands.ReceivedData? p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedData> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject? p1 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.HandleDataParsing (p0!, p1!);
        }
#pragma warning restore 0169

        /// <summary>
        /// Declared virtual here rather than override, so this level introduces the member;
        /// subclasses can override it to receive parsed data and error objects from Java.
        /// </summary>
        [global::Android.Runtime.Register ("handleDataParsing", "(Lch/alrinor/sdk/commands/ReceivedData;Lch/alrinor/sdk/ErrorHandling/ErrorObject;)V", "GetHandleDataParsing_Lch_alrinor_sdk_commands_ReceivedData_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Handler")]
        protected virtual unsafe void HandleDataParsing (global::CH.Alrinor.Sdk.Commands.ReceivedData? p0, global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject? p1)
        {
            const string __id = "handleDataParsing.(Lch/alrinor/sdk/commands/ReceivedData;Lch/alrinor/sdk/ErrorHandling/ErrorObject;)V";
            try {
                // Two slots in signature order; a null argument becomes a zero handle, which Java
                // sees as null.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps both wrappers reachable until the Java call has finished, because only
                // their raw handles were passed.
                GC.KeepAlive (p0);
                GC.KeepAlive (p1);
            }
        }

        static Delegate? cb_init;
#pragma warning disable 0169
        static Delegate GetInitHandler ()
        {
            if (cb_init == null)
                cb_init = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_Init);
            return cb_init;
        }

        /// <summary>
        /// Dispatches a Java init() call to the managed virtual Init.
        /// </summary>
        static void n_Init (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Init ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected virtual: forwards to Java init(), which takes no arguments and returns
        /// nothing.
        /// </summary>
        [global::Android.Runtime.Register ("init", "()V", "GetInitHandler")]
        protected virtual unsafe void Init ()
        {
            const string __id = "init.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_onConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_;
#pragma warning disable 0169
        static Delegate GetOnConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_Handler ()
        {
            if (cb_onConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_ == null)
                cb_onConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_OnConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_);
            return cb_onConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_;
        }

        /// <summary>
        /// Wraps the BaseConnectionManager handle from Java without taking ownership and passes it
        /// to the managed OnConnected.
        /// </summary>
        static void n_OnConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::CH.Alrinor.Sdk.Connection.BaseConnectionManager? p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Connection.BaseConnectionManager> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnConnected (p0!);
        }
#pragma warning restore 0169

        /// <summary>
        /// Overrides Device's OnConnected and forwards the connection manager to Java onConnected;
        /// null is passed as a zero handle.
        /// </summary>
        [global::Android.Runtime.Register ("onConnected", "(Lch/alrinor/sdk/connection/BaseConnectionManager;)V", "GetOnConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_Handler")]
        public override unsafe void OnConnected (global::CH.Alrinor.Sdk.Connection.BaseConnectionManager? p0)
        {
            const string __id = "onConnected.(Lch/alrinor/sdk/connection/BaseConnectionManager;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps p0 alive until the Java method has returned.
                GC.KeepAlive (p0);
            }
        }

        static Delegate? cb_registerReceivers;
#pragma warning disable 0169
        static Delegate GetRegisterReceiversHandler ()
        {
            if (cb_registerReceivers == null)
                cb_registerReceivers = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_RegisterReceivers);
            return cb_registerReceivers;
        }

        /// <summary>
        /// Dispatches Java registerReceivers() to the managed override.
        /// </summary>
        static void n_RegisterReceivers (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RegisterReceivers ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Forwards to Java registerReceivers(), which takes no arguments and returns nothing.
        /// </summary>
        [global::Android.Runtime.Register ("registerReceivers", "()V", "GetRegisterReceiversHandler")]
        public override unsafe void RegisterReceivers ()
        {
            const string __id = "registerReceivers.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// The first of three sendCommand overloads. Each has its own cache field and handler
        /// because Java tells them apart by signature. Types$Commands is Java notation for the
        /// class Commands nested in Types.
        /// </summary>
        static Delegate? cb_sendCommand_Lch_alrinor_sdk_Types_Commands_;
#pragma warning disable 0169
        static Delegate GetSendCommand_Lch_alrinor_sdk_Types_Commands_Handler ()
        {
            if (cb_sendCommand_Lch_alrinor_sdk_Types_Commands_ == null)
                cb_sendCommand_Lch_alrinor_sdk_Types_Commands_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L) n_SendCommand_Lch_alrinor_sdk_Types_Commands_);
            return cb_sendCommand_Lch_alrinor_sdk_Types_Commands_;
        }

        /// <summary>
        /// Hands Java a fresh local reference to the Response from the managed override, which the
        /// Java side then owns.
        /// </summary>
        static IntPtr n_SendCommand_Lch_alrinor_sdk_Types_Commands_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::CH.Alrinor.Sdk.Types.Commands? p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SendCommand (p0!));
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("sendCommand", "(Lch/alrinor/sdk/Types$Commands;)Lch/alrinor/sdk/commands/response/Response;", "GetSendCommand_Lch_alrinor_sdk_Types_Commands_Handler")]
        public override unsafe global::CH.Alrinor.Sdk.Commands.Response.Response? SendCommand (global::CH.Alrinor.Sdk.Types.Commands? p0)
        {
            // One Commands argument; the method returns a Response object.
            const string __id = "sendCommand.(Lch/alrinor/sdk/Types$Commands;)Lch/alrinor/sdk/commands/response/Response;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned Java Response, reusing an existing managed peer for that
                // object when one exists, and takes over the local reference.
                return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Response.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Cache for the overload that also takes a java.util.List of strings.
        /// </summary>
        static Delegate? cb_sendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_Handler ()
        {
            if (cb_sendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_ == null)
                cb_sendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_L) n_SendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_);
            return cb_sendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_;
        }

        static IntPtr n_SendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::CH.Alrinor.Sdk.Types.Commands? p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Presents the incoming Java List as an IList<string> for the managed override.
            global::System.Collections.Generic.IList<string>? p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SendCommand (p0!, p1!));
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("sendCommand", "(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)Lch/alrinor/sdk/commands/response/Response;", "GetSendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_Handler")]
        public override unsafe global::CH.Alrinor.Sdk.Commands.Response.Response? SendCommand (global::CH.Alrinor.Sdk.Types.Commands? p0, global::System.Collections.Generic.IList<string?>? p1)
        {
            const string __id = "sendCommand.(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)Lch/alrinor/sdk/commands/response/Response;";
            // Gives Java a local reference to a list holding p1's strings. It is deleted in the
            // finally block after the call.
            IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                // Arguments go in signature order: the command first, then the list.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Response.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
                GC.KeepAlive (p0);
                GC.KeepAlive (p1);
            }
        }

        /// <summary>
        /// Cache for the overload taking a String and a long; J in the name is the JNI code for
        /// long.
        /// </summary>
        static Delegate? cb_sendCommand_Ljava_lang_String_J;
#pragma warning disable 0169
        static Delegate GetSendCommand_Ljava_lang_String_JHandler ()
        {
            if (cb_sendCommand_Ljava_lang_String_J == null)
                cb_sendCommand_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLJ_L) n_SendCommand_Ljava_lang_String_J);
            return cb_sendCommand_Ljava_lang_String_J;
        }

        /// <summary>
        /// The long argument arrives as a plain 64-bit value, so only the string needs converting
        /// from a handle.
        /// </summary>
        static IntPtr n_SendCommand_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java string into a managed string; DoNotTransfer leaves the reference
            // with the caller.
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SendCommand (p0!, p1));
        }
#pragma warning restore 0169

        /// <summary>
        /// Overload taking a String and a long, matched by the (Ljava/lang/String;J) signature and
        /// returning a Response.
        /// </summary>
        [global::Android.Runtime.Register ("sendCommand", "(Ljava/lang/String;J)Lch/alrinor/sdk/commands/response/Response;", "GetSendCommand_Ljava_lang_String_JHandler")]
        public override unsafe global::CH.Alrinor.Sdk.Commands.Response.Response? SendCommand (string? p0, long p1)
        {
            const string __id = "sendCommand.(Ljava/lang/String;J)Lch/alrinor/sdk/commands/response/Response;";
            // The string's local reference is deleted in the finally block. The long needs no
            // cleanup, so nothing else is released.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Response.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Callback cache for setConnectionParameters.
        /// </summary>
        static Delegate? cb_setConnectionParameters;
#pragma warning disable 0169
        static Delegate GetSetConnectionParametersHandler ()
        {
            if (cb_setConnectionParameters == null)
                cb_setConnectionParameters = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_SetConnectionParameters);
            return cb_setConnectionParameters;
        }

        /// <summary>
        /// Routes a Java setConnectionParameters() call to the managed override.
        /// </summary>
        static void n_SetConnectionParameters (IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Devices.BleDevice __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.BleDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.SetConnectionParameters ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected override: forwards to Java setConnectionParameters(), which takes no arguments
        /// and returns nothing.
        /// </summary>
        [global::Android.Runtime.Register ("setConnectionParameters", "()V", "GetSetConnectionParametersHandler")]
        protected override unsafe void SetConnectionParameters ()
        {
            const string __id = "setConnectionParameters.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Shared member table for the Java class, initialized with the type. Every __id string of
        /// the form name.signature is looked up here, and the constructor and class_ref rely on it
        /// as well.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/BleDevice", typeof (BleDevice));
    }
}
