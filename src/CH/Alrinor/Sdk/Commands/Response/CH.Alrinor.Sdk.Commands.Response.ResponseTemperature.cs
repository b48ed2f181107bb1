/*
 * Wraps a Java temperature-response object so that managed code can read four float temperatures
 * from it. Each instance is a managed peer of a Java object. The constructor asks the JVM to build
 * that object from a command value and binds its handle to the peer. Each property getter calls
 * the matching Java getter through the shared _members table on every read, so no value is cached
 * on the managed side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseTemperature']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/response/ResponseTemperature", DoNotGenerateAcw=true)]
	public sealed class ResponseTemperature : global::CH.Alrinor.Sdk.Commands.Response.Response {
		/// <summary>
		/// Every constructor, property and class-handle override looks up its Java class and
		/// methods through this one static table. The JNI class name must match the Java class
		/// exactly, or those lookups fail at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/response/ResponseTemperature", typeof (ResponseTemperature));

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
		/// Wraps an existing Java object; transfer decides whether this peer takes ownership of the
		/// given JNI reference.
		/// </summary>
		internal ResponseTemperature (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseTemperature']/constructor[@name='ResponseTemperature' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Types.Commands']]"
		[Register (".ctor", "(Lch/alrinor/sdk/Types$Commands;)V", "")]
		public unsafe ResponseTemperature (global::CH.Alrinor.Sdk.Types.Commands p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already bound to this peer, the Java object already exists, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot on the stack carries p0's handle. A null p0 is passed as a
				// null Java reference and does not throw here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StartCreateInstance yields the new Java object's reference, and SetHandle binds
				// it to this peer and takes over the local reference. FinishCreateInstance then
				// completes construction with the same signature and arguments, so the three calls
				// must stay in this order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lch/alrinor/sdk/Types$Commands;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lch/alrinor/sdk/Types$Commands;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the JNI calls finish, because only its raw handle was
				// passed and it must not be collected before then.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseTemperature']/method[@name='getTemperatureBLESensor' and count(parameter)=0]"
		public unsafe float TemperatureBLESensor {
			[Register ("getTemperatureBLESensor", "()F", "")]
			get {
				// The id is the Java method name followed by its JNI signature; ()F means no
				// parameters and a float result, and it must match the Java method exactly.
				const string __id = "getTemperatureBLESensor.()F";
				try {
					// Called anew on each read with no arguments; the Java float maps directly to
					// a C# float.
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseTemperature']/method[@name='getTemperatureDistanceMeasurementSensor_Edm' and count(parameter)=0]"
		public unsafe float TemperatureDistanceMeasurementSensor_Edm {
			[Register ("getTemperatureDistanceMeasurementSensor_Edm", "()F", "")]
			get {
				const string __id = "getTemperatureDistanceMeasurementSensor_Edm.()F";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseTemperature']/method[@name='getTemperatureHorizontalAngleSensor_Hz' and count(parameter)=0]"
		public unsafe float TemperatureHorizontalAngleSensor_Hz {
			[Register ("getTemperatureHorizontalAngleSensor_Hz", "()F", "")]
			get {
				const string __id = "getTemperatureHorizontalAngleSensor_Hz.()F";
				try {
					// Same pattern as the other getters: a fresh JNI call and a float returned
					// unchanged.
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseTemperature']/method[@name='getTemperatureVerticalAngleSensor_V' and count(parameter)=0]"
		public unsafe float TemperatureVerticalAngleSensor_V {
			[Register ("getTemperatureVerticalAngleSensor_V", "()F", "")]
			get {
				const string __id = "getTemperatureVerticalAngleSensor_V.()F";
				try {
					// Each of these reads crosses into Java, so reading the value repeatedly in a
					// loop costs one JNI call per read.
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

	}
}
