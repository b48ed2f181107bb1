/*
 * Exposes a Java pixel-to-angle converter and its nested value types to C#. Every member forwards
 * through JNI to the Java object the wrapper holds, and no numbers are stored on the managed side.
 * A converter is built from a DeviceType and a Size, its state is changed through UpdateValues and
 * the CrosshairPosition field, and ToImagePoint and ToPolarCoordinates convert between Point and
 * PolarCoordinates using whatever state the Java object holds at that moment. Each property get or
 * set reads or writes the Java field on the spot. The static cb_ and n_ members let Java call back
 * into managed subclasses that override the virtual methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Utilities
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter']"
	[Register ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter", DoNotGenerateAcw=true)]
	public class LiveImagePixelConverter : global::Java.Lang.Object {
		/// <summary>
		/// One member table per Java class, keyed by its JNI class name. Every method and field
		/// access in this class looks up its target here by name plus JNI signature, so a wrong
		/// name or signature string only fails at run time, when that member is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter", typeof (LiveImagePixelConverter));

		/// <summary>
		/// Raw handle of the Java class, taken from the same member table, for code in this
		/// assembly that needs the class reference itself.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to the base class so its invoke and field helpers resolve
		/// names against this Java class and not a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, reports the Java class and the managed type this binding stands for,
		/// so the base type can tell an instance of exactly this binding from a managed subclass of
		/// it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime uses it when a reference of this
		/// class comes back from Java, and transfer says whether the new wrapper takes over that
		/// reference or leaves it with the caller.
		/// </summary>
		protected LiveImagePixelConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter']/constructor[@name='LiveImagePixelConverter' and count(parameter)=2 and parameter[1][@type='ch.alrinor.sdk.Types.DeviceType'] and parameter[2][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.Size']]"
		[Register (".ctor", "(Lch/alrinor/sdk/Types$DeviceType;Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Size;)V", "")]
		public unsafe LiveImagePixelConverter (global::CH.Alrinor.Sdk.Types.DeviceType p0, global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Size p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this instance, which
			// happens when construction of a managed subclass was started from the Java side;
			// returning here keeps a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Arguments go into a stack-allocated JNI argument array that lives only for this
				// call. A null DeviceType or Size passes as a zero handle, which Java receives as
				// null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// StartCreateInstance yields a local reference to the new Java object, SetHandle
				// binds it to this wrapper and takes it over, and FinishCreateInstance completes
				// construction with the same signature and arguments, so both signature strings
				// must stay identical.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lch/alrinor/sdk/Types$DeviceType;Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Size;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lch/alrinor/sdk/Types$DeviceType;Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Size;)V", this, __args);
			} finally {
				// Only raw handles went into the argument array, so both arguments are kept from
				// being collected until the JNI calls have returned.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls into an override of GetOpticsConstant. It is
		/// built on first request and then reused for every later registration.
		/// </summary>
		static Delegate cb_GetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on GetOpticsConstant. The runtime looks it up by that
		/// name when a managed subclass overrides the method, which is why nothing in C# calls it.
		/// </summary>
		static Delegate GetGetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_Handler ()
		{
			// Lazy creation without a lock: concurrent first requests may each build a delegate,
			// but all of them wrap the same static method.
			if (cb_GetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_ == null)
				cb_GetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_D) n_GetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_);
			return cb_GetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_;
		}

		/// <summary>
		/// Entry point Java calls. It maps the raw this and argument handles back to managed
		/// wrappers without taking ownership (DoNotTransfer), runs the managed virtual so a
		/// subclass override answers, and passes the double back unchanged.
		/// </summary>
		static double n_GetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::CH.Alrinor.Sdk.Types.DeviceType p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.DeviceType> (native_p0, JniHandleOwnership.DoNotTransfer);
			double __ret = __this.GetOpticsConstant (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter']/method[@name='GetOpticsConstant' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Types.DeviceType']]"
		[Register ("GetOpticsConstant", "(Lch/alrinor/sdk/Types$DeviceType;)D", "GetGetOpticsConstant_Lch_alrinor_sdk_Types_DeviceType_Handler")]
		public virtual unsafe double GetOpticsConstant (global::CH.Alrinor.Sdk.Types.DeviceType p0)
		{
			// Sends the device type to the Java method of the same name and returns its double as
			// is. A null argument goes over as a null reference, and whatever Java does with it
			// decides the outcome.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod ("GetOpticsConstant.(Lch/alrinor/sdk/Types$DeviceType;)D", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls into an override of ToImagePoint, created once
		/// on demand.
		/// </summary>
		static Delegate cb_ToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_;
#pragma warning disable 0169
		/// <summary>
		/// Looked up by the name given in the Register attribute on ToImagePoint; nothing in C#
		/// calls it.
		/// </summary>
		static Delegate GetToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_Handler ()
		{
			if (cb_ToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_ == null)
				cb_ToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_);
			return cb_ToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_;
		}

		/// <summary>
		/// Rebuilds managed wrappers for this and the PolarCoordinates argument without owning
		/// their references, then calls the managed ToImagePoint.
		/// </summary>
		static IntPtr n_ToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.PolarCoordinates p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.PolarCoordinates> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a fresh local reference for Java to own; a null Point
			// becomes a zero handle, so Java sees null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToImagePoint (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter']/method[@name='ToImagePoint' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.PolarCoordinates']]"
		[Register ("ToImagePoint", "(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$PolarCoordinates;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;", "GetToImagePoint_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_PolarCoordinates_Handler")]
		public virtual unsafe global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point ToImagePoint (global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.PolarCoordinates p0)
		{
			// Passes the angle pair to Java and wraps the Point Java returns. TransferLocalRef
			// makes the wrapper own that returned reference, and a null return gives a null Point
			// here.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("ToImagePoint.(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$PolarCoordinates;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;", this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The argument's raw handle is all Java got, so the managed object must survive
				// until the call returns.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls into an override of ToPolarCoordinates.
		/// </summary>
		static Delegate cb_ToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the other handlers: it is built on first request and found through
		/// the Register attribute name on ToPolarCoordinates.
		/// </summary>
		static Delegate GetToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_Handler ()
		{
			if (cb_ToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_ == null)
				cb_ToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_);
			return cb_ToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_;
		}

		/// <summary>
		/// Wraps the incoming this and Point handles without ownership, calls the managed method
		/// and hands the result back to Java as a new local reference.
		/// </summary>
		static IntPtr n_ToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToPolarCoordinates (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter']/method[@name='ToPolarCoordinates' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.Point']]"
		[Register ("ToPolarCoordinates", "(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$PolarCoordinates;", "GetToPolarCoordinates_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_Handler")]
		public virtual unsafe global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.PolarCoordinates ToPolarCoordinates (global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point p0)
		{
			// Inverse direction of ToImagePoint: the Point goes to Java and the returned
			// PolarCoordinates is wrapped with ownership of its local reference; a null return
			// gives null.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("ToPolarCoordinates.(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$PolarCoordinates;", this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.PolarCoordinates> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Point alive until the JNI call has used its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls into an override of UpdateValues.
		/// </summary>
		static Delegate cb_UpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_;
#pragma warning disable 0169
		/// <summary>
		/// Returned by name through the Register attribute on UpdateValues; the delegate type
		/// matches three object handles and one int.
		/// </summary>
		static Delegate GetUpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_Handler ()
		{
			if (cb_UpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_ == null)
				cb_UpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIL_V) n_UpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_);
			return cb_UpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_;
		}

		/// <summary>
		/// Java passes three object handles and the int by value. The objects are wrapped without
		/// taking their references, then the managed UpdateValues runs.
		/// </summary>
		static void n_UpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, IntPtr native_p3)
		{
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.SensorDirection p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.SensorDirection> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace p1 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point p3 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.UpdateValues (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter']/method[@name='UpdateValues' and count(parameter)=4 and parameter[1][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.SensorDirection'] and parameter[2][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace'] and parameter[3][@type='int'] and parameter[4][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.Point']]"
		[Register ("UpdateValues", "(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$SensorDirection;Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;ILch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;)V", "GetUpdateValues_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_SensorDirection_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_VerticalAxisFace_ILch_alrinor_sdk_Utilities_LiveImagePixelConverter_Point_Handler")]
		public virtual unsafe void UpdateValues (global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.SensorDirection p0, global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace p1, int p2, global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point p3)
		{
			// Pushes new state into the Java converter. Every argument is forwarded as given, with
			// nulls becoming null references, and the managed wrapper keeps none of it, so later
			// conversion calls see only what the Java object stored.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The int travels by value, so it is the one argument left out of the keep-alive
				// list in the finally block.
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : p3.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("UpdateValues.(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$SensorDirection;Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;ILch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;)V", this, __args);
			} finally {
				// Each object argument is kept reachable until the Java method returns, because
				// only its handle was placed in the array.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p3);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter']/field[@name='_crosshairPosition']"
		[Register ("_crosshairPosition")]
		public global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point CrosshairPosition {
			// Reads the Java field on every access and wraps whatever Point it refers to. Setting
			// X or Y on the result writes straight into that Java Point, since the wrapper holds
			// no copy.
			get {
				const string __id = "_crosshairPosition.Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Point> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// A null value passes as a zero handle, so it clears the Java field.
			set {
				const string __id = "_crosshairPosition.Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point;";
				// The value is turned into a temporary local reference, stored in the field, then
				// deleted in finally; once stored, the Java field keeps the object reachable on
				// its own.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Runs even if the field write throws, so the temporary reference is always
					// released.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Point']"
		[Register ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point", DoNotGenerateAcw=true)]
		public class Point : global::Java.Lang.Object {
			/// <summary>
			/// Member table for the nested Java Point class, kept apart from the outer table so
			/// names such as _X resolve against Point.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$Point", typeof (Point));

			/// <summary>
			/// Class handle of the nested Java Point class, from its own member table.
			/// </summary>
			internal new static IntPtr class_ref {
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
			/// Used by the runtime to wrap Point objects that Java returns, such as the results of
			/// ToImagePoint and the CrosshairPosition getter.
			/// </summary>
			protected Point (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Point']/constructor[@name='LiveImagePixelConverter.Point' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
			[Register (".ctor", "(DD)V", "")]
			public unsafe Point (double p0, double p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns at once if a Java object is already bound, as for a managed subclass
				// whose construction began on the Java side.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Both doubles pass by value, so the finally block below has nothing to keep
					// alive.
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (p1);
					// (DD)V selects the Java constructor that takes two doubles; which double
					// lands in which field is decided by that constructor.
					var __r = _members.InstanceMethods.StartCreateInstance ("(DD)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(DD)V", this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Point']/field[@name='_X']"
			[Register ("_X")]
			public double X {
				// Every read crosses JNI to the Java field _X. Reading X and then Y takes two
				// calls, so a write from another thread in between can give a mixed pair.
				get {
					const string __id = "_X.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes the Java field directly; any converter or field that refers to this same
				// Java Point sees the new value at once.
				set {
					const string __id = "_X.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Point']/field[@name='_Y']"
			[Register ("_Y")]
			public double Y {
				// Reads the Java field _Y in a separate JNI call from X.
				get {
					const string __id = "_Y.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _Y directly on the Java object this wrapper refers to.
				set {
					const string __id = "_Y.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.PolarCoordinates']"
		[Register ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$PolarCoordinates", DoNotGenerateAcw=true)]
		public class PolarCoordinates : global::Java.Lang.Object {
			/// <summary>
			/// Member table for the nested Java PolarCoordinates class, which holds the Hz and V
			/// pair that ToImagePoint takes and ToPolarCoordinates returns.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$PolarCoordinates", typeof (PolarCoordinates));

			/// <summary>
			/// Class handle of the nested PolarCoordinates Java class.
			/// </summary>
			internal new static IntPtr class_ref {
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
			/// Lets the runtime wrap PolarCoordinates objects that come back from
			/// ToPolarCoordinates.
			/// </summary>
			protected PolarCoordinates (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.PolarCoordinates']/constructor[@name='LiveImagePixelConverter.PolarCoordinates' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
			[Register (".ctor", "(DD)V", "")]
			public unsafe PolarCoordinates (double p0, double p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already bound to this instance.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (p1);
					// Creates the Java object through its two-double constructor; the order of the
					// two values is set by that constructor.
					var __r = _members.InstanceMethods.StartCreateInstance ("(DD)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(DD)V", this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.PolarCoordinates']/field[@name='_Hz']"
			[Register ("_Hz")]
			public double Hz {
				// Reads the Java field _Hz on each access; nothing is cached on the managed side.
				get {
					const string __id = "_Hz.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _Hz straight into the Java object, so a later ToImagePoint call with this
				// object uses the new value.
				set {
					const string __id = "_Hz.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.PolarCoordinates']/field[@name='_V']"
			[Register ("_V")]
			public double V {
				// Reads the Java field _V in its own JNI call, separate from Hz.
				get {
					const string __id = "_V.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _V straight into the Java object.
				set {
					const string __id = "_V.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.SensorDirection']"
		[Register ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$SensorDirection", DoNotGenerateAcw=true)]
		public class SensorDirection : global::Java.Lang.Object {
			/// <summary>
			/// Member table for the nested Java SensorDirection class, the first argument of
			/// UpdateValues.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$SensorDirection", typeof (SensorDirection));

			/// <summary>
			/// Class handle of the nested SensorDirection Java class.
			/// </summary>
			internal new static IntPtr class_ref {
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
			/// Wraps an existing Java SensorDirection; transfer decides ownership of its reference.
			/// </summary>
			protected SensorDirection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.SensorDirection']/constructor[@name='LiveImagePixelConverter.SensorDirection' and count(parameter)=5 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='double'] and parameter[4][@type='double'] and parameter[5][@type='int']]"
			[Register (".ctor", "(DDDDI)V", "")]
			public unsafe SensorDirection (double p0, double p1, double p2, double p3, int p4) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early if a Java object is already bound, so only one Java
				// SensorDirection exists per wrapper.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Four doubles and then an int, matching the (DDDDI) signature; which double
					// feeds which field is decided by the Java constructor.
					JniArgumentValue* __args = stackalloc JniArgumentValue [5];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (p1);
					__args [2] = new JniArgumentValue (p2);
					__args [3] = new JniArgumentValue (p3);
					__args [4] = new JniArgumentValue (p4);
					// Same bind-then-finish sequence as the other constructors, with the full
					// five-value signature repeated in both calls.
					var __r = _members.InstanceMethods.StartCreateInstance ("(DDDDI)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(DDDDI)V", this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.SensorDirection']/field[@name='_CompensatorState']"
			[Register ("_CompensatorState")]
			public int CompensatorState {
				// CompensatorState is the one int field, read with GetInt32Value and not with the
				// double reader.
				get {
					const string __id = "_CompensatorState.I";
					var __v = _members.InstanceFields.GetInt32Value (__id, this);
					return __v;
				}
				// Writes the int field directly; changing it on an object already handed to
				// UpdateValues affects the Java object that was passed.
				set {
					const string __id = "_CompensatorState.I";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.SensorDirection']/field[@name='_Hz']"
			[Register ("_Hz")]
			public double Hz {
				// Reads the Java field _Hz of this sensor direction on every access.
				get {
					const string __id = "_Hz.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _Hz straight into the Java object.
				set {
					const string __id = "_Hz.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.SensorDirection']/field[@name='_NiHz']"
			[Register ("_NiHz")]
			public double NiHz {
				// Reads the Java field _NiHz as a double on every access.
				get {
					const string __id = "_NiHz.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _NiHz straight into the Java object.
				set {
					const string __id = "_NiHz.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.SensorDirection']/field[@name='_NiV']"
			[Register ("_NiV")]
			public double NiV {
				// Reads the Java field _NiV as a double on every access.
				get {
					const string __id = "_NiV.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _NiV straight into the Java object.
				set {
					const string __id = "_NiV.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.SensorDirection']/field[@name='_V']"
			[Register ("_V")]
			public double V {
				// Reads the Java field _V as a double on every access.
				get {
					const string __id = "_V.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _V straight into the Java object.
				set {
					const string __id = "_V.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Size']"
		[Register ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$Size", DoNotGenerateAcw=true)]
		public class Size : global::Java.Lang.Object {
			/// <summary>
			/// Member table for the nested Java Size class, which the converter constructor takes
			/// as its second argument.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$Size", typeof (Size));

			/// <summary>
			/// Class handle of the nested Size Java class.
			/// </summary>
			internal new static IntPtr class_ref {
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
			/// Wraps an existing Java Size object returned from Java code.
			/// </summary>
			protected Size (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Size']/constructor[@name='LiveImagePixelConverter.Size' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
			[Register (".ctor", "(DD)V", "")]
			public unsafe Size (double p0, double p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when this instance is already bound to a Java object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (p1);
					// Creates the Java Size through its two-double constructor; which value
					// becomes Heigth and which Width is decided there.
					var __r = _members.InstanceMethods.StartCreateInstance ("(DD)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(DD)V", this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Size']/field[@name='_Heigth']"
			[Register ("_Heigth")]
			public double Heigth {
				// Reads the Java field _Heigth; the property keeps the field's spelling so the
				// lookup string matches.
				get {
					const string __id = "_Heigth.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _Heigth on the Java object; since the converter constructor received only
				// a handle, whether the converter sees later changes depends on the Java side.
				set {
					const string __id = "_Heigth.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Size']/field[@name='_Width']"
			[Register ("_Width")]
			public double Width {
				// Reads the Java field _Width on every access.
				get {
					const string __id = "_Width.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _Width straight into the Java object.
				set {
					const string __id = "_Width.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']"
		[Register ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector", DoNotGenerateAcw=true)]
		public class Vector : global::Java.Lang.Object {
			/// <summary>
			/// Member table for the nested Java Vector class, a three-double value with add, mult
			/// and scalar operations.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector", typeof (Vector));

			/// <summary>
			/// Class handle of the nested Vector Java class.
			/// </summary>
			internal new static IntPtr class_ref {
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
			/// Lets the runtime wrap Vector objects that add and mult return.
			/// </summary>
			protected Vector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']/constructor[@name='LiveImagePixelConverter.Vector' and count(parameter)=3 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='double']]"
			[Register (".ctor", "(DDD)V", "")]
			public unsafe Vector (double p0, double p1, double p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early if this instance is already bound to a Java object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (p1);
					__args [2] = new JniArgumentValue (p2);
					// Creates the Java Vector from three doubles through the (DDD) constructor.
					var __r = _members.InstanceMethods.StartCreateInstance ("(DDD)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(DDD)V", this, __args);
				} finally {
				}
			}

			/// <summary>
			/// Cached callback delegate for Java calls into an override of Add.
			/// </summary>
			static Delegate cb_add_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_;
#pragma warning disable 0169
			/// <summary>
			/// Found through the name in Add's Register attribute, which registers under the Java
			/// method name add.
			/// </summary>
			static Delegate GetAdd_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_Handler ()
			{
				if (cb_add_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_ == null)
					cb_add_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Add_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_);
				return cb_add_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_;
			}

			/// <summary>
			/// Wraps the incoming handles without ownership, calls the managed Add and returns its
			/// result to Java as a new local reference.
			/// </summary>
			static IntPtr n_Add_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Add (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']/method[@name='add' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.Vector']]"
			[Register ("add", "(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;", "GetAdd_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_Handler")]
			public virtual unsafe global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector Add (global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector p0)
			{
				// Calls Java add with the other vector and wraps the Vector Java returns. A null
				// argument goes over as a null reference, and a null result gives null here.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("add.(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the argument vector alive until Java has finished with its handle.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Cached callback delegate for Java calls into an override of Mult.
			/// </summary>
			static Delegate cb_mult_D;
#pragma warning disable 0169
			/// <summary>
			/// Built once on demand and found through Mult's Register attribute name.
			/// </summary>
			static Delegate GetMult_DHandler ()
			{
				if (cb_mult_D == null)
					cb_mult_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_Mult_D);
				return cb_mult_D;
			}

			/// <summary>
			/// The double argument arrives by value, so only this needs wrapping before the managed
			/// Mult runs.
			/// </summary>
			static IntPtr n_Mult_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Mult (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']/method[@name='mult' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("mult", "(D)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;", "GetMult_DHandler")]
			public virtual unsafe global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector Mult (double p0)
			{
				// Calls Java mult with the factor and wraps the returned Vector with ownership of
				// its reference. The factor is a plain double, so the finally block has nothing to
				// keep alive.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("mult.(D)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;", this, __args);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached callback delegate for Java calls into an override of Scalar.
			/// </summary>
			static Delegate cb_scalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_;
#pragma warning disable 0169
			/// <summary>
			/// Built once on demand and found through Scalar's Register attribute name.
			/// </summary>
			static Delegate GetScalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_Handler ()
			{
				if (cb_scalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_ == null)
					cb_scalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_D) n_Scalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_);
				return cb_scalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_;
			}

			/// <summary>
			/// Wraps both vectors without ownership and returns the managed Scalar result to Java
			/// as a plain double.
			/// </summary>
			static double n_Scalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector> (native_p0, JniHandleOwnership.DoNotTransfer);
				double __ret = __this.Scalar (p0);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']/method[@name='scalar' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Utilities.LiveImagePixelConverter.Vector']]"
			[Register ("scalar", "(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;)D", "GetScalar_Lch_alrinor_sdk_Utilities_LiveImagePixelConverter_Vector_Handler")]
			public virtual unsafe double Scalar (global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.Vector p0)
			{
				// Calls Java scalar with the other vector and returns the double Java computes; no
				// object comes back, so nothing needs wrapping.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod ("scalar.(Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$Vector;)D", this, __args);
					return __rm;
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']/field[@name='_X']"
			[Register ("_X")]
			public double X {
				// Reads the Java field _X of this vector on every access.
				get {
					const string __id = "_X.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _X straight into the Java object.
				set {
					const string __id = "_X.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']/field[@name='_Y']"
			[Register ("_Y")]
			public double Y {
				// Reads the Java field _Y of this vector on every access.
				get {
					const string __id = "_Y.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _Y straight into the Java object.
				set {
					const string __id = "_Y.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.Vector']/field[@name='_Z']"
			[Register ("_Z")]
			public double Z {
				// Reads the Java field _Z of this vector on every access.
				get {
					const string __id = "_Z.D";
					var __v = _members.InstanceFields.GetDoubleValue (__id, this);
					return __v;
				}
				// Writes _Z straight into the Java object.
				set {
					const string __id = "_Z.D";
					try {
						_members.InstanceFields.SetValue (__id, this, value);
					} finally {
					}
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.VerticalAxisFace']"
		[global::Android.Runtime.Register ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace", DoNotGenerateAcw=true)]
		public sealed class VerticalAxisFace : global::Java.Lang.Enum {
			/// <summary>
			/// Member table for the Java enum VerticalAxisFace. The class is sealed and its
			/// constructor internal, so C# code only ever holds wrappers for the constants Java
			/// defines.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace", typeof (VerticalAxisFace));

			/// <summary>
			/// Class handle of the VerticalAxisFace enum class.
			/// </summary>
			internal new static IntPtr class_ref {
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
			/// Only the runtime creates these wrappers, around enum constants that Java returns.
			/// </summary>
			internal VerticalAxisFace (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.VerticalAxisFace']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;", "")]
			public static unsafe new global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace ValueOf (string p0)
			{
				// Creates a Java string from the name, calls the enum's static valueOf, and
				// deletes that string's local reference in finally whatever happens. Java's
				// valueOf throws for a name that matches no constant, and that reaches the caller
				// as a Java exception.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;", __args);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.VerticalAxisFace']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;", "")]
			public static unsafe new global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace[] Values ()
			{
				try {
					// A static call with no arguments; Java builds a fresh array of the constants,
					// which is copied into a managed array of wrappers.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;", null);
					return (global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace));
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.VerticalAxisFace']/field[@name='One']"
			[Register ("One")]
			public static new global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace One {
				// Reads the static Java field One on every access and wraps the constant it holds.
				get {
					const string __id = "One.Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.Utilities']/class[@name='LiveImagePixelConverter.VerticalAxisFace']/field[@name='Two']"
			[Register ("Two")]
			public static new global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace Two {
				// Reads the static Java field Two on every access and wraps the constant it holds.
				get {
					const string __id = "Two.Lch/alrinor/sdk/Utilities/LiveImagePixelConverter$VerticalAxisFace;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Utilities.LiveImagePixelConverter.VerticalAxisFace> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
