/*
 * Binds the Java data class ch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProductVersion.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses {
	[global::Android.Runtime.Register ("ch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProductVersion", DoNotGenerateAcw=true)]
	public class FirmwareProductVersion : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareProductVersion", typeof (FirmwareProductVersion));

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

		protected FirmwareProductVersion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe FirmwareProductVersion () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
