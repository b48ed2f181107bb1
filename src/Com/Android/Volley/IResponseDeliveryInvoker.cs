/*
 * Wraps a Java object that implements the library's response-delivery interface, so managed code
 * can post an error, a response, or a response with a Runnable to it, and Java can send those same
 * three calls to a managed implementation. Each outgoing call finds its method ID on the
 * instance's concrete class on first use, packs its arguments into a stack JValue array with null
 * mapped to Java null, and makes a void JNI call. Each incoming call goes through a static
 * delegate built once, which wraps the borrowed handles and forwards to the interface method. The
 * class reference taken in the constructor lives until Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	[global::Android.Runtime.Register ("com/android/volley/ResponseDelivery", DoNotGenerateAcw=true)]
	internal partial class IResponseDeliveryInvoker : global::Java.Lang.Object, global::Com.Android.Volley.IResponseDelivery {

		/// <summary>
		/// This is the interface's class, taken from _members and used only by Validate; class_ref,
		/// by contrast, is the concrete class of this one instance.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the per-instance class reference, so lookups made through the base class see the
		/// object's real Java class rather than the interface.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new global::Com.Android.Volley.IResponseDelivery GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.IResponseDelivery> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor stores the handle, so a wrong Java type fails
			// here with the runtime class name in the message.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.android.volley.ResponseDelivery"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete keeps a second Dispose from freeing the same global
			// reference again.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IResponseDeliveryInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that dies with the JNI frame, so a global
			// copy is kept and the local one deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
		static Delegate GetPostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_Handler ()
		{
			// The static field keeps the delegate reachable while native code holds it, and every
			// registration reuses the same one.
			if (cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ == null)
				cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_);
			return cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
		}

		/// <summary>
		/// The three handles are borrowed from the Java caller, so they are wrapped with
		/// DoNotTransfer and none is released here.
		/// </summary>
		static void n_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Android.Volley.IResponseDelivery __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.IResponseDelivery> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Android.Volley.Request p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Android.Volley.VolleyError p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.VolleyError> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.PostError (p0, p1);
		}

		IntPtr id_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
		public unsafe void PostError (global::Com.Android.Volley.Request p0, global::Com.Android.Volley.VolleyError p1)
		{
			// Found once on first use and then reused; the signature names both parameter types,
			// so only the two-argument postError matches.
			if (id_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ == IntPtr.Zero)
				id_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ = JNIEnv.GetMethodID (class_ref, "postError", "(Lcom/android/volley/Request;Lcom/android/volley/VolleyError;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The error is cast to Throwable to reach its handle; a null error, like a null
			// request, goes to Java as IntPtr.Zero.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
			// A void call: nothing comes back, so no returned reference needs handling.
			JNIEnv.CallVoidMethod (Handle, id_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_, __args);
		}

		static Delegate cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
		static Delegate GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Handler ()
		{
			if (cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ == null)
				cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_);
			return cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
		}

		/// <summary>
		/// Borrowed handles wrapped with DoNotTransfer, then sent to the two-argument PostResponse
		/// of the managed implementation.
		/// </summary>
		static void n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Android.Volley.IResponseDelivery __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.IResponseDelivery> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Android.Volley.Request p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Android.Volley.Response p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Response> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.PostResponse (p0, p1);
		}

		IntPtr id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
		public unsafe void PostResponse (global::Com.Android.Volley.Request? p0, global::Com.Android.Volley.Response? p1)
		{
			// This overload keeps its own ID field because the two postResponse methods share a
			// name and differ only by JNI signature, so each must be found with its exact
			// descriptor.
			if (id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ == IntPtr.Zero)
				id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ = JNIEnv.GetMethodID (class_ref, "postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_, __args);
		}

		static Delegate cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
		static Delegate GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_Handler ()
		{
			if (cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ == null)
				cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_);
			return cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Gets a third handle, the Runnable, and forwards to the three-argument overload, keeping
		/// the two callbacks apart.
		/// </summary>
		static void n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Android.Volley.IResponseDelivery __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.IResponseDelivery> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Android.Volley.Request p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Com.Android.Volley.Response p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Response> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The Runnable is wrapped as the IRunnable interface, so any Java Runnable type is
			// accepted.
			global::Java.Lang.IRunnable p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.PostResponse (p0, p1, p2);
		}

		IntPtr id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
		public unsafe void PostResponse (global::Com.Android.Volley.Request p0, global::Com.Android.Volley.Response p1, global::Java.Lang.IRunnable p2)
		{
			if (id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;Ljava/lang/Runnable;)V");
			// Three slots in request, response, Runnable order, matching the descriptor; the array
			// lives only for this call.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The Runnable is cast to Java.Lang.Object to reach its handle; null goes through as
			// IntPtr.Zero.
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			JNIEnv.CallVoidMethod (Handle, id_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_, __args);
		}

		/// <summary>
		/// Static fields are set up before any static member runs, so java_class_ref is ready when
		/// Validate runs in the constructor, though this field is declared last.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/ResponseDelivery", typeof (IResponseDeliveryInvoker));
	}
}
