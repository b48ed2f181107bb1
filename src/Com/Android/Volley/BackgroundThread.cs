/*
 * Wraps the Java ExecutorDelivery so managed code can pass a request its response or its error
 * through the Java implementation. Each instance owns a Java peer built from either a Handler or
 * an Executor, and the constructors create that peer only once. The three Post methods pack their
 * arguments into JNI values and make a virtual Java call. The static n_ callbacks route calls that
 * begin in Java back into the managed virtual methods, so an override in a managed subclass is
 * reached from either side. All members share the cached _members table for the Java class.
 */
using System;

using Android.Runtime;

namespace Com.Android.Volley
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley']/class[@name='ExecutorDelivery']"
    [global::Android.Runtime.Register("com/android/volley/ExecutorDelivery", DoNotGenerateAcw = true)]
    public class ExecutorDelivery : global::Java.Lang.Object, global::Com.Android.Volley.IResponseDelivery
    {
        /// <summary>
        /// Looks up and caches the Java class and its method IDs by JNI name. Every call in this
        /// class goes through it, so the class string must match the Java class exactly, or lookups
        /// fail at run time.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/android/volley/ExecutorDelivery", typeof(ExecutorDelivery));

        /// <summary>
        /// Returns the same class handle as ThresholdClass, taken from the cached peer type instead
        /// of a fresh lookup.
        /// </summary>
        internal new static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// With ThresholdType, this tells the runtime which class these wrappers were made for.
        /// When the live object is a managed subclass, calls go non-virtually to this Java method,
        /// so a managed override that calls base does not loop back into itself.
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
        /// Used by the runtime to wrap an existing Java object. The transfer argument says whether
        /// this wrapper takes over the given reference or leaves it with the caller.
        /// </summary>
        protected ExecutorDelivery(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley']/class[@name='ExecutorDelivery']/constructor[@name='ExecutorDelivery' and count(parameter)=1 and parameter[1][@type='android.os.Handler']]"
        [global::Android.Runtime.Register(".ctor", "(Landroid/os/Handler;)V", "")]
        public unsafe ExecutorDelivery(global::Android.OS.Handler p0) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A managed subclass constructed from the Java side already has its handle bound here.
            // Creating a second Java object would detach the wrapper from the one Java is using.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // One JNI argument slot on the stack. A null Handler is passed to the Java
                // constructor as Java null.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                // Creation runs in two steps. StartCreateInstance allocates the Java object for
                // the runtime type of this, and SetHandle binds it and takes over the local
                // reference. Only then does FinishCreateInstance run the Java constructor, so
                // callbacks made during construction already find this wrapper.
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/os/Handler;)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/os/Handler;)V", this, __args);
            }
            finally
            {
                // Keeps the Handler wrapper from being collected, and its Java reference from
                // being released, until the JNI call that reads its handle has returned.
                GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley']/class[@name='ExecutorDelivery']/constructor[@name='ExecutorDelivery' and count(parameter)=1 and parameter[1][@type='java.util.concurrent.Executor']]"
        [global::Android.Runtime.Register(".ctor", "(Ljava/util/concurrent/Executor;)V", "")]
        public unsafe ExecutorDelivery(global::Java.Util.Concurrent.IExecutor p0) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // Same guard and two-step creation as the Handler constructor; only the JNI signature
            // differs, and it selects the Executor overload.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/util/concurrent/Executor;)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/util/concurrent/Executor;)V", this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Cached delegate for the native postError callback, made on first request and reused
        /// afterwards.
        /// </summary>
        static Delegate cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute of PostError. The runtime asks for it when a managed
        /// subclass overrides PostError, so Java calls to postError reach n_PostError.
        /// </summary>
        static Delegate GetPostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_Handler()
        {
            if (cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ == null)
                cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_);
            return cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
        }

        /// <summary>
        /// Entry point for calls that start in Java. It finds the managed wrappers for the receiver
        /// and both arguments without taking ownership of the caller's references. It then calls
        /// the virtual PostError, so a managed override runs.
        /// </summary>
        static void n_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Android.Volley.ExecutorDelivery __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.ExecutorDelivery>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Android.Volley.Request p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Android.Volley.VolleyError p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.VolleyError>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.PostError(p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='ExecutorDelivery']/method[@name='postError' and count(parameter)=2 and parameter[1][@type='com.android.volley.Request'] and parameter[2][@type='com.android.volley.VolleyError']]"
        [global::Android.Runtime.Register("postError", "(Lcom/android/volley/Request;Lcom/android/volley/VolleyError;)V", "GetPostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_Handler")]
        public virtual unsafe void PostError(global::Com.Android.Volley.Request p0, global::Com.Android.Volley.VolleyError p1)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                // The (object) casts make the null test a plain reference check, and a null
                // argument reaches Java as null.
                __args[0] = new global::Java.Interop.JniArgumentValue(((object)p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                // The error is passed as a Throwable handle, which matches the Java parameter
                // type.
                __args[1] = new global::Java.Interop.JniArgumentValue(((object)p1) == null ? IntPtr.Zero : ((global::Java.Lang.Throwable)p1).Handle);
                // The name and signature string must match the Java method exactly, or the lookup
                // fails the first time it is called.
                _members.InstanceMethods.InvokeVirtualVoidMethod("postError.(Lcom/android/volley/Request;Lcom/android/volley/VolleyError;)V", this, __args);
            }
            finally
            {
                // Both wrappers stay alive until the call above returns, even when it throws.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Cached delegate for the two-argument postResponse callback. It is kept apart from the
        /// three-argument one because their JNI signatures differ.
        /// </summary>
        static Delegate cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
#pragma warning disable 0169
        static Delegate GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Handler()
        {
            if (cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ == null)
                cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_);
            return cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
        }

        /// <summary>
        /// Resolves the receiver, request and response wrappers and forwards them to the
        /// two-argument PostResponse.
        /// </summary>
        static void n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Android.Volley.ExecutorDelivery __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.ExecutorDelivery>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Android.Volley.Request p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Android.Volley.Response p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Response>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.PostResponse(p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='ExecutorDelivery']/method[@name='postResponse' and count(parameter)=2 and parameter[1][@type='com.android.volley.Request'] and parameter[2][@type='com.android.volley.Response']]"
        [global::Android.Runtime.Register("postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;)V", "GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Handler")]
        public virtual unsafe void PostResponse(global::Com.Android.Volley.Request p0, global::Com.Android.Volley.Response p1)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(((object)p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue(((object)p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                // Calls the Java postResponse without a follow-up Runnable.
                _members.InstanceMethods.InvokeVirtualVoidMethod("postResponse.(Lcom/android/volley/Request;Lcom/android/volley/Response;)V", this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        static Delegate cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
#pragma warning disable 0169
        static Delegate GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_Handler()
        {
            if (cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ == null)
                cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_);
            return cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
        }

        /// <summary>
        /// Also resolves the Runnable through the IRunnable interface, so any Java object that
        /// implements Runnable can be wrapped here.
        /// </summary>
        static void n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Com.Android.Volley.ExecutorDelivery __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.ExecutorDelivery>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Android.Volley.Request p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Android.Volley.Response p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Response>(native_p1, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.IRunnable p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable>(native_p2, JniHandleOwnership.DoNotTransfer);
            __this.PostResponse(p0, p1, p2);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='ExecutorDelivery']/method[@name='postResponse' and count(parameter)=3 and parameter[1][@type='com.android.volley.Request'] and parameter[2][@type='com.android.volley.Response'] and parameter[3][@type='java.lang.Runnable']]"
        [global::Android.Runtime.Register("postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;Ljava/lang/Runnable;)V", "GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_Handler")]
        public virtual unsafe void PostResponse(global::Com.Android.Volley.Request p0, global::Com.Android.Volley.Response p1, global::Java.Lang.IRunnable p2)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
                __args[0] = new global::Java.Interop.JniArgumentValue(((object)p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue(((object)p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                // The Runnable is sent as its Java handle, and a null Runnable reaches Java as
                // null.
                __args[2] = new global::Java.Interop.JniArgumentValue(((object)p2) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("postResponse.(Lcom/android/volley/Request;Lcom/android/volley/Response;Ljava/lang/Runnable;)V", this, __args);
            }
            finally
            {
                // All three wrappers stay alive until the JNI call has finished.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

    }
}
