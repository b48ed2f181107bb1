/*
 * Wraps the device service's Java proxy for managed code, in both directions. A managed call to a
 * property or method builds a JNI id of the form "javaName.signature" and calls the Java method
 * through _members.InstanceMethods. Ints and booleans come back as they are, while strings,
 * binders and byte arrays are converted and their JNI local references released. A Java call comes
 * in through a static n_ method, which looks up the managed Proxy for the incoming handle and runs
 * the matching managed member. Each Get...Handler method creates the delegate for its n_ method
 * once and keeps it in a static cb_ field, which all instances share. The Register attribute on
 * each member names that handler, so the Java name, the signature and the handler name must stay
 * in step.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Device.Service {
	public abstract partial class DeviceServiceStub : global::Android.OS.Binder, global::Device.Service.IDeviceService {
		public partial class Proxy : global::Java.Lang.Object, global::Device.Service.IDeviceService {
			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getSensorCpuTemperatureType' and count(parameter)=0]"
			public virtual unsafe int SensorCpuTemperatureType {
				// The runtime finds the handler by the name given here. "()I" means no arguments
				// and an int result. If the handler is renamed without changing this string, the
				// route from Java into managed code breaks.
				[Register ("getSensorCpuTemperatureType", "()I", "GetGetSensorCpuTemperatureTypeHandler")]
				get {
					// The id joins the Java method name and its JNI signature with a dot. It must
					// match the signature in Register, or the method lookup fails.
					const string __id = "getSensorCpuTemperatureType.()I";
					try {
						// No arguments are passed, so the argument pointer is null. The Java int
						// comes back as a C# int with no conversion step.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate is built on the first request and kept in the static cb_ field, so
			/// later calls get the same object. Keeping the reference also stops the garbage
			/// collector from collecting the delegate while native code can still call it.
			/// </summary>
			static Delegate GetGetSensorGyroscopeTypeHandler ()
			{
				// A null field means no handler has been requested yet. Any later call returns the
				// cached delegate.
				if (cb_getSensorGyroscopeType == null)
					cb_getSensorGyroscopeType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSensorGyroscopeType);
				return cb_getSensorGyroscopeType;
			}

			/// <summary>
			/// Java reaches this static method through JNI. It receives the JNI environment and a
			/// handle to the Java object the call was made on.
			/// </summary>
			static int n_GetSensorGyroscopeType (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer means the handle belongs to the JNI call frame, so the wrapper
				// lookup must not release it.
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The value comes from the virtual managed property. A managed subclass that
				// overrides SensorGyroscopeType therefore decides what Java receives.
				return __this.SensorGyroscopeType;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getSensorGyroscopeType' and count(parameter)=0]"
			public virtual unsafe int SensorGyroscopeType {
				// "()I" means no arguments and an int result. It must agree with the id string
				// inside the getter.
				[Register ("getSensorGyroscopeType", "()I", "GetGetSensorGyroscopeTypeHandler")]
				get {
					const string __id = "getSensorGyroscopeType.()I";
					try {
						// The int goes back to the caller unchanged. The range of possible values
						// is set by the service, not by this code.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Same cached-delegate scheme, for the light sensor getter. The Func shape (env, this)
			/// → int matches the Java int result.
			/// </summary>
			static Delegate GetGetSensorLightTypeHandler ()
			{
				if (cb_getSensorLightType == null)
					cb_getSensorLightType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSensorLightType);
				return cb_getSensorLightType;
			}

			static int n_GetSensorLightType (IntPtr jnienv, IntPtr native__this)
			{
				// The handle is not owned here, so it is not released after the lookup.
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SensorLightType;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getSensorLightType' and count(parameter)=0]"
			public virtual unsafe int SensorLightType {
				[Register ("getSensorLightType", "()I", "GetGetSensorLightTypeHandler")]
				get {
					const string __id = "getSensorLightType.()I";
					try {
						// A virtual Java call with no arguments. The Java object's own
						// implementation of the method runs.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate is cached on first use, like the other handlers.
			/// </summary>
			static Delegate GetGetSensorMagneticFieldTypeHandler ()
			{
				if (cb_getSensorMagneticFieldType == null)
					cb_getSensorMagneticFieldType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSensorMagneticFieldType);
				return cb_getSensorMagneticFieldType;
			}

			static int n_GetSensorMagneticFieldType (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A managed override of SensorMagneticFieldType supplies the value that goes back
				// to Java.
				return __this.SensorMagneticFieldType;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getSensorMagneticFieldType' and count(parameter)=0]"
			public virtual unsafe int SensorMagneticFieldType {
				[Register ("getSensorMagneticFieldType", "()I", "GetGetSensorMagneticFieldTypeHandler")]
				get {
					const string __id = "getSensorMagneticFieldType.()I";
					try {
						// No argument array is needed for a parameterless getter.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate for the pressure sensor getter is created once and reused.
			/// </summary>
			static Delegate GetGetSensorPressureTypeHandler ()
			{
				if (cb_getSensorPressureType == null)
					cb_getSensorPressureType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSensorPressureType);
				return cb_getSensorPressureType;
			}

			static int n_GetSensorPressureType (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The int result passes straight back across JNI.
				return __this.SensorPressureType;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getSensorPressureType' and count(parameter)=0]"
			public virtual unsafe int SensorPressureType {
				[Register ("getSensorPressureType", "()I", "GetGetSensorPressureTypeHandler")]
				get {
					const string __id = "getSensorPressureType.()I";
					try {
						// The same int-returning pattern as the other sensor type getters.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate for the proximity sensor getter is cached in cb_getSensorProximityType.
			/// </summary>
			static Delegate GetGetSensorProximityTypeHandler ()
			{
				if (cb_getSensorProximityType == null)
					cb_getSensorProximityType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSensorProximityType);
				return cb_getSensorProximityType;
			}

			static int n_GetSensorProximityType (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed property supplies the value, so an override changes what Java
				// receives.
				return __this.SensorProximityType;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getSensorProximityType' and count(parameter)=0]"
			public virtual unsafe int SensorProximityType {
				[Register ("getSensorProximityType", "()I", "GetGetSensorProximityTypeHandler")]
				get {
					const string __id = "getSensorProximityType.()I";
					try {
						// The service's int is returned unchanged.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The Func returns IntPtr rather than string because a string crosses JNI as a Java
			/// object reference.
			/// </summary>
			static Delegate GetGetSerialNumberHandler ()
			{
				if (cb_getSerialNumber == null)
					cb_getSerialNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSerialNumber);
				return cb_getSerialNumber;
			}

			/// <summary>
			/// The managed string has to become a Java string before it can be returned to the Java
			/// caller.
			/// </summary>
			static IntPtr n_GetSerialNumber (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewString makes a new Java string from the managed value, and its reference is
				// what Java receives.
				return JNIEnv.NewString (__this.SerialNumber);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getSerialNumber' and count(parameter)=0]"
			public virtual unsafe string SerialNumber {
				// "()Ljava/lang/String;" means no arguments and a java.lang.String result. The
				// string result is why the Object invoker is used in the getter.
				[Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler")]
				get {
					const string __id = "getSerialNumber.()Ljava/lang/String;";
					try {
						// A string result comes back as an object reference, so the Object invoker
						// is used instead of an Int32 one.
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// GetString copies the Java string into a managed string. TransferLocalRef
						// releases the local reference afterwards, so repeated calls do not pile
						// up local references.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The stylus pen mode getter returns a string, so its delegate returns IntPtr.
			/// </summary>
			static Delegate GetGetStyluspenModeHandler ()
			{
				if (cb_getStyluspenMode == null)
					cb_getStyluspenMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStyluspenMode);
				return cb_getStyluspenMode;
			}

			static IntPtr n_GetStyluspenMode (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed result is wrapped in a new Java string before it crosses back.
				return JNIEnv.NewString (__this.StyluspenMode);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getStyluspenMode' and count(parameter)=0]"
			public virtual unsafe string StyluspenMode {
				// The signature marks a String return with no parameters.
				[Register ("getStyluspenMode", "()Ljava/lang/String;", "GetGetStyluspenModeHandler")]
				get {
					const string __id = "getStyluspenMode.()Ljava/lang/String;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// The local reference is handed to GetString, which releases it after
						// copying the text.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate for the touch firmware version getter is cached in its own static
			/// field.
			/// </summary>
			static Delegate GetGetTouchFirmwareVersionHandler ()
			{
				if (cb_getTouchFirmwareVersion == null)
					cb_getTouchFirmwareVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTouchFirmwareVersion);
				return cb_getTouchFirmwareVersion;
			}

			static IntPtr n_GetTouchFirmwareVersion (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The version string is converted to a Java string for the caller.
				return JNIEnv.NewString (__this.TouchFirmwareVersion);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getTouchFirmwareVersion' and count(parameter)=0]"
			public virtual unsafe string TouchFirmwareVersion {
				[Register ("getTouchFirmwareVersion", "()Ljava/lang/String;", "GetGetTouchFirmwareVersionHandler")]
				get {
					const string __id = "getTouchFirmwareVersion.()Ljava/lang/String;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// The text is copied out and the JNI local reference is released in the
						// same call.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Touch type is an int, so this delegate returns int instead of a reference.
			/// </summary>
			static Delegate GetGetTouchTypeHandler ()
			{
				if (cb_getTouchType == null)
					cb_getTouchType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTouchType);
				return cb_getTouchType;
			}

			static int n_GetTouchType (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The int goes back to Java with no conversion.
				return __this.TouchType;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getTouchType' and count(parameter)=0]"
			public virtual unsafe int TouchType {
				[Register ("getTouchType", "()I", "GetGetTouchTypeHandler")]
				get {
					const string __id = "getTouchType.()I";
					try {
						// A parameterless int call, like the sensor getters.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The Wi-Fi driver version is a string, so the delegate shape is (env, this) → IntPtr.
			/// </summary>
			static Delegate GetGetWifiDriverVersionHandler ()
			{
				if (cb_getWifiDriverVersion == null)
					cb_getWifiDriverVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWifiDriverVersion);
				return cb_getWifiDriverVersion;
			}

			static IntPtr n_GetWifiDriverVersion (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A new Java string is created from the managed property's value.
				return JNIEnv.NewString (__this.WifiDriverVersion);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getWifiDriverVersion' and count(parameter)=0]"
			public virtual unsafe string WifiDriverVersion {
				[Register ("getWifiDriverVersion", "()Ljava/lang/String;", "GetGetWifiDriverVersionHandler")]
				get {
					const string __id = "getWifiDriverVersion.()Ljava/lang/String;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// The string is copied and its local reference released on return.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate for the Wi-Fi firmware version getter is created once and reused.
			/// </summary>
			static Delegate GetGetWifiFirmwareVersionHandler ()
			{
				if (cb_getWifiFirmwareVersion == null)
					cb_getWifiFirmwareVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWifiFirmwareVersion);
				return cb_getWifiFirmwareVersion;
			}

			static IntPtr n_GetWifiFirmwareVersion (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed string is converted into a Java string reference.
				return JNIEnv.NewString (__this.WifiFirmwareVersion);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getWifiFirmwareVersion' and count(parameter)=0]"
			public virtual unsafe string WifiFirmwareVersion {
				[Register ("getWifiFirmwareVersion", "()Ljava/lang/String;", "GetGetWifiFirmwareVersionHandler")]
				get {
					const string __id = "getWifiFirmwareVersion.()Ljava/lang/String;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// TransferLocalRef lets GetString drop the Java reference once the text is
						// copied.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The Wi-Fi IP address comes back as a string, so the delegate returns a reference.
			/// </summary>
			static Delegate GetGetWifiIpAddressHandler ()
			{
				if (cb_getWifiIpAddress == null)
					cb_getWifiIpAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWifiIpAddress);
				return cb_getWifiIpAddress;
			}

			static IntPtr n_GetWifiIpAddress (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed value is wrapped as a Java string for the caller.
				return JNIEnv.NewString (__this.WifiIpAddress);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getWifiIpAddress' and count(parameter)=0]"
			public virtual unsafe string WifiIpAddress {
				[Register ("getWifiIpAddress", "()Ljava/lang/String;", "GetGetWifiIpAddressHandler")]
				get {
					const string __id = "getWifiIpAddress.()Ljava/lang/String;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// The address text is copied into managed memory and the local reference
						// released.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate for the MAC address getter is cached like the rest.
			/// </summary>
			static Delegate GetGetWifiMacAddressHandler ()
			{
				if (cb_getWifiMacAddress == null)
					cb_getWifiMacAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWifiMacAddress);
				return cb_getWifiMacAddress;
			}

			static IntPtr n_GetWifiMacAddress (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The returned string becomes a new Java string reference.
				return JNIEnv.NewString (__this.WifiMacAddress);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getWifiMacAddress' and count(parameter)=0]"
			public virtual unsafe string WifiMacAddress {
				[Register ("getWifiMacAddress", "()Ljava/lang/String;", "GetGetWifiMacAddressHandler")]
				get {
					const string __id = "getWifiMacAddress.()Ljava/lang/String;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// The string is copied and its JNI local reference freed.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Wi-Fi status is an int, so the delegate returns int.
			/// </summary>
			static Delegate GetGetWifiStatusHandler ()
			{
				if (cb_getWifiStatus == null)
					cb_getWifiStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWifiStatus);
				return cb_getWifiStatus;
			}

			static int n_GetWifiStatus (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The status int passes through unchanged.
				return __this.WifiStatus;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getWifiStatus' and count(parameter)=0]"
			public virtual unsafe int WifiStatus {
				[Register ("getWifiStatus", "()I", "GetGetWifiStatusHandler")]
				get {
					const string __id = "getWifiStatus.()I";
					try {
						// The same parameterless int call as the other status getters.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate for the Wi-Fi type getter is cached in cb_getWifiType.
			/// </summary>
			static Delegate GetGetWifiTypeHandler ()
			{
				if (cb_getWifiType == null)
					cb_getWifiType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetWifiType);
				return cb_getWifiType;
			}

			static int n_GetWifiType (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The int result goes straight back to Java.
				return __this.WifiType;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getWifiType' and count(parameter)=0]"
			public virtual unsafe int WifiType {
				[Register ("getWifiType", "()I", "GetGetWifiTypeHandler")]
				get {
					const string __id = "getWifiType.()I";
					try {
						// The int is returned as the service gave it.
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The Xloader image version is a string, so the handler returns an IntPtr reference.
			/// </summary>
			static Delegate GetGetXloaderImageVersionHandler ()
			{
				if (cb_getXloaderImageVersion == null)
					cb_getXloaderImageVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetXloaderImageVersion);
				return cb_getXloaderImageVersion;
			}

			static IntPtr n_GetXloaderImageVersion (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The version string is wrapped as a Java string.
				return JNIEnv.NewString (__this.XloaderImageVersion);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getXloaderImageVersion' and count(parameter)=0]"
			public virtual unsafe string XloaderImageVersion {
				[Register ("getXloaderImageVersion", "()Ljava/lang/String;", "GetGetXloaderImageVersionHandler")]
				get {
					const string __id = "getXloaderImageVersion.()Ljava/lang/String;";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
						// The text is copied and the local reference released.
						return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The handler for asBinder, which comes from the Android IInterface contract rather
			/// than the device service itself.
			/// </summary>
			static Delegate GetAsBinderHandler ()
			{
				if (cb_asBinder == null)
					cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
				return cb_asBinder;
			}

			static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle turns the managed IBinder wrapper into a JNI local reference
				// that Java can receive as its return value.
				return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='android.os']/interface[@name='IInterface']/method[@name='asBinder' and count(parameter)=0]"
			[Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
			public virtual unsafe global::Android.OS.IBinder AsBinder ()
			{
				// The signature returns android.os.IBinder. The id must match the Register
				// attribute above.
				const string __id = "asBinder.()Landroid/os/IBinder;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject wraps the returned reference as a managed IBinder.
					// TransferLocalRef hands the local reference over to that wrapper instead of
					// leaving it open.
					return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Customer manufacturing data is a byte array, so the delegate returns a reference to
			/// a Java byte[].
			/// </summary>
			static Delegate GetGetCustomerMfgDataHandler ()
			{
				if (cb_getCustomerMfgData == null)
					cb_getCustomerMfgData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCustomerMfgData);
				return cb_getCustomerMfgData;
			}

			static IntPtr n_GetCustomerMfgData (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewArray copies the managed bytes into a new Java byte[] and returns its
				// reference to Java.
				return JNIEnv.NewArray (__this.GetCustomerMfgData ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getCustomerMfgData' and count(parameter)=0]"
			[Register ("getCustomerMfgData", "()[B", "GetGetCustomerMfgDataHandler")]
			public virtual unsafe byte[] GetCustomerMfgData ()
			{
				// "()[B" means no arguments and a Java byte[] result.
				const string __id = "getCustomerMfgData.()[B";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetArray copies the Java array into a new managed byte[] and releases the
					// local reference. The cast is needed because GetArray returns a general Array
					// typed by the element type passed in.
					return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The first handler with a parameter. The extra int in the Func carries the Java int
			/// argument.
			/// </summary>
			static Delegate GetGetModuleName_IHandler ()
			{
				if (cb_getModuleName_I == null)
					cb_getModuleName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetModuleName_I);
				return cb_getModuleName_I;
			}

			/// <summary>
			/// The int argument arrives as a plain value and needs no conversion.
			/// </summary>
			static IntPtr n_GetModuleName_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed method's string result is wrapped as a new Java string.
				return JNIEnv.NewString (__this.GetModuleName (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getModuleName' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getModuleName", "(I)Ljava/lang/String;", "GetGetModuleName_IHandler")]
			public virtual unsafe string GetModuleName (int p0)
			{
				// "(I)Ljava/lang/String;" means one int argument and a String result.
				const string __id = "getModuleName.(I)Ljava/lang/String;";
				try {
					// stackalloc reserves one argument slot on the stack for this call only, which
					// is why the method is marked unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// For example, GetModuleName(3) stores 3 in the slot, and the Java method
					// receives getModuleName(3).
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The Java string is copied out and its local reference released.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The RFID SAM info lookup takes an int and returns a string, hence the (env, this,
			/// int) → IntPtr shape.
			/// </summary>
			static Delegate GetGetRfidSamInfo_IHandler ()
			{
				if (cb_getRfidSamInfo_I == null)
					cb_getRfidSamInfo_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetRfidSamInfo_I);
				return cb_getRfidSamInfo_I;
			}

			static IntPtr n_GetRfidSamInfo_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The int passes through to the managed method, and its string result is wrapped
				// for Java.
				return JNIEnv.NewString (__this.GetRfidSamInfo (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getRfidSamInfo' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getRfidSamInfo", "(I)Ljava/lang/String;", "GetGetRfidSamInfo_IHandler")]
			public virtual unsafe string GetRfidSamInfo (int p0)
			{
				const string __id = "getRfidSamInfo.(I)Ljava/lang/String;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The int is passed through unchanged as the only JNI argument.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The returned text is copied and the local reference dropped.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Scanner class maps an int to an int, so neither side needs any reference handling.
			/// </summary>
			static Delegate GetGetScannerClass_IHandler ()
			{
				if (cb_getScannerClass_I == null)
					cb_getScannerClass_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetScannerClass_I);
				return cb_getScannerClass_I;
			}

			static int n_GetScannerClass_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed method's int result goes straight back to Java.
				return __this.GetScannerClass (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getScannerClass' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getScannerClass", "(I)I", "GetGetScannerClass_IHandler")]
			public virtual unsafe int GetScannerClass (int p0)
			{
				// "(I)I" means one int argument and an int result.
				const string __id = "getScannerClass.(I)I";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					// The Int32 invoker returns the value with no conversion.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The scanner class name lookup takes an int and returns a string reference.
			/// </summary>
			static Delegate GetGetScannerClassName_IHandler ()
			{
				if (cb_getScannerClassName_I == null)
					cb_getScannerClassName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetScannerClassName_I);
				return cb_getScannerClassName_I;
			}

			static IntPtr n_GetScannerClassName_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The string result is converted to a Java string for the caller.
				return JNIEnv.NewString (__this.GetScannerClassName (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getScannerClassName' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getScannerClassName", "(I)Ljava/lang/String;", "GetGetScannerClassName_IHandler")]
			public virtual unsafe string GetScannerClassName (int p0)
			{
				const string __id = "getScannerClassName.(I)Ljava/lang/String;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The result is copied to managed memory and its reference released.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate for the scanner name lookup is cached in cb_getScannerName_I.
			/// </summary>
			static Delegate GetGetScannerName_IHandler ()
			{
				if (cb_getScannerName_I == null)
					cb_getScannerName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetScannerName_I);
				return cb_getScannerName_I;
			}

			static IntPtr n_GetScannerName_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed string becomes a new Java string reference.
				return JNIEnv.NewString (__this.GetScannerName (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='getScannerName' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getScannerName", "(I)Ljava/lang/String;", "GetGetScannerName_IHandler")]
			public virtual unsafe string GetScannerName (int p0)
			{
				const string __id = "getScannerName.(I)Ljava/lang/String;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The Java string is copied and its local reference freed.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// lockNow returns void, so the delegate is an Action instead of a Func.
			/// </summary>
			static Delegate GetLockNow_ZHandler ()
			{
				if (cb_lockNow_Z == null)
					cb_lockNow_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_LockNow_Z);
				return cb_lockNow_Z;
			}

			static void n_LockNow_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// There is no result to convert. The call is only forwarded to the managed method.
				__this.LockNow (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='lockNow' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("lockNow", "(Z)V", "GetLockNow_ZHandler")]
			public virtual unsafe void LockNow (bool p0)
			{
				// "(Z)V" means one boolean argument and no result.
				const string __id = "lockNow.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The C# bool is packed as a JNI boolean in the single slot.
					__args [0] = new JniArgumentValue (p0);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The Action carries bool, string reference and bool, in the same order as the Java
			/// reboot parameters.
			/// </summary>
			static Delegate GetReboot_ZLjava_lang_String_ZHandler ()
			{
				if (cb_reboot_ZLjava_lang_String_Z == null)
					cb_reboot_ZLjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr, bool>) n_Reboot_ZLjava_lang_String_Z);
				return cb_reboot_ZLjava_lang_String_Z;
			}

			static void n_Reboot_ZLjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1, bool p2)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The string argument is owned by the Java caller, so it is read with
				// DoNotTransfer and not released here.
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// The arguments reach the managed method in the order Java passed them.
				__this.Reboot (p0, p1, p2);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='reboot' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
			[Register ("reboot", "(ZLjava/lang/String;Z)V", "GetReboot_ZLjava_lang_String_ZHandler")]
			public virtual unsafe void Reboot (bool p0, string p1, bool p2)
			{
				// "(ZLjava/lang/String;Z)V" means boolean, String and boolean arguments, with no
				// result.
				const string __id = "reboot.(ZLjava/lang/String;Z)V";
				// The Java string is created before the try block so the finally block can always
				// release it, even if the Java call throws.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// Three slots in Java parameter order. Swapping them would send the values to
					// the wrong parameters.
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (p0);
					// The string goes across as its JNI reference, not as managed text.
					__args [1] = new JniArgumentValue (native_p1);
					__args [2] = new JniArgumentValue (p2);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting the local reference here makes each reboot call free the string it
					// created.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// setCustomerMfgData takes a byte array reference and returns a boolean.
			/// </summary>
			static Delegate GetSetCustomerMfgData_arrayBHandler ()
			{
				if (cb_setCustomerMfgData_arrayB == null)
					cb_setCustomerMfgData_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetCustomerMfgData_arrayB);
				return cb_setCustomerMfgData_arrayB;
			}

			static bool n_SetCustomerMfgData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java array's contents are copied into a managed byte[] before the managed
				// method sees them.
				byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
				bool __ret = __this.SetCustomerMfgData (p0);
				// Any changes the managed method made to the array are copied back, so the Java
				// caller sees them as it would with a Java array. Nothing is copied when the array
				// is null.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				// The boolean is returned only after the copy-back has finished.
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']/class[@name='Proxy']/method[@name='setCustomerMfgData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
			[Register ("setCustomerMfgData", "([B)Z", "GetSetCustomerMfgData_arrayBHandler")]
			public virtual unsafe bool SetCustomerMfgData (byte[] p0)
			{
				// "([B)Z" means one byte[] argument and a boolean result.
				const string __id = "setCustomerMfgData.([B)Z";
				// NewArray copies the managed bytes into a new Java array, which is what the Java
				// method receives.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The Boolean invoker returns the Java boolean as a C# bool.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
					return __rm;
				} finally {
					// The copy-back and the release happen only when a managed array was passed.
					if (p0 != null) {
						// Writes made on the Java side are copied into the caller's array. For
						// example, if the service sets element 0 to 7, p0[0] reads 7 after the
						// call returns.
						JNIEnv.CopyArray (native_p0, p0);
						// The local reference to the temporary Java array is released after its
						// contents have been copied back.
						JNIEnv.DeleteLocalRef (native_p0);
					}
					// GC.KeepAlive keeps the managed array reachable until the copy-back has
					// finished.
					GC.KeepAlive (p0);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The handler for setCustomerMfgStringData takes one string reference and returns a
			/// boolean. It is cached in its own static field like the others.
			/// </summary>
			static Delegate GetSetCustomerMfgStringData_Ljava_lang_String_Handler ()
			{
				if (cb_setCustomerMfgStringData_Ljava_lang_String_ == null)
					cb_setCustomerMfgStringData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetCustomerMfgStringData_Ljava_lang_String_);
				return cb_setCustomerMfgStringData_Ljava_lang_String_;
			}
#pragma warning restore 0169
		}
	}
}
