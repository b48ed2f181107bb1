/*
 * Binds the Java class ch/alrinor/sdk/commands/ReceivedBleDataPacket: a packet from a BLE meter with
 * its distance, distance unit and inclination fields.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands {
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/ReceivedBleDataPacket", DoNotGenerateAcw=true)]
	public class ReceivedBleDataPacket : global::CH.Alrinor.Sdk.Commands.ReceivedDataPacket {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/ReceivedBleDataPacket", typeof (ReceivedBleDataPacket));

		/// <summary>
		/// Hides the base class_ref, so lookups through this type get the Java class of the BLE
		/// packet.
		/// </summary>
		internal static new IntPtr class_ref {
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

		protected ReceivedBleDataPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java object through the class's no-argument constructor and takes
		/// ownership of the local reference it returns.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe ReceivedBleDataPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle that is already set means a Java object is attached, so a second one is not
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets a managed subclass be created as its own Java class
			// rather than as this one.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Reads and writes the Java field directly, not through a getter; the id is the field name
		/// plus its JNI type, where F is float.
		/// </summary>
		[Register ("distance")]
		public float Distance {
			get {
				const string __id = "distance.F";
				return _members.InstanceFields.GetSingleValue (__id, this);
			}
			set {
				const string __id = "distance.F";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// S marks a Java short; the unit code is passed through as the raw value.
		/// </summary>
		[Register ("distanceUnit")]
		public short DistanceUnit {
			get {
				const string __id = "distanceUnit.S";
				return _members.InstanceFields.GetInt16Value (__id, this);
			}
			set {
				const string __id = "distanceUnit.S";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		[Register ("inclination")]
		public float Inclination {
			get {
				const string __id = "inclination.F";
				return _members.InstanceFields.GetSingleValue (__id, this);
			}
			set {
				const string __id = "inclination.F";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}
	}
}
