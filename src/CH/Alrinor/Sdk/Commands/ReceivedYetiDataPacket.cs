/*
 * Binds the Java class ch/alrinor/sdk/commands/ReceivedYetiDataPacket: a packet from a Yeti meter,
 * whose basic measurements (distance, inclination and their units) are public fields.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands {
	/// <summary>
	/// Mirrors the Java packet of the Yeti meter, whose measurements sit in one nested object
	/// rather than in fields of the packet itself.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/ReceivedYetiDataPacket", DoNotGenerateAcw=true)]
	public class ReceivedYetiDataPacket : global::CH.Alrinor.Sdk.Commands.ReceivedDataPacket {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/ReceivedYetiDataPacket", typeof (ReceivedYetiDataPacket));

		/// <summary>
		/// The new keyword hides the base class_ref, so this one yields the Java class of the Yeti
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

		protected ReceivedYetiDataPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Runs the Java no-argument constructor once; if a handle is already attached, it returns
		/// without making a second Java object.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe ReceivedYetiDataPacket () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
		/// <summary>
		/// The JNI name uses $ for the nested Java class. The C# name differs from the
		/// BasicMeasurements property because a class cannot hold a nested type and a member of the
		/// same name.
		/// </summary>
		[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/ReceivedYetiDataPacket$BasicMeasurements", DoNotGenerateAcw=true)]
		public class BasicMeasurementsValues : global::Java.Lang.Object {
			/// <summary>
			/// The nested class has its own member table, since its field ids are resolved against
			/// that class and not the outer one.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/ReceivedYetiDataPacket$BasicMeasurements", typeof (BasicMeasurementsValues));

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

			protected BasicMeasurementsValues (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Lets managed code build a measurements object to assign to a packet's
			/// BasicMeasurements.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe BasicMeasurementsValues () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "()V";

				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Field ids pair the Java field name with its JNI type: F is float and S is short.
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
			/// Unit fields are raw Java shorts, and no mapping to a unit is made here.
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

			/// <summary>
			/// Unlike the BLE packet, a Yeti reading also carries the unit of its inclination.
			/// </summary>
			[Register ("inclinationUnit")]
			public short InclinationUnit {
				get {
					const string __id = "inclinationUnit.S";
					return _members.InstanceFields.GetInt16Value (__id, this);
				}
				set {
					const string __id = "inclinationUnit.S";
					_members.InstanceFields.SetValue (__id, this, value);
				}
			}
		}

		/// <summary>
		/// Reads the object field on each access and wraps the reference, giving null when the Java
		/// field is null; the wrapper owns the local reference it receives.
		/// </summary>
		[Register ("basicMeasurements")]
		public global::CH.Alrinor.Sdk.Commands.ReceivedYetiDataPacket.BasicMeasurementsValues BasicMeasurements {
			get {
				const string __id = "basicMeasurements.Lch/alrinor/sdk/commands/ReceivedYetiDataPacket$BasicMeasurements;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedYetiDataPacket.BasicMeasurementsValues> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "basicMeasurements.Lch/alrinor/sdk/commands/ReceivedYetiDataPacket$BasicMeasurements;";
				// Stores the Java reference of value, so the packet and value then share one Java
				// object; null clears the field.
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (value == null ? IntPtr.Zero : value.Handle));
			}
		}
	}
}
