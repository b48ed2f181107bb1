/*
 * Wraps the Java exception for missing permissions so managed code can construct, throw and catch
 * it while the real object lives in the Java runtime. One static member cache, keyed by the Java
 * class name, supplies the class reference, the threshold data and the constructor lookups. Each
 * public constructor creates the Java instance with the matching constructor signature and then
 * takes ownership of its reference. String and cause arguments are turned into JNI values only for
 * the duration of that call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.ErrorHandling {
	/// <summary>
	///  * {@code PermissionException} are used when there are no proper permissions granted. * The methods should then throw new
	///  * {@code PermissionException}.
	/// </summary>
	[global::Android.Runtime.Register("ch/alrinor/sdk/ErrorHandling/PermissionException", DoNotGenerateAcw=true)]
	public sealed class PermissionException : global::CH.Alrinor.Sdk.ErrorHandling.ChainedException {

		/// <summary>
		/// Every instance shares this cache, so the Java class and its constructor IDs are looked
		/// up once per type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/ErrorHandling/PermissionException", typeof (PermissionException));

		internal new static IntPtr class_ref {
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
		/// The runtime uses this constructor to wrap a Java object that already exists; it is
		/// internal rather than protected because the class is sealed.
		/// </summary>
		internal PermissionException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PermissionException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the object is being activated from the Java side, and
			// returning here keeps a second Java object from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets creation start from the actual runtime type, and
				// FinishCreateInstance then completes it with the same signature.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe PermissionException (string? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// The finally block frees the temporary Java string even when construction throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
		public unsafe PermissionException (string? p0, global::Java.Lang.Throwable? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null cause reaches Java as a null reference.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the cause wrapper alive until the JNI call has finished, so its handle
				// stays valid while Java reads it.
				GC.KeepAlive (p1);
			}
		}
	}
}
