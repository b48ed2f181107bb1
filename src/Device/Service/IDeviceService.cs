/*
 * Declares the managed binding of a Java interface, built on Android's IInterface, that reads
 * hardware, firmware, battery and network details of a device and changes a few of its settings.
 * Each accessor carries a Register attribute with three strings: the Java method name, its JNI
 * signature, and a connector naming a handler factory on the invoker class. Together these let a
 * C# call reach the Java method and let Java call into a managed implementation. A read-only
 * property maps to one Java getter. A read-write property maps a getter and setter pair.
 * Operations whose types cannot form a C# property are plain methods.
 */
namespace Device.Service;

/// <summary>
/// Links this interface to the Java type named by the slash-separated path. The second argument is
/// the signature slot, left empty for types. The third names the invoker class that wraps a Java
/// object so it can be used through this interface. These strings are matched as text at runtime,
/// so renaming the namespace, the interface or the invoker requires updating them.
/// </summary>
[global::Android.Runtime.Register ("device/service/IDeviceService", "", "Device.Service.IDeviceServiceInvoker")]
public interface IDeviceService : global::Android.OS.IInterface {


		/// <summary>
		/// Read-write flag backed by two separate Java methods, so each accessor needs its own
		/// Register attribute. Interface properties hold no storage, so every read goes back to
		/// getAdbEnabled rather than to a remembered value.
		/// </summary>
		public bool AdbEnabled {
			// In the connector, the part before the colon names a static method on the invoker
			// that builds the callback Java uses to reach a managed getter. The part after the
			// colon names the invoker type and its assembly. A mismatch in either shows up only
			// when the method is first bound, not at compile time.
			[global::Android.Runtime.Register ("getAdbEnabled", "()Z", "GetGetAdbEnabledHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
			// (Z)V means one Java boolean parameter and no return value. The setter therefore
			// gives no sign of whether the change took effect, and reading AdbEnabled afterwards
			// is the only check available here.
			[global::Android.Runtime.Register ("setAdbEnabled", "(Z)V", "GetSetAdbEnabled_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			set;
		}


		/// <summary>
		/// ()Ljava/lang/String; marshals a Java String to a C# string, so a Java null arrives as
		/// null and callers should allow for it.
		/// </summary>
		public string AndroidImageVersion {
			[global::Android.Runtime.Register ("getAndroidImageVersion", "()Ljava/lang/String;", "GetGetAndroidImageVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string AndroidVersion {
			[global::Android.Runtime.Register ("getAndroidVersion", "()Ljava/lang/String;", "GetGetAndroidVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Battery status comes back as text, not as a number or enum, so callers parse it
		/// themselves; its format is not fixed by this interface.
		/// </summary>
		public string BackupBatteryStatus {
			[global::Android.Runtime.Register ("getBackupBatteryStatus", "()Ljava/lang/String;", "GetGetBackupBatteryStatusHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string BatterySerialNumber {
			[global::Android.Runtime.Register ("getBatterySerialNumber", "()Ljava/lang/String;", "GetGetBatterySerialNumberHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string BluetoothDriverVersion {
			[global::Android.Runtime.Register ("getBluetoothDriverVersion", "()Ljava/lang/String;", "GetGetBluetoothDriverVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string BluetoothMacAddress {
			[global::Android.Runtime.Register ("getBluetoothMacAddress", "()Ljava/lang/String;", "GetGetBluetoothMacAddressHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int BluetoothStatus {
			[global::Android.Runtime.Register ("getBluetoothStatus", "()I", "GetGetBluetoothStatusHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int BluetoothType {
			[global::Android.Runtime.Register ("getBluetoothType", "()I", "GetGetBluetoothTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string BootloaderImageVersion {
			[global::Android.Runtime.Register ("getBootloaderImageVersion", "()Ljava/lang/String;", "GetGetBootloaderImageVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string BuildNumber {
			[global::Android.Runtime.Register ("getBuildNumber", "()Ljava/lang/String;", "GetGetBuildNumberHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int CameraType {
			[global::Android.Runtime.Register ("getCameraType", "()I", "GetGetCameraTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// This flag is delivered as a Java String rather than a boolean, so testing it means
		/// comparing or parsing text whose expected values are not declared here.
		/// </summary>
		public string ChargingBackupBatteryFromMainBatteryFlag {
			[global::Android.Runtime.Register ("getChargingBackupBatteryFromMainBatteryFlag", "()Ljava/lang/String;", "GetGetChargingBackupBatteryFromMainBatteryFlagHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string ChargingMainBatteryFromUsbFlag {
			[global::Android.Runtime.Register ("getChargingMainBatteryFromUsbFlag", "()Ljava/lang/String;", "GetGetChargingMainBatteryFromUsbFlagHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string CriticalBatteryWarningLevel {
			[global::Android.Runtime.Register ("getCriticalBatteryWarningLevel", "()Ljava/lang/String;", "GetGetCriticalBatteryWarningLevelHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Read side of a pair whose write side is SetCustomerMfgStringData. That method returns a
		/// Java boolean, and a C# property setter cannot return a value, so the pair could not be
		/// merged into one read-write property.
		/// </summary>
		public string CustomerMfgStringData {
			[global::Android.Runtime.Register ("getCustomerMfgStringData", "()Ljava/lang/String;", "GetGetCustomerMfgStringDataHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string DeviceName {
			[global::Android.Runtime.Register ("getDeviceName", "()Ljava/lang/String;", "GetGetDeviceNameHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int DisplayType {
			[global::Android.Runtime.Register ("getDisplayType", "()I", "GetGetDisplayTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// The getter returns a String, while SetExpansion3p3vPower takes a boolean. A C#
		/// property's get and set must share one type, so writing goes through that method and
		/// reading comes back here as text.
		/// </summary>
		public string Expansion3p3vPower {
			[global::Android.Runtime.Register ("getExpansion3p3vPower", "()Ljava/lang/String;", "GetGetExpansion3p3vPowerHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Same split as Expansion3p3vPower: text is read here, and the boolean write is
		/// SetExpansion5vPower.
		/// </summary>
		public string Expansion5vPower {
			[global::Android.Runtime.Register ("getExpansion5vPower", "()Ljava/lang/String;", "GetGetExpansion5vPowerHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Same split again: text is read here, and the boolean write is SetExpansionGpio.
		/// </summary>
		public string ExpansionGpio {
			[global::Android.Runtime.Register ("getExpansionGpio", "()Ljava/lang/String;", "GetGetExpansionGpioHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int GpsAntennaOperation {
			[global::Android.Runtime.Register ("getGpsAntennaOperation", "()I", "GetGetGpsAntennaOperationHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
			[global::Android.Runtime.Register ("setGpsAntennaOperation", "(I)V", "GetSetGpsAntennaOperation_IHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			set;
		}


		/// <summary>
		/// Read as text here; switched with the boolean SetGpsPower, since the differing types rule
		/// out a single property.
		/// </summary>
		public string GpsPower {
			[global::Android.Runtime.Register ("getGpsPower", "()Ljava/lang/String;", "GetGetGpsPowerHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int GpsStatus {
			[global::Android.Runtime.Register ("getGpsStatus", "()I", "GetGetGpsStatusHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int GpsType {
			[global::Android.Runtime.Register ("getGpsType", "()I", "GetGetGpsTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string HardwareRevision {
			[global::Android.Runtime.Register ("getHardwareRevision", "()Ljava/lang/String;", "GetGetHardwareRevisionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string KernelImageVersion {
			[global::Android.Runtime.Register ("getKernelImageVersion", "()Ljava/lang/String;", "GetGetKernelImageVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string KernelVersion {
			[global::Android.Runtime.Register ("getKernelVersion", "()Ljava/lang/String;", "GetGetKernelVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Read-write boolean pair like AdbEnabled. Each get and set is a separate call to the Java
		/// side.
		/// </summary>
		public bool KeyboardBacklightEnabled {
			[global::Android.Runtime.Register ("getKeyboardBacklightEnabled", "()Z", "GetGetKeyboardBacklightEnabledHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
			[global::Android.Runtime.Register ("setKeyboardBacklightEnabled", "(Z)V", "GetSetKeyboardBacklightEnabled_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			set;
		}


		public int KeyboardType {
			[global::Android.Runtime.Register ("getKeyboardType", "()I", "GetGetKeyboardTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string LowBatteryWarningLevel {
			[global::Android.Runtime.Register ("getLowBatteryWarningLevel", "()Ljava/lang/String;", "GetGetLowBatteryWarningLevelHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string MainBatteryStatus {
			[global::Android.Runtime.Register ("getMainBatteryStatus", "()Ljava/lang/String;", "GetGetMainBatteryStatusHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int MajorNumber {
			[global::Android.Runtime.Register ("getMajorNumber", "()I", "GetGetMajorNumberHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string ManufactureDate {
			[global::Android.Runtime.Register ("getManufactureDate", "()Ljava/lang/String;", "GetGetManufactureDateHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string Manufacturer {
			[global::Android.Runtime.Register ("getManufacturer", "()Ljava/lang/String;", "GetGetManufacturerHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string ModelName {
			[global::Android.Runtime.Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string ModelNumber {
			[global::Android.Runtime.Register ("getModelNumber", "()Ljava/lang/String;", "GetGetModelNumberHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int MsrType {
			[global::Android.Runtime.Register ("getMsrType", "()I", "GetGetMsrTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int NandType {
			[global::Android.Runtime.Register ("getNandType", "()I", "GetGetNandTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Read-write boolean pair. The getter calls getNavigationBarHide each time, so it reflects
		/// whatever the Java side reports, including changes not made through this property.
		/// </summary>
		public bool NavigationBarHide {
			[global::Android.Runtime.Register ("getNavigationBarHide", "()Z", "GetGetNavigationBarHideHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
			[global::Android.Runtime.Register ("setNavigationBarHide", "(Z)V", "GetSetNavigationBarHide_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			set;
		}


		/// <summary>
		/// Read-write boolean pair with the same ()Z getter and (Z)V setter shape as the other
		/// flags.
		/// </summary>
		public bool OnlyHardKeyboardEnabled {
			[global::Android.Runtime.Register ("getOnlyHardKeyboardEnabled", "()Z", "GetGetOnlyHardKeyboardEnabledHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
			[global::Android.Runtime.Register ("setOnlyHardKeyboardEnabled", "(Z)V", "GetSetOnlyHardKeyboardEnabled_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			set;
		}


		public string PartNumber {
			[global::Android.Runtime.Register ("getPartNumber", "()Ljava/lang/String;", "GetGetPartNumberHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int PhoneStatus {
			[global::Android.Runtime.Register ("getPhoneStatus", "()I", "GetGetPhoneStatusHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int PhoneType {
			[global::Android.Runtime.Register ("getPhoneType", "()I", "GetGetPhoneTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string ProcessorInfo {
			[global::Android.Runtime.Register ("getProcessorInfo", "()Ljava/lang/String;", "GetGetProcessorInfoHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string RecoveryImageVersion {
			[global::Android.Runtime.Register ("getRecoveryImageVersion", "()Ljava/lang/String;", "GetGetRecoveryImageVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string RfidFirmwareVersion {
			[global::Android.Runtime.Register ("getRfidFirmwareVersion", "()Ljava/lang/String;", "GetGetRfidFirmwareVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string RfidSerialNumber {
			[global::Android.Runtime.Register ("getRfidSerialNumber", "()Ljava/lang/String;", "GetGetRfidSerialNumberHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int RfidType {
			[global::Android.Runtime.Register ("getRfidType", "()I", "GetGetRfidTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int ScannerType {
			[global::Android.Runtime.Register ("getScannerType", "()I", "GetGetScannerTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int SensorAccelerometerType {
			[global::Android.Runtime.Register ("getSensorAccelerometerType", "()I", "GetGetSensorAccelerometerTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int SensorCpuTemperatureType {
			[global::Android.Runtime.Register ("getSensorCpuTemperatureType", "()I", "GetGetSensorCpuTemperatureTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int SensorGyroscopeType {
			[global::Android.Runtime.Register ("getSensorGyroscopeType", "()I", "GetGetSensorGyroscopeTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int SensorLightType {
			[global::Android.Runtime.Register ("getSensorLightType", "()I", "GetGetSensorLightTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int SensorMagneticFieldType {
			[global::Android.Runtime.Register ("getSensorMagneticFieldType", "()I", "GetGetSensorMagneticFieldTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int SensorPressureType {
			[global::Android.Runtime.Register ("getSensorPressureType", "()I", "GetGetSensorPressureTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int SensorProximityType {
			[global::Android.Runtime.Register ("getSensorProximityType", "()I", "GetGetSensorProximityTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string SerialNumber {
			[global::Android.Runtime.Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Read as text; written by SetStyluspenMode with a boolean, so what is read back will not
		/// be a boolean and must be interpreted as a string.
		/// </summary>
		public string StyluspenMode {
			[global::Android.Runtime.Register ("getStyluspenMode", "()Ljava/lang/String;", "GetGetStyluspenModeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string TouchFirmwareVersion {
			[global::Android.Runtime.Register ("getTouchFirmwareVersion", "()Ljava/lang/String;", "GetGetTouchFirmwareVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int TouchType {
			[global::Android.Runtime.Register ("getTouchType", "()I", "GetGetTouchTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string WifiDriverVersion {
			[global::Android.Runtime.Register ("getWifiDriverVersion", "()Ljava/lang/String;", "GetGetWifiDriverVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string WifiFirmwareVersion {
			[global::Android.Runtime.Register ("getWifiFirmwareVersion", "()Ljava/lang/String;", "GetGetWifiFirmwareVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string WifiIpAddress {
			[global::Android.Runtime.Register ("getWifiIpAddress", "()Ljava/lang/String;", "GetGetWifiIpAddressHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string WifiMacAddress {
			[global::Android.Runtime.Register ("getWifiMacAddress", "()Ljava/lang/String;", "GetGetWifiMacAddressHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		/// <summary>
		/// Raw Java int like the other status properties; no named values are declared here.
		/// </summary>
		public int WifiStatus {
			[global::Android.Runtime.Register ("getWifiStatus", "()I", "GetGetWifiStatusHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public int WifiType {
			[global::Android.Runtime.Register ("getWifiType", "()I", "GetGetWifiTypeHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}


		public string XloaderImageVersion {
			[global::Android.Runtime.Register ("getXloaderImageVersion", "()Ljava/lang/String;", "GetGetXloaderImageVersionHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
			get;
		}

		/// <summary>
		/// Exposed as a method rather than a property because its counterpart SetCustomerMfgData
		/// returns a Java boolean, which a property setter cannot. ()[B marshals a Java byte array
		/// to byte[].
		/// </summary>
		[global::Android.Runtime.Register ("getCustomerMfgData", "()[B", "GetGetCustomerMfgDataHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		byte[] GetCustomerMfgData ();

		/// <summary>
		/// (I)Ljava/lang/String; takes one Java int and returns a String. The meaning and valid
		/// range of p0 are not declared here.
		/// </summary>
		[global::Android.Runtime.Register ("getModuleName", "(I)Ljava/lang/String;", "GetGetModuleName_IHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		string GetModuleName (int p0);

		[global::Android.Runtime.Register ("getRfidSamInfo", "(I)Ljava/lang/String;", "GetGetRfidSamInfo_IHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		string GetRfidSamInfo (int p0);

		[global::Android.Runtime.Register ("getScannerClass", "(I)I", "GetGetScannerClass_IHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		int GetScannerClass (int p0);

		[global::Android.Runtime.Register ("getScannerClassName", "(I)Ljava/lang/String;", "GetGetScannerClassName_IHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		string GetScannerClassName (int p0);

		/// <summary>
		/// The connector suffix _I mirrors the int parameter, as _Z, _arrayB and
		/// _Ljava_lang_String_ mirror theirs elsewhere. Changing a parameter type means changing
		/// the signature, the suffix and the invoker's handler name together.
		/// </summary>
		[global::Android.Runtime.Register ("getScannerName", "(I)Ljava/lang/String;", "GetGetScannerName_IHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		string GetScannerName (int p0);

		/// <summary>
		/// (Z)V takes one boolean and returns nothing; the effect of p0 is not declared here.
		/// </summary>
		[global::Android.Runtime.Register ("lockNow", "(Z)V", "GetLockNow_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void LockNow (bool p0);

		/// <summary>
		/// The signature (ZLjava/lang/String;Z)V reads boolean, String, boolean, in the same order
		/// as p0, p1, p2. Reordering or retyping these parameters would break the match with both
		/// the signature and the connector.
		/// </summary>
		[global::Android.Runtime.Register ("reboot", "(ZLjava/lang/String;Z)V", "GetReboot_ZLjava_lang_String_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void Reboot (bool p0, string p1, bool p2);

		/// <summary>
		/// ([B)Z sends a byte array and returns a Java boolean as the call's result. This is the
		/// only report of the outcome, so callers should check it.
		/// </summary>
		[global::Android.Runtime.Register ("setCustomerMfgData", "([B)Z", "GetSetCustomerMfgData_arrayBHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		bool SetCustomerMfgData (byte[] p0);

		/// <summary>
		/// Takes a Java String and returns a boolean outcome. The stored value is read back through
		/// the CustomerMfgStringData property.
		/// </summary>
		[global::Android.Runtime.Register ("setCustomerMfgStringData", "(Ljava/lang/String;)Z", "GetSetCustomerMfgStringData_Ljava_lang_String_Handler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		bool SetCustomerMfgStringData (string p0);

		/// <summary>
		/// (Z)V takes one boolean with no return value. The current state is read back as a string
		/// through Expansion3p3vPower, not as a boolean.
		/// </summary>
		[global::Android.Runtime.Register ("setExpansion3p3vPower", "(Z)V", "GetSetExpansion3p3vPower_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void SetExpansion3p3vPower (bool p0);

		[global::Android.Runtime.Register ("setExpansion5vPower", "(Z)V", "GetSetExpansion5vPower_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void SetExpansion5vPower (bool p0);

		[global::Android.Runtime.Register ("setExpansionGpio", "(Z)V", "GetSetExpansionGpio_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void SetExpansionGpio (bool p0);

		/// <summary>
		/// Boolean write whose state is read back as text through GpsPower.
		/// </summary>
		[global::Android.Runtime.Register ("setGpsPower", "(Z)V", "GetSetGpsPower_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void SetGpsPower (bool p0);

		/// <summary>
		/// Boolean write whose state is read back as text through StyluspenMode.
		/// </summary>
		[global::Android.Runtime.Register ("setStyluspenMode", "(Z)V", "GetSetStyluspenMode_ZHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void SetStyluspenMode (bool p0);

		/// <summary>
		/// ()V takes nothing and returns nothing, so no resulting brightness state is reported by
		/// this call.
		/// </summary>
		[global::Android.Runtime.Register ("toggleBrightness", "()V", "GetToggleBrightnessHandler:Device.Service.IDeviceServiceInvoker, ALRINOR.System.DeviceService")]
		void ToggleBrightness ();
}
