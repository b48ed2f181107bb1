/*
 * Wraps a Java firmware-component class so that managed code can construct it, read its fields,
 * call its methods and subclass it. Most members forward to a Java member found by name and JNI
 * signature through the shared static _members table. Forwarding members turn managed arguments
 * into JNI references, invoke the Java method, wrap the result, and free any local references they
 * created. For each overridable member, a Get...Handler connector builds and caches a delegate to
 * an n_ callback. That callback lets a Java call reach a managed override by resolving the managed
 * peer, converting arguments and returning a fresh local reference. Component and ErrorObject skip
 * Java methods and read or write Java instance fields directly.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses {
	/// <summary>
	/// Maps this managed type to the named Java class. DoNotGenerateAcw=true tells the Android
	/// build not to emit a Java wrapper class for it, because the Java class it binds already
	/// exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("ch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponent", DoNotGenerateAcw=true)]
	public class FirmwareComponent : global::Java.Lang.Object {
		/// <summary>
		/// Cached callback delegates, one per overridable Java member. Each stays null until its
		/// connector method first runs, and is then reused for every later registration.
		/// </summary>
		static global::System.Delegate? cb_getBinaries;
		static global::System.Delegate? cb_setBinaries_Ljava_util_List_;
		static global::System.Delegate? cb_getComponentVersions;
		static global::System.Delegate? cb_getCurrentVersion;
		static global::System.Delegate? cb_setCurrentVersion_Ljava_lang_String_;
		static global::System.Delegate? cb_getIdentifier;
		static global::System.Delegate? cb_getLastAvailableComponentVersion;
		static global::System.Delegate? cb_getName;
		static global::System.Delegate? cb_getSerialCommand;
		static global::System.Delegate? cb_getSerialFrom;
		static global::System.Delegate? cb_getSerialRange;
		static global::System.Delegate? cb_getSerialTo;
		static global::System.Delegate? cb_getVersionCommand;
		static global::System.Delegate? cb_getCurrentComponentVersion_Ljava_lang_String_;
		static global::System.Delegate? cb_getNextComponentVersion_Ljava_lang_String_;
		static global::System.Delegate? cb_initComponent;
		static global::System.Delegate? cb_isNumeric_Ljava_lang_String_;
		static global::System.Delegate? cb_validateJsonKey_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Accesses the Java instance field named "component" directly, with no getter or setter
		/// method. No Java code runs on access, and a managed subclass cannot intercept it by
		/// overriding.
		/// </summary>
		[global::Android.Runtime.Register ("component")]
		public global::Org.Json.JSONObject Component {
			get {
				const string __id = "component.Lorg/json/JSONObject;";
				// GetObjectValue yields a local reference. TransferLocalRef hands it to the
				// returned wrapper, which then owns its release. A null Java field gives a null
				// result.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "component.Lorg/json/JSONObject;";
				// Converts the managed wrapper to a new local reference, which is zero for a null
				// value and stores Java null. The finally deletes it even if SetValue throws, so
				// repeated sets do not fill the JNI local reference table.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Same direct field access as Component, but for the "errorObject" field, typed by the
		/// ErrorObject class's JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("errorObject")]
		public global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject ErrorObject {
			get {
				const string __id = "errorObject.Lch/alrinor/sdk/ErrorHandling/ErrorObject;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "errorObject.Lch/alrinor/sdk/ErrorHandling/ErrorObject;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI class reference held by the peer table. It lets other code in the assembly use this
		/// Java class without looking it up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this type's member table, so base-class operations
		/// resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports which Java class and managed type this binding
		/// stands for. The runtime uses these to tell an instance of exactly this type from a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example one returned
		/// from a Java call. The transfer value decides whether the wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected FirmwareComponent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI class plus method and field IDs, keyed by "name.signature" strings such
		/// as "getName.()Ljava/lang/String;". Every Java call and field access here goes through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("ch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponent", typeof (FirmwareComponent));

		/// <summary>
		/// Creates a new Java object with the no-argument Java constructor and binds it to this
		/// managed peer.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FirmwareComponent () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side is creating this object and activating the
			// managed peer. Returning here avoids making a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Passing GetType() means that, for a managed subclass, the Java object is created
				// from that subclass's own Java class, not this one. Java calls can then reach its
				// overrides.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle has to be attached before FinishCreateInstance runs the Java
				// constructor. Any override that the constructor calls back into then finds this
				// peer, not a missing one.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Creates the Java object with the constructor that takes a JSONObject. A null p0 is
		/// passed as a zero handle, which Java sees as null.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lorg/json/JSONObject;)V", "")]
		public unsafe FirmwareComponent (global::Org.Json.JSONObject? p0) : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance ("(Lorg/json/JSONObject;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/json/JSONObject;)V", this, __args);
			} finally {
				// Keeps p0's wrapper reachable until the JNI call has finished, so its handle
				// cannot be released while Java is still reading the raw pointer.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Connector named in the Binaries getter's Register attribute. The runtime calls it when a
		/// managed subclass overrides Binaries, to get the delegate it registers as the Java
		/// method's native implementation.
		/// </summary>
		static Delegate GetGetBinariesHandler ()
		{
			if (cb_getBinaries == null)
				cb_getBinaries = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBinaries);
			return cb_getBinaries;
		}

		/// <summary>
		/// Entry point when Java calls getBinaries on an overriding subclass. It looks up the
		/// managed peer without taking ownership of Java's reference and reads the possibly
		/// overridden Binaries. It then returns the list as a new local reference, which becomes
		/// Java's return value.
		/// </summary>
		static IntPtr n_GetBinaries (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareBinary>.ToLocalJniHandle (__this.Binaries);
		}

		static Delegate GetSetBinaries_Ljava_util_List_Handler ()
		{
			if (cb_setBinaries_Ljava_util_List_ == null)
				cb_setBinaries_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBinaries_Ljava_util_List_);
			return cb_setBinaries_Ljava_util_List_;
		}

		static void n_SetBinaries_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer leaves the argument reference owned by the Java caller. The managed
			// list only wraps it for the setter call.
			global::System.Collections.Generic.IList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareBinary>? p0 = global::Android.Runtime.JavaList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareBinary>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Binaries = p0;
		}

		/// <summary>
		/// Java List of FirmwareBinary objects, seen as a managed IList. A Java null becomes a
		/// managed null.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareBinary>? Binaries {
			[global::Android.Runtime.Register ("getBinaries", "()Ljava/util/List;", "GetGetBinariesHandler")]
			get {
				const string __id = "getBinaries.()Ljava/util/List;";

				try {
					// When this instance is a managed subclass, the call is made non-virtually on
					// this Java class. A base call from an override then reaches the Java
					// implementation and does not re-enter the override.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareBinary>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setBinaries", "(Ljava/util/List;)V", "GetSetBinaries_Ljava_util_List_Handler")]
			set {
				const string __id = "setBinaries.(Ljava/util/List;)V";

				// Turns the managed list into a local Java list reference. The finally deletes
				// that reference after the call and keeps value alive until the call returns.
				var native_value = global::Android.Runtime.JavaList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareBinary>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Connector for ComponentVersions. Only the getter is bound, so Java can reach an override
		/// for reading only.
		/// </summary>
		static Delegate GetGetComponentVersionsHandler ()
		{
			if (cb_getComponentVersions == null)
				cb_getComponentVersions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetComponentVersions);
			return cb_getComponentVersions;
		}

		static IntPtr n_GetComponentVersions (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion>.ToLocalJniHandle (__this.ComponentVersions);
		}

		/// <summary>
		/// Read-only list of FirmwareComponentVersion wrappers. Ownership of the local reference
		/// returned by Java passes to the list wrapper.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion>? ComponentVersions {
			[global::Android.Runtime.Register ("getComponentVersions", "()Ljava/util/List;", "GetGetComponentVersionsHandler")]
			get {
				const string __id = "getComponentVersions.()Ljava/util/List;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetCurrentVersionHandler ()
		{
			if (cb_getCurrentVersion == null)
				cb_getCurrentVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentVersion);
			return cb_getCurrentVersion;
		}

		/// <summary>
		/// Java-side getter callback. JNIEnv.NewString turns a null managed string into a zero
		/// handle, so an override returning null gives Java a null String.
		/// </summary>
		static IntPtr n_GetCurrentVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CurrentVersion);
		}

		static Delegate GetSetCurrentVersion_Ljava_lang_String_Handler ()
		{
			if (cb_setCurrentVersion_Ljava_lang_String_ == null)
				cb_setCurrentVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCurrentVersion_Ljava_lang_String_);
			return cb_setCurrentVersion_Ljava_lang_String_;
		}

		static void n_SetCurrentVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java String argument into a managed string without releasing Java's
			// reference. A Java null becomes null.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CurrentVersion = p0;
		}

		/// <summary>
		/// Read-write version string. The getter takes ownership of the returned local reference
		/// and frees it after converting it to a managed string.
		/// </summary>
		public unsafe virtual string? CurrentVersion {
			[global::Android.Runtime.Register ("getCurrentVersion", "()Ljava/lang/String;", "GetGetCurrentVersionHandler")]
			get {
				const string __id = "getCurrentVersion.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setCurrentVersion", "(Ljava/lang/String;)V", "GetSetCurrentVersion_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCurrentVersion.(Ljava/lang/String;)V";

				// Makes a Java String for value, or a zero handle for null. The finally deletes it
				// so each set leaves no local reference behind.
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate GetGetIdentifierHandler ()
		{
			if (cb_getIdentifier == null)
				cb_getIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIdentifier);
			return cb_getIdentifier;
		}

		/// <summary>
		/// Callback for an overridden Identifier. The managed result is returned to Java as a new
		/// String reference.
		/// </summary>
		static IntPtr n_GetIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Identifier);
		}

		/// <summary>
		/// Read-only string from Java getIdentifier. Name, SerialCommand, SerialFrom, SerialTo and
		/// VersionCommand below follow the same marshalling.
		/// </summary>
		public unsafe virtual string? Identifier {
			[global::Android.Runtime.Register ("getIdentifier", "()Ljava/lang/String;", "GetGetIdentifierHandler")]
			get {
				const string __id = "getIdentifier.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetLastAvailableComponentVersionHandler ()
		{
			if (cb_getLastAvailableComponentVersion == null)
				cb_getLastAvailableComponentVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLastAvailableComponentVersion);
			return cb_getLastAvailableComponentVersion;
		}

		/// <summary>
		/// Object results go back to Java through JNIEnv.ToLocalJniHandle, which gives a new local
		/// reference to the wrapped Java object, or zero for null.
		/// </summary>
		static IntPtr n_GetLastAvailableComponentVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.LastAvailableComponentVersion);
		}

		/// <summary>
		/// Wraps the FirmwareComponentVersion that Java getLastAvailableComponentVersion returns.
		/// The wrapper takes over the returned local reference.
		/// </summary>
		public unsafe virtual global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion? LastAvailableComponentVersion {
			[global::Android.Runtime.Register ("getLastAvailableComponentVersion", "()Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;", "GetGetLastAvailableComponentVersionHandler")]
			get {
				const string __id = "getLastAvailableComponentVersion.()Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Name);
		}

		/// <summary>
		/// Read-only string from Java getName, marshalled as for Identifier.
		/// </summary>
		public unsafe virtual string? Name {
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				const string __id = "getName.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetSerialCommandHandler ()
		{
			if (cb_getSerialCommand == null)
				cb_getSerialCommand = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialCommand);
			return cb_getSerialCommand;
		}

		static IntPtr n_GetSerialCommand (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SerialCommand);
		}

		/// <summary>
		/// Read-only string from Java getSerialCommand, marshalled as for Identifier.
		/// </summary>
		public unsafe virtual string? SerialCommand {
			[global::Android.Runtime.Register ("getSerialCommand", "()Ljava/lang/String;", "GetGetSerialCommandHandler")]
			get {
				const string __id = "getSerialCommand.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetSerialFromHandler ()
		{
			if (cb_getSerialFrom == null)
				cb_getSerialFrom = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialFrom);
			return cb_getSerialFrom;
		}

		static IntPtr n_GetSerialFrom (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SerialFrom);
		}

		/// <summary>
		/// Read-only string from Java getSerialFrom, marshalled as for Identifier.
		/// </summary>
		public unsafe virtual string? SerialFrom {
			[global::Android.Runtime.Register ("getSerialFrom", "()Ljava/lang/String;", "GetGetSerialFromHandler")]
			get {
				const string __id = "getSerialFrom.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetSerialRangeHandler ()
		{
			if (cb_getSerialRange == null)
				cb_getSerialRange = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialRange);
			return cb_getSerialRange;
		}

		static IntPtr n_GetSerialRange (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SerialRange);
		}

		/// <summary>
		/// Unlike the string serial properties, this one returns a SerialRange wrapper around the
		/// Java object, or null when Java returns null.
		/// </summary>
		public unsafe virtual global::CH.Alrinor.Sdk.Update.FirmwareUpdate.SerialRange? SerialRange {
			[global::Android.Runtime.Register ("getSerialRange", "()Lch/alrinor/sdk/update/FirmwareUpdate/SerialRange;", "GetGetSerialRangeHandler")]
			get {
				const string __id = "getSerialRange.()Lch/alrinor/sdk/update/FirmwareUpdate/SerialRange;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.SerialRange> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetSerialToHandler ()
		{
			if (cb_getSerialTo == null)
				cb_getSerialTo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialTo);
			return cb_getSerialTo;
		}

		static IntPtr n_GetSerialTo (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SerialTo);
		}

		/// <summary>
		/// Read-only string from Java getSerialTo, marshalled as for Identifier.
		/// </summary>
		public unsafe virtual string? SerialTo {
			[global::Android.Runtime.Register ("getSerialTo", "()Ljava/lang/String;", "GetGetSerialToHandler")]
			get {
				const string __id = "getSerialTo.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetVersionCommandHandler ()
		{
			if (cb_getVersionCommand == null)
				cb_getVersionCommand = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVersionCommand);
			return cb_getVersionCommand;
		}

		static IntPtr n_GetVersionCommand (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.VersionCommand);
		}

		/// <summary>
		/// Read-only string from Java getVersionCommand, marshalled as for Identifier.
		/// </summary>
		public unsafe virtual string? VersionCommand {
			[global::Android.Runtime.Register ("getVersionCommand", "()Ljava/lang/String;", "GetGetVersionCommandHandler")]
			get {
				const string __id = "getVersionCommand.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetCurrentComponentVersion_Ljava_lang_String_Handler ()
		{
			if (cb_getCurrentComponentVersion_Ljava_lang_String_ == null)
				cb_getCurrentComponentVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetCurrentComponentVersion_Ljava_lang_String_);
			return cb_getCurrentComponentVersion_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for getCurrentComponentVersion. It converts the Java String
		/// argument, calls the possibly overridden managed method and returns the result as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetCurrentComponentVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetCurrentComponentVersion (p0));
			return __ret;
		}

		[global::Android.Runtime.Register ("getCurrentComponentVersion", "(Ljava/lang/String;)Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;", "GetGetCurrentComponentVersion_Ljava_lang_String_Handler")]
		public unsafe virtual global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion? GetCurrentComponentVersion (string? p0)
		{
			const string __id = "getCurrentComponentVersion.(Ljava/lang/String;)Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;";

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The argument string is a local reference created for this one call. It is
				// deleted here whether the Java call returns or throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGetNextComponentVersion_Ljava_lang_String_Handler ()
		{
			if (cb_getNextComponentVersion_Ljava_lang_String_ == null)
				cb_getNextComponentVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetNextComponentVersion_Ljava_lang_String_);
			return cb_getNextComponentVersion_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for getNextComponentVersion. It marshals in the same way as the
		/// getCurrentComponentVersion callback.
		/// </summary>
		static IntPtr n_GetNextComponentVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetNextComponentVersion (p0));
			return __ret;
		}

		[global::Android.Runtime.Register ("getNextComponentVersion", "(Ljava/lang/String;)Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;", "GetGetNextComponentVersion_Ljava_lang_String_Handler")]
		public unsafe virtual global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion? GetNextComponentVersion (string? p0)
		{
			const string __id = "getNextComponentVersion.(Ljava/lang/String;)Lch/alrinor/sdk/update/FirmwareUpdate/DataClasses/FirmwareComponentVersion;";

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponentVersion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the argument string's local reference after the call, including when
				// the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetInitComponentHandler ()
		{
			if (cb_initComponent == null)
				cb_initComponent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_InitComponent);
			return cb_initComponent;
		}

		/// <summary>
		/// Callback for an overridden InitComponent. The managed bool result is handed straight
		/// back to Java as its boolean return value.
		/// </summary>
		static bool n_InitComponent (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.InitComponent ();
			return __ret;
		}

		[global::Android.Runtime.Register ("initComponent", "()Z", "GetInitComponentHandler")]
		public unsafe virtual bool InitComponent ()
		{
			const string __id = "initComponent.()Z";

			try {
				// A null argument pointer is passed because the ()Z signature has no parameters.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate GetIsNumeric_Ljava_lang_String_Handler ()
		{
			if (cb_isNumeric_Ljava_lang_String_ == null)
				cb_isNumeric_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsNumeric_Ljava_lang_String_);
			return cb_isNumeric_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for an overridden IsNumeric. It turns the Java String into a managed string,
		/// with null staying null, before calling the override.
		/// </summary>
		static bool n_IsNumeric_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsNumeric (p0);
			return __ret;
		}

		[global::Android.Runtime.Register ("isNumeric", "(Ljava/lang/String;)Z", "GetIsNumeric_Ljava_lang_String_Handler")]
		public unsafe virtual bool IsNumeric (string? p0)
		{
			const string __id = "isNumeric.(Ljava/lang/String;)Z";

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the temporary Java String made for p0, so each call leaves no local
				// reference behind.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetValidateJsonKey_Ljava_lang_String_Handler ()
		{
			if (cb_validateJsonKey_Ljava_lang_String_ == null)
				cb_validateJsonKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ValidateJsonKey_Ljava_lang_String_);
			return cb_validateJsonKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for an overridden ValidateJsonKey. It marshals the argument and the result in
		/// the same way as the IsNumeric callback.
		/// </summary>
		static bool n_ValidateJsonKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Update.FirmwareUpdate.DataClasses.FirmwareComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ValidateJsonKey (p0);
			return __ret;
		}

		[global::Android.Runtime.Register ("validateJsonKey", "(Ljava/lang/String;)Z", "GetValidateJsonKey_Ljava_lang_String_Handler")]
		public unsafe virtual bool ValidateJsonKey (string? p0)
		{
			const string __id = "validateJsonKey.(Ljava/lang/String;)Z";

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deletes the argument's local reference whether the Java call returns normally or
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
