/*
 * Binds the Java class ch/alrinor/sdk/commands/ReceivedData: data a device sent on its own, with its packet.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands {
	/// <summary>
	/// There is no public constructor, so managed code gets these objects from Java rather than by
	/// new.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/ReceivedData", DoNotGenerateAcw=true)]
	public class ReceivedData : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/ReceivedData", typeof (ReceivedData));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Member lookups go through _members, which is tied to the Java class of ReceivedData.
		/// </summary>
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
		/// The runtime uses this to wrap a Java object it already holds.
		/// </summary>
		protected ReceivedData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Calls the Java getter virtually, so an override in a Java subclass runs. The returned
		/// local reference is handed to the wrapper, and a null Java result gives null.
		/// </summary>
		public virtual unsafe global::CH.Alrinor.Sdk.Commands.ReceivedDataPacket DataPacket {
			[Register ("getDataPacket", "()Lch/alrinor/sdk/commands/ReceivedDataPacket;", "")]
			get {
				const string __id = "getDataPacket.()Lch/alrinor/sdk/commands/ReceivedDataPacket;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedDataPacket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
