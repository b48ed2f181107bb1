/*
 * Lets managed code call a Java firmware-download class, and lets Java call back into managed
 * overrides and callback implementations. Each public member puts its arguments into a JNI
 * argument array, with a null becoming a Java null. It then calls the Java method through the
 * shared _members table by a "name.signature" key and turns the returned reference into a managed
 * object or string. In the other direction, each static n_ method is a JNI entry point: it wraps
 * Java's raw references as managed objects and calls the virtual member, so an override in a
 * managed subclass runs when Java calls that method. The three request methods return nothing and
 * report through two nested callback interfaces; their invoker classes wrap Java implementations
 * of those interfaces so managed code can call them.
 */
using System;
using Java.Interop;
using Android.Content;
using Android.Runtime;


namespace CH.Alrinor.Sdk.Update.FirmwareUpdate
{
    /// <summary>
    /// Ties this managed type to the Java class of that JNI name. DoNotGenerateAcw means no Java
    /// wrapper class is produced for this type, because the Java class it maps to already exists.
    /// </summary>
    [Register("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader", DoNotGenerateAcw = true)]
    public class FirmwareDownloader : Java.Lang.Object
    {

        /// <summary>
        /// Creates a new Java instance bound to the given context. The base call leaves the handle
        /// at IntPtr.Zero. If a handle is already set when the body runs, a Java object already
        /// backs this peer, as when Java itself constructs a managed subclass, so the body returns
        /// instead of creating a second Java object.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe FirmwareDownloader(Context p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;
            try
            {
                // One slot, matching the single Context parameter in the
                // "(Landroid/content/Context;)V" signature; the slot count and the signature must
                // change together.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                // StartCreateInstance is given the runtime type of this, not
                // typeof(FirmwareDownloader), so a managed subclass is created through its own
                // Java counterpart rather than as the plain base Java class.
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;)V", ((object)this).GetType(), __args);
                // The handle is attached between the two steps, so this peer is already mapped to
                // its Java object by the time FinishCreateInstance completes construction.
                // TransferLocalRef hands the local reference over to the wrapper to manage and
                // release.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;)V", this, __args);
            }
            finally
            {
                // Keeps the managed context reachable until the JNI calls are done, so its Java
                // reference cannot be released by collection while only its raw handle sits in
                // __args.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Reads the value from the Java getter each time; nothing is stored on the managed side.
        /// The local reference returned by the call is passed to GetObject with TransferLocalRef,
        /// which finds or creates the managed wrapper for that Java object and takes over releasing
        /// the reference.
        /// </summary>
        public virtual unsafe global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct FirmwareProductTest
        {
            // The third Register argument names the static GetGetFirmwareProductTestHandler method
            // below. The runtime asks that method for the JNI entry point when a managed subclass
            // overrides this getter, so the name must match exactly.
            [Register("getFirmwareProductTest", "()Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;", "GetGetFirmwareProductTestHandler")] get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getFirmwareProductTest.()Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;", this, null);
                return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

        }

        /// <summary>
        /// Read the same way as FirmwareProductTest. The returned Java string is copied into a
        /// managed string, and GetString releases the local reference because of TransferLocalRef.
        /// </summary>
        public virtual unsafe string RequestUrlTest
        {
            [Register("getRequestUrlTest", "()Ljava/lang/String;", "GetGetRequestUrlTestHandler")] get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getRequestUrlTest.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

        }

        /// <summary>
        /// Same pattern as FirmwareProductTest, but the wrapper is typed as the Android JSON object
        /// binding.
        /// </summary>
        public virtual unsafe Org.Json.JSONObject ServerResponseObjectTest
        {
            [Register("getServerResponseObjectTest", "()Lorg/json/JSONObject;", "GetGetServerResponseObjectTestHandler")] get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getServerResponseObjectTest.()Lorg/json/JSONObject;", this, null);
                return global::Java.Lang.Object.GetObject<Org.Json.JSONObject>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

        }

        /// <summary>
        /// String getter handled like RequestUrlTest: one Java call per read, with the result
        /// copied into a managed string.
        /// </summary>
        public virtual unsafe string Sha256HashTest
        {
            [Register("getSha256HashTest", "()Ljava/lang/String;", "GetGetSha256HashTestHandler")] get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getSha256HashTest.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

        }

        /// <summary>
        /// Managed view of the Java callback interface that GetFirmwareInformation reports to. The
        /// Register attribute names IFirmwareProductCallbackInvoker as the class the runtime uses
        /// when a Java implementation of this interface has to be presented as this managed type.
        /// </summary>
        [Register("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareProductCallback", "", "CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader/IFirmwareProductCallbackInvoker")]
        public interface IFirmwareProductCallback : IJavaObject, IDisposable, IJavaPeerable
        {

            /// <summary>
            /// Delivers a product together with an error object. The part of the connector string
            /// after the colon names the invoker's handler method and its type and assembly, which
            /// is how a managed implementation of this method is reached from Java.
            /// </summary>
            [Register("firmwareProductResult", "(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;Lch/alrinor/sdk/ErrorHandling/ErrorObject;)V", "GetFirmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Handler:CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader/IFirmwareProductCallbackInvoker, ALRINOR.Renvirio.DistoDevices")]
            void FirmwareProductResult(CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct p0, CH.Alrinor.Sdk.ErrorHandling.ErrorObject p1);

        }

        /// <summary>
        /// Wraps a Java object that implements the product callback so managed code can call it. It
        /// holds a global reference to the object's concrete class and resolves the method ID on
        /// that class, so each call reaches whatever implementation the Java object actually has.
        /// </summary>
        [global::Android.Runtime.Register("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareProductCallback", DoNotGenerateAcw = true)]
        internal class IFirmwareProductCallbackInvoker : global::Java.Lang.Object, IFirmwareProductCallback
        {
            /// <summary>
            /// Global reference to the wrapped object's class, owned by this invoker: it is created
            /// in the constructor and deleted and zeroed in Dispose.
            /// </summary>
            new IntPtr class_ref;
            /// <summary>
            /// Static, so it is shared by all invoker instances; it is filled on the first handler
            /// request and reused after that.
            /// </summary>
            static Delegate cb_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;

#pragma warning disable 0169
            /// <summary>
            /// Builds the JNI entry point for firmwareProductResult once.
            /// JNINativeWrapper.CreateDelegate wraps the n_ method so a managed exception is
            /// handled at the JNI boundary instead of unwinding into Java frames.
            /// </summary>
            static Delegate GetFirmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Handler()
            {
                if (cb_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ == null)
                    cb_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_FirmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_);
                return cb_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;
            }

            /// <summary>
            /// Java calls this when firmwareProductResult runs on the Java side of a managed
            /// implementation. Every handle is wrapped with DoNotTransfer because Java still owns
            /// these references for the length of the call. __this resolves to the managed
            /// implementation, which then receives the wrapped product and error.
            /// </summary>
            static void n_FirmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                IFirmwareProductCallback __this = global::Java.Lang.Object.GetObject<IFirmwareProductCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct>(native_p0, JniHandleOwnership.DoNotTransfer);
                CH.Alrinor.Sdk.ErrorHandling.ErrorObject p1 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.ErrorHandling.ErrorObject>(native_p1, JniHandleOwnership.DoNotTransfer);
                __this.FirmwareProductResult(p0, p1);
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID cached per invoker instance; IntPtr.Zero means it has not been looked up
            /// yet. It is resolved against class_ref on the first call and reused afterwards.
            /// </summary>
            IntPtr id_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;

            /// <summary>
            /// Calls the Java implementation directly through JNIEnv with the instance's own method
            /// ID, not through _members, because the target class is the wrapped object's concrete
            /// class rather than one fixed Java class. Null arguments are sent as Java nulls.
            /// </summary>
            public unsafe void FirmwareProductResult(global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct p0, global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject p1)
            {
                if (id_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ == IntPtr.Zero)
                    id_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ = JNIEnv.GetMethodID(class_ref, "firmwareProductResult", "(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;Lch/alrinor/sdk/ErrorHandling/ErrorObject;)V");
                // Two slots for the product and the error, in the order of the Java signature.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_firmwareProductResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_ErrorHandling_ErrorObject_, __args);
            }
            /// <summary>
            /// Member table for the Java callback interface type. java_class_ref and ThresholdType
            /// read from it, while actual calls use the per-instance class_ref.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareProductCallback", typeof(IFirmwareProductCallbackInvoker));

            /// <summary>
            /// Class reference of the interface itself, used by Validate for its instance-of check.
            /// </summary>
            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Wraps a raw handle as the interface type, reusing a managed peer the runtime already
            /// knows for that Java object or creating one. transfer states whether the caller's
            /// reference is taken over or only borrowed.
            /// </summary>
            public static global::CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader.IFirmwareProductCallback GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader.IFirmwareProductCallback>(handle, transfer);
            }

            /// <summary>
            /// Runs as the argument to the base constructor, so an object that does not implement
            /// the Java interface is rejected before the wrapper takes its handle. For example, a
            /// handle to a java.lang.String throws InvalidCastException with 'java.lang.String' as
            /// the source type in the message.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance(handle), "ch.alrinor.sdk.update.FirmwareUpdate.FirmwareDownloader.FirmwareProductCallback"));
                return handle;
            }

            /// <summary>
            /// Deletes the class reference before base disposal and then zeroes it. A second
            /// Dispose call finds IntPtr.Zero and skips DeleteGlobalRef instead of deleting the
            /// same global reference twice.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference, which is valid only in the current JNI
            /// frame. It is promoted to a global reference that lasts as long as the invoker, and
            /// the local one is deleted at once so it is not held.
            /// </summary>
            public IFirmwareProductCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Gives the object's concrete class, unlike the outer class, which gives the fixed
            /// Java FirmwareDownloader class.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }
        }

        /// <summary>
        /// JNI class reference for the Java FirmwareDownloader class, read from the shared member
        /// table each time.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Gives the base class this type's _members table, so calls and lookups made through the
        /// base use the method IDs cached for this Java class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the base class which Java class and which managed
        /// type this binding covers; both come from _members.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java instance without creating a new one. The runtime uses it when
        /// GetObject must make a FirmwareDownloader peer for a handle, and transfer decides whether
        /// this wrapper releases that handle.
        /// </summary>
        protected FirmwareDownloader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        /// <summary>
        /// Each cb_ field below holds the delegate for one n_ entry point. Its Get...Handler method
        /// fills it on the first request and then returns the same delegate.
        /// </summary>
        static Delegate cb_getFirmwareProductTest;
#pragma warning disable 0169
        static Delegate GetGetFirmwareProductTestHandler()
        {
            if (cb_getFirmwareProductTest == null)
                cb_getFirmwareProductTest = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetFirmwareProductTest);
            return cb_getFirmwareProductTest;
        }

        /// <summary>
        /// Java calls this when getFirmwareProductTest runs on an instance backed by a managed
        /// subclass. It reads the managed property, which may be overridden, and returns a new
        /// local reference that then belongs to Java.
        /// </summary>
        static IntPtr n_GetFirmwareProductTest(IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.FirmwareProductTest);
        }
#pragma warning restore 0169

        static Delegate cb_getRequestUrlTest;
#pragma warning disable 0169
        static Delegate GetGetRequestUrlTestHandler()
        {
            if (cb_getRequestUrlTest == null)
                cb_getRequestUrlTest = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequestUrlTest);
            return cb_getRequestUrlTest;
        }

        /// <summary>
        /// Reads the managed RequestUrlTest property, which may be overridden, for a Java caller.
        /// </summary>
        static IntPtr n_GetRequestUrlTest(IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString gives Java a new local string reference built from the managed value.
            return JNIEnv.NewString(__this.RequestUrlTest);
        }
#pragma warning restore 0169

        static Delegate cb_getServerResponseObjectTest;
#pragma warning disable 0169
        static Delegate GetGetServerResponseObjectTestHandler()
        {
            if (cb_getServerResponseObjectTest == null)
                cb_getServerResponseObjectTest = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetServerResponseObjectTest);
            return cb_getServerResponseObjectTest;
        }

        /// <summary>
        /// Returns the managed JSON object to Java as a new local reference.
        /// </summary>
        static IntPtr n_GetServerResponseObjectTest(IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.ServerResponseObjectTest);
        }
#pragma warning restore 0169

        static Delegate cb_getSha256HashTest;
#pragma warning disable 0169
        static Delegate GetGetSha256HashTestHandler()
        {
            if (cb_getSha256HashTest == null)
                cb_getSha256HashTest = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSha256HashTest);
            return cb_getSha256HashTest;
        }

        /// <summary>
        /// Returns the managed hash string to Java as a newly created Java string.
        /// </summary>
        static IntPtr n_GetSha256HashTest(IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Sha256HashTest);
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate cache for the extractFirmwareProductFromJsonResponse entry point, filled on
        /// first request.
        /// </summary>
        static Delegate cb_extractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetExtractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_Handler()
        {
            if (cb_extractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_ == null)
                cb_extractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_ExtractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_);
            return cb_extractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_;
        }

        /// <summary>
        /// Java calls this when a managed subclass handles extractFirmwareProductFromJsonResponse.
        /// The JSON argument is wrapped without taking ownership, and the string is copied into a
        /// managed string before the virtual method runs. The product it returns goes back to Java
        /// as a new local reference.
        /// </summary>
        static IntPtr n_ExtractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<Org.Json.JSONObject>(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.ExtractFirmwareProductFromJsonResponse(p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes a JSON object and a string to the Java method and wraps the product it returns.
        /// The string is first turned into a Java string whose local reference the finally block
        /// deletes, whether the call returns or throws.
        /// </summary>
        [Register("extractFirmwareProductFromJsonResponse", "(Lorg/json/JSONObject;Ljava/lang/String;)Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;", "GetExtractFirmwareProductFromJsonResponse_Lorg_json_JSONObject_Ljava_lang_String_Handler")]
        public virtual unsafe global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct ExtractFirmwareProductFromJsonResponse(global::Org.Json.JSONObject p0, string p1)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(native_p1);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("extractFirmwareProductFromJsonResponse.(Lorg/json/JSONObject;Ljava/lang/String;)Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;", this, __args);
                return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                // Keeps p0 reachable until the call has returned, so the raw handle in __args
                // stays valid.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Delegate cache for the getAvailableFirmwareUpdatesForComponents entry point, filled on
        /// first request.
        /// </summary>
        static Delegate cb_getAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_;
#pragma warning disable 0169
        static Delegate GetGetAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_Handler()
        {
            if (cb_getAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_ == null)
                cb_getAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_GetAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_);
            return cb_getAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_;
        }

        /// <summary>
        /// Wraps the component, version, update object and callback from Java as managed objects
        /// without taking ownership, then calls the virtual method, so a managed override receives
        /// the same callback object Java passed in.
        /// </summary>
        static void n_GetAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent>(native_p0, JniHandleOwnership.DoNotTransfer);
            CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion p1 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion>(native_p1, JniHandleOwnership.DoNotTransfer);
            CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareUpdate p2 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareUpdate>(native_p2, JniHandleOwnership.DoNotTransfer);
            FirmwareDownloader.IFirmwareUpdateCallback p3 = global::Java.Lang.Object.GetObject<FirmwareDownloader.IFirmwareUpdateCallback>(native_p3, JniHandleOwnership.DoNotTransfer);
            __this.GetAvailableFirmwareUpdatesForComponents(p0, p1, p2, p3);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends a component, a component version, a firmware update object and an update callback
        /// to the Java method. It returns nothing, so the outcome reaches the caller only through
        /// the callback's FirmwareUpdateResult. Null arguments go to Java as nulls, and all four
        /// stay reachable until the call returns.
        /// </summary>
        [Register("getAvailableFirmwareUpdatesForComponents", "(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponent;Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareUpdate;Lch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareUpdateCallback;)V", "GetGetAvailableFirmwareUpdatesForComponents_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponent_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareComponentVersion_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_Handler")]
        public virtual unsafe void GetAvailableFirmwareUpdatesForComponents(global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent p0, global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion p1, global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareUpdate p2, global::CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader.IFirmwareUpdateCallback p3)
        {
            try
            {
                // Four slots, in the order the JNI signature lists the parameters; reordering them
                // without the signature would pass objects to the wrong Java parameters.
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p3).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getAvailableFirmwareUpdatesForComponents.(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponent;Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareUpdate;Lch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareUpdateCallback;)V", this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Delegate cache for the getFirmwareInformation entry point, filled on first request.
        /// </summary>
        static Delegate cb_getFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_;
#pragma warning disable 0169
        static Delegate GetGetFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_Handler()
        {
            if (cb_getFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_ == null)
                cb_getFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_GetFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_);
            return cb_getFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_;
        }

        /// <summary>
        /// Copies the three Java strings into managed strings and wraps the callback without taking
        /// ownership, then calls the virtual method.
        /// </summary>
        static void n_GetFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString(native_p2, JniHandleOwnership.DoNotTransfer);
            FirmwareDownloader.IFirmwareProductCallback p3 = global::Java.Lang.Object.GetObject<FirmwareDownloader.IFirmwareProductCallback>(native_p3, JniHandleOwnership.DoNotTransfer);
            __this.GetFirmwareInformation(p0, p1, p2, p3);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes three strings and a product callback to the Java method and returns nothing. The
        /// outcome arrives through IFirmwareProductCallback.FirmwareProductResult as a product and
        /// an error object.
        /// </summary>
        [Register("getFirmwareInformation", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareProductCallback;)V", "GetGetFirmwareInformation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareProductCallback_Handler")]
        public virtual unsafe void GetFirmwareInformation(string p0, string p1, string p2, global::CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader.IFirmwareProductCallback p3)
        {
            // Each string becomes a new local Java string reference here. The finally block
            // deletes all three after the call, whether it returns or throws.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p3).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getFirmwareInformation.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareProductCallback;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                // Only the callback needs to be kept alive; the strings were already passed as new
                // Java references, which do not depend on the managed strings.
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Delegate cache for the getFirmwareUpdateWithBinaries entry point, filled on first
        /// request.
        /// </summary>
        static Delegate cb_getFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_;
#pragma warning disable 0169
        static Delegate GetGetFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_Handler()
        {
            if (cb_getFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_ == null)
                cb_getFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_GetFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_);
            return cb_getFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_;
        }

        /// <summary>
        /// Wraps the product, product version and update callback from Java without taking
        /// ownership and calls the virtual method.
        /// </summary>
        static void n_GetFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct>(native_p0, JniHandleOwnership.DoNotTransfer);
            CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProductVersion p1 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProductVersion>(native_p1, JniHandleOwnership.DoNotTransfer);
            FirmwareDownloader.IFirmwareUpdateCallback p2 = global::Java.Lang.Object.GetObject<FirmwareDownloader.IFirmwareUpdateCallback>(native_p2, JniHandleOwnership.DoNotTransfer);
            __this.GetFirmwareUpdateWithBinaries(p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends a product, a product version and an update callback to the Java method. Like
        /// GetAvailableFirmwareUpdatesForComponents it returns nothing and reports only through
        /// FirmwareUpdateResult. Null arguments become Java nulls, and each argument stays
        /// reachable until the call returns.
        /// </summary>
        [Register("getFirmwareUpdateWithBinaries", "(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProductVersion;Lch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareUpdateCallback;)V", "GetGetFirmwareUpdateWithBinaries_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProduct_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareProductVersion_Lch_alrinor_sdk_update_FirmwareUpdate_FirmwareDownloader_FirmwareUpdateCallback_Handler")]
        public virtual unsafe void GetFirmwareUpdateWithBinaries(global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProduct p0, global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareProductVersion p1, global::CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader.IFirmwareUpdateCallback p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getFirmwareUpdateWithBinaries.(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProduct;Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProductVersion;Lch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareUpdateCallback;)V", this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Delegate cache for the parseServerResponseTest entry point, filled on first request.
        /// </summary>
        static Delegate cb_parseServerResponseTest;
#pragma warning disable 0169
        static Delegate GetParseServerResponseTestHandler()
        {
            if (cb_parseServerResponseTest == null)
                cb_parseServerResponseTest = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_ParseServerResponseTest);
            return cb_parseServerResponseTest;
        }

        /// <summary>
        /// Calls the managed method, which may be overridden, and returns its string to Java as a
        /// new Java string.
        /// </summary>
        static IntPtr n_ParseServerResponseTest(IntPtr jnienv, IntPtr native__this)
        {
            CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.ParseServerResponseTest());
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls the Java method with no arguments and copies the string it returns into a managed
        /// string, releasing the local reference.
        /// </summary>
        [Register("parseServerResponseTest", "()Ljava/lang/String;", "GetParseServerResponseTestHandler")]
        public virtual unsafe string ParseServerResponseTest()
        {
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("parseServerResponseTest.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Shared member table for the Java FirmwareDownloader class. Every call above passes a
        /// "name.signature" key, and the table looks up and caches the JNI method ID for each key.
        /// A key that does not exactly match a Java method makes that member fail when it is first
        /// called.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader", typeof(FirmwareDownloader));

        /// <summary>
        /// Managed view of the Java callback that GetAvailableFirmwareUpdatesForComponents and
        /// GetFirmwareUpdateWithBinaries report to. Java implementations of it are presented
        /// through IFirmwareUpdateCallbackInvoker.
        /// </summary>
        [Register("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareUpdateCallback", "", "CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader/IFirmwareUpdateCallbackInvoker")]
        public interface IFirmwareUpdateCallback : IJavaObject, IDisposable, IJavaPeerable
        {

            /// <summary>
            /// Delivers a firmware update object together with an error object. The connector
            /// string names the invoker handler that lets Java reach a managed implementation of
            /// this method.
            /// </summary>
            [Register("firmwareUpdateResult", "(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareUpdate;Lch/alrinor/sdk/ErrorHandling/ErrorObject;)V", "GetFirmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Handler:CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader/IFirmwareUpdateCallbackInvoker, ALRINOR.Renvirio.DistoDevices")]
            void FirmwareUpdateResult(CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareUpdate p0, CH.Alrinor.Sdk.ErrorHandling.ErrorObject p1);

        }

        /// <summary>
        /// Same structure as IFirmwareProductCallbackInvoker, but for the update callback: a
        /// validated wrapper with a global class reference and a per-instance method ID.
        /// </summary>
        [global::Android.Runtime.Register("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareUpdateCallback", DoNotGenerateAcw = true)]
        internal class IFirmwareUpdateCallbackInvoker : global::Java.Lang.Object, IFirmwareUpdateCallback
        {
            /// <summary>
            /// Global reference to the wrapped object's concrete class, owned by this invoker:
            /// created in the constructor and deleted and zeroed in Dispose.
            /// </summary>
            new IntPtr class_ref;
            static Delegate cb_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;

#pragma warning disable 0169
            /// <summary>
            /// Builds the wrapped JNI entry point for firmwareUpdateResult once and returns the
            /// same delegate on every later request.
            /// </summary>
            static Delegate GetFirmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Handler()
            {
                if (cb_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ == null)
                    cb_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_FirmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_);
                return cb_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;
            }

            /// <summary>
            /// Java calls this when firmwareUpdateResult runs on the Java side of a managed
            /// implementation. It wraps the update and the error with DoNotTransfer, because Java
            /// keeps ownership, and then calls the managed implementation.
            /// </summary>
            static void n_FirmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                IFirmwareUpdateCallback __this = global::Java.Lang.Object.GetObject<IFirmwareUpdateCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareUpdate p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareUpdate>(native_p0, JniHandleOwnership.DoNotTransfer);
                CH.Alrinor.Sdk.ErrorHandling.ErrorObject p1 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.ErrorHandling.ErrorObject>(native_p1, JniHandleOwnership.DoNotTransfer);
                __this.FirmwareUpdateResult(p0, p1);
            }
#pragma warning restore 0169

            /// <summary>
            /// IntPtr.Zero until the first call resolves it against this instance's class_ref.
            /// </summary>
            IntPtr id_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_;

            /// <summary>
            /// Calls the wrapped Java object's own firmwareUpdateResult through JNIEnv, sending the
            /// update and the error as handles, or as Java nulls when they are null.
            /// </summary>
            public unsafe void FirmwareUpdateResult(global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareUpdate p0, global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject p1)
            {
                if (id_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ == IntPtr.Zero)
                    id_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_ = JNIEnv.GetMethodID(class_ref, "firmwareUpdateResult", "(Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareUpdate;Lch/alrinor/sdk/ErrorHandling/ErrorObject;)V");
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JValue(p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_firmwareUpdateResult_Lch_alrinor_sdk_update_FirmwareUpdate_DataClasses_FirmwareUpdate_Lch_alrinor_sdk_ErrorHandling_ErrorObject_, __args);
            }
            static readonly JniPeerMembers _members = new XAPeerMembers("ch/alrinor/sdk/update/FirmwareUpdate/FirmwareDownloader$FirmwareUpdateCallback", typeof(IFirmwareUpdateCallbackInvoker));

            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public static global::CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader.IFirmwareUpdateCallback GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.FirmwareDownloader.IFirmwareUpdateCallback>(handle, transfer);
            }

            /// <summary>
            /// Checks instance-of against the interface before the base constructor takes the
            /// handle, and throws InvalidCastException naming both Java types when the check fails.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance(handle), "ch.alrinor.sdk.update.FirmwareUpdate.FirmwareDownloader.FirmwareUpdateCallback"));
                return handle;
            }

            /// <summary>
            /// Deletes the class reference once, then zeroes it so that a repeated Dispose skips
            /// the delete.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// Promotes the object's class to a global reference so it outlives the current JNI
            /// frame, then drops the temporary local reference.
            /// </summary>
            public IFirmwareUpdateCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Uses the instance's concrete class, so base-class lookups see the real
            /// implementation class.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }
        }
    }
}
