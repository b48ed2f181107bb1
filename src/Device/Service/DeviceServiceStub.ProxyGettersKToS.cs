/*
 * Exposes device-service values on the Proxy class by calling the matching Java methods through
 * JNI, and also lets Java call back into these same properties. Each property getter, and the
 * setter on three boolean properties, sends a "name.signature" key to the instance-method table,
 * which finds and invokes the Java method on this object. For the reverse direction, each Register
 * attribute names a static connector method; the runtime calls it to get a delegate, cached in a
 * static cb_ field, that wraps an n_ callback. That callback resolves the managed Proxy from the
 * raw JNI handle and reads or writes the property, converting strings to and from JNI references.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Device.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='device.service']/class[@name='IDeviceService.Stub']"
	public abstract partial class DeviceServiceStub : global::Android.OS.Binder, global::Device.Service.IDeviceService {

		// Metadata.xml XPath class reference: path="/api/package[@name='device.service']/class[@name='IDeviceService.Stub.Proxy']"
		public partial class Proxy : global::Java.Lang.Object, global::Device.Service.IDeviceService {
			/// <summary>
			/// Virtual, so a managed subclass can override it; the n_GetKernelImageVersion callback
			/// reads this property, so an override is what Java sees when it calls back.
			/// </summary>
			public virtual unsafe string KernelImageVersion {
				// The three strings are the Java method name, its JNI signature and the name of
				// the static connector method; the connector name must match
				// GetGetKernelImageVersionHandler exactly or the runtime cannot find it.
				[Register ("getKernelImageVersion", "()Ljava/lang/String;", "GetGetKernelImageVersionHandler")]
				get {
				// The key splits at the dot into the method name getKernelImageVersion and the
				// signature ()Ljava/lang/String;, meaning no arguments and a String result.
				// TransferLocalRef hands the returned local reference to GetString, which converts
				// it to a .NET string and releases the reference, so repeated reads do not build
				// up local references.
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getKernelImageVersion.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			/// <summary>
			/// Connector named in the Register attribute above; the delegate is built once and kept
			/// in the static field, so every later lookup returns the same instance.
			/// </summary>
			static Delegate GetGetKernelImageVersionHandler ()
			{
				// The cast selects the delegate type whose shape matches n_GetKernelImageVersion:
				// two IntPtr arguments and an IntPtr result.
				if (cb_getKernelImageVersion == null)
					cb_getKernelImageVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetKernelImageVersion);
				return cb_getKernelImageVersion;
			}

			/// <summary>
			/// Entry point for Java: jnienv is the calling thread's JNI environment and
			/// native__this is the Java object the call was made on.
			/// </summary>
			static IntPtr n_GetKernelImageVersion (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer leaves native__this owned by the Java caller, so the lookup must
				// not release it. NewString turns the .NET result into a fresh Java string
				// reference that is returned to Java.
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).KernelImageVersion);
			}

			/// <summary>
			/// Same read path as KernelImageVersion; only the method key differs.
			/// </summary>
			public virtual unsafe string KernelVersion {
				[Register ("getKernelVersion", "()Ljava/lang/String;", "GetGetKernelVersionHandler")]
				get {
				// Key "getKernelVersion.()Ljava/lang/String;" names a no-argument Java method that
				// returns a String, converted here and its local reference released.
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getKernelVersion.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			/// <summary>
			/// The static field is shared by every Proxy instance, because the delegate depends
			/// only on the method, not on the object.
			/// </summary>
			static Delegate GetGetKernelVersionHandler ()
			{
				if (cb_getKernelVersion == null)
					cb_getKernelVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetKernelVersion);
				return cb_getKernelVersion;
			}

			/// <summary>
			/// Looks up the managed peer for native__this and returns its KernelVersion as a new
			/// Java string.
			/// </summary>
			static IntPtr n_GetKernelVersion (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).KernelVersion);
			}

			/// <summary>
			/// Read-write property: the getter and the setter each carry their own Register
			/// attribute and connector, so Java can override or call either one separately.
			/// </summary>
			public virtual unsafe bool KeyboardBacklightEnabled {
				[Register ("getKeyboardBacklightEnabled", "()Z", "GetGetKeyboardBacklightEnabledHandler")]
				get {
				// Signature ()Z marks a boolean result, so the boolean invoke variant is used and
				// no reference conversion is needed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getKeyboardBacklightEnabled.()Z", this, null);
					
				}
				// (Z)V means one boolean argument and no result; the connector named here is
				// GetSetKeyboardBacklightEnabled_ZHandler, whose _Z suffix follows the argument
				// type.
				[Register ("setKeyboardBacklightEnabled", "(Z)V", "GetSetKeyboardBacklightEnabled_ZHandler")]
				set {
					// One slot, because the signature takes exactly one argument; stackalloc keeps
					// the argument block on the stack for the duration of the call, with no heap
					// allocation.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Setting the property to true stores true in slot 0, which the JVM receives
					// as the Z argument of setKeyboardBacklightEnabled.
					__args [0] = new JniArgumentValue (value);
					// The void invoke variant matches the V return in the signature; the call
					// returns after the Java method finishes.
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setKeyboardBacklightEnabled.(Z)V", this, __args);
				}
			}

			/// <summary>
			/// Connector for the getter half of KeyboardBacklightEnabled; the setter has its own
			/// connector and cache field further down.
			/// </summary>
			static Delegate GetGetKeyboardBacklightEnabledHandler ()
			{
				if (cb_getKeyboardBacklightEnabled == null)
					cb_getKeyboardBacklightEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetKeyboardBacklightEnabled);
				return cb_getKeyboardBacklightEnabled;
			}

			/// <summary>
			/// The boolean is returned as is; unlike the string callbacks, no JNI reference is
			/// created.
			/// </summary>
			static bool n_GetKeyboardBacklightEnabled (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).KeyboardBacklightEnabled;
			}
			/// <summary>
			/// Connector for the setter; the cast selects a delegate type taking the environment,
			/// the object handle and one bool, with no result.
			/// </summary>
			static Delegate GetSetKeyboardBacklightEnabled_ZHandler ()
			{
				if (cb_setKeyboardBacklightEnabled_Z == null)
					cb_setKeyboardBacklightEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetKeyboardBacklightEnabled_Z);
				return cb_setKeyboardBacklightEnabled_Z;
			}

			/// <summary>
			/// p0 is the boolean Java passed in; assigning it runs the property setter, which,
			/// unless a subclass overrides it, calls back into setKeyboardBacklightEnabled on the
			/// Java side.
			/// </summary>
			static void n_SetKeyboardBacklightEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).KeyboardBacklightEnabled = p0;
			}

			/// <summary>
			/// Read-only int value; no setter is registered, so Java can only read it through this
			/// binding.
			/// </summary>
			public virtual unsafe int KeyboardType {
				[Register ("getKeyboardType", "()I", "GetGetKeyboardTypeHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getKeyboardType.()I", this, null);
					
				}
			}

			/// <summary>
			/// Caches the n_GetKeyboardType wrapper; the cast gives two IntPtr arguments and an int
			/// result.
			/// </summary>
			static Delegate GetGetKeyboardTypeHandler ()
			{
				if (cb_getKeyboardType == null)
					cb_getKeyboardType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetKeyboardType);
				return cb_getKeyboardType;
			}

			/// <summary>
			/// Returns the property value unchanged to the Java caller.
			/// </summary>
			static int n_GetKeyboardType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).KeyboardType;
			}

			/// <summary>
			/// The value is returned as a string, not a number, matching the ()Ljava/lang/String;
			/// signature in its key.
			/// </summary>
			public virtual unsafe string LowBatteryWarningLevel {
				[Register ("getLowBatteryWarningLevel", "()Ljava/lang/String;", "GetGetLowBatteryWarningLevelHandler")]
				get {
				// The Java result is converted to a .NET string and its local reference released
				// through TransferLocalRef.
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getLowBatteryWarningLevel.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetLowBatteryWarningLevelHandler ()
			{
				if (cb_getLowBatteryWarningLevel == null)
					cb_getLowBatteryWarningLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLowBatteryWarningLevel);
				return cb_getLowBatteryWarningLevel;
			}

			/// <summary>
			/// Wraps the managed string in a new Java string reference for the return value.
			/// </summary>
			static IntPtr n_GetLowBatteryWarningLevel (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LowBatteryWarningLevel);
			}

			/// <summary>
			/// Status is returned as a string through the same JNI string path as the other text
			/// properties.
			/// </summary>
			public virtual unsafe string MainBatteryStatus {
				[Register ("getMainBatteryStatus", "()Ljava/lang/String;", "GetGetMainBatteryStatusHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getMainBatteryStatus.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetMainBatteryStatusHandler ()
			{
				if (cb_getMainBatteryStatus == null)
					cb_getMainBatteryStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMainBatteryStatus);
				return cb_getMainBatteryStatus;
			}

			static IntPtr n_GetMainBatteryStatus (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MainBatteryStatus);
			}

			/// <summary>
			/// Int property read with the Int32 invoke variant; the Java method's name and
			/// signature are in the key below.
			/// </summary>
			public virtual unsafe int MajorNumber {
				[Register ("getMajorNumber", "()I", "GetGetMajorNumberHandler")]
				get {
				// Key "getMajorNumber.()I": the text before the dot is the Java name and the rest
				// is the JNI signature.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMajorNumber.()I", this, null);
					
				}
			}

			static Delegate GetGetMajorNumberHandler ()
			{
				if (cb_getMajorNumber == null)
					cb_getMajorNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMajorNumber);
				return cb_getMajorNumber;
			}

			static int n_GetMajorNumber (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MajorNumber;
			}

			/// <summary>
			/// The date comes back as a string, exactly as the Java method returns it; no parsing
			/// is done here.
			/// </summary>
			public virtual unsafe string ManufactureDate {
				[Register ("getManufactureDate", "()Ljava/lang/String;", "GetGetManufactureDateHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getManufactureDate.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetManufactureDateHandler ()
			{
				if (cb_getManufactureDate == null)
					cb_getManufactureDate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetManufactureDate);
				return cb_getManufactureDate;
			}

			static IntPtr n_GetManufactureDate (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ManufactureDate);
			}

			/// <summary>
			/// String property using the shared pattern of read, convert and release the local
			/// reference.
			/// </summary>
			public virtual unsafe string Manufacturer {
				[Register ("getManufacturer", "()Ljava/lang/String;", "GetGetManufacturerHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getManufacturer.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetManufacturerHandler ()
			{
				if (cb_getManufacturer == null)
					cb_getManufacturer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetManufacturer);
				return cb_getManufacturer;
			}

			static IntPtr n_GetManufacturer (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Manufacturer);
			}

			/// <summary>
			/// String property; its connector, callback and cache field follow the same naming
			/// pattern built from the getter name.
			/// </summary>
			public virtual unsafe string ModelName {
				[Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getModelName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetModelNameHandler ()
			{
				if (cb_getModelName == null)
					cb_getModelName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetModelName);
				return cb_getModelName;
			}

			static IntPtr n_GetModelName (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ModelName);
			}

			/// <summary>
			/// String property read from getModelNumber; a subclass override is also what Java sees
			/// through n_GetModelNumber.
			/// </summary>
			public virtual unsafe string ModelNumber {
				[Register ("getModelNumber", "()Ljava/lang/String;", "GetGetModelNumberHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getModelNumber.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetModelNumberHandler ()
			{
				if (cb_getModelNumber == null)
					cb_getModelNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetModelNumber);
				return cb_getModelNumber;
			}

			static IntPtr n_GetModelNumber (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ModelNumber);
			}

			/// <summary>
			/// Int property; the meaning of its values is defined by the Java side and passed
			/// through unchanged.
			/// </summary>
			public virtual unsafe int MsrType {
				[Register ("getMsrType", "()I", "GetGetMsrTypeHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMsrType.()I", this, null);
					
				}
			}

			static Delegate GetGetMsrTypeHandler ()
			{
				if (cb_getMsrType == null)
					cb_getMsrType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMsrType);
				return cb_getMsrType;
			}

			static int n_GetMsrType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MsrType;
			}

			/// <summary>
			/// Int property read through getNandType with signature ()I.
			/// </summary>
			public virtual unsafe int NandType {
				[Register ("getNandType", "()I", "GetGetNandTypeHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getNandType.()I", this, null);
					
				}
			}

			static Delegate GetGetNandTypeHandler ()
			{
				if (cb_getNandType == null)
					cb_getNandType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNandType);
				return cb_getNandType;
			}

			static int n_GetNandType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NandType;
			}

			/// <summary>
			/// Second of the three read-write boolean properties; the setter packs value into one
			/// JniArgumentValue before the call.
			/// </summary>
			public virtual unsafe bool NavigationBarHide {
				[Register ("getNavigationBarHide", "()Z", "GetGetNavigationBarHideHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getNavigationBarHide.()Z", this, null);
					
				}
				// Separate connector for the setter, so the getter and setter callbacks are
				// registered independently.
				[Register ("setNavigationBarHide", "(Z)V", "GetSetNavigationBarHide_ZHandler")]
				set {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setNavigationBarHide.(Z)V", this, __args);
				}
			}

			static Delegate GetGetNavigationBarHideHandler ()
			{
				if (cb_getNavigationBarHide == null)
					cb_getNavigationBarHide = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetNavigationBarHide);
				return cb_getNavigationBarHide;
			}

			/// <summary>
			/// Reads NavigationBarHide on the managed peer; any override in a subclass runs here.
			/// </summary>
			static bool n_GetNavigationBarHide (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NavigationBarHide;
			}
			static Delegate GetSetNavigationBarHide_ZHandler ()
			{
				if (cb_setNavigationBarHide_Z == null)
					cb_setNavigationBarHide_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetNavigationBarHide_Z);
				return cb_setNavigationBarHide_Z;
			}

			/// <summary>
			/// Writes p0 through the property, so the setter path above runs with the value Java
			/// passed.
			/// </summary>
			static void n_SetNavigationBarHide_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NavigationBarHide = p0;
			}

			/// <summary>
			/// Third read-write boolean property; its getter and setter keys differ only in the
			/// get/set prefix and the signature.
			/// </summary>
			public virtual unsafe bool OnlyHardKeyboardEnabled {
				[Register ("getOnlyHardKeyboardEnabled", "()Z", "GetGetOnlyHardKeyboardEnabledHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getOnlyHardKeyboardEnabled.()Z", this, null);
					
				}
				// (Z)V: one boolean argument, void result, so one argument slot is allocated
				// below.
				[Register ("setOnlyHardKeyboardEnabled", "(Z)V", "GetSetOnlyHardKeyboardEnabled_ZHandler")]
				set {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setOnlyHardKeyboardEnabled.(Z)V", this, __args);
				}
			}

			static Delegate GetGetOnlyHardKeyboardEnabledHandler ()
			{
				if (cb_getOnlyHardKeyboardEnabled == null)
					cb_getOnlyHardKeyboardEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetOnlyHardKeyboardEnabled);
				return cb_getOnlyHardKeyboardEnabled;
			}

			static bool n_GetOnlyHardKeyboardEnabled (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnlyHardKeyboardEnabled;
			}
			/// <summary>
			/// Connector for the setter; the cast selects a delegate type taking two IntPtr
			/// arguments and a bool.
			/// </summary>
			static Delegate GetSetOnlyHardKeyboardEnabled_ZHandler ()
			{
				if (cb_setOnlyHardKeyboardEnabled_Z == null)
					cb_setOnlyHardKeyboardEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetOnlyHardKeyboardEnabled_Z);
				return cb_setOnlyHardKeyboardEnabled_Z;
			}

			static void n_SetOnlyHardKeyboardEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnlyHardKeyboardEnabled = p0;
			}

			/// <summary>
			/// String property following the same read path as the other string properties.
			/// </summary>
			public virtual unsafe string PartNumber {
				[Register ("getPartNumber", "()Ljava/lang/String;", "GetGetPartNumberHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getPartNumber.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetPartNumberHandler ()
			{
				if (cb_getPartNumber == null)
					cb_getPartNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPartNumber);
				return cb_getPartNumber;
			}

			static IntPtr n_GetPartNumber (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PartNumber);
			}

			/// <summary>
			/// Returns whatever int the Java getPhoneStatus method produces; no range is checked
			/// here.
			/// </summary>
			public virtual unsafe int PhoneStatus {
				[Register ("getPhoneStatus", "()I", "GetGetPhoneStatusHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getPhoneStatus.()I", this, null);
					
				}
			}

			static Delegate GetGetPhoneStatusHandler ()
			{
				if (cb_getPhoneStatus == null)
					cb_getPhoneStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPhoneStatus);
				return cb_getPhoneStatus;
			}

			static int n_GetPhoneStatus (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PhoneStatus;
			}

			/// <summary>
			/// Int property read with the Int32 invoke variant.
			/// </summary>
			public virtual unsafe int PhoneType {
				[Register ("getPhoneType", "()I", "GetGetPhoneTypeHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getPhoneType.()I", this, null);
					
				}
			}

			static Delegate GetGetPhoneTypeHandler ()
			{
				if (cb_getPhoneType == null)
					cb_getPhoneType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPhoneType);
				return cb_getPhoneType;
			}

			static int n_GetPhoneType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PhoneType;
			}

			/// <summary>
			/// String property; the Java String result is converted to a .NET string and the local
			/// reference released.
			/// </summary>
			public virtual unsafe string ProcessorInfo {
				[Register ("getProcessorInfo", "()Ljava/lang/String;", "GetGetProcessorInfoHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getProcessorInfo.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetProcessorInfoHandler ()
			{
				if (cb_getProcessorInfo == null)
					cb_getProcessorInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProcessorInfo);
				return cb_getProcessorInfo;
			}

			static IntPtr n_GetProcessorInfo (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ProcessorInfo);
			}

			/// <summary>
			/// String property read from getRecoveryImageVersion.
			/// </summary>
			public virtual unsafe string RecoveryImageVersion {
				[Register ("getRecoveryImageVersion", "()Ljava/lang/String;", "GetGetRecoveryImageVersionHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getRecoveryImageVersion.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetRecoveryImageVersionHandler ()
			{
				if (cb_getRecoveryImageVersion == null)
					cb_getRecoveryImageVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRecoveryImageVersion);
				return cb_getRecoveryImageVersion;
			}

			static IntPtr n_GetRecoveryImageVersion (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RecoveryImageVersion);
			}

			/// <summary>
			/// String property; null handling is left to GetString and NewString, with no check in
			/// this code.
			/// </summary>
			public virtual unsafe string RfidFirmwareVersion {
				[Register ("getRfidFirmwareVersion", "()Ljava/lang/String;", "GetGetRfidFirmwareVersionHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getRfidFirmwareVersion.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetRfidFirmwareVersionHandler ()
			{
				if (cb_getRfidFirmwareVersion == null)
					cb_getRfidFirmwareVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRfidFirmwareVersion);
				return cb_getRfidFirmwareVersion;
			}

			static IntPtr n_GetRfidFirmwareVersion (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RfidFirmwareVersion);
			}

			/// <summary>
			/// String property read from getRfidSerialNumber with the ()Ljava/lang/String;
			/// signature.
			/// </summary>
			public virtual unsafe string RfidSerialNumber {
				[Register ("getRfidSerialNumber", "()Ljava/lang/String;", "GetGetRfidSerialNumberHandler")]
				get {
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getRfidSerialNumber.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}

			static Delegate GetGetRfidSerialNumberHandler ()
			{
				if (cb_getRfidSerialNumber == null)
					cb_getRfidSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRfidSerialNumber);
				return cb_getRfidSerialNumber;
			}

			static IntPtr n_GetRfidSerialNumber (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RfidSerialNumber);
			}

			/// <summary>
			/// Int property; its values are passed through unchanged from Java.
			/// </summary>
			public virtual unsafe int RfidType {
				[Register ("getRfidType", "()I", "GetGetRfidTypeHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getRfidType.()I", this, null);
					
				}
			}

			static Delegate GetGetRfidTypeHandler ()
			{
				if (cb_getRfidType == null)
					cb_getRfidType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRfidType);
				return cb_getRfidType;
			}

			static int n_GetRfidType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RfidType;
			}

			/// <summary>
			/// Int property read through getScannerType.
			/// </summary>
			public virtual unsafe int ScannerType {
				[Register ("getScannerType", "()I", "GetGetScannerTypeHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getScannerType.()I", this, null);
					
				}
			}

			static Delegate GetGetScannerTypeHandler ()
			{
				if (cb_getScannerType == null)
					cb_getScannerType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetScannerType);
				return cb_getScannerType;
			}

			static int n_GetScannerType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ScannerType;
			}

			/// <summary>
			/// Int property; its callback below dispatches to this virtual getter.
			/// </summary>
			public virtual unsafe int SensorAccelerometerType {
				[Register ("getSensorAccelerometerType", "()I", "GetGetSensorAccelerometerTypeHandler")]
				get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getSensorAccelerometerType.()I", this, null);
					
				}
			}

			static Delegate GetGetSensorAccelerometerTypeHandler ()
			{
				if (cb_getSensorAccelerometerType == null)
					cb_getSensorAccelerometerType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSensorAccelerometerType);
				return cb_getSensorAccelerometerType;
			}

			static int n_GetSensorAccelerometerType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SensorAccelerometerType;
			}

			/// <summary>
			/// Connector for getSensorCpuTemperatureType; it follows the same lazy caching pattern,
			/// with its own static field.
			/// </summary>
			static Delegate GetGetSensorCpuTemperatureTypeHandler ()
			{
				if (cb_getSensorCpuTemperatureType == null)
					cb_getSensorCpuTemperatureType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSensorCpuTemperatureType);
				return cb_getSensorCpuTemperatureType;
			}

			/// <summary>
			/// Reads SensorCpuTemperatureType from the managed peer and returns the int to Java.
			/// </summary>
			static int n_GetSensorCpuTemperatureType (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SensorCpuTemperatureType;
			}
			
			/// <summary>
			/// String property whose Java getter takes no arguments; its key below follows the same
			/// "name.signature" form.
			/// </summary>
			public virtual unsafe string InterfaceDescriptor {
				[Register ("getInterfaceDescriptor", "()Ljava/lang/String;", "GetGetInterfaceDescriptorHandler")]
				get {
				// Calls getInterfaceDescriptor and returns the result as a .NET string, releasing
				// the Java local reference.
				return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getInterfaceDescriptor.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					
				}
			}
		}
	}
}
