/*
 * Binds the Java exception com/android/volley/VolleyError, the base of Volley's errors.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	[global::Android.Runtime.Register ("com/android/volley/VolleyError", DoNotGenerateAcw=true)]
	public class VolleyError : global::Java.Lang.Exception {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/VolleyError", typeof (VolleyError));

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

		protected VolleyError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe VolleyError () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle set already means a Java object is bound; returning here stops a second one
			// from being made.
			if (Handle != IntPtr.Zero)
				return;

			// Allocation uses the runtime type rather than VolleyError, so a managed subclass gets
			// a Java object of its own class; null means no constructor arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The wrapper takes over the local reference before FinishCreateInstance, so the Java
			// constructor runs on an object already bound here.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
