/*
 * Wraps a Java object that implements the request library's network interface, so managed code can
 * call its performRequest, and lets Java call into a managed implementation of the same interface.
 * The constructor checks the handle's type and keeps the object's concrete Java class as a global
 * reference. PerformRequest uses that class to find and cache the method ID, calls through JNI and
 * wraps the returned response. Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	[global::Android.Runtime.Register ("com/android/volley/Network", DoNotGenerateAcw=true)]
	internal partial class INetworkInvoker : global::Java.Lang.Object, global::Com.Android.Volley.INetwork {

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new global::Com.Android.Volley.INetwork GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.INetwork> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so a Java object that is not a
		/// Network throws InvalidCastException here rather than yielding a wrapper that fails on
		/// its first call.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.android.volley.Network"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete makes a repeated Dispose skip the delete instead of freeing
			// the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public INetworkInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is valid only in the current JNI frame, so it is promoted
			// to a global reference kept for this object's lifetime, and the local one is dropped
			// at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_performRequest_Lcom_android_volley_Request_;
		static Delegate GetPerformRequest_Lcom_android_volley_Request_Handler ()
		{
			// The delegate is built on the first request and the static field keeps it reachable,
			// so native code never holds a collected delegate.
			if (cb_performRequest_Lcom_android_volley_Request_ == null)
				cb_performRequest_Lcom_android_volley_Request_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PerformRequest_Lcom_android_volley_Request_);
			return cb_performRequest_Lcom_android_volley_Request_;
		}

		/// <summary>
		/// Java calls this on a managed implementation; the handles belong to the caller
		/// (DoNotTransfer), and the result goes back as a new local reference that Java then owns.
		/// </summary>
		static IntPtr n_PerformRequest_Lcom_android_volley_Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Android.Volley.INetwork __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.INetwork> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Android.Volley.Request p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PerformRequest (p0));
			return __ret;
		}

		IntPtr id_performRequest_Lcom_android_volley_Request_;
		public unsafe global::Com.Android.Volley.NetworkResponse PerformRequest (global::Com.Android.Volley.Request? p0)
		{
			// The ID is looked up once against this instance's own class, then reused on later
			// calls.
			if (id_performRequest_Lcom_android_volley_Request_ == IntPtr.Zero)
				id_performRequest_Lcom_android_volley_Request_ = JNIEnv.GetMethodID (class_ref, "performRequest", "(Lcom/android/volley/Request;)Lcom/android/volley/NetworkResponse;");
			JValue* __args = stackalloc JValue [1];
			// A null request is passed as IntPtr.Zero, which Java receives as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef hands the returned local reference to the wrapper, so it is
			// released with the wrapper and not leaked.
			global::Com.Android.Volley.NetworkResponse __ret = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.NetworkResponse> (JNIEnv.CallObjectMethod (Handle, id_performRequest_Lcom_android_volley_Request_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __ret;
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Network", typeof (INetworkInvoker));
	}
}
