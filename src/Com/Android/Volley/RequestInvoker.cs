/*
 * Lets managed code call the abstract methods of a Java request object whose concrete class exists
 * only on the Java side. Each override packs its single argument into a one-slot, stack-allocated
 * JNI argument array and invokes the Java method by name and signature, so Java dispatches to the
 * real implementation. All calls go through one static member table that is also exposed as the
 * peer members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley
{
    [global::Android.Runtime.RegisterAttribute("com/android/volley/Request", DoNotGenerateAcw=true)]
    internal class RequestInvoker : global::Com.Android.Volley.Request
    {
        /// <summary>
        /// One member table shared by every instance; each call below looks up its Java method by
        /// the name-and-signature string it passes.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/android/volley/Request", typeof (RequestInvoker));
        /// <summary>Cast from <c>IntPtr</c> to this type.</summary>
        public RequestInvoker(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : 
                base (handle, transfer)
        {
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        [global::Android.Runtime.RegisterAttribute("deliverResponse", "(Ljava/lang/Object;)V", "GetDeliverResponse_Ljava_lang_Object_Handler")]
        protected override unsafe void DeliverResponse (Java.Lang.Object p0)
        {
            // This creates a new local reference that the finally block must delete, or local
            // references would pile up on the JNI frame.
            var native_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeAbstractVoidMethod ("deliverResponse.(Ljava/lang/Object;)V", this, __args);
            } finally {
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                // Keeps p0 reachable until Java has finished with its handle.
                GC.KeepAlive (p0);
            }
        }

        [global::Android.Runtime.RegisterAttribute("parseNetworkResponse", "(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", "GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler")]
        protected override unsafe global::Com.Android.Volley.Response ParseNetworkResponse (global::Com.Android.Volley.NetworkResponse p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null argument reaches Java as a null reference.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("parseNetworkResponse.(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", this, __args);
                // TransferLocalRef gives the returned local reference to the wrapper, so no
                // separate delete is needed here.
                return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        [global::Android.Runtime.RegisterAttribute("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
        public override unsafe int CompareTo (Java.Lang.Object o)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (o == null ? IntPtr.Zero : o.Handle);
                // The Java int is returned unchanged: negative, zero or positive for the ordering.
                var __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("compareTo.(Ljava/lang/Object;)I", this, __args);
                return __rm;
            } finally {
                GC.KeepAlive (o);
            }
        }
    }
}
