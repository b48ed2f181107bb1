/*
 * Exposes a Java Decompress class to C#: the two-string constructor creates the Java object, and
 * Unzip and OutputFolderUnZipped forward to its unzip and getOutputFolderUnZipped methods through
 * the static _members lookup. Each forwarded member also has a static n_ callback and a handler
 * getter, so Java can call into a managed subclass that overrides it. Strings cross the boundary
 * as JNI local references, which are released once each call finishes.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Update.FirmwareUpdate {
	[global::Android.Runtime.Register ("ch/alrinor/sdk/update/FirmwareUpdate/Decompress", DoNotGenerateAcw=true)]
	public class Decompress : Java.Lang.Object {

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
		/// Wraps a Java object that already exists; transfer tells the base class whether this peer
		/// takes ownership of javaReference.
		/// </summary>
		protected Decompress (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getOutputFolderUnZipped;
#pragma warning disable 0169
		static Delegate GetGetOutputFolderUnZippedHandler ()
		{
			// The callback delegate is built on the first request and the cached one is returned
			// after that.
			if (cb_getOutputFolderUnZipped == null)
				cb_getOutputFolderUnZipped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOutputFolderUnZipped);
			return cb_getOutputFolderUnZipped;
		}

		[MethodImplAttribute (MethodImplOptions.AggressiveInlining)]
		static IntPtr n_GetOutputFolderUnZipped (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java caller still owns native__this; the managed
			// result is then copied into a new Java string for the caller.
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.Decompress> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.OutputFolderUnZipped);
		}
#pragma warning restore 0169

		public virtual unsafe string? OutputFolderUnZipped {
			[Register ("getOutputFolderUnZipped", "()Ljava/lang/String;", "GetGetOutputFolderUnZippedHandler")]
			get {
				const string __id = "getOutputFolderUnZipped.()Ljava/lang/String;";
				try {
					// Virtual dispatch lets a Java subclass's override of getOutputFolderUnZipped
					// run.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to GetString, which
					// copies the text and releases the reference; a Java null comes back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_unzip;
#pragma warning disable 0169
		static Delegate GetUnzipHandler ()
		{
			if (cb_unzip == null)
				cb_unzip = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Unzip);
			return cb_unzip;
		}

		[MethodImplAttribute (MethodImplOptions.AggressiveInlining)]
		static void n_Unzip (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.FirmwareUpdate.Decompress> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual Unzip, so a managed override receives calls that start in Java.
			__this.Unzip ();
		}
#pragma warning restore 0169

		[Register ("unzip", "()V", "GetUnzipHandler")]
		public virtual unsafe void Unzip ()
		{
			const string __id = "unzip.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe Decompress (string? p0, string? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a subclass has already created and attached the Java object,
			// so a second one must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// A null p0 or p1 becomes a zero handle, which Java receives as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// StartCreateInstance allocates the Java object, and SetHandle must attach it
				// before FinishCreateInstance runs the Java constructor with both arguments.
				var __rm = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both string references are freed even if creating the object throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/update/FirmwareUpdate/Decompress", typeof (Decompress));
	}
}
