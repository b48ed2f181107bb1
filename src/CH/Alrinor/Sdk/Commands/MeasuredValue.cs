/*
 * Wraps a Java MeasuredValue object so C# code can create it, read and change its values, and call
 * its conversions through JNI. Each accessor builds a "name.signature" key, looks it up in the
 * shared static _members table and invokes that member on the Java instance, so all data and logic
 * stay on the Java side. The static n_ methods run the other way: Java calls them, they find the
 * managed peer and call its virtual member, which lets a C# subclass override what Java sees.
 * Strings and object handles passed to Java are created as local references before each call and
 * released in finally blocks.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/MeasuredValue", DoNotGenerateAcw=true)]
	public class MeasuredValue : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/field[@name='measurementConverter']"
		[Register ("measurementConverter")]
		protected MeasurementConverter MeasurementConverter {
			// Reads the Java field directly rather than through a getter, keyed by its name and
			// JNI type signature. GetObject with TransferLocalRef takes over the returned local
			// reference, and a null field gives a zero handle, so the property yields null.
			get {
				const string __id = "measurementConverter.Lch/alrinor/sdk/commands/MeasurementConverter;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasurementConverter> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "measurementConverter.Lch/alrinor/sdk/commands/MeasurementConverter;";
				// ToLocalJniHandle makes a local reference to value's Java object, or a zero
				// handle for null, which stores null in the field. It is deleted in finally
				// because JNI local references are a limited resource and repeated sets would
				// otherwise accumulate them.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JniObjectReference __v = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __v);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Returns the JNI class handle held by this type's member table.
		/// </summary>
		internal static IntPtr class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

		/// <summary>
		/// Base plumbing reads this table to resolve methods and fields, so each binding type must
		/// return its own table here.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks MeasuredValue as the level where managed dispatch
		/// meets the Java class; the runtime compares an instance's actual type against it when
		/// choosing between virtual and nonvirtual Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the JNI reference it is handed or leaves it with the caller.
		/// </summary>
		protected MeasuredValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One table per binding type, shared by all instances: it holds the Java class and caches
		/// method and field IDs after the first lookup of each key. A subclass declares its own
		/// table so its constructors target its own Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/MeasuredValue", typeof (MeasuredValue));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/constructor[@name='MeasuredValue' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MeasuredValue ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this instance, so the
			// constructor returns without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed instead of typeof(MeasuredValue), so a C# subclass gets an
				// instance of its own Java class and Java's virtual calls can reach its overrides.
				// SetHandle runs between the two steps, binding this wrapper and replacing the
				// local reference with a lasting one before creation finishes.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/constructor[@name='MeasuredValue' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register (".ctor", "(D)V", "")]
		public unsafe MeasuredValue (double p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Arguments live on the stack only for this call; their order and types must match
				// the "(D)V" signature, here a single Java double.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(D)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(D)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/constructor[@name='MeasuredValue' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='short']]"
		[Register (".ctor", "(DS)V", "")]
		public unsafe MeasuredValue (double p0, short p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots for "(DS)V": index 0 holds the double and index 1 the C# short, passed
				// as a 16-bit Java short. Swapping them would pass the values to the wrong
				// parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// The same signature string goes to both creation steps, so both resolve the same
				// Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(DS)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DS)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/constructor[@name='MeasuredValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MeasuredValue (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// NewString copies p0 into a new Java string held as a local reference, or yields a
			// zero handle for null, which Java receives as null. It is created before the try so
			// the finally only deletes a reference that exists.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
					// Released after the call; if the Java object keeps the string, it holds its
					// own reference, so only this local one is dropped.
					JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// Caches the delegate for the Java-to-managed path of getConvertedValue. The runtime finds
		/// the handler method through the name given as the third Register argument, so renaming
		/// either one breaks the link. Warning 0169 is silenced because only that lookup uses these
		/// members.
		/// </summary>
		static Delegate cb_getConvertedValue;
#pragma warning disable 0169
		static Delegate GetGetConvertedValueHandler ()
		{
			// Built on first request and reused afterwards. CreateDelegate wraps
			// n_GetConvertedValue so that a managed exception is passed to Java as a Java
			// exception instead of crossing the JNI boundary unhandled.
			if (cb_getConvertedValue == null)
				cb_getConvertedValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetConvertedValue);
			return cb_getConvertedValue;
		}

		/// <summary>
		/// Java calls this with its own this reference. GetObject finds the managed peer without
		/// taking ownership, because JNI owns incoming arguments, and reading the virtual property
		/// lets a subclass override supply the value.
		/// </summary>
		static double n_GetConvertedValue (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ConvertedValue;
		}
#pragma warning restore 0169

		static Delegate cb_setConvertedValue_D;
#pragma warning disable 0169
		static Delegate GetSetConvertedValue_DHandler ()
		{
			if (cb_setConvertedValue_D == null)
				cb_setConvertedValue_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetConvertedValue_D);
			return cb_setConvertedValue_D;
		}

		/// <summary>
		/// Same route for the setter: the double arrives as p0 and goes through the virtual setter,
		/// so an override sees every value Java writes.
		/// </summary>
		static void n_SetConvertedValue_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ConvertedValue = p0;
		}
#pragma warning restore 0169

		public virtual unsafe double ConvertedValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='getConvertedValue' and count(parameter)=0]"
			[Register ("getConvertedValue", "()D", "GetGetConvertedValueHandler")]
			get {
				// The key joins the Java method name with its JNI signature. A mismatch with the
				// Java class shows up only when the call runs, as a missing-method error.
				const string __id = "getConvertedValue.()D";
				try {
					// When the instance is exactly this binding type, the Java method is called
					// virtually. For a managed subclass the table calls it nonvirtually, so an
					// override that calls base does not loop back into itself through Java.
					var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='setConvertedValue' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setConvertedValue", "(D)V", "GetSetConvertedValue_DHandler")]
			set {
				// The value is passed as a Java double and nothing is kept on the managed side, so
				// a later get reads the value back from the Java object.
				const string __id = "setConvertedValue.(D)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getConvertedValueStr, built on first request in the
		/// same way as the double handlers.
		/// </summary>
		static Delegate cb_getConvertedValueStr;
#pragma warning disable 0169
		static Delegate GetGetConvertedValueStrHandler ()
		{
			if (cb_getConvertedValueStr == null)
				cb_getConvertedValueStr = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConvertedValueStr);
			return cb_getConvertedValueStr;
		}

		static IntPtr n_GetConvertedValueStr (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString gives Java a new local reference as the return value, which JNI releases
			// when the native call returns. A null property becomes a null Java string.
			return JNIEnv.NewString (__this.ConvertedValueStr);
		}
#pragma warning restore 0169

		static Delegate cb_setConvertedValueStr_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetConvertedValueStr_Ljava_lang_String_Handler ()
		{
			if (cb_setConvertedValueStr_Ljava_lang_String_ == null)
				cb_setConvertedValueStr_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConvertedValueStr_Ljava_lang_String_);
			return cb_setConvertedValueStr_Ljava_lang_String_;
		}

		static void n_SetConvertedValueStr_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer copies the Java text into a managed string and leaves
			// the incoming reference to JNI, which owns it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConvertedValueStr = p0;
		}
#pragma warning restore 0169

		public virtual unsafe string ConvertedValueStr {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='getConvertedValueStr' and count(parameter)=0]"
			[Register ("getConvertedValueStr", "()Ljava/lang/String;", "GetGetConvertedValueStrHandler")]
			get {
				const string __id = "getConvertedValueStr.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString with TransferLocalRef copies the result and deletes the returned
					// local reference; a null Java string gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='setConvertedValueStr' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setConvertedValueStr", "(Ljava/lang/String;)V", "GetSetConvertedValueStr_Ljava_lang_String_Handler")]
			set {
				const string __id = "setConvertedValueStr.(Ljava/lang/String;)V";
				// Uses the same create-then-delete pattern as the string constructor. A null value
				// reaches Java as null, and the local reference is released even if the call
				// throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getConvertedValueStrNoUnit.
		/// </summary>
		static Delegate cb_getConvertedValueStrNoUnit;
#pragma warning disable 0169
		static Delegate GetGetConvertedValueStrNoUnitHandler ()
		{
			if (cb_getConvertedValueStrNoUnit == null)
				cb_getConvertedValueStrNoUnit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConvertedValueStrNoUnit);
			return cb_getConvertedValueStrNoUnit;
		}

		static IntPtr n_GetConvertedValueStrNoUnit (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConvertedValueStrNoUnit);
		}
#pragma warning restore 0169

		static Delegate cb_setConvertedValueStrNoUnit_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetConvertedValueStrNoUnit_Ljava_lang_String_Handler ()
		{
			if (cb_setConvertedValueStrNoUnit_Ljava_lang_String_ == null)
				cb_setConvertedValueStrNoUnit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConvertedValueStrNoUnit_Ljava_lang_String_);
			return cb_setConvertedValueStrNoUnit_Ljava_lang_String_;
		}

		static void n_SetConvertedValueStrNoUnit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConvertedValueStrNoUnit = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Uses the same string plumbing as ConvertedValueStr but a different Java method. Any link
		/// between the two texts is kept by Java, not here.
		/// </summary>
		public virtual unsafe string ConvertedValueStrNoUnit {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='getConvertedValueStrNoUnit' and count(parameter)=0]"
			[Register ("getConvertedValueStrNoUnit", "()Ljava/lang/String;", "GetGetConvertedValueStrNoUnitHandler")]
			get {
				const string __id = "getConvertedValueStrNoUnit.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='setConvertedValueStrNoUnit' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setConvertedValueStrNoUnit", "(Ljava/lang/String;)V", "GetSetConvertedValueStrNoUnit_Ljava_lang_String_Handler")]
			set {
				const string __id = "setConvertedValueStrNoUnit.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getOriginalValue.
		/// </summary>
		static Delegate cb_getOriginalValue;
#pragma warning disable 0169
		static Delegate GetGetOriginalValueHandler ()
		{
			if (cb_getOriginalValue == null)
				cb_getOriginalValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetOriginalValue);
			return cb_getOriginalValue;
		}

		static double n_GetOriginalValue (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OriginalValue;
		}
#pragma warning restore 0169

		static Delegate cb_setOriginalValue_D;
#pragma warning disable 0169
		static Delegate GetSetOriginalValue_DHandler ()
		{
			if (cb_setOriginalValue_D == null)
				cb_setOriginalValue_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetOriginalValue_D);
			return cb_setOriginalValue_D;
		}

		static void n_SetOriginalValue_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OriginalValue = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Like ConvertedValue, this is a plain pair of Java calls. The managed wrapper does no
		/// conversion between OriginalValue and ConvertedValue.
		/// </summary>
		public virtual unsafe double OriginalValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='getOriginalValue' and count(parameter)=0]"
			[Register ("getOriginalValue", "()D", "GetGetOriginalValueHandler")]
			get {
				const string __id = "getOriginalValue.()D";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='setOriginalValue' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setOriginalValue", "(D)V", "GetSetOriginalValue_DHandler")]
			set {
				const string __id = "setOriginalValue.(D)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getUnit; its delegate type returns int to match "()I".
		/// </summary>
		static Delegate cb_getUnit;
#pragma warning disable 0169
		static Delegate GetGetUnitHandler ()
		{
			if (cb_getUnit == null)
				cb_getUnit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetUnit);
			return cb_getUnit;
		}

		static int n_GetUnit (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Unit;
		}
#pragma warning restore 0169

		static Delegate cb_setUnit_I;
#pragma warning disable 0169
		static Delegate GetSetUnit_IHandler ()
		{
			if (cb_setUnit_I == null)
				cb_setUnit_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetUnit_I);
			return cb_setUnit_I;
		}

		static void n_SetUnit_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Unit = p0;
		}
#pragma warning restore 0169

		public virtual unsafe int Unit {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='getUnit' and count(parameter)=0]"
			[Register ("getUnit", "()I", "GetGetUnitHandler")]
			get {
				const string __id = "getUnit.()I";
				try {
					// The Java int maps directly to a C# int. Unit codes are whatever values Java
					// stores, and this side does not check them.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='setUnit' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setUnit", "(I)V", "GetSetUnit_IHandler")]
			set {
				const string __id = "setUnit.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getUnitStr.
		/// </summary>
		static Delegate cb_getUnitStr;
#pragma warning disable 0169
		static Delegate GetGetUnitStrHandler ()
		{
			if (cb_getUnitStr == null)
				cb_getUnitStr = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUnitStr);
			return cb_getUnitStr;
		}

		static IntPtr n_GetUnitStr (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.UnitStr);
		}
#pragma warning restore 0169

		static Delegate cb_setUnitStr_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetUnitStr_Ljava_lang_String_Handler ()
		{
			if (cb_setUnitStr_Ljava_lang_String_ == null)
				cb_setUnitStr_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUnitStr_Ljava_lang_String_);
			return cb_setUnitStr_Ljava_lang_String_;
		}

		static void n_SetUnitStr_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UnitStr = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Uses the same string plumbing as the other text properties; UnitStr and Unit are
		/// separate Java calls, and nothing here keeps them in step.
		/// </summary>
		public virtual unsafe string UnitStr {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='getUnitStr' and count(parameter)=0]"
			[Register ("getUnitStr", "()Ljava/lang/String;", "GetGetUnitStrHandler")]
			get {
				const string __id = "getUnitStr.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='setUnitStr' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setUnitStr", "(Ljava/lang/String;)V", "GetSetUnitStr_Ljava_lang_String_Handler")]
			set {
				const string __id = "setUnitStr.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to convertAngle, so a subclass override answers when Java
		/// invokes it.
		/// </summary>
		static Delegate cb_convertAngle;
#pragma warning disable 0169
		static Delegate GetConvertAngleHandler ()
		{
			if (cb_convertAngle == null)
				cb_convertAngle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_ConvertAngle);
			return cb_convertAngle;
		}

		static double n_ConvertAngle (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ConvertAngle ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='convertAngle' and count(parameter)=0]"
		[Register ("convertAngle", "()D", "GetConvertAngleHandler")]
		public virtual unsafe double ConvertAngle ()
		{
			const string __id = "convertAngle.()D";
			try {
				// The whole computation runs in Java; this method only forwards the call and
				// returns the double it gets back.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to convertDistance.
		/// </summary>
		static Delegate cb_convertDistance;
#pragma warning disable 0169
		static Delegate GetConvertDistanceHandler ()
		{
			if (cb_convertDistance == null)
				cb_convertDistance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_ConvertDistance);
			return cb_convertDistance;
		}

		static double n_ConvertDistance (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ConvertDistance ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='convertDistance' and count(parameter)=0]"
		[Register ("convertDistance", "()D", "GetConvertDistanceHandler")]
		public virtual unsafe double ConvertDistance ()
		{
			const string __id = "convertDistance.()D";
			try {
				// As with ConvertAngle, no arguments are passed and the "()D" result comes
				// straight from the Java method.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to setMeasurementConverter; its Action type carries only
		/// the environment and the this reference, because the method takes no arguments.
		/// </summary>
		static Delegate cb_setMeasurementConverter;
#pragma warning disable 0169
		static Delegate GetSetMeasurementConverterHandler ()
		{
			if (cb_setMeasurementConverter == null)
				cb_setMeasurementConverter = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetMeasurementConverter);
			return cb_setMeasurementConverter;
		}

		static void n_SetMeasurementConverter (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.MeasuredValue __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.MeasuredValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Routes the call through the protected virtual method, so a C# override runs when
			// Java invokes setMeasurementConverter.
			__this.SetMeasurementConverter ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValue']/method[@name='setMeasurementConverter' and count(parameter)=0]"
		[Register ("setMeasurementConverter", "()V", "GetSetMeasurementConverterHandler")]
		protected virtual unsafe void SetMeasurementConverter ()
		{
			// Protected and virtual, so subclasses may call or override it. Which converter the
			// Java side chooses is not decided in this wrapper.
			const string __id = "setMeasurementConverter.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
