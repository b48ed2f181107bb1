/*
 * Wraps a Java measurement response from Wi-Fi devices and extends ResponseMeasurement with angle
 * values and several raw numbers. Four getters return MeasuredValue peers: horizontal and vertical
 * angles, each with and without tilt. The others return floats or an int straight from Java. The
 * constructor creates and binds the Java object from a command value. Each getter makes a fresh
 * JNI call through the static _members table on every read, so two reads of the same property may
 * return different peer instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/response/ResponseWifiMeasurements", DoNotGenerateAcw=true)]
	public sealed class ResponseWifiMeasurements : global::CH.Alrinor.Sdk.Commands.Response.ResponseMeasurement {
		/// <summary>
		/// Static lookup table for this Java class; it is shared by all instances, so its name
		/// string must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/response/ResponseWifiMeasurements", typeof (ResponseWifiMeasurements));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Wraps an existing Java object; transfer says whether this peer owns the passed
		/// reference.
		/// </summary>
		internal ResponseWifiMeasurements (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/constructor[@name='ResponseWifiMeasurements' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Types.Commands']]"
		[Register (".ctor", "(Lch/alrinor/sdk/Types$Commands;)V", "")]
		public unsafe ResponseWifiMeasurements (global::CH.Alrinor.Sdk.Types.Commands p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already bound, the Java object already exists, so construction ends
			// without creating another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 becomes a null Java reference and is not rejected on the managed side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Order matters here: the new object's reference comes back first, SetHandle binds
				// it and takes over the local reference, and then FinishCreateInstance completes
				// construction with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lch/alrinor/sdk/Types$Commands;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lch/alrinor/sdk/Types$Commands;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the JNI calls that used only its raw handle have
				// finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getHorizontalAngleWithTilt_HZ' and count(parameter)=0]"
		public unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue HorizontalAngleWithTilt_HZ {
			[Register ("getHorizontalAngleWithTilt_HZ", "()Lch/alrinor/sdk/commands/MeasuredValue;", "")]
			get {
				// The JNI signature says no parameters and a MeasuredValue object result.
				const string __id = "getHorizontalAngleWithTilt_HZ.()Lch/alrinor/sdk/commands/MeasuredValue;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetObject wraps the returned reference as a MeasuredValue peer and takes
					// over the local reference. An existing peer for the same Java object may be
					// returned instead of a new one. A null Java result gives null.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getHorizontalAngleWithoutTilt_NI_HZ' and count(parameter)=0]"
		public unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue HorizontalAngleWithoutTilt_NI_HZ {
			[Register ("getHorizontalAngleWithoutTilt_NI_HZ", "()Lch/alrinor/sdk/commands/MeasuredValue;", "")]
			get {
				const string __id = "getHorizontalAngleWithoutTilt_NI_HZ.()Lch/alrinor/sdk/commands/MeasuredValue;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Same conversion as the tilted angle: the result may be null and must be
					// checked before use.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getICross' and count(parameter)=0]"
		public unsafe float ICross {
			[Register ("getICross", "()F", "")]
			get {
				const string __id = "getICross.()F";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					// The Java float is returned unchanged on each read.
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getILen' and count(parameter)=0]"
		public unsafe float ILen {
			[Register ("getILen", "()F", "")]
			get {
				const string __id = "getILen.()F";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					// The float comes straight from the Java getter with no conversion or check on
					// the managed side.
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getIState' and count(parameter)=0]"
		public unsafe int IState {
			[Register ("getIState", "()I", "")]
			get {
				const string __id = "getIState.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					// The Java int is returned as is; no range is enforced on the managed side.
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getIhz' and count(parameter)=0]"
		public unsafe float Ihz {
			[Register ("getIhz", "()F", "")]
			get {
				const string __id = "getIhz.()F";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					// Float read through a fresh JNI call each time.
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getVerticalAngleWithTilt_V' and count(parameter)=0]"
		public unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue VerticalAngleWithTilt_V {
			[Register ("getVerticalAngleWithTilt_V", "()Lch/alrinor/sdk/commands/MeasuredValue;", "")]
			get {
				const string __id = "getVerticalAngleWithTilt_V.()Lch/alrinor/sdk/commands/MeasuredValue;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// May be null when the Java getter returns null; the reference is converted to
					// a MeasuredValue peer as above.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseWifiMeasurements']/method[@name='getVerticalAngleWithoutTilt_NI_V' and count(parameter)=0]"
		public unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue VerticalAngleWithoutTilt_NI_V {
			[Register ("getVerticalAngleWithoutTilt_NI_V", "()Lch/alrinor/sdk/commands/MeasuredValue;", "")]
			get {
				const string __id = "getVerticalAngleWithoutTilt_NI_V.()Lch/alrinor/sdk/commands/MeasuredValue;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Same conversion and null case as the other three angle getters.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
