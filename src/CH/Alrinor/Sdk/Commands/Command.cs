/*
 * Wraps a Java command object so managed code can read its command value, payload text and bytes,
 * reply and received data, set or prepare its payload, and check command and parameter strings
 * through static calls. Each managed getter or method calls into Java through the shared _members
 * table. It converts strings, byte arrays and lists to JNI references and releases local ones
 * afterwards. The reverse path runs through the static n_ callbacks: Java invokes them through
 * delegates that the Get...Handler methods build once and cache, and each callback finds the
 * managed object and calls its member, which may be an override. CommandInvoker implements the two
 * abstract payload overloads for Java objects that have no managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

namespace CH.Alrinor.Sdk.Commands
{
    /// <summary>
    /// Maps this type onto the Java class named in the attribute, and DoNotGenerateAcw stops a Java
    /// wrapper class being emitted for it, so the existing Java class is used as is. A managed
    /// subclass must implement both abstract PreparePayload overloads.
    /// </summary>
    [Register("ch/alrinor/sdk/commands/Command", DoNotGenerateAcw = true)]
    public abstract class Command : global::Java.Lang.Object
    {
        /// <summary>
        /// Cached callback delegate for getCommandValue, null until GetGetCommandValueHandler first
        /// runs. Every cb_ field below follows the same lazy pattern for its own Java method.
        /// </summary>
        static Delegate cb_getCommandValue;

        static Delegate cb_isUpdateCommand;

        static Delegate cb_getPayload;

        static Delegate cb_getReceivedData;

        static Delegate cb_getResponseForCommand;

        static Delegate cb_getBytePayload;

        static Delegate cb_hasCommandResponse;

        static Delegate cb_preparePayload_arrayB;

        static Delegate cb_preparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_;

        static Delegate cb_preparePayload_Ljava_lang_String_;

        static Delegate cb_setPayload_Ljava_lang_String_ZLjava_util_List_;

        /// <summary>
        /// A managed override receives Java calls through
        /// n_PreparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_, while CommandInvoker
        /// forwards calls on Java-only instances to the Java implementation.
        /// </summary>
        [Register ("preparePayload", "(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)V", "GetPreparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_Handler")]
        public abstract void PreparePayload (global::CH.Alrinor.Sdk.Types.Commands p0, IList<string> p1);

        /// <summary>
        /// Text overload: Java calls reach an override through n_PreparePayload_Ljava_lang_String_,
        /// with the Java string copied into a managed string first.
        /// </summary>
        [Register ("preparePayload", "(Ljava/lang/String;)V", "GetPreparePayload_Ljava_lang_String_Handler")]
        public abstract void PreparePayload (string p0);

        /// <summary>
        /// Reads and writes the Java boolean instance field directly rather than through a method,
        /// so no override can intercept it and any Java code that reads the field sees the same
        /// value. The Z after the name selects the boolean field type.
        /// </summary>
        [Register("hasTerminator")]
        public bool HasTerminator
        {
            get
            {
                var value = _members.InstanceFields.GetBooleanValue ("hasTerminator.Z", this);
                return value;
            }
            set {
                try {
                  _members.InstanceFields.SetValue ("hasTerminator.Z", this, value);
                } finally {
                }
            }
        }

        /// <summary>
        /// JNI handle of the Java class, shared by all instances because _members is static.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands Java.Interop the static member table, so method and field lookups resolve against
        /// the Java Command class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType give the Java class and managed type this binding
        /// declares. The runtime compares them with the actual instance type to tell a call on
        /// Command itself from a call on a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object, and transfer decides whether this wrapper takes over the
        /// incoming reference or only borrows it.
        /// </summary>
        protected Command(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object for a managed subclass, since Command itself is abstract.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe Command() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Non-zero when the Java object already exists and this managed peer is being attached
            // to it, so creating another Java object here would leave two.
            if (Handle != IntPtr.Zero)
                return;
            try {
                // Passing GetType() makes a managed subclass get an instance of its own Java peer
                // class rather than plain Command.
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                // The handle is stored before FinishCreateInstance runs the Java constructor, so
                // calls back into managed code during construction already find this instance.
                // TransferLocalRef hands the local reference over to the wrapper.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// The runtime finds this by the name given in the Register attribute on CommandValue when
        /// it binds a Java subclass's native methods. The delegate is built once and reused.
        /// </summary>
        static Delegate GetGetCommandValueHandler()
        {
            if (cb_getCommandValue == null)
                cb_getCommandValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCommandValue);
            return cb_getCommandValue;
        }

        /// <summary>
        /// Entry point from Java. The receiver is fetched with DoNotTransfer because the JNI caller
        /// still owns native__this, and the result goes back as a new local reference that becomes
        /// the Java return value.
        /// </summary>
        static IntPtr n_GetCommandValue(IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.CommandValue);
        }

        /// <summary>
        /// Calls getCommandValue on the Java object, and TransferLocalRef lets the wrapper take
        /// over the returned local reference. As with the other InvokeVirtual calls here,
        /// Java.Interop calls the Java method non-virtually when this is a managed subclass, so an
        /// override that calls base does not loop back into itself.
        /// </summary>
        public virtual unsafe global::CH.Alrinor.Sdk.Types.Commands CommandValue
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='getCommandValue' and count(parameter)=0]"
            [Register("getCommandValue", "()Lch/alrinor/sdk/Types$Commands;", "GetGetCommandValueHandler")]
            get {
                try {
                    return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCommandValue.()Lch/alrinor/sdk/Types$Commands;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetIsUpdateCommandHandler()
        {
            if (cb_isUpdateCommand == null)
                cb_isUpdateCommand = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsUpdateCommand);
            return cb_isUpdateCommand;
        }

        /// <summary>
        /// A boolean crosses JNI as a primitive, so no reference is created or released on this
        /// path.
        /// </summary>
        static bool n_IsUpdateCommand(IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsUpdateCommand;
        }

        public virtual unsafe bool IsUpdateCommand
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='isUpdateCommand' and count(parameter)=0]"
            [Register("isUpdateCommand", "()Z", "GetIsUpdateCommandHandler")]
            get {
                try {
                    return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isUpdateCommand.()Z", this, null);
                } finally {
                }
            }
        }

        static Delegate GetGetPayloadHandler()
        {
            if (cb_getPayload == null)
                cb_getPayload = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPayload);
            return cb_getPayload;
        }

        /// <summary>
        /// Builds a new Java string from the managed Payload, owned by the Java caller.
        /// </summary>
        static IntPtr n_GetPayload(IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Payload);
        }

        /// <summary>
        /// The Java string is copied into a managed string, and TransferLocalRef releases its local
        /// reference.
        /// </summary>
        public virtual unsafe string Payload
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='getPayload' and count(parameter)=0]"
            [Register("getPayload", "()Ljava/lang/String;", "GetGetPayloadHandler")]
            get {
                try {
                    return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getPayload.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetReceivedDataHandler()
        {
            if (cb_getReceivedData == null)
                cb_getReceivedData = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetReceivedData);
            return cb_getReceivedData;
        }

        static IntPtr n_GetReceivedData(IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.ReceivedData);
        }

        /// <summary>
        /// Wraps the Java received-data object, and a null Java result gives a null wrapper.
        /// </summary>
        public virtual unsafe global::CH.Alrinor.Sdk.Commands.ReceivedData ReceivedData
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='getReceivedData' and count(parameter)=0]"
            [Register("getReceivedData", "()Lch/alrinor/sdk/commands/ReceivedData;", "GetGetReceivedDataHandler")]
            get {
                try {
                    return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedData> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getReceivedData.()Lch/alrinor/sdk/commands/ReceivedData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetResponseForCommandHandler()
        {
            if (cb_getResponseForCommand == null)
                cb_getResponseForCommand = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetResponseForCommand);
            return cb_getResponseForCommand;
        }

        static IntPtr n_GetResponseForCommand(IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.ResponseForCommand);
        }

        /// <summary>
        /// Returns a wrapper of the Java reply object, or null when Java returns null.
        /// </summary>
        public virtual unsafe global::CH.Alrinor.Sdk.Commands.Response.Response ResponseForCommand
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='getResponseForCommand' and count(parameter)=0]"
            [Register("getResponseForCommand", "()Lch/alrinor/sdk/commands/response/Response;", "GetGetResponseForCommandHandler")]
            get {
                try {
                    return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Response.Response> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getResponseForCommand.()Lch/alrinor/sdk/commands/response/Response;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetBytePayloadHandler()
        {
            if (cb_getBytePayload == null)
                cb_getBytePayload = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetBytePayload);
            return cb_getBytePayload;
        }

        /// <summary>
        /// NewArray copies the managed bytes into a fresh Java array, so later changes to the
        /// managed array do not reach Java.
        /// </summary>
        static IntPtr n_GetBytePayload(IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray (__this.GetBytePayload ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='getBytePayload' and count(parameter)=0]"
        [Register("getBytePayload", "()[B", "GetGetBytePayloadHandler")]
        public virtual unsafe byte[] GetBytePayload()
        {
            try {
                // GetArray copies the Java bytes into a new managed array, so edits to the
                // returned array stay on the managed side.
                return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod ("getBytePayload.()[B", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
            } finally {
            }
        }

        static Delegate GetHasCommandResponseHandler()
        {
            if (cb_hasCommandResponse == null)
                cb_hasCommandResponse = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_HasCommandResponse);
            return cb_hasCommandResponse;
        }

        /// <summary>
        /// The result is a boxed Java Boolean rather than a primitive, so the delegate returns a
        /// reference, and a null from the managed override reaches Java as a null reference.
        /// </summary>
        static IntPtr n_HasCommandResponse(IntPtr jnienv, IntPtr native__this)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.HasCommandResponse ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='hasCommandResponse' and count(parameter)=0]"
        [Register("hasCommandResponse", "()Ljava/lang/Boolean;", "GetHasCommandResponseHandler")]
        public virtual unsafe global::Java.Lang.Boolean HasCommandResponse()
        {
            try {
                // The Java method returns an object, so callers must check for null before reading
                // the value.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceMethods.InvokeVirtualObjectMethod ("hasCommandResponse.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='isCommandCorrect' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [Register("isCommandCorrect", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z", "")]
        public static unsafe bool IsCommandCorrect(string p0, string p1, string p2)
        {
            // Static check on three strings. Each is converted to a Java local reference, and the
            // finally block deletes all three whether or not the Java call throws.
            var native_p0 = JNIEnv.NewString (p0);
            var native_p1 = JNIEnv.NewString (p1);
            var native_p2 = JNIEnv.NewString (p2);
            try {
                // The argument block lives on the stack only for this call, which is enough
                // because JNI reads it before the method returns.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                __args [2] = new JniArgumentValue (native_p2);
                var __rm = _members.StaticMethods.InvokeBooleanMethod ("isCommandCorrect.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z", __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p1);
                JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='isParameterCorrect' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("isParameterCorrect", "(Ljava/lang/String;)Z", "")]
        public static unsafe bool IsParameterCorrect(string p0)
        {
            // Same pattern as IsCommandCorrect with one string, whose local reference is deleted
            // in finally.
            var native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.StaticMethods.InvokeBooleanMethod ("isParameterCorrect.(Ljava/lang/String;)Z", __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static Delegate GetPreparePayload_arrayBHandler()
        {
            if (cb_preparePayload_arrayB == null)
                cb_preparePayload_arrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_PreparePayload_arrayB);
            return cb_preparePayload_arrayB;
        }

        /// <summary>
        /// The Java array is copied into a managed array, the override may change those bytes, and
        /// CopyArray writes them back into the same Java array, so Java sees edits made in place.
        /// For example, an override that sets p0[0] to 0x02 leaves 0x02 in element 0 of the
        /// caller's Java array. A null Java array gives a null p0 and skips the copy back.
        /// </summary>
        static void n_PreparePayload_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
            __this.PreparePayload (p0);
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='preparePayload' and count(parameter)=1 and parameter[1][@type='byte[]']]"
        [Register("preparePayload", "([B)V", "GetPreparePayload_arrayBHandler")]
        public virtual unsafe void PreparePayload(byte[] p0)
        {
            // Mirror of the callback. The managed bytes are copied into a new Java array, the Java
            // method runs, and the Java contents, changed or not, are copied back into p0 before
            // the local reference is dropped, so the caller's array shows edits made by Java.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("preparePayload.([B)V", this, __args);
            } finally {
                // With a null p0 no Java array was made, so there is nothing to copy back or
                // delete.
                if (p0 != null) {
                    JNIEnv.CopyArray (native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }

                // Keeps p0 reachable until the copy back has finished.
                global::System.GC.KeepAlive (p0);
            }
        }

        static Delegate GetPreparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_Handler()
        {
            if (cb_preparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_ == null)
                cb_preparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_PreparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_);
            return cb_preparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_;
        }

        /// <summary>
        /// JavaList wraps the Java list without taking over its reference, so the override works on
        /// the Java list itself rather than a managed copy.
        /// </summary>
        static void n_PreparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::CH.Alrinor.Sdk.Types.Commands p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (native_p0, JniHandleOwnership.DoNotTransfer);
            IList<string> p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.PreparePayload (p0, p1);
        }

        static Delegate GetPreparePayload_Ljava_lang_String_Handler()
        {
            if (cb_preparePayload_Ljava_lang_String_ == null)
                cb_preparePayload_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_PreparePayload_Ljava_lang_String_);
            return cb_preparePayload_Ljava_lang_String_;
        }

        /// <summary>
        /// The Java string is copied to a managed string, and DoNotTransfer leaves its reference
        /// with the JNI caller.
        /// </summary>
        static void n_PreparePayload_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.PreparePayload (p0);
        }

        static Delegate GetSetPayload_Ljava_lang_String_ZLjava_util_List_Handler()
        {
            if (cb_setPayload_Ljava_lang_String_ZLjava_util_List_ == null)
                cb_setPayload_Ljava_lang_String_ZLjava_util_List_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, bool, IntPtr>)n_SetPayload_Ljava_lang_String_ZLjava_util_List_);
            return cb_setPayload_Ljava_lang_String_ZLjava_util_List_;
        }

        /// <summary>
        /// The boolean arrives as a plain value, while the string and list are converted as in the
        /// other callbacks before SetPayload runs on the managed object, which may be an override.
        /// </summary>
        static void n_SetPayload_Ljava_lang_String_ZLjava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
        {
            global::CH.Alrinor.Sdk.Commands.Command __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Command> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            IList<string> p2 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.SetPayload (p0, p1, p2);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='setPayload' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='java.util.List']]"
        [Register("setPayload", "(Ljava/lang/String;ZLjava/util/List;)V", "GetSetPayload_Ljava_lang_String_ZLjava_util_List_Handler")]
        public virtual unsafe void SetPayload(string p0, bool p1, IList<string> p2)
        {
            // Converts the string and list into Java local references, passes the boolean
            // unchanged, and releases both references in finally. KeepAlive holds p2 reachable
            // until the Java call has returned.
            var native_p0 = JNIEnv.NewString (p0);
            var native_p2 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (native_p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setPayload.(Ljava/lang/String;ZLjava/util/List;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p2);
                global::System.GC.KeepAlive (p2);
            }
        }

        /// <summary>
        /// Every method and field access above goes through this table, which binds lookups to the
        /// Java Command class and holds its class handle for all instances.
        /// </summary>
        static readonly JniPeerMembers _members =  new XAPeerMembers ("ch/alrinor/sdk/commands/Command", typeof (Command));
    }

    /// <summary>
    /// The runtime cannot create the abstract Command, so it uses this concrete subclass to wrap
    /// Java objects typed as Command that have no managed subclass. It forwards the two abstract
    /// overloads to Java.
    /// </summary>
    [global::Android.Runtime.Register ("ch/alrinor/sdk/commands/Command", DoNotGenerateAcw=true)]
    internal class CommandInvoker : Command {

        public CommandInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        /// <summary>
        /// Uses its own member table, so ThresholdType reports CommandInvoker rather than Command.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; } 
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; } 
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='preparePayload' and count(parameter)=2 and parameter[1][@type='ch.alrinor.sdk.Types.Commands'] and parameter[2][@type='java.util.List']]"
        [Register ("preparePayload", "(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)V", "GetPreparePayload_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_Handler")]
        public override unsafe void PreparePayload (global::CH.Alrinor.Sdk.Types.Commands p0, global::System.Collections.Generic.IList<string> p1)
        {
            // InvokeAbstractVoidMethod dispatches virtually to the Java implementation. A null p0
            // is passed as a null reference, and KeepAlive holds both arguments until the call
            // ends.
            var native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeAbstractVoidMethod ("preparePayload.(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
                global::System.GC.KeepAlive (p0);
                global::System.GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='Command']/method[@name='preparePayload' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("preparePayload", "(Ljava/lang/String;)V", "GetPreparePayload_Ljava_lang_String_Handler")]
        public override unsafe void PreparePayload (string p0)
        {
            // Same forwarding for the string overload, with the string's local reference deleted
            // afterwards.
            var native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeAbstractVoidMethod ("preparePayload.(Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Registered under the same Java class name as Command but with the invoker type, so
        /// lookups still resolve the Java members of Command.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/Command", typeof (CommandInvoker));
    }

}
