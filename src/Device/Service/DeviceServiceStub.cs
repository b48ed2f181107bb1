/*
 * Binds the Java class device/service/IDeviceService$Stub so that a managed subclass can serve as
 * the Binder-side implementation of the device service. Calls from managed code to asBinder,
 * asInterface and onTransact are forwarded into Java through the JNI lookups in _members. The
 * abstract members declare every service operation by its Java name and JNI signature. When Java
 * calls one of those operations, the runtime asks the handler named in the member's Register
 * attribute for a delegate, and that delegate's n_ method finds the managed peer and runs its
 * override. The static cb_ fields keep those delegates for the whole process, so each one is built
 * once and shared by all instances.
 */
using System;
using Android.Runtime;
using Android.OS;

namespace Device.Service
{
    [global::Android.Runtime.Register ("device/service/IDeviceService$Stub", DoNotGenerateAcw=true)]
    public abstract partial class DeviceServiceStub : global::Android.OS.Binder, global::Device.Service.IDeviceService
    {
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("device/service/IDeviceService$Stub", typeof (DeviceServiceStub));

        /// <summary>
        /// JNI handle of the Java class, resolved through _members; it is the same handle
        /// ThresholdClass returns, exposed for code that needs a jclass.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Gives the inherited Java.Lang.Object helpers this class's member table, so method
        /// lookups run against IDeviceService$Stub rather than Binder. The attributes only hide the
        /// property from the debugger and from editor completion.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark this class as the boundary between bound Java
        /// methods and managed overrides. When an instance's runtime type is a subclass, virtual
        /// invokes such as AsBinder are made non-virtually against this Java class. A base call
        /// from an override therefore reaches the Java code instead of looping back into the
        /// override.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed type compared with an instance's runtime type to choose virtual or
        /// non-virtual dispatch; for any subclass instance the two differ.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java object that already exists. The
        /// transfer argument says whether the wrapper takes over the given reference, and no Java
        /// constructor runs.
        /// </summary>
        protected DeviceServiceStub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe DeviceServiceStub () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // JNI signature of the Java no-argument constructor, used both to find that
            // constructor and to run it.
            const string __id = "()V";

            // The handle is already set when Java created the object first and the runtime is now
            // building its managed peer. Going on would create a second, unrelated Java object.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            // The Java class is chosen from the runtime type, so a subclass gets an instance of
            // its own Java counterpart rather than the abstract Stub class.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
            // The handle must be set before FinishCreateInstance runs the Java constructor, so
            // that any callback made from inside that constructor finds this managed peer.
            // TransferLocalRef lets SetHandle take over the local reference from
            // StartCreateInstance.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, null);
        }

        [global::Android.Runtime.Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
        public virtual unsafe global::Android.OS.IBinder AsBinder ()
        {
            const string __id = "asBinder.()Landroid/os/IBinder;";
            // Calls Java asBinder with no arguments and passes the returned local reference to
            // GetObject. GetObject returns the managed wrapper for that Java object, creating one
            // if needed, and takes ownership of the reference.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [global::Android.Runtime.Register ("asInterface", "(Landroid/os/IBinder;)Ldevice/service/IDeviceService;", "")]
        public static unsafe global::Device.Service.IDeviceService AsInterface (global::Android.OS.IBinder p0)
        {
            const string __id = "asInterface.(Landroid/os/IBinder;)Ldevice/service/IDeviceService;";
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // A null binder becomes a null JNI reference. Otherwise the existing handle of p0
                // is passed, with no new reference created.
                __args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // A static call on the Stub class; the returned local reference is then wrapped as
                // IDeviceService with ownership transferred.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                return global::Java.Lang.Object.GetObject<global::Device.Service.IDeviceService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // KeepAlive keeps p0 reachable until the JNI call has returned. Without it, a
                // collection during the call could finalize the wrapper and release the handle the
                // call is still using.
                global::System.GC.KeepAlive (p0);
            }
        }

        [global::Android.Runtime.Register ("onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z", "GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler")]
        public virtual unsafe bool OnTransact (int p0, global::Android.OS.Parcel p1, global::Android.OS.Parcel p2, int p3)
        {
            const string __id = "onTransact.(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z";
            try {
                // Arguments are laid out in the order of the JNI signature: int, Parcel, Parcel,
                // int. The buffer lives on the stack for this call only, which is why the method
                // is unsafe.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
                __args [0] = new global::Java.Interop.JniArgumentValue (p0);
                __args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                __args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                __args [3] = new global::Java.Interop.JniArgumentValue (p3);
                // The boolean from the Java onTransact is returned unchanged; a subclass instance
                // reaches it non-virtually through the threshold members above.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            } finally {
                // Only the two parcel wrappers need KeepAlive, because the int arguments were
                // copied by value into the buffer.
                global::System.GC.KeepAlive (p1);
                global::System.GC.KeepAlive (p2);
            }
        }

        /// <summary>
        /// Each abstract member's Register attribute names the Java method, its JNI signature and
        /// the static handler the runtime calls to get the native callback. Here ()[B means no
        /// arguments and a Java byte array result. Renaming or retyping a member therefore breaks
        /// its link with Java.
        /// </summary>
        [global::Android.Runtime.Register ("getCustomerMfgData", "()[B", "GetGetCustomerMfgDataHandler")]
        public abstract byte[] GetCustomerMfgData ();

        /// <summary>
        /// (I)Ljava/lang/String; takes one Java int and returns a String, which the handler
        /// converts with JNIEnv.NewString.
        /// </summary>
        [global::Android.Runtime.Register ("getModuleName", "(I)Ljava/lang/String;", "GetGetModuleName_IHandler")]
        public abstract unsafe string GetModuleName (int p0);

        [global::Android.Runtime.Register ("getRfidSamInfo", "(I)Ljava/lang/String;", "GetGetRfidSamInfo_IHandler")]
        public abstract unsafe string GetRfidSamInfo (int p0);

        [global::Android.Runtime.Register ("getScannerClass", "(I)I", "GetGetScannerClass_IHandler")]
        public abstract int GetScannerClass (int p0);

        [global::Android.Runtime.Register ("getScannerClassName", "(I)Ljava/lang/String;", "GetGetScannerClassName_IHandler")]
        public abstract unsafe string GetScannerClassName (int p0);

        [global::Android.Runtime.Register ("getScannerName", "(I)Ljava/lang/String;", "GetGetScannerName_IHandler")]
        public abstract unsafe string GetScannerName (int p0);

        /// <summary>
        /// (Z)V takes one Java boolean and returns nothing; the boolean setters below share this
        /// shape.
        /// </summary>
        [global::Android.Runtime.Register ("lockNow", "(Z)V", "GetLockNow_ZHandler")]
        public abstract void LockNow (bool p0);

        /// <summary>
        /// (ZLjava/lang/String;Z)V delivers its arguments in the order boolean, String, boolean,
        /// which match p0, p1 and p2.
        /// </summary>
        [global::Android.Runtime.Register ("reboot", "(ZLjava/lang/String;Z)V", "GetReboot_ZLjava_lang_String_ZHandler")]
        public abstract unsafe void Reboot (bool p0, string p1, bool p2);

        /// <summary>
        /// ([B)Z takes a Java byte array and returns a boolean; it is the write counterpart of
        /// GetCustomerMfgData.
        /// </summary>
        [global::Android.Runtime.Register ("setCustomerMfgData", "([B)Z", "GetSetCustomerMfgData_arrayBHandler")]
        public abstract unsafe bool SetCustomerMfgData (byte[] p0);

        /// <summary>
        /// Takes a Java String and returns a boolean. The matching read is the
        /// CustomerMfgStringData property, not a Get method.
        /// </summary>
        [global::Android.Runtime.Register ("setCustomerMfgStringData", "(Ljava/lang/String;)Z", "GetSetCustomerMfgStringData_Ljava_lang_String_Handler")]
        public abstract unsafe bool SetCustomerMfgStringData (string p0);

        /// <summary>
        /// The expansion power, GPIO, GPS power and stylus setters take a boolean, but their read
        /// properties below return a String. Reading a value back therefore does not give a bool.
        /// </summary>
        [global::Android.Runtime.Register ("setExpansion3p3vPower", "(Z)V", "GetSetExpansion3p3vPower_ZHandler")]
        public abstract void SetExpansion3p3vPower (bool p0);

        [global::Android.Runtime.Register ("setExpansion5vPower", "(Z)V", "GetSetExpansion5vPower_ZHandler")]
        public abstract void SetExpansion5vPower (bool p0);

        [global::Android.Runtime.Register ("setExpansionGpio", "(Z)V", "GetSetExpansionGpio_ZHandler")]
        public abstract void SetExpansionGpio (bool p0);

        [global::Android.Runtime.Register ("setGpsPower", "(Z)V", "GetSetGpsPower_ZHandler")]
        public abstract void SetGpsPower (bool p0);

        [global::Android.Runtime.Register ("setStyluspenMode", "(Z)V", "GetSetStyluspenMode_ZHandler")]
        public abstract void SetStyluspenMode (bool p0);

        [global::Android.Runtime.Register ("toggleBrightness", "()V", "GetToggleBrightnessHandler")]
        public abstract void ToggleBrightness ();

        /// <summary>
        /// Read-write properties register their getter and setter separately, each with its own
        /// Java name, signature and handler, so a subclass overrides both accessors. Here get is
        /// ()Z and set is (Z)V.
        /// </summary>
        public abstract bool AdbEnabled {
            [global::Android.Runtime.Register ("getAdbEnabled", "()Z", "GetGetAdbEnabledHandler")] get;
            [global::Android.Runtime.Register ("setAdbEnabled", "(Z)V", "GetSetAdbEnabled_ZHandler")] set;
        }

        /// <summary>
        /// Each read-only property maps to a single Java getter with no arguments. The String
        /// properties use ()Ljava/lang/String; and the numeric ones use ()I.
        /// </summary>
        public abstract string AndroidImageVersion {
            [global::Android.Runtime.Register ("getAndroidImageVersion", "()Ljava/lang/String;", "GetGetAndroidImageVersionHandler")] get;
        }

        public abstract string AndroidVersion {
            [global::Android.Runtime.Register ("getAndroidVersion", "()Ljava/lang/String;", "GetGetAndroidVersionHandler")] get;
        }

        public abstract string BackupBatteryStatus {
            [global::Android.Runtime.Register ("getBackupBatteryStatus", "()Ljava/lang/String;", "GetGetBackupBatteryStatusHandler")] get;
        }

        public abstract string BatterySerialNumber {
            [global::Android.Runtime.Register ("getBatterySerialNumber", "()Ljava/lang/String;", "GetGetBatterySerialNumberHandler")] get;
        }

        public abstract string BluetoothDriverVersion {
            [global::Android.Runtime.Register ("getBluetoothDriverVersion", "()Ljava/lang/String;", "GetGetBluetoothDriverVersionHandler")] get;
        }

        public abstract string BluetoothMacAddress {
            [global::Android.Runtime.Register ("getBluetoothMacAddress", "()Ljava/lang/String;", "GetGetBluetoothMacAddressHandler")] get;
        }

        /// <summary>
        /// Status and type members return a plain Java int as-is; this class attaches no meaning to
        /// the numbers.
        /// </summary>
        public abstract int BluetoothStatus {
            [global::Android.Runtime.Register ("getBluetoothStatus", "()I", "GetGetBluetoothStatusHandler")] get;
        }

        public abstract int BluetoothType {
            [global::Android.Runtime.Register ("getBluetoothType", "()I", "GetGetBluetoothTypeHandler")] get;
        }

        public abstract string BootloaderImageVersion {
            [global::Android.Runtime.Register ("getBootloaderImageVersion", "()Ljava/lang/String;", "GetGetBootloaderImageVersionHandler")] get;
        }

        public abstract string BuildNumber {
            [global::Android.Runtime.Register ("getBuildNumber", "()Ljava/lang/String;", "GetGetBuildNumberHandler")] get;
        }

        public abstract int CameraType {
            [global::Android.Runtime.Register ("getCameraType", "()I", "GetGetCameraTypeHandler")] get;
        }

        /// <summary>
        /// Flag and level members are returned as a String, and this class does no parsing of the
        /// text.
        /// </summary>
        public abstract string ChargingBackupBatteryFromMainBatteryFlag {
            [global::Android.Runtime.Register ("getChargingBackupBatteryFromMainBatteryFlag", "()Ljava/lang/String;", "GetGetChargingBackupBatteryFromMainBatteryFlagHandler")] get;
        }

        public abstract string ChargingMainBatteryFromUsbFlag {
            [global::Android.Runtime.Register ("getChargingMainBatteryFromUsbFlag", "()Ljava/lang/String;", "GetGetChargingMainBatteryFromUsbFlagHandler")] get;
        }

        public abstract string CriticalBatteryWarningLevel {
            [global::Android.Runtime.Register ("getCriticalBatteryWarningLevel", "()Ljava/lang/String;", "GetGetCriticalBatteryWarningLevelHandler")] get;
        }

        public abstract string CustomerMfgStringData {
            [global::Android.Runtime.Register ("getCustomerMfgStringData", "()Ljava/lang/String;", "GetGetCustomerMfgStringDataHandler")] get;
        }

        public abstract string DeviceName {
            [global::Android.Runtime.Register ("getDeviceName", "()Ljava/lang/String;", "GetGetDeviceNameHandler")] get;
        }

        public abstract int DisplayType {
            [global::Android.Runtime.Register ("getDisplayType", "()I", "GetGetDisplayTypeHandler")] get;
        }

        public abstract string Expansion3p3vPower {
            [global::Android.Runtime.Register ("getExpansion3p3vPower", "()Ljava/lang/String;", "GetGetExpansion3p3vPowerHandler")] get;
        }

        public abstract string Expansion5vPower {
            [global::Android.Runtime.Register ("getExpansion5vPower", "()Ljava/lang/String;", "GetGetExpansion5vPowerHandler")] get;
        }

        public abstract string ExpansionGpio {
            [global::Android.Runtime.Register ("getExpansionGpio", "()Ljava/lang/String;", "GetGetExpansionGpioHandler")] get;
        }

        public abstract int GpsAntennaOperation {
            [global::Android.Runtime.Register ("getGpsAntennaOperation", "()I", "GetGetGpsAntennaOperationHandler")] get;
            [global::Android.Runtime.Register ("setGpsAntennaOperation", "(I)V", "GetSetGpsAntennaOperation_IHandler")] set;
        }

        public abstract string GpsPower {
            [global::Android.Runtime.Register ("getGpsPower", "()Ljava/lang/String;", "GetGetGpsPowerHandler")] get;
        }

        public abstract int GpsStatus {
            [global::Android.Runtime.Register ("getGpsStatus", "()I", "GetGetGpsStatusHandler")] get;
        }

        public abstract int GpsType {
            [global::Android.Runtime.Register ("getGpsType", "()I", "GetGetGpsTypeHandler")] get;
        }

        public abstract string HardwareRevision {
            [global::Android.Runtime.Register ("getHardwareRevision", "()Ljava/lang/String;", "GetGetHardwareRevisionHandler")] get;
        }

        public abstract string KernelImageVersion {
            [global::Android.Runtime.Register ("getKernelImageVersion", "()Ljava/lang/String;", "GetGetKernelImageVersionHandler")] get;
        }

        public abstract string KernelVersion {
            [global::Android.Runtime.Register ("getKernelVersion", "()Ljava/lang/String;", "GetGetKernelVersionHandler")] get;
        }

        public abstract bool KeyboardBacklightEnabled {
            [global::Android.Runtime.Register ("getKeyboardBacklightEnabled", "()Z", "GetGetKeyboardBacklightEnabledHandler")] get;
            [global::Android.Runtime.Register ("setKeyboardBacklightEnabled", "(Z)V", "GetSetKeyboardBacklightEnabled_ZHandler")] set;
        }

        public abstract int KeyboardType {
            [global::Android.Runtime.Register ("getKeyboardType", "()I", "GetGetKeyboardTypeHandler")] get;
        }

        public abstract string LowBatteryWarningLevel {
            [global::Android.Runtime.Register ("getLowBatteryWarningLevel", "()Ljava/lang/String;", "GetGetLowBatteryWarningLevelHandler")] get;
        }

        public abstract string MainBatteryStatus {
            [global::Android.Runtime.Register ("getMainBatteryStatus", "()Ljava/lang/String;", "GetGetMainBatteryStatusHandler")] get;
        }

        public abstract int MajorNumber {
            [global::Android.Runtime.Register ("getMajorNumber", "()I", "GetGetMajorNumberHandler")] get;
        }

        public abstract string ManufactureDate {
            [global::Android.Runtime.Register ("getManufactureDate", "()Ljava/lang/String;", "GetGetManufactureDateHandler")] get;
        }

        public abstract string Manufacturer {
            [global::Android.Runtime.Register ("getManufacturer", "()Ljava/lang/String;", "GetGetManufacturerHandler")] get;
        }

        public abstract string ModelName {
            [global::Android.Runtime.Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler")] get;
        }

        public abstract string ModelNumber {
            [global::Android.Runtime.Register ("getModelNumber", "()Ljava/lang/String;", "GetGetModelNumberHandler")] get;
        }

        public abstract int MsrType {
            [global::Android.Runtime.Register ("getMsrType", "()I", "GetGetMsrTypeHandler")] get;
        }

        public abstract int NandType {
            [global::Android.Runtime.Register ("getNandType", "()I", "GetGetNandTypeHandler")] get;
        }

        /// <summary>
        /// A read-write boolean, like AdbEnabled, with a separate Java getter and setter
        /// registration.
        /// </summary>
        public abstract bool NavigationBarHide {
            [global::Android.Runtime.Register ("getNavigationBarHide", "()Z", "GetGetNavigationBarHideHandler")] get;
            [global::Android.Runtime.Register ("setNavigationBarHide", "(Z)V", "GetSetNavigationBarHide_ZHandler")] set;
        }

        public abstract bool OnlyHardKeyboardEnabled {
            [global::Android.Runtime.Register ("getOnlyHardKeyboardEnabled", "()Z", "GetGetOnlyHardKeyboardEnabledHandler")] get;
            [global::Android.Runtime.Register ("setOnlyHardKeyboardEnabled", "(Z)V", "GetSetOnlyHardKeyboardEnabled_ZHandler")] set;
        }

        public abstract string PartNumber {
            [global::Android.Runtime.Register ("getPartNumber", "()Ljava/lang/String;", "GetGetPartNumberHandler")] get;
        }

        public abstract int PhoneStatus {
            [global::Android.Runtime.Register ("getPhoneStatus", "()I", "GetGetPhoneStatusHandler")] get;
        }

        public abstract int PhoneType {
            [global::Android.Runtime.Register ("getPhoneType", "()I", "GetGetPhoneTypeHandler")] get;
        }

        public abstract string ProcessorInfo {
            [global::Android.Runtime.Register ("getProcessorInfo", "()Ljava/lang/String;", "GetGetProcessorInfoHandler")] get;
        }

        public abstract string RecoveryImageVersion {
            [global::Android.Runtime.Register ("getRecoveryImageVersion", "()Ljava/lang/String;", "GetGetRecoveryImageVersionHandler")] get;
        }

        public abstract string RfidFirmwareVersion {
            [global::Android.Runtime.Register ("getRfidFirmwareVersion", "()Ljava/lang/String;", "GetGetRfidFirmwareVersionHandler")] get;
        }

        public abstract string RfidSerialNumber {
            [global::Android.Runtime.Register ("getRfidSerialNumber", "()Ljava/lang/String;", "GetGetRfidSerialNumberHandler")] get;
        }

        public abstract int RfidType {
            [global::Android.Runtime.Register ("getRfidType", "()I", "GetGetRfidTypeHandler")] get;
        }

        public abstract int ScannerType {
            [global::Android.Runtime.Register ("getScannerType", "()I", "GetGetScannerTypeHandler")] get;
        }

        public abstract int SensorAccelerometerType {
            [global::Android.Runtime.Register ("getSensorAccelerometerType", "()I", "GetGetSensorAccelerometerTypeHandler")] get;
        }

        public abstract int SensorCpuTemperatureType {
            [global::Android.Runtime.Register ("getSensorCpuTemperatureType", "()I", "GetGetSensorCpuTemperatureTypeHandler")] get;
        }

        public abstract int SensorGyroscopeType {
            [global::Android.Runtime.Register ("getSensorGyroscopeType", "()I", "GetGetSensorGyroscopeTypeHandler")] get;
        }

        public abstract int SensorLightType {
            [global::Android.Runtime.Register ("getSensorLightType", "()I", "GetGetSensorLightTypeHandler")] get;
        }

        public abstract int SensorMagneticFieldType {
            [global::Android.Runtime.Register ("getSensorMagneticFieldType", "()I", "GetGetSensorMagneticFieldTypeHandler")] get;
        }

        public abstract int SensorPressureType {
            [global::Android.Runtime.Register ("getSensorPressureType", "()I", "GetGetSensorPressureTypeHandler")] get;
        }

        public abstract int SensorProximityType {
            [global::Android.Runtime.Register ("getSensorProximityType", "()I", "GetGetSensorProximityTypeHandler")] get;
        }

        public abstract string SerialNumber {
            [global::Android.Runtime.Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler")] get;
        }

        public abstract string StyluspenMode {
            [global::Android.Runtime.Register ("getStyluspenMode", "()Ljava/lang/String;", "GetGetStyluspenModeHandler")] get;
        }

        public abstract string TouchFirmwareVersion {
            [global::Android.Runtime.Register ("getTouchFirmwareVersion", "()Ljava/lang/String;", "GetGetTouchFirmwareVersionHandler")] get;
        }

        public abstract int TouchType {
            [global::Android.Runtime.Register ("getTouchType", "()I", "GetGetTouchTypeHandler")] get;
        }

        public abstract string WifiDriverVersion {
            [global::Android.Runtime.Register ("getWifiDriverVersion", "()Ljava/lang/String;", "GetGetWifiDriverVersionHandler")] get;
        }

        public abstract string WifiFirmwareVersion {
            [global::Android.Runtime.Register ("getWifiFirmwareVersion", "()Ljava/lang/String;", "GetGetWifiFirmwareVersionHandler")] get;
        }

        public abstract string WifiIpAddress {
            [global::Android.Runtime.Register ("getWifiIpAddress", "()Ljava/lang/String;", "GetGetWifiIpAddressHandler")] get;
        }

        public abstract string WifiMacAddress {
            [global::Android.Runtime.Register ("getWifiMacAddress", "()Ljava/lang/String;", "GetGetWifiMacAddressHandler")] get;
        }

        public abstract int WifiStatus {
            [global::Android.Runtime.Register ("getWifiStatus", "()I", "GetGetWifiStatusHandler")] get;
        }

        public abstract int WifiType {
            [global::Android.Runtime.Register ("getWifiType", "()I", "GetGetWifiTypeHandler")] get;
        }

        public abstract string XloaderImageVersion {
            [global::Android.Runtime.Register ("getXloaderImageVersion", "()Ljava/lang/String;", "GetGetXloaderImageVersionHandler")] get;
        }

        /// <summary>
        /// Static caches for the native callback delegates. Keeping them in static fields holds
        /// each delegate for the life of the process, so it cannot be collected while JNI still
        /// holds a pointer to it.
        /// </summary>
        static Delegate cb_asBinder;
        static Delegate cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
        /// <summary>
        /// Builds the asBinder callback on first request and returns the same delegate afterwards.
        /// CreateDelegate wraps n_AsBinder so that a managed exception goes to the runtime's
        /// exception handling instead of unwinding through the JNI frame.
        /// </summary>
        static Delegate GetAsBinderHandler ()
        {
            if (cb_asBinder == null)
                cb_asBinder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBinder);
            return cb_asBinder;
        }

        static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
        {
            // The JNI this reference belongs to the calling frame, so DoNotTransfer wraps it
            // without taking it over. GetObject then finds the managed peer registered for that
            // Java object.
            Device.Service.DeviceServiceStub __this = global::Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle returns a new local reference, which the JVM frees when the native
            // method returns.
            return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
        }

        static Delegate GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler ()
        {
            // Same lazy pattern. The Func type parameters mirror the JNI shape: env, this, int,
            // Parcel handle, Parcel handle, int, and a bool result.
            if (cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I == null)
                cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr, int, bool>) n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I);
            return cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
        }

        static bool n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2, int p3)
        {
            Device.Service.DeviceServiceStub __this = global::Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Both parcels are wrapped with DoNotTransfer because their references remain owned by
            // the Java caller for the duration of the transaction.
            global::Android.OS.Parcel p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Parcel p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p2, JniHandleOwnership.DoNotTransfer);
            // The managed override runs here, and its bool goes straight back to Java as the
            // transaction result.
            bool __ret = __this.OnTransact (p0, p1, p2, p3);
            return __ret;
        }

        static Delegate cb_getCustomerMfgData;
        static Delegate GetGetCustomerMfgDataHandler ()
        {
            if (cb_getCustomerMfgData == null)
                cb_getCustomerMfgData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCustomerMfgData);
            return cb_getCustomerMfgData;
        }

        static IntPtr n_GetCustomerMfgData (IntPtr jnienv, IntPtr native__this)
        {
            Device.Service.DeviceServiceStub __this = global::Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewArray copies the managed bytes into a new Java byte[] and returns its local
            // reference. Later changes to the managed array are not seen by the caller.
            return JNIEnv.NewArray (__this.GetCustomerMfgData ());
        }

        static Delegate cb_getModuleName_I;
        static Delegate GetGetModuleName_IHandler ()
        {
            if (cb_getModuleName_I == null)
                cb_getModuleName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetModuleName_I);
            return cb_getModuleName_I;
        }

        static IntPtr n_GetModuleName_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            Device.Service.DeviceServiceStub __this = global::Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString builds a new Java String from the returned text and hands it back as a
            // local reference.
            return JNIEnv.NewString (__this.GetModuleName (p0));
        }

        static Delegate cb_getRfidSamInfo_I;
        static Delegate GetGetRfidSamInfo_IHandler ()
        {
            if (cb_getRfidSamInfo_I == null)
                cb_getRfidSamInfo_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetRfidSamInfo_I);
            return cb_getRfidSamInfo_I;
        }

        static IntPtr n_GetRfidSamInfo_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            Device.Service.DeviceServiceStub __this = global::Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Same conversion as n_GetModuleName_I, with p0 passed through as the raw Java int.
            return JNIEnv.NewString (__this.GetRfidSamInfo (p0));
        }

        static Delegate cb_getScannerClass_I;
        static Delegate GetGetScannerClass_IHandler ()
        {
            if (cb_getScannerClass_I == null)
                cb_getScannerClass_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetScannerClass_I);
            return cb_getScannerClass_I;
        }

        static int n_GetScannerClass_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            Device.Service.DeviceServiceStub __this = global::Java.Lang.Object.GetObject<Device.Service.DeviceServiceStub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // An int result needs no conversion and is returned directly across JNI.
            return __this.GetScannerClass (p0);
        }

        /// <summary>
        /// Delegate slots for the remaining members, one per Java method or property accessor. Each
        /// is named after the Java method plus its argument types, for example
        /// cb_reboot_ZLjava_lang_String_Z for reboot(boolean, String, boolean). Each starts null
        /// and is meant to be filled once by its handler.
        /// </summary>
        static Delegate cb_getScannerClassName_I;
        static Delegate cb_getScannerName_I;
        static Delegate cb_lockNow_Z;
        static Delegate cb_reboot_ZLjava_lang_String_Z;
        static Delegate cb_setCustomerMfgData_arrayB;
        static Delegate cb_setCustomerMfgStringData_Ljava_lang_String_;
        static Delegate cb_setExpansion3p3vPower_Z;
        static Delegate cb_setExpansion5vPower_Z;
        static Delegate cb_setExpansionGpio_Z;
        static Delegate cb_setGpsPower_Z;
        static Delegate cb_setStyluspenMode_Z;
        static Delegate cb_toggleBrightness;
        /// <summary>
        /// Property accessors get separate slots, so the read-write AdbEnabled uses both
        /// cb_getAdbEnabled and cb_setAdbEnabled_Z.
        /// </summary>
        static Delegate cb_getAdbEnabled;
        static Delegate cb_setAdbEnabled_Z;
        static Delegate cb_getAndroidImageVersion;
        static Delegate cb_getAndroidVersion;
        static Delegate cb_getInterfaceDescriptor;
        static Delegate cb_getBackupBatteryStatus;
        static Delegate cb_getBatterySerialNumber;
        static Delegate cb_getBluetoothDriverVersion;
        static Delegate cb_getBluetoothMacAddress;
        static Delegate cb_getBluetoothStatus;
        static Delegate cb_getBluetoothType;
        static Delegate cb_getBootloaderImageVersion;
        static Delegate cb_getBuildNumber;
        static Delegate cb_getCameraType;
        static Delegate cb_getChargingBackupBatteryFromMainBatteryFlag;
        static Delegate cb_getChargingMainBatteryFromUsbFlag;
        static Delegate cb_getCriticalBatteryWarningLevel;
        static Delegate cb_getCustomerMfgStringData;
        static Delegate cb_getDeviceName;
        static Delegate cb_getDisplayType;
        static Delegate cb_getExpansion3p3vPower;
        static Delegate cb_getExpansion5vPower;
        static Delegate cb_getExpansionGpio;
        static Delegate cb_getGpsAntennaOperation;
        /// <summary>
        /// The _I suffix records the int argument of setGpsAntennaOperation, while its getter slot
        /// above has no suffix.
        /// </summary>
        static Delegate cb_setGpsAntennaOperation_I;
        static Delegate cb_getGpsPower;
        static Delegate cb_getGpsStatus;
        static Delegate cb_getGpsType;
        static Delegate cb_getHardwareRevision;
        static Delegate cb_getKernelImageVersion;
        static Delegate cb_getKernelVersion;
        static Delegate cb_getKeyboardBacklightEnabled;
        static Delegate cb_setKeyboardBacklightEnabled_Z;
        static Delegate cb_getKeyboardType;
        static Delegate cb_getLowBatteryWarningLevel;
        static Delegate cb_getMainBatteryStatus;
        static Delegate cb_getMajorNumber;
        static Delegate cb_getManufactureDate;
        static Delegate cb_getManufacturer;
        static Delegate cb_getModelName;
        static Delegate cb_getModelNumber;
        static Delegate cb_getMsrType;
        static Delegate cb_getNandType;
        static Delegate cb_getNavigationBarHide;
        static Delegate cb_setNavigationBarHide_Z;
        static Delegate cb_getOnlyHardKeyboardEnabled;
        static Delegate cb_setOnlyHardKeyboardEnabled_Z;
        static Delegate cb_getPartNumber;
        static Delegate cb_getPhoneStatus;
        static Delegate cb_getPhoneType;
        static Delegate cb_getProcessorInfo;
        static Delegate cb_getRecoveryImageVersion;
        static Delegate cb_getRfidFirmwareVersion;
        static Delegate cb_getRfidSerialNumber;
        static Delegate cb_getRfidType;
        static Delegate cb_getScannerType;
        static Delegate cb_getSensorAccelerometerType;
        static Delegate cb_getSensorCpuTemperatureType;
        static Delegate cb_getSensorGyroscopeType;
        static Delegate cb_getSensorLightType;
        static Delegate cb_getSensorMagneticFieldType;
        static Delegate cb_getSensorPressureType;
        static Delegate cb_getSensorProximityType;
        static Delegate cb_getSerialNumber;
        static Delegate cb_getStyluspenMode;
        static Delegate cb_getTouchFirmwareVersion;
        static Delegate cb_getTouchType;
        static Delegate cb_getWifiDriverVersion;
        static Delegate cb_getWifiFirmwareVersion;
        static Delegate cb_getWifiIpAddress;
        static Delegate cb_getWifiMacAddress;
        static Delegate cb_getWifiStatus;
        static Delegate cb_getWifiType;
        static Delegate cb_getXloaderImageVersion;
#pragma warning restore 0169
    }
}
