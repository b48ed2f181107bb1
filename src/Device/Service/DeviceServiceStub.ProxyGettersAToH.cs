/*
 * Lets managed code call the device service's Java stub proxy through JNI, and lets Java call back
 * into the same managed properties. Each Proxy property accessor looks up a Java method by its
 * name-and-signature key through the shared _members table. It invokes that method virtually on
 * this object's Java peer and converts the JNI result into a C# string, int or bool. In the other
 * direction, each static Get...Handler method builds a delegate over an n_ callback and caches it
 * in a static cb_ field. The callback finds the managed Proxy behind a Java reference and reads or
 * writes the matching property, turning strings back into new Java strings. The runtime reaches a
 * handler through the third argument of a Register attribute, so renaming a handler without
 * updating that argument breaks the link.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

namespace Device.Service {
	// Metadata.xml XPath interface reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']"
	public abstract partial class DeviceServiceStub : global::Android.OS.Binder, global::Device.Service.IDeviceService {
		// Metadata.xml XPath class reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']"
		[global::Android.Runtime.Register ("device/service/IDeviceService$Stub$Proxy", DoNotGenerateAcw=true)]
		public partial class Proxy : global::Java.Lang.Object, global::Device.Service.IDeviceService {

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getAndroidImageVersion' and count(parameter)=0]"
			public virtual unsafe string AndroidImageVersion {
				// Register ties this getter to the Java method getAndroidImageVersion with
				// signature ()Ljava/lang/String;, meaning no arguments and a java.lang.String
				// result. The third argument names the static method below that supplies the
				// native callback delegate for this method.
				[Register("getAndroidImageVersion", "()Ljava/lang/String;", "GetGetAndroidImageVersionHandler")] get {
					// The key is the Java method name, a dot, then the JNI signature. _members
					// uses it to find and cache the Java method ID, so it must match the Java
					// declaration exactly or the lookup fails at runtime.
					const string __id = "getAndroidImageVersion.()Ljava/lang/String;";
				
					// Virtual dispatch means an override on the Java side is the code that runs.
					// Passing null as the argument pointer is correct only because the signature
					// has no parameters.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef makes GetString take ownership of the returned local
					// reference and release it after copying the characters. Without it, each call
					// would leave a JNI local reference behind. A null Java string comes back as
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getAndroidVersion' and count(parameter)=0]"
			public virtual unsafe string AndroidVersion {
				// Same shape as AndroidImageVersion. The name and signature in Register must stay
				// identical to the __id key two lines down, because one drives callbacks and the
				// other drives calls.
				[Register("getAndroidVersion", "()Ljava/lang/String;", "GetGetAndroidVersionHandler")] get {
					const string __id = "getAndroidVersion.()Ljava/lang/String;";
				
					// No arguments are marshalled, so the call costs one method lookup (cached
					// after the first use) plus one JNI invocation per read. Repeated reads are
					// not cached on the managed side.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBackupBatteryStatus' and count(parameter)=0]"
			public virtual unsafe string BackupBatteryStatus {
				// The backup battery status arrives as Java text rather than a number, so callers
				// get a string and must parse it themselves if they need a numeric level.
				[Register("getBackupBatteryStatus", "()Ljava/lang/String;", "GetGetBackupBatteryStatusHandler")] get {
					const string __id = "getBackupBatteryStatus.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBatterySerialNumber' and count(parameter)=0]"
			public virtual unsafe string BatterySerialNumber {
				// The battery serial number is returned as text exactly as the Java method
				// produced it, with no trimming or validation here.
				[Register("getBatterySerialNumber", "()Ljava/lang/String;", "GetGetBatterySerialNumberHandler")] get {
					const string __id = "getBatterySerialNumber.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothDriverVersion' and count(parameter)=0]"
			public virtual unsafe string BluetoothDriverVersion {
				[Register("getBluetoothDriverVersion", "()Ljava/lang/String;", "GetGetBluetoothDriverVersionHandler")] get {
					const string __id = "getBluetoothDriverVersion.()Ljava/lang/String;";
				
					// Each read performs a fresh cross-boundary call, so the driver version
					// reflects whatever the Java service reports at that moment.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothMacAddress' and count(parameter)=0]"
			public virtual unsafe string BluetoothMacAddress {
				[Register("getBluetoothMacAddress", "()Ljava/lang/String;", "GetGetBluetoothMacAddressHandler")] get {
					const string __id = "getBluetoothMacAddress.()Ljava/lang/String;";
				
					// The MAC address comes back as a plain string, and its formatting is whatever
					// the Java side chose.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothStatus' and count(parameter)=0]"
			public virtual unsafe int BluetoothStatus {
				[Register("getBluetoothStatus", "()I", "GetGetBluetoothStatusHandler")] get {
					const string __id = "getBluetoothStatus.()I";
				
					// InvokeVirtualInt32Method returns the primitive value itself. Unlike the
					// string getters, there is no local reference to release afterwards.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothType' and count(parameter)=0]"
			public virtual unsafe int BluetoothType {
				[Register("getBluetoothType", "()I", "GetGetBluetoothTypeHandler")] get {
					const string __id = "getBluetoothType.()I";
				
					// Bluetooth type is an integer code. This binding does not map it to an enum,
					// so callers compare raw numbers.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBootloaderImageVersion' and count(parameter)=0]"
			public virtual unsafe string BootloaderImageVersion {
				[Register("getBootloaderImageVersion", "()Ljava/lang/String;", "GetGetBootloaderImageVersionHandler")] get {
					const string __id = "getBootloaderImageVersion.()Ljava/lang/String;";
				
					// Bootloader version text is copied out and its local reference freed, exactly
					// as for the other string properties.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBuildNumber' and count(parameter)=0]"
			public virtual unsafe string BuildNumber {
				[Register("getBuildNumber", "()Ljava/lang/String;", "GetGetBuildNumberHandler")] get {
					const string __id = "getBuildNumber.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getCameraType' and count(parameter)=0]"
			public virtual unsafe int CameraType {
				[Register("getCameraType", "()I", "GetGetCameraTypeHandler")] get {
					const string __id = "getCameraType.()I";
				
					// Camera type is another raw int code passed straight through from Java.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getChargingBackupBatteryFromMainBatteryFlag' and count(parameter)=0]"
			public virtual unsafe string ChargingBackupBatteryFromMainBatteryFlag {
				// Although named a flag, the Java method returns a String. Callers receive text
				// and must compare or parse it rather than testing a bool.
				[Register("getChargingBackupBatteryFromMainBatteryFlag", "()Ljava/lang/String;", "GetGetChargingBackupBatteryFromMainBatteryFlagHandler")] get {
					const string __id = "getChargingBackupBatteryFromMainBatteryFlag.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getChargingMainBatteryFromUsbFlag' and count(parameter)=0]"
			public virtual unsafe string ChargingMainBatteryFromUsbFlag {
				// Also a String-typed flag, so the same caution applies: the value is text, not a
				// bool.
				[Register("getChargingMainBatteryFromUsbFlag", "()Ljava/lang/String;", "GetGetChargingMainBatteryFromUsbFlagHandler")] get {
					const string __id = "getChargingMainBatteryFromUsbFlag.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getCriticalBatteryWarningLevel' and count(parameter)=0]"
			public virtual unsafe string CriticalBatteryWarningLevel {
				// The warning level is returned as text. A numeric comparison requires parsing the
				// string first.
				[Register("getCriticalBatteryWarningLevel", "()Ljava/lang/String;", "GetGetCriticalBatteryWarningLevelHandler")] get {
					const string __id = "getCriticalBatteryWarningLevel.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getCustomerMfgStringData' and count(parameter)=0]"
			public virtual unsafe string CustomerMfgStringData {
				// Customer manufacturing data is returned as one opaque string with no structure
				// imposed here.
				[Register("getCustomerMfgStringData", "()Ljava/lang/String;", "GetGetCustomerMfgStringDataHandler")] get {
					const string __id = "getCustomerMfgStringData.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getDeviceName' and count(parameter)=0]"
			public virtual unsafe string DeviceName {
				[Register("getDeviceName", "()Ljava/lang/String;", "GetGetDeviceNameHandler")] get {
					const string __id = "getDeviceName.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getDisplayType' and count(parameter)=0]"
			public virtual unsafe int DisplayType {
				[Register("getDisplayType", "()I", "GetGetDisplayTypeHandler")] get {
					const string __id = "getDisplayType.()I";
				
					// Display type is an int code read in a single JNI call, just like CameraType
					// and BluetoothType.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getExpansion3p3vPower' and count(parameter)=0]"
			public virtual unsafe string Expansion3p3vPower {
				// Expansion power state for the 3p3v rail is reported as a string, not a bool or
				// number.
				[Register("getExpansion3p3vPower", "()Ljava/lang/String;", "GetGetExpansion3p3vPowerHandler")] get {
					const string __id = "getExpansion3p3vPower.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getExpansion5vPower' and count(parameter)=0]"
			public virtual unsafe string Expansion5vPower {
				// The 5v counterpart of Expansion3p3vPower uses the same String signature and
				// conversion.
				[Register("getExpansion5vPower", "()Ljava/lang/String;", "GetGetExpansion5vPowerHandler")] get {
					const string __id = "getExpansion5vPower.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getExpansionGpio' and count(parameter)=0]"
			public virtual unsafe string ExpansionGpio {
				// GPIO state is returned as one string; any per-pin meaning has to be parsed by
				// the caller.
				[Register("getExpansionGpio", "()Ljava/lang/String;", "GetGetExpansionGpioHandler")] get {
					const string __id = "getExpansionGpio.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getGpsAntennaOperation' and count(parameter)=0]"
			public virtual unsafe int GpsAntennaOperation {
				// This is one of only two properties with a setter. The get and set accessors each
				// carry their own Register, so getGpsAntennaOperation and setGpsAntennaOperation
				// map to separate accessors and separate handlers.
				[Register ("getGpsAntennaOperation", "()I", "GetGetGpsAntennaOperationHandler")]
				get {
					const string __id = "getGpsAntennaOperation.()I";
				
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}

				// The signature (I)V declares one Java int parameter and no return value, which
				// must match the single argument packed below.
				[Register ("setGpsAntennaOperation", "(I)V", "GetSetGpsAntennaOperation_IHandler")]
				set {
					const string __id = "setGpsAntennaOperation.(I)V";
				
					// stackalloc places the argument block on the stack only for the duration of
					// this call, which is why the property is declared unsafe. The block length
					// must equal the parameter count in the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// JniArgumentValue wraps the int as a JNI jvalue. For example, setting the
					// property to 2 passes 2 unchanged as the Java int argument.
					__args [0] = new JniArgumentValue (value);
					// Nothing comes back from the void call, so the only way to observe the
					// resulting mode is to read GpsAntennaOperation again afterwards.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				}
			}
			/// <summary>
			/// Returns the delegate that the Java method getGpsAntennaOperation is bound to. It
			/// creates the delegate only on the first call and reuses the cached cb_ field
			/// afterwards.
			/// </summary>
			static Delegate GetGetGpsAntennaOperationHandler ()
			{
				// The cast selects the delegate type whose shape matches n_GetGpsAntennaOperation:
				// two IntPtr parameters and an int result. CreateDelegate then wraps that callback
				// so it can be invoked from native code.
				if (cb_getGpsAntennaOperation == null)
					cb_getGpsAntennaOperation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetGpsAntennaOperation);
				return cb_getGpsAntennaOperation;
			}

			/// <summary>
			/// Runs when Java invokes the registered method. jnienv is the calling thread's JNI
			/// environment and native__this is the Java object the call was made on.
			/// </summary>
			static int n_GetGpsAntennaOperation (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer leaves ownership of native__this with the Java caller, which still
				// holds that reference. Reading the property afterwards runs the managed getter,
				// including any override in a subclass.
				return global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GpsAntennaOperation;
			}

			/// <summary>
			/// Same lazy caching as the getter handler, but the delegate shape adds an int
			/// parameter and returns void, matching the (I)V signature.
			/// </summary>
			static Delegate GetSetGpsAntennaOperation_IHandler ()
			{
				if (cb_setGpsAntennaOperation_I == null)
					cb_setGpsAntennaOperation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetGpsAntennaOperation_I);
				return cb_setGpsAntennaOperation_I;
			}

			/// <summary>
			/// p0 is the int Java passed in. It is handed unchanged to the managed setter.
			/// </summary>
			static void n_SetGpsAntennaOperation_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// Assigning through the property rather than a field keeps any managed override of
				// the setter in the path.
				global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GpsAntennaOperation = p0;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getGpsPower' and count(parameter)=0]"
			public virtual unsafe string GpsPower {
				[Register("getGpsPower", "()Ljava/lang/String;", "GetGetGpsPowerHandler")] get {
					const string __id = "getGpsPower.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getGpsStatus' and count(parameter)=0]"
			public virtual unsafe int GpsStatus {
				[Register("getGpsStatus", "()I", "GetGetGpsStatusHandler")] get {
					const string __id = "getGpsStatus.()I";
				
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getGpsType' and count(parameter)=0]"
			public virtual unsafe int GpsType {
				[Register("getGpsType", "()I", "GetGetGpsTypeHandler")] get {
					const string __id = "getGpsType.()I";
				
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getHardwareRevision' and count(parameter)=0]"
			public virtual unsafe string HardwareRevision {
				[Register("getHardwareRevision", "()Ljava/lang/String;", "GetGetHardwareRevisionHandler")] get {
					const string __id = "getHardwareRevision.()Ljava/lang/String;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Supplies the callback for getInterfaceDescriptor using the reference-returning
			/// shape, since the descriptor travels as a Java string handle.
			/// </summary>
			static Delegate GetGetInterfaceDescriptorHandler ()
			{
				if (cb_getInterfaceDescriptor == null)
					cb_getInterfaceDescriptor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInterfaceDescriptor);
				return cb_getInterfaceDescriptor;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getInterfaceDescriptor' and count(parameter)=0]"
			static IntPtr n_GetInterfaceDescriptor (IntPtr jnienv, IntPtr native__this)
			{
				// NewString creates a new Java string from the managed InterfaceDescriptor and
				// returns its handle for Java to own. A null managed string yields a null handle.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).InterfaceDescriptor);
			}

			/// <summary>
			/// Every string-returning handler uses the _JniMarshal_PP_L shape, because a Java
			/// String crosses JNI as an object reference carried in an IntPtr.
			/// </summary>
			static Delegate GetGetAndroidImageVersionHandler ()
			{
				if (cb_getAndroidImageVersion == null)
					cb_getAndroidImageVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAndroidImageVersion);
				return cb_getAndroidImageVersion;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getAndroidImageVersion' and count(parameter)=0]"
			static IntPtr n_GetAndroidImageVersion (IntPtr jnienv, IntPtr native__this)
			{
				// This reverses the getter's conversion: the managed string read from the property
				// becomes a fresh Java string handle returned to the caller.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AndroidImageVersion);
			}

			static Delegate GetGetAndroidVersionHandler ()
			{
				// The delegate is built only once. Later calls return the same instance, so the
				// registered native method keeps pointing at one stable delegate.
				if (cb_getAndroidVersion == null)
					cb_getAndroidVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAndroidVersion);
				return cb_getAndroidVersion;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getAndroidVersion' and count(parameter)=0]"
			static IntPtr n_GetAndroidVersion (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AndroidVersion);
			}

			static Delegate GetGetBackupBatteryStatusHandler ()
			{
				if (cb_getBackupBatteryStatus == null)
					cb_getBackupBatteryStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBackupBatteryStatus);
				return cb_getBackupBatteryStatus;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBackupBatteryStatus' and count(parameter)=0]"
			static IntPtr n_GetBackupBatteryStatus (IntPtr jnienv, IntPtr native__this)
			{
				// The string is converted back into a Java string so the Java caller receives a
				// java.lang.String rather than a managed object.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BackupBatteryStatus);
			}

			static Delegate GetGetBatterySerialNumberHandler ()
			{
				if (cb_getBatterySerialNumber == null)
					cb_getBatterySerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBatterySerialNumber);
				return cb_getBatterySerialNumber;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBatterySerialNumber' and count(parameter)=0]"
			static IntPtr n_GetBatterySerialNumber (IntPtr jnienv, IntPtr native__this)
			{
				// The managed peer is looked up from native__this on every call. The callback
				// therefore works for whichever Proxy instance Java invoked it on.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BatterySerialNumber);
			}

			static Delegate GetGetBluetoothDriverVersionHandler ()
			{
				if (cb_getBluetoothDriverVersion == null)
					cb_getBluetoothDriverVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBluetoothDriverVersion);
				return cb_getBluetoothDriverVersion;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothDriverVersion' and count(parameter)=0]"
			static IntPtr n_GetBluetoothDriverVersion (IntPtr jnienv, IntPtr native__this)
			{
				// Strings again go through NewString, so each callback allocates a new Java string
				// from the managed value.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BluetoothDriverVersion);
			}

			static Delegate GetGetBluetoothMacAddressHandler ()
			{
				if (cb_getBluetoothMacAddress == null)
					cb_getBluetoothMacAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBluetoothMacAddress);
				return cb_getBluetoothMacAddress;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothMacAddress' and count(parameter)=0]"
			static IntPtr n_GetBluetoothMacAddress (IntPtr jnienv, IntPtr native__this)
			{
				// The MAC address text is returned to Java via a newly created Java string handle.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BluetoothMacAddress);
			}

			/// <summary>
			/// Int-returning handlers use the _JniMarshal_PP_I shape and skip any string
			/// conversion.
			/// </summary>
			static Delegate GetGetBluetoothStatusHandler ()
			{
				if (cb_getBluetoothStatus == null)
					cb_getBluetoothStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetBluetoothStatus);
				return cb_getBluetoothStatus;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothStatus' and count(parameter)=0]"
			static int n_GetBluetoothStatus (IntPtr jnienv, IntPtr native__this)
			{
				// The int from the managed property is returned directly as the JNI int result.
				return global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BluetoothStatus;
			}

			static Delegate GetGetBluetoothTypeHandler ()
			{
				if (cb_getBluetoothType == null)
					cb_getBluetoothType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetBluetoothType);
				return cb_getBluetoothType;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBluetoothType' and count(parameter)=0]"
			static int n_GetBluetoothType (IntPtr jnienv, IntPtr native__this)
			{
				// The Bluetooth type code passes through as a plain int with no mapping.
				return global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BluetoothType;
			}

			static Delegate GetGetBootloaderImageVersionHandler ()
			{
				if (cb_getBootloaderImageVersion == null)
					cb_getBootloaderImageVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBootloaderImageVersion);
				return cb_getBootloaderImageVersion;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBootloaderImageVersion' and count(parameter)=0]"
			static IntPtr n_GetBootloaderImageVersion (IntPtr jnienv, IntPtr native__this)
			{
				// Bootloader version text is copied into a new Java string for the caller.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BootloaderImageVersion);
			}

			static Delegate GetGetBuildNumberHandler ()
			{
				if (cb_getBuildNumber == null)
					cb_getBuildNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBuildNumber);
				return cb_getBuildNumber;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getBuildNumber' and count(parameter)=0]"
			static IntPtr n_GetBuildNumber (IntPtr jnienv, IntPtr native__this)
			{
				// Build number text follows the same managed-to-Java string conversion.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BuildNumber);
			}

			static Delegate GetGetCameraTypeHandler ()
			{
				if (cb_getCameraType == null)
					cb_getCameraType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCameraType);
				return cb_getCameraType;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getCameraType' and count(parameter)=0]"
			static int n_GetCameraType (IntPtr jnienv, IntPtr native__this)
			{
				return global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CameraType;
			}

			static Delegate GetGetChargingBackupBatteryFromMainBatteryFlagHandler ()
			{
				if (cb_getChargingBackupBatteryFromMainBatteryFlag == null)
					cb_getChargingBackupBatteryFromMainBatteryFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetChargingBackupBatteryFromMainBatteryFlag);
				return cb_getChargingBackupBatteryFromMainBatteryFlag;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getChargingBackupBatteryFromMainBatteryFlag' and count(parameter)=0]"
			static IntPtr n_GetChargingBackupBatteryFromMainBatteryFlag (IntPtr jnienv, IntPtr native__this)
			{
				// Even though the property name mentions a flag, the Java caller receives a String
				// handle here, consistent with the getter's signature.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ChargingBackupBatteryFromMainBatteryFlag);
			}

			static Delegate GetGetChargingMainBatteryFromUsbFlagHandler ()
			{
				if (cb_getChargingMainBatteryFromUsbFlag == null)
					cb_getChargingMainBatteryFromUsbFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetChargingMainBatteryFromUsbFlag);
				return cb_getChargingMainBatteryFromUsbFlag;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getChargingMainBatteryFromUsbFlag' and count(parameter)=0]"
			static IntPtr n_GetChargingMainBatteryFromUsbFlag (IntPtr jnienv, IntPtr native__this)
			{
				// The USB charging flag is likewise returned to Java as a String handle, not a
				// boolean.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ChargingMainBatteryFromUsbFlag);
			}

			static Delegate GetGetCriticalBatteryWarningLevelHandler ()
			{
				if (cb_getCriticalBatteryWarningLevel == null)
					cb_getCriticalBatteryWarningLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCriticalBatteryWarningLevel);
				return cb_getCriticalBatteryWarningLevel;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getCriticalBatteryWarningLevel' and count(parameter)=0]"
			static IntPtr n_GetCriticalBatteryWarningLevel (IntPtr jnienv, IntPtr native__this)
			{
				// The warning level text becomes a new Java string handle for the caller.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CriticalBatteryWarningLevel);
			}

			static Delegate GetGetCustomerMfgStringDataHandler ()
			{
				if (cb_getCustomerMfgStringData == null)
					cb_getCustomerMfgStringData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomerMfgStringData);
				return cb_getCustomerMfgStringData;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getCustomerMfgStringData' and count(parameter)=0]"
			static IntPtr n_GetCustomerMfgStringData (IntPtr jnienv, IntPtr native__this)
			{
				// Manufacturing data text is passed back to Java unchanged in content.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CustomerMfgStringData);
			}

			static Delegate GetGetDeviceNameHandler ()
			{
				if (cb_getDeviceName == null)
					cb_getDeviceName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceName);
				return cb_getDeviceName;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getDeviceName' and count(parameter)=0]"
			static IntPtr n_GetDeviceName (IntPtr jnienv, IntPtr native__this)
			{
				// The device name is converted to a Java string before returning.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DeviceName);
			}

			static Delegate GetGetDisplayTypeHandler ()
			{
				if (cb_getDisplayType == null)
					cb_getDisplayType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDisplayType);
				return cb_getDisplayType;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getDisplayType' and count(parameter)=0]"
			static int n_GetDisplayType (IntPtr jnienv, IntPtr native__this)
			{
				// Display type goes back as a raw int, like the other type codes.
				return global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisplayType;
			}

			static Delegate GetGetExpansion3p3vPowerHandler ()
			{
				if (cb_getExpansion3p3vPower == null)
					cb_getExpansion3p3vPower = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExpansion3p3vPower);
				return cb_getExpansion3p3vPower;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getExpansion3p3vPower' and count(parameter)=0]"
			static IntPtr n_GetExpansion3p3vPower (IntPtr jnienv, IntPtr native__this)
			{
				// 3p3v rail power text is returned as a Java string handle.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Expansion3p3vPower);
			}

			static Delegate GetGetExpansion5vPowerHandler ()
			{
				if (cb_getExpansion5vPower == null)
					cb_getExpansion5vPower = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExpansion5vPower);
				return cb_getExpansion5vPower;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getExpansion5vPower' and count(parameter)=0]"
			static IntPtr n_GetExpansion5vPower (IntPtr jnienv, IntPtr native__this)
			{
				// 5v rail power text is returned the same way.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Expansion5vPower);
			}

			static Delegate GetGetExpansionGpioHandler ()
			{
				if (cb_getExpansionGpio == null)
					cb_getExpansionGpio = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExpansionGpio);
				return cb_getExpansionGpio;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getExpansionGpio' and count(parameter)=0]"
			static IntPtr n_GetExpansionGpio (IntPtr jnienv, IntPtr native__this)
			{
				// GPIO text is returned to Java as a newly created string.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ExpansionGpio);
			}

			static Delegate GetGetGpsPowerHandler ()
			{
				if (cb_getGpsPower == null)
					cb_getGpsPower = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGpsPower);
				return cb_getGpsPower;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getGpsPower' and count(parameter)=0]"
			static IntPtr n_GetGpsPower (IntPtr jnienv, IntPtr native__this)
			{
				// GPS power is text, so it takes the NewString path, unlike GpsStatus and GpsType,
				// which return ints.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GpsPower);
			}

			static Delegate GetGetGpsStatusHandler ()
			{
				if (cb_getGpsStatus == null)
					cb_getGpsStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetGpsStatus);
				return cb_getGpsStatus;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getGpsStatus' and count(parameter)=0]"
			static int n_GetGpsStatus (IntPtr jnienv, IntPtr native__this)
			{
				// GPS status returns as a primitive int with no conversion.
				return global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GpsStatus;
			}

			static Delegate GetGetGpsTypeHandler ()
			{
				if (cb_getGpsType == null)
					cb_getGpsType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetGpsType);
				return cb_getGpsType;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getGpsType' and count(parameter)=0]"
			static int n_GetGpsType (IntPtr jnienv, IntPtr native__this)
			{
				// GPS type returns as a primitive int with no conversion.
				return global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GpsType;
			}

			static Delegate GetGetHardwareRevisionHandler ()
			{
				if (cb_getHardwareRevision == null)
					cb_getHardwareRevision = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHardwareRevision);
				return cb_getHardwareRevision;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getHardwareRevision' and count(parameter)=0]"
			static IntPtr n_GetHardwareRevision (IntPtr jnienv, IntPtr native__this)
			{
				// The hardware revision is the last string callback. It is converted with
				// NewString like all the others.
				return JNIEnv.NewString (global::Java.Lang.Object.GetObject<DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).HardwareRevision);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getAdbEnabled' and count(parameter)=0]"
			public virtual unsafe bool AdbEnabled {
				// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='getAdbEnabled' and count(parameter)=0]"
				[Register ("getAdbEnabled", "()Z", "GetGetAdbEnabledHandler")]
				get {
					// The signature ()Z declares a Java boolean result. This makes AdbEnabled the
					// only property here that returns a C# bool.
					const string __id = "getAdbEnabled.()Z";
				
					// InvokeVirtualBooleanMethod converts the JNI jboolean into a C# bool, so
					// callers get true or false directly with no parsing.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService$Stub']/method[@name='setAdbEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[Register ("setAdbEnabled", "(Z)V", "GetSetAdbEnabled_ZHandler")]
				set {
					// The signature (Z)V declares one Java boolean parameter and a void return.
					// Setting this property therefore sends a single bool to setAdbEnabled.
					const string __id = "setAdbEnabled.(Z)V";
				
					// As in the GPS antenna setter, a one-slot stack buffer matches the single
					// parameter. Its length must stay in step with the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The C# bool is wrapped as a JNI jboolean, so assigning true passes Java true
					// and assigning false passes Java false.
					__args [0] = new JniArgumentValue (value);
					// No value is returned. Reading AdbEnabled afterwards is how a caller sees
					// whether the change took effect.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				}
			}
		}
	}
}
