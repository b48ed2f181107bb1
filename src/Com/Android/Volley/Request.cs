/*
 * Binds the abstract Java class com/android/volley/Request (RequestInvoker wraps Java instances).
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	/// <summary>
	/// The JNI name must match the Java class exactly, since every lookup through the member cache
	/// resolves against it.
	/// </summary>
	[global::Android.Runtime.Register ("com/android/volley/Request", DoNotGenerateAcw=true)]
	public abstract class Request : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Request", typeof (Request));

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
		/// Used to wrap a Java object that already exists; transfer says whether this wrapper takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		protected Request (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The JNI signature reads as one java.lang.Object in and void out; a managed subclass must
		/// supply the body.
		/// </summary>
		[Register ("deliverResponse", "(Ljava/lang/Object;)V", "")]
		protected abstract void DeliverResponse (global::Java.Lang.Object p0);

		[Register ("parseNetworkResponse", "(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", "")]
		protected abstract global::Com.Android.Volley.Response ParseNetworkResponse (global::Com.Android.Volley.NetworkResponse p0);

		/// <summary>
		/// Signature (Ljava/lang/Object;)I: one object in, a Java int out, so the managed override
		/// must return an int.
		/// </summary>
		[Register ("compareTo", "(Ljava/lang/Object;)I", "")]
		public abstract int CompareTo (global::Java.Lang.Object o);
	}
}
