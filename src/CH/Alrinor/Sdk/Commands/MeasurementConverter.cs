/*
 * Wraps a Java measurement converter class so .NET code can read its unit fields, call its
 * conversion methods and read three static default units through JNI. Every member goes through
 * the shared static _members table, which finds Java fields and methods by name and signature
 * string: instance members act on this object's Java handle, static ones on the class. Calls also
 * run from Java to .NET: each Register attribute names a handler getter that builds and caches a
 * delegate to an n_ method. That method wraps the raw handles as managed objects, calls the
 * virtual .NET method, and turns the result back into a JNI reference. The Java object must exist
 * and the handle must be set, by either constructor, before any instance member is used.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands {
	/// <summary>
	/// Register ties this type to the Java class name, and DoNotGenerateAcw=true means no Java
	/// callable wrapper is built for it, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/MeasurementConverter", DoNotGenerateAcw=true)]
	public class MeasurementConverter : global::Java.Lang.Object {
		/// <summary>
		/// This is a C# compile-time constant, so callers get the value 0 built into their code and
		/// reading it never crosses JNI, unlike the int field properties below.
		/// </summary>
		[Register ("UNIT_METER_MM")]
		protected const int UnitMeterMm = 0;
		/// <summary>
		/// One lookup table per bound class, keyed by the Java class name; every field, method and
		/// constructor lookup in this class resolves through it, and lookups are cached inside the
		/// table after first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/MeasurementConverter", typeof (MeasurementConverter));
		[Register ("METER2FEET")]
		protected double Meter2feet {
			get {
				// The key is the Java field name plus its JNI type code, D for double; a mismatch
				// with the Java declaration fails at lookup time, not at compile time.
				return _members.InstanceFields.GetDoubleValue ("METER2FEET.D", this);
			}
			set {
				try {
					// Writes straight into the Java object, so the new value is seen at once by
					// Java code that reads the same field.
					_members.InstanceFields.SetValue ("METER2FEET.D", this, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// Raw JNI handle of the Java class, owned by _members; callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		/// <summary>
		/// Returning this class's own table makes the base Java.Lang.Object resolve members against
		/// this Java class rather than a parent's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Together with ThresholdType, this lets the runtime tell whether the live object is
		/// exactly this bound type or a managed subclass. It uses that to choose between a virtual
		/// and a non-virtual Java call, so an override that calls base does not loop back into
		/// itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer says whether this wrapper
		/// takes over the given reference or leaves it to the caller.
		/// </summary>
		protected MeasurementConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/constructor[@name='MeasurementConverter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MeasurementConverter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the runtime activates this peer for a Java object it
			// created, so a second Java object must not be made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			try {
				// Passing the runtime type rather than this class lets a managed subclass have its
				// own Java class instantiated; "()V" selects the no-argument constructor.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The handle is set before the Java constructor runs, so callbacks made during
				// construction find this peer; TransferLocalRef makes the wrapper take over and
				// release the local reference.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object created above; only after this is the
				// Java side fully built.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		[Register ("UNIT_FEET")]
		protected int UnitFeet {
			get {
				// The string must match the Java field name exactly, so a rename on the Java side
				// breaks this at run time.
				return _members.InstanceFields.GetInt32Value ("UNIT_FEET.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_FEET.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_FEET_100TH")]
		protected int UnitFeet100th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_FEET_100TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_FEET_100TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_FEET_10TH")]
		protected int UnitFeet10th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_FEET_10TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_FEET_10TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_FTIN_16TH_APO")]
		protected int UnitFtin16thApo {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_FTIN_16TH_APO.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_FTIN_16TH_APO.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_FTIN_32TH_APO")]
		protected int UnitFtin32thApo {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_FTIN_32TH_APO.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_FTIN_32TH_APO.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_FTIN_4TH_APO")]
		protected int UnitFtin4thApo {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_FTIN_4TH_APO.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_FTIN_4TH_APO.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_FTIN_8TH_APO")]
		protected int UnitFtin8thApo {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_FTIN_8TH_APO.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_FTIN_8TH_APO.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_INCH")]
		protected int UnitInch {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH.I", this, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// The Java name is UNIT_INCH2_100TH, so the property name keeps the 2 next to 100th.
		/// </summary>
		[Register ("UNIT_INCH2_100TH")]
		protected int UnitInch2100th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH2_100TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH2_100TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_INCH_100TH")]
		protected int UnitInch100th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH_100TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH_100TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_INCH_10TH")]
		protected int UnitInch10th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH_10TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH_10TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_INCH_16TH")]
		protected int UnitInch16th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH_16TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH_16TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_INCH_32TH")]
		protected int UnitInch32th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH_32TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH_32TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_INCH_4TH")]
		protected int UnitInch4th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH_4TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH_4TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_INCH_8TH")]
		protected int UnitInch8th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_INCH_8TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_INCH_8TH.I", this, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// A Java instance field like the other units, read and written on each access.
		/// </summary>
		[Register ("UNIT_MANUAL")]
		protected int UnitManual {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_MANUAL.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_MANUAL.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_METER")]
		protected int UnitMeter {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_METER.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_METER.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_METER_10TH")]
		protected int UnitMeter10th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_METER_10TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_METER_10TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_METER_CM")]
		protected int UnitMeterCm {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_METER_CM.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_METER_CM.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_METER_MM_10TH")]
		protected int UnitMeterMm10th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_METER_MM_10TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_METER_MM_10TH.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_MM")]
		protected int UnitMm {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_MM.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_MM.I", this, value);
				} finally {
				}
			}
		}
		[Register ("UNIT_MM_10TH")]
		protected int UnitMm10th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_MM_10TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_MM_10TH.I", this, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// Last of the unit field bindings; each is protected, so only subclasses can reach them.
		/// </summary>
		[Register ("UNIT_YARD_1000TH")]
		protected int UnitYard1000th {
			get {
				return _members.InstanceFields.GetInt32Value ("UNIT_YARD_1000TH.I", this);
			}
			set {
				try {
					_members.InstanceFields.SetValue ("UNIT_YARD_1000TH.I", this, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='convertAngle' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.commands.MeasuredValue']]"
		[global::Android.Runtime.Register ("convertAngle", "(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", "GetConvertAngle_Lch_alrinor_sdk_commands_MeasuredValue_Handler")]
		public virtual unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue ConvertAngle (global::CH.Alrinor.Sdk.Commands.MeasuredValue p0)
		{
			// A null p0 is passed as a null Java reference, and the Java method decides what to do
			// with it.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The key joins the Java method name and its full JNI signature, one MeasuredValue
				// in and one out; a virtual call lets a Java subclass override run.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("convertAngle.(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", this, __args);
				// Wraps the returned Java object, reusing an existing .NET wrapper for it when
				// there is one; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument's wrapper alive until the Java call returns, so its handle
				// cannot be released during the call.
				GC.KeepAlive (p0);
			}
		}
		/// <summary>
		/// Cached delegate for Java to call into .NET; it is built once on first request and then
		/// reused.
		/// </summary>
		static Delegate cb_convertAngle_Lch_alrinor_sdk_commands_MeasuredValue_;
		/// <summary>
		/// The name of this getter is the third Register argument on ConvertAngle; the runtime
		/// calls it when binding the Java native method to .NET.
		/// </summary>
		static Delegate GetConvertAngle_Lch_alrinor_sdk_commands_MeasuredValue_Handler ()
		{
			if (cb_convertAngle_Lch_alrinor_sdk_commands_MeasuredValue_ == null)
				cb_convertAngle_Lch_alrinor_sdk_commands_MeasuredValue_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ConvertAngle_Lch_alrinor_sdk_commands_MeasuredValue_);
			return cb_convertAngle_Lch_alrinor_sdk_commands_MeasuredValue_;
		}
		/// <summary>
		/// Runs when Java calls convertAngle on an object whose .NET class overrides ConvertAngle.
		/// </summary>
		static IntPtr n_ConvertAngle_Lch_alrinor_sdk_commands_MeasuredValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because these handles belong to the Java caller's frame and must not
			// be released here.
			global::CH.Alrinor.Sdk.Commands.MeasurementConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasurementConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches virtually, so a managed override of ConvertAngle gets the call.
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __ret = __this.ConvertAngle (p0);
			// Returns a new local reference for Java to own; a null result gives a zero handle,
			// which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='convertDistance' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.commands.MeasuredValue']]"
		[global::Android.Runtime.Register ("convertDistance", "(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", "GetConvertDistance_Lch_alrinor_sdk_commands_MeasuredValue_Handler")]
		public virtual unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue ConvertDistance (global::CH.Alrinor.Sdk.Commands.MeasuredValue p0)
		{
			// Same call path as ConvertAngle, but aimed at the Java convertDistance method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("convertDistance.(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}
		static Delegate cb_convertDistance_Lch_alrinor_sdk_commands_MeasuredValue_;
		static Delegate GetConvertDistance_Lch_alrinor_sdk_commands_MeasuredValue_Handler ()
		{
			if (cb_convertDistance_Lch_alrinor_sdk_commands_MeasuredValue_ == null)
				cb_convertDistance_Lch_alrinor_sdk_commands_MeasuredValue_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ConvertDistance_Lch_alrinor_sdk_commands_MeasuredValue_);
			return cb_convertDistance_Lch_alrinor_sdk_commands_MeasuredValue_;
		}
		/// <summary>
		/// Java-to-.NET entry for convertDistance, with the same handle rules as the ConvertAngle
		/// entry.
		/// </summary>
		static IntPtr n_ConvertDistance_Lch_alrinor_sdk_commands_MeasuredValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasurementConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasurementConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __ret = __this.ConvertDistance (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='getFractioned' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("getFractioned", "(DI)Ljava/lang/String;", "GetGetFractioned_DIHandler")]
		protected virtual unsafe string GetFractioned (double p0, int p1)
		{
			// Both arguments are primitives passed by value, so no GC.KeepAlive is needed
			// afterwards.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// "(DI)" means a double then an int, so the argument order in __args must stay p0
				// then p1.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getFractioned.(DI)Ljava/lang/String;", this, __args);
				// Copies the Java string into a .NET string and releases the local reference; a
				// null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		static Delegate cb_getFractioned_DI;
		static Delegate GetGetFractioned_DIHandler ()
		{
			if (cb_getFractioned_DI == null)
				cb_getFractioned_DI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPDI_L) n_GetFractioned_DI);
			return cb_getFractioned_DI;
		}
		static IntPtr n_GetFractioned_DI (IntPtr jnienv, IntPtr native__this, double p0, int p1)
		{
			global::CH.Alrinor.Sdk.Commands.MeasurementConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasurementConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the .NET string back into a Java string reference for the caller.
			return JNIEnv.NewString (__this.GetFractioned (p0, p1));
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='setAreaValue' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.commands.MeasuredValue']]"
		[global::Android.Runtime.Register ("setAreaValue", "(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", "GetSetAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_Handler")]
		protected virtual unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue SetAreaValue (global::CH.Alrinor.Sdk.Commands.MeasuredValue p0)
		{
			// Same object-in, object-out pattern as ConvertAngle, bound to the Java setAreaValue
			// method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setAreaValue.(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}
		static Delegate cb_setAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_;
		static Delegate GetSetAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_Handler ()
		{
			if (cb_setAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_ == null)
				cb_setAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_);
			return cb_setAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_;
		}
		static IntPtr n_SetAreaValue_Lch_alrinor_sdk_commands_MeasuredValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasurementConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasurementConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __ret = __this.SetAreaValue (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='setValueAccordingToUnit' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.commands.MeasuredValue']]"
		[global::Android.Runtime.Register ("setValueAccordingToUnit", "(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", "GetSetValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_Handler")]
		protected virtual unsafe global::CH.Alrinor.Sdk.Commands.MeasuredValue SetValueAccordingToUnit (global::CH.Alrinor.Sdk.Commands.MeasuredValue p0)
		{
			// Same pattern again, bound to setValueAccordingToUnit; the result may be a different
			// object from p0.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setValueAccordingToUnit.(Lch/alrinor/sdk/commands/MeasuredValue;)Lch/alrinor/sdk/commands/MeasuredValue;", this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}
		static Delegate cb_setValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_;
		static Delegate GetSetValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_Handler ()
		{
			if (cb_setValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_ == null)
				cb_setValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_);
			return cb_setValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_;
		}
		static IntPtr n_SetValueAccordingToUnit_Lch_alrinor_sdk_commands_MeasuredValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasurementConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasurementConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __ret = __this.SetValueAccordingToUnit (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='setVolumeValue' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.commands.MeasuredValue']]"
		[global::Android.Runtime.Register ("setVolumeValue", "(Lch/alrinor/sdk/commands/MeasuredValue;)V", "GetSetVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_Handler")]
		protected virtual unsafe void SetVolumeValue (global::CH.Alrinor.Sdk.Commands.MeasuredValue p0)
		{
			// Void binding: the Java method returns nothing, so only p0 crosses JNI.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVolumeValue.(Lch/alrinor/sdk/commands/MeasuredValue;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}
		static Delegate cb_setVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_;
		static Delegate GetSetVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_Handler ()
		{
			if (cb_setVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_ == null)
				cb_setVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_);
			return cb_setVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_;
		}
		static void n_SetVolumeValue_Lch_alrinor_sdk_commands_MeasuredValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasurementConverter __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasurementConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Commands.MeasuredValue p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The call's effect happens only through p0 or this object's state, since nothing is
			// returned to Java.
			__this.SetVolumeValue (p0);
		}
		/// <summary>
		/// Static: each read calls the Java static getter, with no instance and no cached result.
		/// </summary>
		public static unsafe short DefaultDirectionAngleUnit {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='getDefaultDirectionAngleUnit' and count(parameter)=0]"
			[Register ("getDefaultDirectionAngleUnit", "()S", "")]
			get {
				try {
					// S is the JNI code for a Java short, returned directly with no handle to
					// release.
					short __ret = _members.StaticMethods.InvokeInt16Method ("getDefaultDirectionAngleUnit.()S", null);
					return __ret;
				} finally {
				}
			}
		}
		/// <summary>
		/// Same static short getter pattern, for the Java method getDefaultWifiAngleUnit.
		/// </summary>
		public static unsafe short DefaultWifiAngleUnit {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='getDefaultWifiAngleUnit' and count(parameter)=0]"
			[Register ("getDefaultWifiAngleUnit", "()S", "")]
			get {
				try {
					short __ret = _members.StaticMethods.InvokeInt16Method ("getDefaultWifiAngleUnit.()S", null);
					return __ret;
				} finally {
				}
			}
		}
		/// <summary>
		/// Same again, for the Java method getDefaultWifiDistanceUnit; a new JNI call runs on every
		/// read.
		/// </summary>
		public static unsafe short DefaultWifiDistanceUnit {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverter']/method[@name='getDefaultWifiDistanceUnit' and count(parameter)=0]"
			[Register ("getDefaultWifiDistanceUnit", "()S", "")]
			get {
				try {
					short __ret = _members.StaticMethods.InvokeInt16Method ("getDefaultWifiDistanceUnit.()S", null);
					return __ret;
				} finally {
				}
			}
		}
	}
}
