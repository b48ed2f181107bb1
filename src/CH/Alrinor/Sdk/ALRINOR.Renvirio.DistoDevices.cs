/*
 * Exposes a Java toolkit's static class to C# through JNI, so the app can start the toolkit, test
 * device names, set scan options and licences, read the version and switch logging. Each property
 * or method looks up a Java static field or method by a name-plus-descriptor id string through the
 * shared _members table, and converts arguments and results across the boundary. The properties
 * read and write Java static fields directly on every access, while Init, SetLogLevel,
 * SetScanConfig and the rest invoke Java methods. Strings and lists become JNI local references
 * before each call and are freed in a finally block afterwards. InitObject wraps the nested Java
 * class that Init takes as its second argument, and it is built from a single string.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/AlrinorSdk", DoNotGenerateAcw=true)]
	public class AlrinorSdk : global::Java.Lang.Object {


		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public static bool Debug {
			// Each read goes to the Java static field, and nothing is cached on the C# side, so a
			// value changed by Java code shows up on the next read.
			get {
				// The id is the Java field name, a dot, then its JNI type descriptor, where "Z"
				// means boolean; a mismatch with the Java field fails only at runtime, when the
				// field is looked up.
				const string __id = "DEBUG.Z";
			var __v = _members.StaticFields.GetBooleanValue (__id);
			return __v;
			}
			set {
				const string __id = "DEBUG.Z";
				// This writes the Java field directly and does not call SetMethodCalledLog,
				// SetLogLevel or any other Java method, so any logic inside those methods is
				// skipped.
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='ERROR']"
		[Register ("ERROR")]
		public static bool Error {
			get {
				// Same pattern as Debug, with "Z" again marking a boolean field.
				const string __id = "ERROR.Z";
			var __v = _members.StaticFields.GetBooleanValue (__id);
			return __v;
			}
			set {
				const string __id = "ERROR.Z";
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='INFO']"
		[Register ("INFO")]
		public static bool Info {
			get {
				// Same direct boolean field read as Debug.
				const string __id = "INFO.Z";
			var __v = _members.StaticFields.GetBooleanValue (__id);
			return __v;
			}
			set {
				const string __id = "INFO.Z";
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='LOGLEVEL']"
		[Register ("LOGLEVEL")]
		public static int Loglevel {
			get {
				// "I" is the JNI descriptor for int, so this field is read with GetInt32Value
				// rather than the boolean accessor.
				const string __id = "LOGLEVEL.I";
			var __v = _members.StaticFields.GetInt32Value (__id);
			return __v;
			}
			set {
				// The value goes to Java unchanged and is not range-checked here; SetLogLevel is
				// the method-based way to change the level.
				const string __id = "LOGLEVEL.I";
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='METHODCALLEDLOG']"
		[Register ("METHODCALLEDLOG")]
		public static bool Methodcalledlog {
			get {
				// The field is spelled in upper case, but its setter method SetMethodCalledLog is
				// in mixed case; both ids must match the Java names exactly.
				const string __id = "METHODCALLEDLOG.Z";
			var __v = _members.StaticFields.GetBooleanValue (__id);
			return __v;
			}
			set {
				const string __id = "METHODCALLEDLOG.Z";
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='VERBOSE']"
		[Register ("VERBOSE")]
		public static bool Verbose {
			get {
				// Same direct boolean field read as Debug.
				const string __id = "VERBOSE.Z";
			var __v = _members.StaticFields.GetBooleanValue (__id);
			return __v;
			}
			set {
				const string __id = "VERBOSE.Z";
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='WARN']"
		[Register ("WARN")]
		public static bool Warn {
			get {
				// Same direct boolean field read as Debug.
				const string __id = "WARN.Z";
			var __v = _members.StaticFields.GetBooleanValue (__id);
			return __v;
			}
			set {
				const string __id = "WARN.Z";
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='isInit']"
		[Register ("isInit")]
		public static bool IsInit {
			// This reads the Java flag as it is; writing the property changes that flag without
			// calling Init.
			get {
				const string __id = "isInit.Z";
			var __v = _members.StaticFields.GetBooleanValue (__id);
			return __v;
			}
			set {
				const string __id = "isInit.Z";
				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/field[@name='scanConfig']"
		[Register ("scanConfig")]
		public static global::CH.Alrinor.Sdk.Devices.ScanConfig ScanConfig {
			get {
				// For an object field the descriptor is "L", the class path with slashes, then
				// ";".
				const string __id = "scanConfig.Lch/alrinor/sdk/Devices/ScanConfig;";
			// GetObjectValue returns a new local reference, and TransferLocalRef hands it to the
			// wrapper, which releases it; a null Java field gives a zero handle, for which
			// GetObject returns null.
			var __v = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.ScanConfig> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			return __v;
			}
			set {
				const string __id = "scanConfig.Lch/alrinor/sdk/Devices/ScanConfig;";
				// A new local reference to the value's Java object, or zero for null, which Java
				// receives as null.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					// The reference is deleted in finally, so a failing set does not leak entries
					// in the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The handle of the Java class object, resolved through _members; `new` hides the member
		/// of the same name on the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member table, so inherited members resolve
		/// against the Java class of this type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base class which Java class and managed type this
		/// wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java instance; there is no public constructor,
		/// so C# code works only with the static members.
		/// </summary>
		protected AlrinorSdk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The single table for the Java class that every field id and method id in AlrinorSdk is
		/// resolved through.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/AlrinorSdk", typeof (AlrinorSdk));


		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='getVersion' and count(parameter)=0]"
		public static unsafe string Version {
			// The property is backed by the Java static method getVersion, so each read makes a
			// fresh Java call.
			[Register ("getVersion", "()Ljava/lang/String;", "")]
			get {
				try {
					 // Null is passed for the argument array because the method takes no
					 // parameters.
					 global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getVersion.()Ljava/lang/String;", null);
					// Converts the Java string to a .NET string and releases the local reference;
					// a null Java result comes back as null.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='init' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='AlrinorSdk.InitObject']]"
		[Register ("init", "(Landroid/content/Context;Lch/alrinor/sdk/AlrinorSdk$InitObject;)Z", "")]
		public static unsafe bool Init (global::Android.Content.Context p0, global::CH.Alrinor.Sdk.AlrinorSdk.InitObject p1)
		{
			try {
				// The argument array lives on the stack and disappears when the method returns,
				// with no heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context, or a null InitObject below, is sent as a zero handle, meaning
				// Java null; how Java handles that is decided on the Java side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Java's boolean result is returned as it is; C# adds no checks of its own.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("init.(Landroid/content/Context;Lch/alrinor/sdk/AlrinorSdk$InitObject;)Z", __args);
				return __rm;
			} finally {
				// Keeps both wrappers reachable until the Java call has returned, so the GC cannot
				// finalize them and release their handles while Java is still using them.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isDisto3DName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isDisto3DName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsDisto3DName (string p0)
		{
			// Creates a Java string local reference for the name; a null name becomes a zero
			// handle, which Java receives as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isDisto3DName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				// Freed in finally, so the reference is released even when the Java method throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isDistoGenericName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isDistoGenericName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsDistoGenericName (string p0)
		{
			// Marshalled the same way as IsDisto3DName; only the method name in the id string
			// differs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isDistoGenericName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isPL2DeviceName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isPL2DeviceName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsPL2DeviceName (string p0)
		{
			// Same marshalling as IsDisto3DName.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isPL2DeviceName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isPL3DeviceName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isPL3DeviceName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsPL3DeviceName (string p0)
		{
			// Same marshalling as IsDisto3DName.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isPL3DeviceName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isPL4DeviceName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isPL4DeviceName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsPL4DeviceName (string p0)
		{
			// Same marshalling as IsDisto3DName.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isPL4DeviceName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isPL5DeviceName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isPL5DeviceName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsPL5DeviceName (string p0)
		{
			// Same marshalling as IsDisto3DName.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isPL5DeviceName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isPL6DeviceName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isPL6DeviceName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsPL6DeviceName (string p0)
		{
			// Same marshalling as IsDisto3DName.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isPL6DeviceName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='isYetiName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isYetiName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsYetiName (string p0)
		{
			// Same marshalling as IsDisto3DName.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isYetiName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "")]
		public static unsafe void Reset ()
		{
			try {
				 // Takes no arguments and returns nothing; because the properties above read Java
				 // fields on every access, reads made after Reset show whatever state Java leaves
				 // behind.
				 _members.StaticMethods.InvokeVoidMethod ("reset.()V", null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='setLicenses' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList']]"
		[Register ("setLicenses", "(Ljava/util/ArrayList;)V", "")]
		public static unsafe void SetLicenses (global::System.Collections.Generic.IList<string> p0)
		{
			// Turns the IList into a Java list local reference and passes it where the Java
			// signature expects java.util.ArrayList.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("setLicenses.(Ljava/util/ArrayList;)V", __args);
			} finally {
				// The list reference is deleted once the call returns, and p0 is kept alive until
				// then.
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setLogLevel", "(I)V", "")]
		public static unsafe void SetLogLevel (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed as it is, with no range check on the C# side.
				__args [0] = new JniArgumentValue (p0);
				_members.StaticMethods.InvokeVoidMethod ("setLogLevel.(I)V", __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='setMethodCalledLog' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setMethodCalledLog", "(Z)V", "")]
		public static unsafe void SetMethodCalledLog (bool p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Changes the same Java setting whose field the Methodcalledlog property reads.
				__args [0] = new JniArgumentValue (p0);
				_members.StaticMethods.InvokeVoidMethod ("setMethodCalledLog.(Z)V", __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='setScanConfig' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register ("setScanConfig", "(ZZZZ)V", "")]
		public static unsafe void SetScanConfig (bool p0, bool p1, bool p2, bool p3)
		{
			try {
				// Four bool slots are filled in declaration order, p0 to p3, to match the "(ZZZZ)"
				// descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// Since all four parameters are bool, swapping two arguments at a call site still
				// compiles but hands each flag to the wrong Java parameter.
				__args [3] = new JniArgumentValue (p3);
				_members.StaticMethods.InvokeVoidMethod ("setScanConfig.(ZZZZ)V", __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk']/method[@name='validDeviceName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("validDeviceName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool ValidDeviceName (string p0)
		{
			// Same marshalling as IsDisto3DName; the call is made to the Java method
			// validDeviceName.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("validDeviceName.(Ljava/lang/String;)Z", __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk.InitObject']"
		[Register ("ch/alrinor/sdk/AlrinorSdk$InitObject", DoNotGenerateAcw=true)]
		public class InitObject : global::Java.Lang.Object {

			/// <summary>
			/// The handle of the nested Java class, resolved through InitObject's own _members
			/// table.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the base class the member table of the nested Java class rather than that of
			/// AlrinorSdk.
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
			/// The runtime uses this to wrap an existing Java InitObject instead of creating a new
			/// one.
			/// </summary>
			protected InitObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java binary name uses "$" for the nested class, which is why it differs from the
			/// dotted C# name.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/AlrinorSdk$InitObject", typeof (InitObject));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='AlrinorSdk.InitObject']/constructor[@name='AlrinorSdk.InitObject' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe InitObject (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a handle was already assigned, for example while the runtime wraps an
				// existing object, the constructor stops here so that no second Java object is
				// created.
				if (Handle != IntPtr.Zero)
					return;

				// The string argument becomes a Java string local reference; a null string is sent
				// as Java null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Allocates the Java object, and passes the runtime type so that a managed
					// subclass gets a matching Java peer.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
					// The handle is bound before FinishCreateInstance runs the Java constructor,
					// so the wrapper is already tied to its Java object during construction.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
				} finally {
					// Only the string reference is freed here; the object's own handle now belongs
					// to this wrapper.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
