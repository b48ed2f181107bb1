/*
 * Binds the Java class com/android/volley/Response with its listener interfaces.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	[global::Android.Runtime.Register ("com/android/volley/Response", DoNotGenerateAcw=true)]
	public class Response : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Response", typeof (Response));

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
		/// Only constructor bound here, for wrapping an existing Java Response; managed code has no
		/// public way to create one.
		/// </summary>
		protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Registered under the Java nested name with a dollar sign; an implementer must also be a
		/// Java peer, hence IJavaObject and IJavaPeerable.
		/// </summary>
		[Register ("com/android/volley/Response$ErrorListener", "", "")]
		public interface IErrorListener : IJavaObject, IJavaPeerable {
			/// <summary>
			/// Per the JNI signature it takes the bound VolleyError and returns void.
			/// </summary>
			[Register ("onErrorResponse", "(Lcom/android/volley/VolleyError;)V", "")]
			void OnErrorResponse (global::Com.Android.Volley.VolleyError p0);
		}

		/// <summary>
		/// Counterpart of IErrorListener for success; its one method gets the result as a plain
		/// java.lang.Object, so callers must cast it to the type they expect.
		/// </summary>
		[Register ("com/android/volley/Response$Listener", "", "")]
		public interface IListener : IJavaObject, IJavaPeerable {
			[Register ("onResponse", "(Ljava/lang/Object;)V", "")]
			void OnResponse (global::Java.Lang.Object p0);
		}
	}
}
