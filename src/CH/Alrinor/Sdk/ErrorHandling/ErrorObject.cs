/*
 * Binds the Java class ch/alrinor/sdk/ErrorHandling/ErrorObject: an SDK error with its code and message.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.ErrorHandling {
	/// <summary>
	/// No public constructor is bound, so instances come only from Java, for example as the first
	/// argument of an error callback.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/ErrorHandling/ErrorObject", DoNotGenerateAcw=true)]
	public class ErrorObject : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/ErrorHandling/ErrorObject", typeof (ErrorObject));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// The only constructor; it wraps the Java ErrorObject the SDK passes in.
		/// </summary>
		protected ErrorObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe string ErrorMessage {
			[Register ("getErrorMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getErrorMessage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the Java String and releases its local reference; a Java null message
				// gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe int ErrorCode {
			[Register ("getErrorCode", "()I", "")]
			get {
				const string __id = "getErrorCode.()I";
				// The Java int is returned unchanged, with no mapping to a C# enum.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}
	}
}
