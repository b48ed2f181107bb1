/*
 * Binds the Java class com/android/volley/NetworkResponse: status, body and headers of an HTTP answer.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	/// <summary>
	/// DoNotGenerateAcw=true keeps the build from making an Android callable wrapper for this type,
	/// while the attribute ties it to the Java class by its JNI name.
	/// </summary>
	[global::Android.Runtime.Register ("com/android/volley/NetworkResponse", DoNotGenerateAcw=true)]
	public class NetworkResponse : global::Java.Lang.Object {
		/// <summary>
		/// One cache per class, holding the Java class lookup and member ids, shared by every
		/// instance and read by the properties below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/NetworkResponse", typeof (NetworkResponse));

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

		protected NetworkResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
