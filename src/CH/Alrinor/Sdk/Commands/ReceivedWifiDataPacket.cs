/*
 * Wraps a Java packet object so managed code can read each of its fields through a property or a
 * parameterless method, and lets Java call back into managed overrides of those same members.
 * Every getter forwards to the matching Java method through the shared _members table, naming it
 * by JNI name and signature, and converts the result: primitives pass through unchanged, while
 * strings become managed strings and their Java local reference is released. For calls from Java,
 * each member's Register attribute names a static handler that builds a delegate over an n_ method
 * on first request; that method finds the managed peer for the Java object and returns the managed
 * member's value. SetLiveImagePacket is the only member that sends data in, copying a byte array
 * into a Java array before the call and back out after it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/ReceivedWifiDataPacket", DoNotGenerateAcw=true)]
	public class ReceivedWifiDataPacket : global::CH.Alrinor.Sdk.Commands.ReceivedDataPacket {

		/// <summary>
		/// One table per class, keyed by the Java class name, caches the method IDs looked up from
		/// encoded names such as "getDistance.()F"; new hides the base packet class's table so
		/// every lookup here resolves against this Java class and not its parent.
		/// </summary>
		static readonly new JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/ReceivedWifiDataPacket", typeof (ReceivedWifiDataPacket));

		/// <summary>
		/// Static, so the raw JNI class handle is available without an instance; it is read from
		/// the same member table rather than looked up separately.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands this class's table to the runtime through the virtual property it queries on any
		/// peer, so an instance typed as this class is resolved against this Java class and not the
		/// base packet's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType below, tells the runtime which Java class and managed type this
		/// binding stands for when it decides how to dispatch calls on an instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass, taken from the same member table so the two
		/// cannot disagree.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle instead of creating a new Java object; transfer
		/// says whether this peer takes over the reference passed in, and the base constructor does
		/// all the work.
		/// </summary>
		protected ReceivedWifiDataPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getBat_s; it stays null until the runtime
		/// first asks for the handler.
		/// </summary>
		static Delegate cb_getBat_s;
#pragma warning disable 0169
		/// <summary>
		/// Reached only by name through the third argument of the Register attribute on Bat_s,
		/// which is why the unused-member warning is switched off around it; builds the delegate on
		/// the first request and returns the same instance afterwards.
		/// </summary>
		static Delegate GetGetBat_sHandler ()
		{
			if (cb_getBat_s == null)
				cb_getBat_s = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBat_s);
			return cb_getBat_s;
		}

		/// <summary>
		/// Runs when Java invokes getBat_s on an object whose managed type overrides Bat_s; the
		/// peer is looked up with DoNotTransfer because Java still owns the reference, and the int
		/// goes back unchanged.
		/// </summary>
		static int n_GetBat_s (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Bat_s;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual so a managed subclass can override it; the Register attribute links that
		/// override back to the Java method so Java callers reach it too.
		/// </summary>
		public virtual unsafe int Bat_s {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getBat_s' and count(parameter)=0]"
			[Register ("getBat_s", "()I", "GetGetBat_sHandler")]
			get {
				// A zero-length stackalloc yields a valid pointer with no slots, matching the
				// empty parameter list in the signature.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// The encoded name is method name, a dot, then the JNI signature; "()I" means no
				// parameters and a Java int result, so the Int32 helper is used and its value
				// returned as is.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getBat_s.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Holds the callback delegate for getBat_v once built; shared by all instances because it
		/// is static.
		/// </summary>
		static Delegate cb_getBat_v;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Bat_v; the null check makes later requests
		/// reuse the first delegate instead of wrapping n_GetBat_v again.
		/// </summary>
		static Delegate GetGetBat_vHandler ()
		{
			if (cb_getBat_v == null)
				cb_getBat_v = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetBat_v);
			return cb_getBat_v;
		}

		/// <summary>
		/// Entry point from Java for getBat_v: it maps native__this to its managed wrapper, then
		/// reads Bat_v, so a managed override decides the float Java receives.
		/// </summary>
		static float n_GetBat_v (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Bat_v;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads a Java float from the packet; nothing is cached on the managed side, so each read
		/// crosses into Java again.
		/// </summary>
		public virtual unsafe float Bat_v {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getBat_v' and count(parameter)=0]"
			[Register ("getBat_v", "()F", "GetGetBat_vHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// "()F" is a Java float with no arguments, hence InvokeVirtualSingleMethod, whose
				// C# float is returned without conversion.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getBat_v.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getBle_temp callbacks, filled lazily by the handler below.
		/// </summary>
		static Delegate cb_getBle_temp;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Func over n_GetBle_temp only when the field is still null, so the wrapper is
		/// built once per process in the normal case.
		/// </summary>
		static Delegate GetGetBle_tempHandler ()
		{
			if (cb_getBle_temp == null)
				cb_getBle_temp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetBle_temp);
			return cb_getBle_temp;
		}

		/// <summary>
		/// Java-side call path for getBle_temp; the lookup does not take ownership of native__this,
		/// and the result is whatever Ble_temp returns on the managed peer.
		/// </summary>
		static float n_GetBle_temp (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Ble_temp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float getter for Ble_temp; the value comes straight from the Java object each time it is
		/// read.
		/// </summary>
		public virtual unsafe float Ble_temp {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getBle_temp' and count(parameter)=0]"
			[Register ("getBle_temp", "()F", "GetGetBle_tempHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Same float dispatch as the other "()F" getters; a wrong signature string here
				// would make the method lookup in Java fail at call time.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getBle_temp.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getDeviceType, null until the handler runs.
		/// </summary>
		static Delegate cb_getDeviceType;
#pragma warning disable 0169
		/// <summary>
		/// Returns the shared delegate, building it from n_GetDeviceType on the first call.
		/// </summary>
		static Delegate GetGetDeviceTypeHandler ()
		{
			if (cb_getDeviceType == null)
				cb_getDeviceType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDeviceType);
			return cb_getDeviceType;
		}

		/// <summary>
		/// Invoked from Java; converts the raw this pointer to the managed peer and returns
		/// DeviceType as a plain int.
		/// </summary>
		static int n_GetDeviceType (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DeviceType;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from the Java packet; any range limits belong to the Java side, since the value
		/// is passed through untouched.
		/// </summary>
		public virtual unsafe int DeviceType {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getDeviceType' and count(parameter)=0]"
			[Register ("getDeviceType", "()I", "GetGetDeviceTypeHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// "()I" selects the Int32 invoke path; the result is the Java int bit for bit.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getDeviceType.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Static slot for the getDistance callback delegate.
		/// </summary>
		static Delegate cb_getDistance;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_GetDistance; the cast to Func with three IntPtr-free type arguments fixes
		/// the native shape as (env, this) returning float.
		/// </summary>
		static Delegate GetGetDistanceHandler ()
		{
			if (cb_getDistance == null)
				cb_getDistance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetDistance);
			return cb_getDistance;
		}

		/// <summary>
		/// Lets a managed override of Distance answer Java callers; the peer is fetched without
		/// taking the reference.
		/// </summary>
		static float n_GetDistance (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Distance;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float distance value read from Java on every access, so two reads can differ if the Java
		/// object changes in between.
		/// </summary>
		public virtual unsafe float Distance {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getDistance' and count(parameter)=0]"
			[Register ("getDistance", "()F", "GetGetDistanceHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Float result through the Single helper, matching the trailing F in the
				// signature.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getDistance.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for the getEdm_temp callback.
		/// </summary>
		static Delegate cb_getEdm_temp;
#pragma warning disable 0169
		/// <summary>
		/// Connector for Edm_temp; reuses the cached delegate after the first request.
		/// </summary>
		static Delegate GetGetEdm_tempHandler ()
		{
			if (cb_getEdm_temp == null)
				cb_getEdm_temp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetEdm_temp);
			return cb_getEdm_temp;
		}

		/// <summary>
		/// Java-to-managed path for getEdm_temp, returning the managed property's float.
		/// </summary>
		static float n_GetEdm_temp (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Edm_temp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read of Edm_temp; virtual so a subclass may substitute its own value for both C#
		/// and Java callers.
		/// </summary>
		public virtual unsafe float Edm_temp {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEdm_temp' and count(parameter)=0]"
			[Register ("getEdm_temp", "()F", "GetGetEdm_tempHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Dispatches "getEdm_temp.()F" through this class's member table.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getEdm_temp.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Holds the getEquipment callback once created.
		/// </summary>
		static Delegate cb_getEquipment;
#pragma warning disable 0169
		/// <summary>
		/// Builds the int-returning delegate around n_GetEquipment on first use only.
		/// </summary>
		static Delegate GetGetEquipmentHandler ()
		{
			if (cb_getEquipment == null)
				cb_getEquipment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetEquipment);
			return cb_getEquipment;
		}

		/// <summary>
		/// Called from Java when the managed type overrides Equipment; returns the override's int.
		/// </summary>
		static int n_GetEquipment (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Equipment;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int value read from the Java packet on each access.
		/// </summary>
		public virtual unsafe int Equipment {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEquipment' and count(parameter)=0]"
			[Register ("getEquipment", "()I", "GetGetEquipmentHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 helper for the "()I" signature; the value is not range-checked here.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getEquipment.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getEvCalResult, which returns a Java string.
		/// </summary>
		static Delegate cb_getEvCalResult;
#pragma warning disable 0169
		/// <summary>
		/// The delegate returns IntPtr rather than string because a Java string travels as a JNI
		/// reference.
		/// </summary>
		static Delegate GetGetEvCalResultHandler ()
		{
			if (cb_getEvCalResult == null)
				cb_getEvCalResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvCalResult);
			return cb_getEvCalResult;
		}

		/// <summary>
		/// Converts the managed string into a new Java string with NewString and returns its
		/// reference as the Java method's result.
		/// </summary>
		static IntPtr n_GetEvCalResult (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvCalResult);
		}
#pragma warning restore 0169

		/// <summary>
		/// String getter; the Java string is copied into a new managed string on each read.
		/// </summary>
		public virtual unsafe string EvCalResult {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvCalResult' and count(parameter)=0]"
			[Register ("getEvCalResult", "()Ljava/lang/String;", "GetGetEvCalResultHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Object-returning call: the Java string comes back as a local reference wrapped
				// in the result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvCalResult.()Ljava/lang/String;", this, __args);
				// TransferLocalRef lets GetString free the local reference after copying the
				// characters, so repeated reads do not pile up references in the JNI frame.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate slot for getEvKeyEvent callbacks.
		/// </summary>
		static Delegate cb_getEvKeyEvent;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate, creating it from n_GetEvKeyEvent when absent.
		/// </summary>
		static Delegate GetGetEvKeyEventHandler ()
		{
			if (cb_getEvKeyEvent == null)
				cb_getEvKeyEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvKeyEvent);
			return cb_getEvKeyEvent;
		}

		/// <summary>
		/// Java calls land here; the managed EvKeyEvent string is turned into a fresh Java string
		/// for the return value.
		/// </summary>
		static IntPtr n_GetEvKeyEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvKeyEvent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Managed copy of the Java EvKeyEvent string, fetched anew each time.
		/// </summary>
		public virtual unsafe string EvKeyEvent {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvKeyEvent' and count(parameter)=0]"
			[Register ("getEvKeyEvent", "()Ljava/lang/String;", "GetGetEvKeyEventHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Signature "()Ljava/lang/String;" means no parameters and a String result, so the
				// object helper is used.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvKeyEvent.()Ljava/lang/String;", this, __args);
				// The local reference is handed to GetString, which owns and releases it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the getEvKeyKey callback delegate.
		/// </summary>
		static Delegate cb_getEvKeyKey;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the int-returning wrapper over n_GetEvKeyKey.
		/// </summary>
		static Delegate GetGetEvKeyKeyHandler ()
		{
			if (cb_getEvKeyKey == null)
				cb_getEvKeyKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetEvKeyKey);
			return cb_getEvKeyKey;
		}

		/// <summary>
		/// Returns the managed EvKeyKey to a Java caller, using the peer found without ownership
		/// transfer.
		/// </summary>
		static int n_GetEvKeyKey (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EvKeyKey;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java for EvKeyKey; no mapping is applied in this binding.
		/// </summary>
		public virtual unsafe int EvKeyKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvKeyKey' and count(parameter)=0]"
			[Register ("getEvKeyKey", "()I", "GetGetEvKeyKeyHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 dispatch for "getEvKeyKey.()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getEvKeyKey.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getEvLevel, one of the two short-returning members.
		/// </summary>
		static Delegate cb_getEvLevel;
#pragma warning disable 0169
		/// <summary>
		/// The Func returns short so the native callback matches the Java short in "()S".
		/// </summary>
		static Delegate GetGetEvLevelHandler ()
		{
			if (cb_getEvLevel == null)
				cb_getEvLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetEvLevel);
			return cb_getEvLevel;
		}

		/// <summary>
		/// Returns EvLevel as a 16-bit value to Java; a managed override must stay within -32768 to
		/// 32767 because the type allows nothing wider.
		/// </summary>
		static short n_GetEvLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EvLevel;
		}
#pragma warning restore 0169

		/// <summary>
		/// Short getter; the Java short maps directly to C# short with no widening.
		/// </summary>
		public virtual unsafe short EvLevel {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvLevel' and count(parameter)=0]"
			[Register ("getEvLevel", "()S", "GetGetEvLevelHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// "()S" selects InvokeVirtualInt16Method; choosing the Int32 helper instead would
				// not match the Java method's return type.
				var __rm = _members.InstanceMethods.InvokeVirtualInt16Method ("getEvLevel.()S", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for the getEvLineBattery string.
		/// </summary>
		static Delegate cb_getEvLineBattery;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_GetEvLineBattery once and reuses the wrapper.
		/// </summary>
		static Delegate GetGetEvLineBatteryHandler ()
		{
			if (cb_getEvLineBattery == null)
				cb_getEvLineBattery = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvLineBattery);
			return cb_getEvLineBattery;
		}

		/// <summary>
		/// Returns a new Java string built from the managed EvLineBattery value.
		/// </summary>
		static IntPtr n_GetEvLineBattery (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvLineBattery);
		}
#pragma warning restore 0169

		/// <summary>
		/// String value copied out of Java on each read.
		/// </summary>
		public virtual unsafe string EvLineBattery {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvLineBattery' and count(parameter)=0]"
			[Register ("getEvLineBattery", "()Ljava/lang/String;", "GetGetEvLineBatteryHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvLineBattery.()Ljava/lang/String;", this, __args);
				// GetString consumes the local reference, so nothing else may use that handle
				// afterwards.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate slot for getEvLineLine.
		/// </summary>
		static Delegate cb_getEvLineLine;
#pragma warning disable 0169
		/// <summary>
		/// Creates the connector delegate on first request.
		/// </summary>
		static Delegate GetGetEvLineLineHandler ()
		{
			if (cb_getEvLineLine == null)
				cb_getEvLineLine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvLineLine);
			return cb_getEvLineLine;
		}

		/// <summary>
		/// Java-side path: the managed EvLineLine string becomes a new Java string reference.
		/// </summary>
		static IntPtr n_GetEvLineLine (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvLineLine);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the EvLineLine string from the Java packet.
		/// </summary>
		public virtual unsafe string EvLineLine {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvLineLine' and count(parameter)=0]"
			[Register ("getEvLineLine", "()Ljava/lang/String;", "GetGetEvLineLineHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvLineLine.()Ljava/lang/String;", this, __args);
				// Ownership of the returned local reference passes to GetString, which deletes it
				// after conversion.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the getEvMsgAction callback.
		/// </summary>
		static Delegate cb_getEvMsgAction;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the IntPtr-returning delegate for the string result.
		/// </summary>
		static Delegate GetGetEvMsgActionHandler ()
		{
			if (cb_getEvMsgAction == null)
				cb_getEvMsgAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvMsgAction);
			return cb_getEvMsgAction;
		}

		/// <summary>
		/// Java callers get the managed EvMsgAction as a freshly created Java string.
		/// </summary>
		static IntPtr n_GetEvMsgAction (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvMsgAction);
		}
#pragma warning restore 0169

		/// <summary>
		/// String getter; a new managed string is produced per read, so comparisons should use
		/// equality rather than reference identity.
		/// </summary>
		public virtual unsafe string EvMsgAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvMsgAction' and count(parameter)=0]"
			[Register ("getEvMsgAction", "()Ljava/lang/String;", "GetGetEvMsgActionHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvMsgAction.()Ljava/lang/String;", this, __args);
				// Local reference released by GetString once the text is copied.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getEvMsgBit.
		/// </summary>
		static Delegate cb_getEvMsgBit;
#pragma warning disable 0169
		/// <summary>
		/// Reuses the delegate after the first call builds it from n_GetEvMsgBit.
		/// </summary>
		static Delegate GetGetEvMsgBitHandler ()
		{
			if (cb_getEvMsgBit == null)
				cb_getEvMsgBit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetEvMsgBit);
			return cb_getEvMsgBit;
		}

		/// <summary>
		/// Returns the managed EvMsgBit int to Java.
		/// </summary>
		static int n_GetEvMsgBit (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EvMsgBit;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int from Java; if it is used as a bit set, any masking is left to the caller.
		/// </summary>
		public virtual unsafe int EvMsgBit {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvMsgBit' and count(parameter)=0]"
			[Register ("getEvMsgBit", "()I", "GetGetEvMsgBitHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 call for the "()I" signature.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getEvMsgBit.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate slot for getEvMsgMessage.
		/// </summary>
		static Delegate cb_getEvMsgMessage;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapper over n_GetEvMsgMessage on first use.
		/// </summary>
		static Delegate GetGetEvMsgMessageHandler ()
		{
			if (cb_getEvMsgMessage == null)
				cb_getEvMsgMessage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvMsgMessage);
			return cb_getEvMsgMessage;
		}

		/// <summary>
		/// Converts the managed EvMsgMessage into a Java string for the caller.
		/// </summary>
		static IntPtr n_GetEvMsgMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvMsgMessage);
		}
#pragma warning restore 0169

		/// <summary>
		/// Message text read from Java and copied into a managed string on each access.
		/// </summary>
		public virtual unsafe string EvMsgMessage {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvMsgMessage' and count(parameter)=0]"
			[Register ("getEvMsgMessage", "()Ljava/lang/String;", "GetGetEvMsgMessageHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvMsgMessage.()Ljava/lang/String;", this, __args);
				// The local reference from the call is released by GetString.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the getEvPosMotor callback.
		/// </summary>
		static Delegate cb_getEvPosMotor;
#pragma warning disable 0169
		/// <summary>
		/// Builds the string-returning delegate once.
		/// </summary>
		static Delegate GetGetEvPosMotorHandler ()
		{
			if (cb_getEvPosMotor == null)
				cb_getEvPosMotor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvPosMotor);
			return cb_getEvPosMotor;
		}

		/// <summary>
		/// Java path for getEvPosMotor, returning the managed value as a new Java string.
		/// </summary>
		static IntPtr n_GetEvPosMotor (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvPosMotor);
		}
#pragma warning restore 0169

		/// <summary>
		/// String read of EvPosMotor; the text is passed through without parsing.
		/// </summary>
		public virtual unsafe string EvPosMotor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvPosMotor' and count(parameter)=0]"
			[Register ("getEvPosMotor", "()Ljava/lang/String;", "GetGetEvPosMotorHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvPosMotor.()Ljava/lang/String;", this, __args);
				// Converts and frees the Java string reference in one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getEvPosMotorResult.
		/// </summary>
		static Delegate cb_getEvPosMotorResult;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_GetEvPosMotorResult.
		/// </summary>
		static Delegate GetGetEvPosMotorResultHandler ()
		{
			if (cb_getEvPosMotorResult == null)
				cb_getEvPosMotorResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEvPosMotorResult);
			return cb_getEvPosMotorResult;
		}

		/// <summary>
		/// Sends the managed EvPosMotorResult string back to Java as a new Java string.
		/// </summary>
		static IntPtr n_GetEvPosMotorResult (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EvPosMotorResult);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the EvPosMotorResult string from Java each time.
		/// </summary>
		public virtual unsafe string EvPosMotorResult {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getEvPosMotorResult' and count(parameter)=0]"
			[Register ("getEvPosMotorResult", "()Ljava/lang/String;", "GetGetEvPosMotorResultHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEvPosMotorResult.()Ljava/lang/String;", this, __args);
				// TransferLocalRef hands the returned reference to GetString for release.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getFace.
		/// </summary>
		static Delegate cb_getFace;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for Face on the first request only.
		/// </summary>
		static Delegate GetGetFaceHandler ()
		{
			if (cb_getFace == null)
				cb_getFace = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFace);
			return cb_getFace;
		}

		/// <summary>
		/// Returns the managed Face int to a Java caller.
		/// </summary>
		static int n_GetFace (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Face;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java; this binding assigns no meaning to its values.
		/// </summary>
		public virtual unsafe int Face {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getFace' and count(parameter)=0]"
			[Register ("getFace", "()I", "GetGetFaceHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 dispatch matching "()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getFace.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getHorizontalAngleWithoutTilt_ni_hz.
		/// </summary>
		static Delegate cb_getHorizontalAngleWithoutTilt_ni_hz;
#pragma warning disable 0169
		/// <summary>
		/// Connector for HorizontalAngleWithoutTilt_ni_hz; reuses the delegate once built.
		/// </summary>
		static Delegate GetGetHorizontalAngleWithoutTilt_ni_hzHandler ()
		{
			if (cb_getHorizontalAngleWithoutTilt_ni_hz == null)
				cb_getHorizontalAngleWithoutTilt_ni_hz = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetHorizontalAngleWithoutTilt_ni_hz);
			return cb_getHorizontalAngleWithoutTilt_ni_hz;
		}

		/// <summary>
		/// Java-to-managed path for this angle, returning the managed property's float.
		/// </summary>
		static float n_GetHorizontalAngleWithoutTilt_ni_hz (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HorizontalAngleWithoutTilt_ni_hz;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read from Java; no unit conversion or normalisation happens in this wrapper.
		/// </summary>
		public virtual unsafe float HorizontalAngleWithoutTilt_ni_hz {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getHorizontalAngleWithoutTilt_ni_hz' and count(parameter)=0]"
			[Register ("getHorizontalAngleWithoutTilt_ni_hz", "()F", "GetGetHorizontalAngleWithoutTilt_ni_hzHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// The Java method name must match exactly, including case and underscores, or the
				// lookup fails when first called.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getHorizontalAngleWithoutTilt_ni_hz.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getHorizontalAnglewithTilt_hz; note the lower-case "with" in the Java
		/// name, unlike the vertical counterpart.
		/// </summary>
		static Delegate cb_getHorizontalAnglewithTilt_hz;
#pragma warning disable 0169
		/// <summary>
		/// Builds the float delegate over n_GetHorizontalAnglewithTilt_hz once.
		/// </summary>
		static Delegate GetGetHorizontalAnglewithTilt_hzHandler ()
		{
			if (cb_getHorizontalAnglewithTilt_hz == null)
				cb_getHorizontalAnglewithTilt_hz = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetHorizontalAnglewithTilt_hz);
			return cb_getHorizontalAnglewithTilt_hz;
		}

		/// <summary>
		/// Returns the managed HorizontalAnglewithTilt_hz to Java.
		/// </summary>
		static float n_GetHorizontalAnglewithTilt_hz (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HorizontalAnglewithTilt_hz;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float angle read from Java each time; the C# name keeps the Java spelling.
		/// </summary>
		public virtual unsafe float HorizontalAnglewithTilt_hz {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getHorizontalAnglewithTilt_hz' and count(parameter)=0]"
			[Register ("getHorizontalAnglewithTilt_hz", "()F", "GetGetHorizontalAnglewithTilt_hzHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// The encoded name uses "getHorizontalAnglewithTilt_hz"; correcting the case here
				// alone would break the lookup.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getHorizontalAnglewithTilt_hz.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getHz_temp.
		/// </summary>
		static Delegate cb_getHz_temp;
#pragma warning disable 0169
		/// <summary>
		/// Creates the float-returning wrapper on first request.
		/// </summary>
		static Delegate GetGetHz_tempHandler ()
		{
			if (cb_getHz_temp == null)
				cb_getHz_temp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetHz_temp);
			return cb_getHz_temp;
		}

		/// <summary>
		/// Java path for getHz_temp via the managed peer.
		/// </summary>
		static float n_GetHz_temp (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Hz_temp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read of Hz_temp from Java.
		/// </summary>
		public virtual unsafe float Hz_temp {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getHz_temp' and count(parameter)=0]"
			[Register ("getHz_temp", "()F", "GetGetHz_tempHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Single-precision dispatch for "()F".
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getHz_temp.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getIpAddress.
		/// </summary>
		static Delegate cb_getIpAddress;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate that returns a string reference.
		/// </summary>
		static Delegate GetGetIpAddressHandler ()
		{
			if (cb_getIpAddress == null)
				cb_getIpAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIpAddress);
			return cb_getIpAddress;
		}

		/// <summary>
		/// Returns the managed IpAddress as a new Java string.
		/// </summary>
		static IntPtr n_GetIpAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.IpAddress);
		}
#pragma warning restore 0169

		/// <summary>
		/// Address text copied from Java on each read; it is not parsed or validated here.
		/// </summary>
		public virtual unsafe string IpAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getIpAddress' and count(parameter)=0]"
			[Register ("getIpAddress", "()Ljava/lang/String;", "GetGetIpAddressHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getIpAddress.()Ljava/lang/String;", this, __args);
				// GetString takes the local reference and frees it after copying.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getLedSE.
		/// </summary>
		static Delegate cb_getLedSE;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_GetLedSE once and reuses it.
		/// </summary>
		static Delegate GetGetLedSEHandler ()
		{
			if (cb_getLedSE == null)
				cb_getLedSE = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLedSE);
			return cb_getLedSE;
		}

		/// <summary>
		/// Returns the managed LedSE int to a Java caller.
		/// </summary>
		static int n_GetLedSE (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LedSE;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java, passed through unchanged.
		/// </summary>
		public virtual unsafe int LedSE {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getLedSE' and count(parameter)=0]"
			[Register ("getLedSE", "()I", "GetGetLedSEHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 call for "getLedSE.()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getLedSE.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getLedW.
		/// </summary>
		static Delegate cb_getLedW;
#pragma warning disable 0169
		/// <summary>
		/// Builds the connector delegate on first use.
		/// </summary>
		static Delegate GetGetLedWHandler ()
		{
			if (cb_getLedW == null)
				cb_getLedW = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLedW);
			return cb_getLedW;
		}

		/// <summary>
		/// Java path for getLedW through the managed peer.
		/// </summary>
		static int n_GetLedW (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LedW;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java for LedW.
		/// </summary>
		public virtual unsafe int LedW {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getLedW' and count(parameter)=0]"
			[Register ("getLedW", "()I", "GetGetLedWHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 dispatch for the "()I" signature.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getLedW.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getLevel_iState, the other short-returning member besides EvLevel.
		/// </summary>
		static Delegate cb_getLevel_iState;
#pragma warning disable 0169
		/// <summary>
		/// The Func's short result keeps the callback's native shape in line with "()S".
		/// </summary>
		static Delegate GetGetLevel_iStateHandler ()
		{
			if (cb_getLevel_iState == null)
				cb_getLevel_iState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, short>) n_GetLevel_iState);
			return cb_getLevel_iState;
		}

		/// <summary>
		/// Returns the managed Level_iState short to Java; values outside the 16-bit range cannot
		/// be expressed.
		/// </summary>
		static short n_GetLevel_iState (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Level_iState;
		}
#pragma warning restore 0169

		/// <summary>
		/// Short read from Java with no widening to int.
		/// </summary>
		public virtual unsafe short Level_iState {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getLevel_iState' and count(parameter)=0]"
			[Register ("getLevel_iState", "()S", "GetGetLevel_iStateHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int16 helper chosen for the S in the signature.
				var __rm = _members.InstanceMethods.InvokeVirtualInt16Method ("getLevel_iState.()S", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getMac.
		/// </summary>
		static Delegate cb_getMac;
#pragma warning disable 0169
		/// <summary>
		/// Creates the string-returning wrapper over n_GetMac on first use.
		/// </summary>
		static Delegate GetGetMacHandler ()
		{
			if (cb_getMac == null)
				cb_getMac = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMac);
			return cb_getMac;
		}

		/// <summary>
		/// Turns the managed Mac string into a new Java string for the caller.
		/// </summary>
		static IntPtr n_GetMac (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Mac);
		}
#pragma warning restore 0169

		/// <summary>
		/// Text copied from Java on each read; its format is whatever the Java method returns.
		/// </summary>
		public virtual unsafe string Mac {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getMac' and count(parameter)=0]"
			[Register ("getMac", "()Ljava/lang/String;", "GetGetMacHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMac.()Ljava/lang/String;", this, __args);
				// Frees the returned local reference as part of conversion.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getMotWhile.
		/// </summary>
		static Delegate cb_getMotWhile;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_GetMotWhile.
		/// </summary>
		static Delegate GetGetMotWhileHandler ()
		{
			if (cb_getMotWhile == null)
				cb_getMotWhile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMotWhile);
			return cb_getMotWhile;
		}

		/// <summary>
		/// Returns the managed MotWhile int to Java.
		/// </summary>
		static int n_GetMotWhile (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MotWhile;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java, not interpreted here.
		/// </summary>
		public virtual unsafe int MotWhile {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getMotWhile' and count(parameter)=0]"
			[Register ("getMotWhile", "()I", "GetGetMotWhileHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 dispatch for "()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getMotWhile.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getMotorStatusH.
		/// </summary>
		static Delegate cb_getMotorStatusH;
#pragma warning disable 0169
		/// <summary>
		/// Builds the int delegate once for MotorStatusH.
		/// </summary>
		static Delegate GetGetMotorStatusHHandler ()
		{
			if (cb_getMotorStatusH == null)
				cb_getMotorStatusH = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMotorStatusH);
			return cb_getMotorStatusH;
		}

		/// <summary>
		/// Java path returning the managed MotorStatusH.
		/// </summary>
		static int n_GetMotorStatusH (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MotorStatusH;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int status read from Java; MotorStatusV below is read by an identical, separate call.
		/// </summary>
		public virtual unsafe int MotorStatusH {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getMotorStatusH' and count(parameter)=0]"
			[Register ("getMotorStatusH", "()I", "GetGetMotorStatusHHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 dispatch for "getMotorStatusH.()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getMotorStatusH.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getMotorStatusV.
		/// </summary>
		static Delegate cb_getMotorStatusV;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapper over n_GetMotorStatusV on first request.
		/// </summary>
		static Delegate GetGetMotorStatusVHandler ()
		{
			if (cb_getMotorStatusV == null)
				cb_getMotorStatusV = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMotorStatusV);
			return cb_getMotorStatusV;
		}

		/// <summary>
		/// Returns the managed MotorStatusV to a Java caller.
		/// </summary>
		static int n_GetMotorStatusV (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MotorStatusV;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java; reading both H and V costs two separate JNI calls, so they are not
		/// read as one snapshot.
		/// </summary>
		public virtual unsafe int MotorStatusV {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getMotorStatusV' and count(parameter)=0]"
			[Register ("getMotorStatusV", "()I", "GetGetMotorStatusVHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 call matching the "()I" signature.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getMotorStatusV.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getSerialNumber.
		/// </summary>
		static Delegate cb_getSerialNumber;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the string-returning delegate.
		/// </summary>
		static Delegate GetGetSerialNumberHandler ()
		{
			if (cb_getSerialNumber == null)
				cb_getSerialNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSerialNumber);
			return cb_getSerialNumber;
		}

		/// <summary>
		/// Returns the managed SerialNumber as a new Java string.
		/// </summary>
		static IntPtr n_GetSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SerialNumber);
		}
#pragma warning restore 0169

		/// <summary>
		/// Serial number text copied from Java on each read.
		/// </summary>
		public virtual unsafe string SerialNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getSerialNumber' and count(parameter)=0]"
			[Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSerialNumber.()Ljava/lang/String;", this, __args);
				// Local reference consumed and freed by GetString.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getSoftwareName.
		/// </summary>
		static Delegate cb_getSoftwareName;
#pragma warning disable 0169
		/// <summary>
		/// Builds the connector for SoftwareName once.
		/// </summary>
		static Delegate GetGetSoftwareNameHandler ()
		{
			if (cb_getSoftwareName == null)
				cb_getSoftwareName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftwareName);
			return cb_getSoftwareName;
		}

		/// <summary>
		/// Java path converting the managed SoftwareName into a Java string.
		/// </summary>
		static IntPtr n_GetSoftwareName (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SoftwareName);
		}
#pragma warning restore 0169

		/// <summary>
		/// String read from Java for SoftwareName.
		/// </summary>
		public virtual unsafe string SoftwareName {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getSoftwareName' and count(parameter)=0]"
			[Register ("getSoftwareName", "()Ljava/lang/String;", "GetGetSoftwareNameHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSoftwareName.()Ljava/lang/String;", this, __args);
				// GetString converts the text and releases the reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getSoftwareVersion.
		/// </summary>
		static Delegate cb_getSoftwareVersion;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapper over n_GetSoftwareVersion on first use.
		/// </summary>
		static Delegate GetGetSoftwareVersionHandler ()
		{
			if (cb_getSoftwareVersion == null)
				cb_getSoftwareVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftwareVersion);
			return cb_getSoftwareVersion;
		}

		/// <summary>
		/// Returns the managed SoftwareVersion as a new Java string.
		/// </summary>
		static IntPtr n_GetSoftwareVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SoftwareVersion);
		}
#pragma warning restore 0169

		/// <summary>
		/// Version text copied from Java; it is not parsed or compared here.
		/// </summary>
		public virtual unsafe string SoftwareVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getSoftwareVersion' and count(parameter)=0]"
			[Register ("getSoftwareVersion", "()Ljava/lang/String;", "GetGetSoftwareVersionHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSoftwareVersion.()Ljava/lang/String;", this, __args);
				// Reference from the call is handed to GetString for release.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getUser_camlasX.
		/// </summary>
		static Delegate cb_getUser_camlasX;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the float delegate for User_camlasX.
		/// </summary>
		static Delegate GetGetUser_camlasXHandler ()
		{
			if (cb_getUser_camlasX == null)
				cb_getUser_camlasX = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetUser_camlasX);
			return cb_getUser_camlasX;
		}

		/// <summary>
		/// Returns the managed User_camlasX float to Java.
		/// </summary>
		static float n_GetUser_camlasX (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.User_camlasX;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read from Java; paired with User_camlasY, but each is fetched by its own call.
		/// </summary>
		public virtual unsafe float User_camlasX {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getUser_camlasX' and count(parameter)=0]"
			[Register ("getUser_camlasX", "()F", "GetGetUser_camlasXHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Single dispatch for "()F".
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getUser_camlasX.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getUser_camlasY.
		/// </summary>
		static Delegate cb_getUser_camlasY;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper over n_GetUser_camlasY once.
		/// </summary>
		static Delegate GetGetUser_camlasYHandler ()
		{
			if (cb_getUser_camlasY == null)
				cb_getUser_camlasY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetUser_camlasY);
			return cb_getUser_camlasY;
		}

		/// <summary>
		/// Java path returning the managed User_camlasY.
		/// </summary>
		static float n_GetUser_camlasY (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.User_camlasY;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read from Java for User_camlasY.
		/// </summary>
		public virtual unsafe float User_camlasY {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getUser_camlasY' and count(parameter)=0]"
			[Register ("getUser_camlasY", "()F", "GetGetUser_camlasYHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Single-precision call matching the signature.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getUser_camlasY.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getUsr_vind.
		/// </summary>
		static Delegate cb_getUsr_vind;
#pragma warning disable 0169
		/// <summary>
		/// Creates the float delegate on first request.
		/// </summary>
		static Delegate GetGetUsr_vindHandler ()
		{
			if (cb_getUsr_vind == null)
				cb_getUsr_vind = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetUsr_vind);
			return cb_getUsr_vind;
		}

		/// <summary>
		/// Returns the managed Usr_vind to a Java caller.
		/// </summary>
		static float n_GetUsr_vind (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Usr_vind;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read from Java, passed through unchanged.
		/// </summary>
		public virtual unsafe float Usr_vind {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getUsr_vind' and count(parameter)=0]"
			[Register ("getUsr_vind", "()F", "GetGetUsr_vindHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Single dispatch for "getUsr_vind.()F".
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getUsr_vind.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getV_temp.
		/// </summary>
		static Delegate cb_getV_temp;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_GetV_temp.
		/// </summary>
		static Delegate GetGetV_tempHandler ()
		{
			if (cb_getV_temp == null)
				cb_getV_temp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetV_temp);
			return cb_getV_temp;
		}

		/// <summary>
		/// Java path for getV_temp through the managed peer.
		/// </summary>
		static float n_GetV_temp (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.V_temp;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read from Java for V_temp.
		/// </summary>
		public virtual unsafe float V_temp {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getV_temp' and count(parameter)=0]"
			[Register ("getV_temp", "()F", "GetGetV_tempHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Single helper for the "()F" signature.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getV_temp.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getVerticalAngleWithTilt_v, spelled with an upper-case "With".
		/// </summary>
		static Delegate cb_getVerticalAngleWithTilt_v;
#pragma warning disable 0169
		/// <summary>
		/// Builds the float delegate over n_GetVerticalAngleWithTilt_v once.
		/// </summary>
		static Delegate GetGetVerticalAngleWithTilt_vHandler ()
		{
			if (cb_getVerticalAngleWithTilt_v == null)
				cb_getVerticalAngleWithTilt_v = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetVerticalAngleWithTilt_v);
			return cb_getVerticalAngleWithTilt_v;
		}

		/// <summary>
		/// Returns the managed VerticalAngleWithTilt_v to Java.
		/// </summary>
		static float n_GetVerticalAngleWithTilt_v (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.VerticalAngleWithTilt_v;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float angle read from Java with no normalisation applied.
		/// </summary>
		public virtual unsafe float VerticalAngleWithTilt_v {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getVerticalAngleWithTilt_v' and count(parameter)=0]"
			[Register ("getVerticalAngleWithTilt_v", "()F", "GetGetVerticalAngleWithTilt_vHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// The Java name's exact casing, "WithTilt", must be kept for the lookup to
				// succeed.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getVerticalAngleWithTilt_v.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getVerticalAngleWithoutTilt_ni_v.
		/// </summary>
		static Delegate cb_getVerticalAngleWithoutTilt_ni_v;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapper on first request.
		/// </summary>
		static Delegate GetGetVerticalAngleWithoutTilt_ni_vHandler ()
		{
			if (cb_getVerticalAngleWithoutTilt_ni_v == null)
				cb_getVerticalAngleWithoutTilt_ni_v = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetVerticalAngleWithoutTilt_ni_v);
			return cb_getVerticalAngleWithoutTilt_ni_v;
		}

		/// <summary>
		/// Java path returning the managed VerticalAngleWithoutTilt_ni_v.
		/// </summary>
		static float n_GetVerticalAngleWithoutTilt_ni_v (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.VerticalAngleWithoutTilt_ni_v;
		}
#pragma warning restore 0169

		/// <summary>
		/// Float read from Java; the tilted and untilted angles come from separate calls, so they
		/// are not guaranteed to come from the same moment.
		/// </summary>
		public virtual unsafe float VerticalAngleWithoutTilt_ni_v {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getVerticalAngleWithoutTilt_ni_v' and count(parameter)=0]"
			[Register ("getVerticalAngleWithoutTilt_ni_v", "()F", "GetGetVerticalAngleWithoutTilt_ni_vHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Single dispatch for "()F".
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod ("getVerticalAngleWithoutTilt_ni_v.()F", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Callback cache for getWlanCH.
		/// </summary>
		static Delegate cb_getWlanCH;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the int delegate for WlanCH.
		/// </summary>
		static Delegate GetGetWlanCHHandler ()
		{
			if (cb_getWlanCH == null)
				cb_getWlanCH = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWlanCH);
			return cb_getWlanCH;
		}

		/// <summary>
		/// Returns the managed WlanCH int to Java.
		/// </summary>
		static int n_GetWlanCH (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.WlanCH;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java, not range-checked here.
		/// </summary>
		public virtual unsafe int WlanCH {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getWlanCH' and count(parameter)=0]"
			[Register ("getWlanCH", "()I", "GetGetWlanCHHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 call for "getWlanCH.()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getWlanCH.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getWlanESSID.
		/// </summary>
		static Delegate cb_getWlanESSID;
#pragma warning disable 0169
		/// <summary>
		/// Builds the string-returning wrapper once.
		/// </summary>
		static Delegate GetGetWlanESSIDHandler ()
		{
			if (cb_getWlanESSID == null)
				cb_getWlanESSID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWlanESSID);
			return cb_getWlanESSID;
		}

		/// <summary>
		/// Returns the managed WlanESSID as a new Java string.
		/// </summary>
		static IntPtr n_GetWlanESSID (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.WlanESSID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Network name copied from Java on each read.
		/// </summary>
		public virtual unsafe string WlanESSID {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getWlanESSID' and count(parameter)=0]"
			[Register ("getWlanESSID", "()Ljava/lang/String;", "GetGetWlanESSIDHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getWlanESSID.()Ljava/lang/String;", this, __args);
				// GetString takes ownership of the local reference and frees it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getWlanFreq.
		/// </summary>
		static Delegate cb_getWlanFreq;
#pragma warning disable 0169
		/// <summary>
		/// Creates the int delegate on first use.
		/// </summary>
		static Delegate GetGetWlanFreqHandler ()
		{
			if (cb_getWlanFreq == null)
				cb_getWlanFreq = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWlanFreq);
			return cb_getWlanFreq;
		}

		/// <summary>
		/// Java path returning the managed WlanFreq.
		/// </summary>
		static int n_GetWlanFreq (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.WlanFreq;
		}
#pragma warning restore 0169

		/// <summary>
		/// Int read from Java; no unit conversion happens here.
		/// </summary>
		public virtual unsafe int WlanFreq {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getWlanFreq' and count(parameter)=0]"
			[Register ("getWlanFreq", "()I", "GetGetWlanFreqHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				// Int32 dispatch for "()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getWlanFreq.()I", this, __args);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getWlanVersions.
		/// </summary>
		static Delegate cb_getWlanVersions;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_GetWlanVersions.
		/// </summary>
		static Delegate GetGetWlanVersionsHandler ()
		{
			if (cb_getWlanVersions == null)
				cb_getWlanVersions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWlanVersions);
			return cb_getWlanVersions;
		}

		/// <summary>
		/// Returns the managed WlanVersions as a new Java string.
		/// </summary>
		static IntPtr n_GetWlanVersions (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.WlanVersions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Text read from Java; if it holds several versions, splitting them is left to the caller.
		/// </summary>
		public virtual unsafe string WlanVersions {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getWlanVersions' and count(parameter)=0]"
			[Register ("getWlanVersions", "()Ljava/lang/String;", "GetGetWlanVersionsHandler")]
			get {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [0];
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getWlanVersions.()Ljava/lang/String;", this, __args);
				// Reference released by GetString after copying.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for gethTime, which is bound as a method rather than a property because
		/// of its lower-case "h" after "get".
		/// </summary>
		static Delegate cb_gethTime;
#pragma warning disable 0169
		/// <summary>
		/// Builds the float delegate over n_GethTime once.
		/// </summary>
		static Delegate GetGethTimeHandler ()
		{
			if (cb_gethTime == null)
				cb_gethTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GethTime);
			return cb_gethTime;
		}

		/// <summary>
		/// Calls the managed GethTime method, not a property, so an override of that method answers
		/// Java.
		/// </summary>
		static float n_GethTime (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GethTime ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='gethTime' and count(parameter)=0]"
		[Register ("gethTime", "()F", "GetGethTimeHandler")]
		public virtual unsafe float GethTime ()
		{
			// The constant ties this method to the same encoded name used by the Register
			// attribute.
			const string __id = "gethTime.()F";
			
			// Passing null for the argument pointer is an equivalent way of saying "no arguments"
			// to the zero-length stackalloc used by the property getters.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for getiCross, another member bound as a method because of its casing.
		/// </summary>
		static Delegate cb_getiCross;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapper over n_GetiCross on first request.
		/// </summary>
		static Delegate GetGetiCrossHandler ()
		{
			if (cb_getiCross == null)
				cb_getiCross = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetiCross);
			return cb_getiCross;
		}

		/// <summary>
		/// Java path that calls the managed GetiCross method and returns its float.
		/// </summary>
		static float n_GetiCross (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetiCross ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getiCross' and count(parameter)=0]"
		[Register ("getiCross", "()F", "GetGetiCrossHandler")]
		public virtual unsafe float GetiCross ()
		{
			// Encoded name and signature, no parameters and a float result.
			const string __id = "getiCross.()F";
			
			// Single dispatch with a null argument pointer, as nothing is passed.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Callback cache for getiHz.
		/// </summary>
		static Delegate cb_getiHz;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for GetiHz.
		/// </summary>
		static Delegate GetGetiHzHandler ()
		{
			if (cb_getiHz == null)
				cb_getiHz = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetiHz);
			return cb_getiHz;
		}

		/// <summary>
		/// Returns the float from the managed GetiHz method to Java.
		/// </summary>
		static float n_GetiHz (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetiHz ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getiHz' and count(parameter)=0]"
		[Register ("getiHz", "()F", "GetGetiHzHandler")]
		public virtual unsafe float GetiHz ()
		{
			// Name plus "()F" signature used for the method lookup.
			const string __id = "getiHz.()F";
			
			// Float call with no arguments.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for getiLen.
		/// </summary>
		static Delegate cb_getiLen;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapper over n_GetiLen once.
		/// </summary>
		static Delegate GetGetiLenHandler ()
		{
			if (cb_getiLen == null)
				cb_getiLen = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetiLen);
			return cb_getiLen;
		}

		/// <summary>
		/// Java path calling the managed GetiLen method.
		/// </summary>
		static float n_GetiLen (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetiLen ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getiLen' and count(parameter)=0]"
		[Register ("getiLen", "()F", "GetGetiLenHandler")]
		public virtual unsafe float GetiLen ()
		{
			// Lookup key for the Java getiLen method.
			const string __id = "getiLen.()F";
			
			// Single-precision call with a null argument pointer.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Callback cache for getiSensitiveMode, the only int among these method-style members.
		/// </summary>
		static Delegate cb_getiSensitiveMode;
#pragma warning disable 0169
		/// <summary>
		/// Creates the int-returning delegate on first request.
		/// </summary>
		static Delegate GetGetiSensitiveModeHandler ()
		{
			if (cb_getiSensitiveMode == null)
				cb_getiSensitiveMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetiSensitiveMode);
			return cb_getiSensitiveMode;
		}

		/// <summary>
		/// Returns the int from the managed GetiSensitiveMode method to Java.
		/// </summary>
		static int n_GetiSensitiveMode (IntPtr jnienv, IntPtr native__this)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetiSensitiveMode ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='getiSensitiveMode' and count(parameter)=0]"
		[Register ("getiSensitiveMode", "()I", "GetGetiSensitiveModeHandler")]
		public virtual unsafe int GetiSensitiveMode ()
		{
			// "()I" marks an int result, unlike the float methods above.
			const string __id = "getiSensitiveMode.()I";
			
			// Int32 dispatch with no arguments.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Callback cache for setLiveImagePacket, the only member here that takes a parameter and
		/// returns nothing.
		/// </summary>
		static Delegate cb_setLiveImagePacket_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Action rather than Func because the Java method returns void; the third IntPtr carries
		/// the Java byte array.
		/// </summary>
		static Delegate GetSetLiveImagePacket_arrayBHandler ()
		{
			if (cb_setLiveImagePacket_arrayB == null)
				cb_setLiveImagePacket_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLiveImagePacket_arrayB);
			return cb_setLiveImagePacket_arrayB;
		}

		/// <summary>
		/// Handles Java calls into a managed override of SetLiveImagePacket by marshalling the
		/// array both ways.
		/// </summary>
		static void n_SetLiveImagePacket_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket __this = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.ReceivedWifiDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java byte[] into a new managed array without taking the caller's
			// reference; for a 4-byte Java array this yields a 4-byte managed copy.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Runs the managed method, which may change the bytes in the copy.
			__this.SetLiveImagePacket (p0);
			// Writes the possibly changed bytes back into the Java array, so the Java caller sees
			// edits made on the managed side; a null managed array skips the copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedWifiDataPacket']/method[@name='setLiveImagePacket' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setLiveImagePacket", "([B)V", "GetSetLiveImagePacket_arrayBHandler")]
		public virtual unsafe void SetLiveImagePacket (byte[] p0)
		{
			// Lookup key; "([B)V" means one byte array parameter and a void result.
			const string __id = "setLiveImagePacket.([B)V";
			// Creates a Java byte array holding a copy of p0; the Java method works on this copy,
			// not on the managed array directly.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// The try makes sure the copy-back and reference cleanup run even if the Java call
			// throws.
			try {
				// One argument slot, for the array reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Wraps the Java array handle as the single JNI argument.
				__args [0] = new JniArgumentValue (native_p0);
				// Void dispatch through the member table, so a managed subclass override is not
				// re-entered by its own base call.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and cleanup happen only for a non-null input array.
				if (p0 != null) {
					// Copies the Java array back into p0, so any bytes the Java method changed
					// appear in the caller's array; for a 4-byte input, all 4 bytes are
					// overwritten with the Java values.
					JNIEnv.CopyArray (native_p0, p0);
					// Frees the local reference from NewArray, so repeated calls do not use up
					// local reference slots.
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until after the call and the copy-back, so the collector
				// cannot reclaim it earlier in the method.
				GC.KeepAlive (p0);
			}
		}

	}
}
