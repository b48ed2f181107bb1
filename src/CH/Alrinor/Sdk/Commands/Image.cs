/*
 * Binds the Java class ch/alrinor/sdk/commands/Image: a live image from a device.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands {
	/// <summary>
	/// Ties this type to the existing Java class; DoNotGenerateAcw means no Java wrapper class is
	/// produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/Image", DoNotGenerateAcw=true)]
	public class Image : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the Java class and its members through JNI for this binding.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/Image", typeof (Image));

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
		/// This is the only constructor, so instances wrap Java objects handed over from Java, and
		/// transfer says who owns the reference.
		/// </summary>
		protected Image (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
