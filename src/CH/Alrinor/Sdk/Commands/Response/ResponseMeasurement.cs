/*
 * Binds the Java class ch/alrinor/sdk/commands/response/ResponseMeasurement, a response that carries measurements.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands.Response {
	/// <summary>
	/// Register with DoNotGenerateAcw ties this type to the existing Java class, so no Java wrapper
	/// class is generated for it and Java instances of that class come back to C# as this type.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/response/ResponseMeasurement", DoNotGenerateAcw=true)]
	public class ResponseMeasurement : global::CH.Alrinor.Sdk.Commands.Response.Response {
		/// <summary>
		/// Per-class cache of the JNI class and member lookups; the constructor below finds its
		/// Java constructor through it by the "()V" signature key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/response/ResponseMeasurement", typeof (ResponseMeasurement));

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
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this peer takes over the passed reference.
		/// </summary>
		protected ResponseMeasurement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ResponseMeasurement () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle is already set when construction began on the Java side and this peer is
			// being attached to it, so no second Java object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
