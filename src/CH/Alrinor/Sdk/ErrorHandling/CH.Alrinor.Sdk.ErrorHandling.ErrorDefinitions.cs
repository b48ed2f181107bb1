/*
 * Exposes a Java class's error vocabulary to C#. It holds integer codes and readable messages for
 * Bluetooth, Wi-Fi, hotspot, device communication, response parsing and firmware-update failures,
 * plus a few text fragments. The type is a JNI binding peer: the static _members table ties the
 * managed type to its Java class, and the overrides and class_ref hand that table to the
 * Java.Lang.Object base and to other binding code. Only the constructors call into Java; every
 * code and message is a C# const, so reading one never crosses JNI. Instances hold no state of
 * their own beyond the peer handle.
 */
using System;
using Android.Runtime;

namespace CH.Alrinor.Sdk.ErrorHandling {
	/// <summary>
	/// Maps this managed type to the Java class name given here. DoNotGenerateAcw=true tells the
	/// Android build not to emit a Java callable wrapper, so the Java class must already exist
	/// under exactly this name or peer creation fails at run time. The class is sealed, so no
	/// managed subclass can add overrides that Java would call back into.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/ErrorHandling/ErrorDefinitions", DoNotGenerateAcw=true)]
	public sealed class ErrorDefinitions : global::Java.Lang.Object {
		/// <summary>
		/// The Java.Lang.Object base compares the runtime type against this value to choose how
		/// calls are dispatched. A call made on an instance whose type equals ThresholdType uses
		/// normal virtual dispatch. Because the class is sealed, every instance matches.
		/// </summary>
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// The JNI class handle paired with ThresholdType. Both values are read from the same
		/// _members table, so they cannot disagree about which Java class is meant.
		/// </summary>
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		/// <summary>
		/// Gives the base class and the Java.Interop runtime the shared per-class member cache. All
		/// instance method and constructor lookups for this type go through it.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Raw JNI handle of the Java class, for binding code that needs a jclass directly. It is
		/// read from _members on every access rather than cached in a field, so it always reflects
		/// the peer type held there.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// PeerReference.Handle is the underlying JNI reference. It stays valid for as long
				// as the static _members instance keeps the class reference alive.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Built once when the type is first touched. The string is the JNI class name, with
		/// slashes instead of dots, and it must match the Register attribute above.
		/// typeof(ErrorDefinitions) becomes ManagedPeerType, which ThresholdType returns.
		/// XAPeerMembers is the Android flavour of JniPeerMembers used by the overrides above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/ErrorHandling/ErrorDefinitions", typeof (ErrorDefinitions));

		/// <summary>
		/// Used when a managed wrapper is needed for a Java object that already exists. transfer
		/// decides whether this wrapper takes over the incoming reference or makes its own copy.
		/// The body is empty because the base constructor does all of the handle bookkeeping.
		/// </summary>
		internal ErrorDefinitions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Exposes this constructor to Java as the no-argument constructor. "()V" is the JNI
		/// signature: no parameters and a void return.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe ErrorDefinitions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the base call already attached this managed object to an
			// existing Java instance. Returning here prevents a second, orphaned Java object from
			// being allocated.
			if (Handle != IntPtr.Zero)
				return;
			// The finally block is empty, so any exception thrown by the JNI calls below reaches
			// the caller unchanged.
			try {


				// Allocates the Java object without running its constructor yet. The "()V"
				// signature selects the parameterless constructor. GetType() lets the runtime tell
				// whether a subtype is being built, although sealing means it is always this
				// class.
				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binds the new local reference to this wrapper. TransferLocalRef hands ownership
				// of the local reference to the wrapper, which manages its lifetime from here on.
				// This must happen before the next call, because that call acts on this object's
				// handle.
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the instance allocated above. If this call throws,
				// the handle set on the previous line already belongs to this wrapper.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Each constant is declared const, so the C# compiler copies its value into every assembly
		/// that reads it. After a value changes here, callers must be rebuilt to see it. The
		/// Register name is the matching Java static field. Nothing reads that field at run time,
		/// so a value changed on the Java side is not reflected here. This message text is
		/// identical to HotspotDeviceIpNotReachableMessage, while the codes differ (6604 and 6504),
		/// so only the code tells the two cases apart.
		/// </summary>
		[global::Android.Runtime.Register ("AP_DEVICE_IP_NOT_REACHABLE_CODE")]
		public const  int ApDeviceIpNotReachableCode = (int) 6604;

		[global::Android.Runtime.Register ("AP_DEVICE_IP_NOT_REACHABLE_MESSAGE")]
		public const  string ApDeviceIpNotReachableMessage = (string) "Device\'s IP is not reachable. ";

		/// <summary>
		/// The null-reference codes from here through WrongLatchtimeCode share the 62xx block:
		/// 6202, 6204, 6208, 6210, 6212, 6214, 6216, 6218, 6220, 6222 and 6224. All of them are
		/// even. None of them has a paired message constant.
		/// </summary>
		[global::Android.Runtime.Register ("BLECHARACTERISTIC_NULL_CODE")]
		public const  int BlecharacteristicNullCode = (int) 6220;

		[global::Android.Runtime.Register ("BLE_QUEUE_BUSY_CODE")]
		public const  int BleQueueBusyCode = (int) 6222;

		[global::Android.Runtime.Register ("BLUETOOTHDEVICEWRAPPER_NULL_CODE")]
		public const  int BluetoothdevicewrapperNullCode = (int) 6208;

		[global::Android.Runtime.Register ("BLUETOOTHDEVICE_NULL_CODE")]
		public const  int BluetoothdeviceNullCode = (int) 6210;

		/// <summary>
		/// Bluetooth adapter, timeout, pairing and connection codes form the 61xx block: 6101,
		/// 6102, 6104, 6106, 6108, 6112 and 6114.
		/// </summary>
		[global::Android.Runtime.Register ("BLUETOOTH_ADAPTER_IS_OFF_CODE")]
		public const  int BluetoothAdapterIsOffCode = (int) 6102;

		[global::Android.Runtime.Register ("BLUETOOTH_ADAPTER_IS_OFF_MESSAGE")]
		public const  string BluetoothAdapterIsOffMessage = (string) "BluetoothAdapter is not enabled. ";

		/// <summary>
		/// The numbers in this name and in the 62 name below do not equal the constants' values,
		/// which are 6112 and 6114. Code that compares against these constants must use the values,
		/// not the numbers in the names.
		/// </summary>
		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_133_ERROR_CODE")]
		public const  int BluetoothDevice133ErrorCode = (int) 6112;

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_133_ERROR_MESSAGE")]
		public const  string BluetoothDevice133ErrorMessage = (string) "Received a Gatt Error 133. Unfortunately this is unavoidable. The only solution is retrying to establish the connection.";

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_62_ERROR_CODE")]
		public const  int BluetoothDevice62ErrorCode = (int) 6114;

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_62_ERROR_MESSAGE")]
		public const  string BluetoothDevice62ErrorMessage = (string) "Received a Gatt Error 62. This means establishing connection failed. In some cases, this is due to a bad signal strength received by the bluetooth antenna. This can be resolved by bringing the phone/tablet nearer to the device and just try again.";

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_NOT_PAIRED_CODE")]
		public const  int BluetoothDeviceNotPairedCode = (int) 6106;

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_NOT_PAIRED_MESSAGE")]
		public const  string BluetoothDeviceNotPairedMessage = (string) "Device is not paired. Please go to the settings and pair with the device first.";

		/// <summary>
		/// The Msg field holds the same text as the Message field above. The two are independent
		/// constants under different Java field names, so editing one leaves the other unchanged.
		/// The same holds for the other Message/Msg pairs further down.
		/// </summary>
		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_NOT_PAIRED_MSG")]
		public const  string BluetoothDeviceNotPairedMsg = (string) "Device is not paired. Please go to the settings and pair with the device first.";

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_UNABLE_TO_PAIR_CODE")]
		public const  int BluetoothDeviceUnableToPairCode = (int) 6108;

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_UNABLE_TO_PAIR_MESSAGE")]
		public const  string BluetoothDeviceUnableToPairMessage = (string) "Unable to pair with the device. Please go to settings and try pairing again.";

		[global::Android.Runtime.Register ("BLUETOOTH_DEVICE_UNABLE_TO_PAIR_MSG")]
		public const  string BluetoothDeviceUnableToPairMsg = (string) "Unable to pair with the device. Please go to settings and try pairing again.";

		[global::Android.Runtime.Register ("BLUETOOTH_RESPONSE_TIMEOUT_CODE")]
		public const  int BluetoothResponseTimeoutCode = (int) 6104;

		/// <summary>
		/// The 12000 in this text is fixed wording. Nothing in this class computes it from any
		/// timeout value.
		/// </summary>
		[global::Android.Runtime.Register ("BLUETOOTH_RESPONSE_TIMEOUT_MESSAGE")]
		public const  string BluetoothResponseTimeoutMessage = (string) "Did not receive a response after 12000 milliseconds";

		[global::Android.Runtime.Register ("BLUETOOTH_SENDCOMMAND_NO_CHARACTERISTIC_FOUND_CODE")]
		public const  int BluetoothSendcommandNoCharacteristicFoundCode = (int) 6101;

		[global::Android.Runtime.Register ("BLUETOOTH_SENDCOMMAND_NO_CHARACTERISTIC_FOUND_MESSAGE")]
		public const  string BluetoothSendcommandNoCharacteristicFoundMessage = (string) "Send Command. No corresponding Characteristic found. ";

		[global::Android.Runtime.Register ("CONTEXT_NULL_CODE")]
		public const  int ContextNullCode = (int) 6204;

		/// <summary>
		/// The crosshair code pairs with a Msg-suffixed string rather than a Message-suffixed one.
		/// Both naming styles appear in this class, so lookups by name need to try each.
		/// </summary>
		[global::Android.Runtime.Register ("CROSSHAIR_NOT_SET_CODE")]
		public const  int CrosshairNotSetCode = (int) 6714;

		[global::Android.Runtime.Register ("CROSSHAIR_NOT_SET_MSG")]
		public const  string CrosshairNotSetMsg = (string) "Missing information X_CH crosshair or/and Missing information Y_CH crosshair";

		/// <summary>
		/// DefaultErrorCode is 9999, the highest four-digit value. UpdateUnmappedErrorCode uses
		/// 8999, the top of the 8xxx range.
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_ERROR_CODE")]
		public const  int DefaultErrorCode = (int) 9999;

		/// <summary>
		/// The device codes 5001 through 5009 run without gaps: timeout 5001, buffer overflow 5002,
		/// com 5003, unknown cmd 5004, flash wr 5005, crc 5006, not available 5007, out of memory
		/// 5008, setup 5009. A new code in this block has to use a value outside that run.
		/// </summary>
		[global::Android.Runtime.Register ("DEVICE_BUFFER_OVERFLOW_CODE")]
		public const  int DeviceBufferOverflowCode = (int) 5002;

		[global::Android.Runtime.Register ("DEVICE_COM_CODE")]
		public const  int DeviceComCode = (int) 5003;

		[global::Android.Runtime.Register ("DEVICE_CRC_CODE")]
		public const  int DeviceCrcCode = (int) 5006;

		[global::Android.Runtime.Register ("DEVICE_FLASH_WR_CODE")]
		public const  int DeviceFlashWrCode = (int) 5005;

		/// <summary>
		/// This code, 5110, and DeviceLowBatteryCode, 5130, sit in the 51xx block, apart from the
		/// 5001–5009 run.
		/// </summary>
		[global::Android.Runtime.Register ("DEVICE_FTA_IN_SWD_MODE_CODE")]
		public const  int DeviceFtaInSwdModeCode = (int) 5110;

		[global::Android.Runtime.Register ("DEVICE_FTA_IN_SWD_MODE_MESSAGE")]
		public const  string DeviceFtaInSwdModeMessage = (string) "null objects as args";

		[global::Android.Runtime.Register ("DEVICE_FTA_IN_SWD_MODE_MSG")]
		public const  string DeviceFtaInSwdModeMsg = (string) "null objects as args";

		[global::Android.Runtime.Register ("DEVICE_LOW_BATTERY_CODE")]
		public const  int DeviceLowBatteryCode = (int) 5130;

		[global::Android.Runtime.Register ("DEVICE_LOW_BATTERY_MESSAGE")]
		public const  string DeviceLowBatteryMessage = (string) "Device Low Battery";

		[global::Android.Runtime.Register ("DEVICE_LOW_BATTERY_MSG")]
		public const  string DeviceLowBatteryMsg = (string) "Device Low Battery";

		[global::Android.Runtime.Register ("DEVICE_NOT_AVAILABLE_CODE")]
		public const  int DeviceNotAvailableCode = (int) 5007;

		[global::Android.Runtime.Register ("DEVICE_NOT_CONNECTED_CODE")]
		public const  int DeviceNotConnectedCode = (int) 7002;

		[global::Android.Runtime.Register ("DEVICE_NOT_CONNECTED_MESSAGE")]
		public const  string DeviceNotConnectedMessage = (string) "Device is not connected. ";

		/// <summary>
		/// The Distocom-named codes sit in the 55xx block, together with UpdateNoDataCode: 5552,
		/// 5560 and 5570.
		/// </summary>
		[global::Android.Runtime.Register ("DEVICE_NO_DATA_RECEIVED_DISTOCOM_CODE")]
		public const  int DeviceNoDataReceivedDistocomCode = (int) 5552;

		[global::Android.Runtime.Register ("DEVICE_NO_DATA_RECEIVED_DISTOCOM_MESSAGE")]
		public const  string DeviceNoDataReceivedDistocomMessage = (string) "No data was received in Distocom Channel.";

		[global::Android.Runtime.Register ("DEVICE_OUT_OF_MEMORY_CODE")]
		public const  int DeviceOutOfMemoryCode = (int) 5008;

		[global::Android.Runtime.Register ("DEVICE_SETUP_CODE")]
		public const  int DeviceSetupCode = (int) 5009;

		[global::Android.Runtime.Register ("DEVICE_TIMEOUT_CODE")]
		public const  int DeviceTimeoutCode = (int) 5001;

		/// <summary>
		/// This name has no Code suffix, although the value is an int like the codes. Its value,
		/// 4010, shares the 40xx block with UndefinedExceptionCode, 4000.
		/// </summary>
		[global::Android.Runtime.Register ("DEVICE_UNDEFINED_ERROR")]
		public const  int DeviceUndefinedError = (int) 4010;

		[global::Android.Runtime.Register ("DEVICE_UNKNOWN_CMD_CODE")]
		public const  int DeviceUnknownCmdCode = (int) 5004;

		[global::Android.Runtime.Register ("DEVICE_UNMAPPED_DISTOCOM_CODE")]
		public const  int DeviceUnmappedDistocomCode = (int) 5570;

		[global::Android.Runtime.Register ("EMPTY_VALUE_CODE")]
		public const  int EmptyValueCode = (int) 8030;

		[global::Android.Runtime.Register ("EMPTY_VALUE_MESSAGE")]
		public const  string EmptyValueMessage = (string) "No value was retrieved from the device.";

		/// <summary>
		/// Unlike its neighbours this is a string, not a code, and it has no paired message.
		/// </summary>
		[global::Android.Runtime.Register ("ERROR_IDENTIFIER")]
		public const  string ErrorIdentifier = (string) "@E_";

		/// <summary>
		/// The socket and connection codes for the two channels sit in separate hundreds: event
		/// channel 7102, reconnection 7202, response channel 7302 and 7304. DeviceNotConnectedCode
		/// (7002) and NullobjectCode (7004) share 70xx.
		/// </summary>
		[global::Android.Runtime.Register ("EVENTCHANNEL_SOCKET_NOT_CONNECTING_CODE")]
		public const  int EventchannelSocketNotConnectingCode = (int) 7102;

		[global::Android.Runtime.Register ("EVENTCHANNEL_SOCKET_NOT_CONNECTING_MESSAGE")]
		public const  string EventchannelSocketNotConnectingMessage = (string) "Socket for event channel could not be established. ";

		/// <summary>
		/// This value has five digits, while GattdescriptorNullCode below has four. Any grouping of
		/// codes by their leading digits places it apart from the 62xx block.
		/// </summary>
		[global::Android.Runtime.Register ("GATTCALLBACK_NULL_CODE")]
		public const  int GattcallbackNullCode = (int) 60206;

		[global::Android.Runtime.Register ("GATTDESCRIPTOR_NULL_CODE")]
		public const  int GattdescriptorNullCode = (int) 6218;

		[global::Android.Runtime.Register ("GATT_INVALID_STATE_CODE")]
		public const  int GattInvalidStateCode = (int) 60207;

		[global::Android.Runtime.Register ("GATT_NULL_CODE")]
		public const  int GattNullCode = (int) 6214;

		[global::Android.Runtime.Register ("GENERAL_PARSEDATA_ERROR_CODE")]
		public const  int GeneralParsedataErrorCode = (int) 6701;

		/// <summary>
		/// Hotspot codes use the 65xx block (6502, 6504). Wi-Fi codes further down use 64xx (6402
		/// to 6408).
		/// </summary>
		[global::Android.Runtime.Register ("HOTSPOT_CONNECT_TO_DEVICE_CODE")]
		public const  int HotspotConnectToDeviceCode = (int) 6502;

		[global::Android.Runtime.Register ("HOTSPOT_CONNECT_TO_DEVICE_MESSAGE")]
		public const  string HotspotConnectToDeviceMessage = (string) "Could not connect to device. ";

		[global::Android.Runtime.Register ("HOTSPOT_DEVICE_IP_NOT_REACHABLE_CODE")]
		public const  int HotspotDeviceIpNotReachableCode = (int) 6504;

		[global::Android.Runtime.Register ("HOTSPOT_DEVICE_IP_NOT_REACHABLE_MESSAGE")]
		public const  string HotspotDeviceIpNotReachableMessage = (string) "Device\'s IP is not reachable. ";

		[global::Android.Runtime.Register ("NOTIFICATIONRESULT_INVALID_CODE")]
		public const  int NotificationresultInvalidCode = (int) 6224;

		/// <summary>
		/// Five-digit codes appear only three times here: this one (18100) and two update codes
		/// (18001, 18005). Storage or formatting that assumes four digits must allow for them.
		/// </summary>
		[global::Android.Runtime.Register ("NO_INTERNET_CONNECTION_CODE")]
		public const  int NoInternetConnectionCode = (int) 18100;

		[global::Android.Runtime.Register ("NO_INTERNET_CONNECTION_MESSAGE")]
		public const  string NoInternetConnectionMessage = (string) "Unable to resolve host, it seems that there is no internet connection.";

		[global::Android.Runtime.Register ("NULLOBJECTS_AS_ARGS_CODE")]
		public const  int NullobjectsAsArgsCode = (int) 7502;

		[global::Android.Runtime.Register ("NULLOBJECTS_AS_ARGS_MESSAGE")]
		public const  string NullobjectsAsArgsMessage = (string) "null objects as args";

		[global::Android.Runtime.Register ("NULLOBJECT_CODE")]
		public const  int NullobjectCode = (int) 7004;

		/// <summary>
		/// Response-handling codes form the 74xx block: 7401, 7402, 7404, 7406 and 7408.
		/// </summary>
		[global::Android.Runtime.Register ("NULL_COMMAND_CODE")]
		public const  int NullCommandCode = (int) 7401;

		/// <summary>
		/// The codes for parsing received data use the 67xx block: 6701 through 6714.
		/// </summary>
		[global::Android.Runtime.Register ("RECEIVED_DATA_CORRUPT_CODE")]
		public const  int ReceivedDataCorruptCode = (int) 6712;

		[global::Android.Runtime.Register ("RECEIVED_DATA_CORRUPT_MSG")]
		public const  string ReceivedDataCorruptMsg = (string) "Exception parsing thereceived data.";

		[global::Android.Runtime.Register ("RECEIVED_DATA_NULL_DATA_PACKET_CODE")]
		public const  int ReceivedDataNullDataPacketCode = (int) 6710;

		[global::Android.Runtime.Register ("RECEIVED_DATA_NULL_INPUTSTREAM_ERROR_CODE")]
		public const  int ReceivedDataNullInputstreamErrorCode = (int) 6706;

		[global::Android.Runtime.Register ("RECEIVED_DATA_NULL_INPUTSTREAM_ERROR_MSG")]
		public const  string ReceivedDataNullInputstreamErrorMsg = (string) "inputStream  = NULL, Validate the response channel code";

		[global::Android.Runtime.Register ("RECEIVED_DATA_NULL_STRING_CODE")]
		public const  int ReceivedDataNullStringCode = (int) 6708;

		[global::Android.Runtime.Register ("RECONNECTION_ONCONNECTED_DEVICEID_NOT_EQUAL_CODE")]
		public const  int ReconnectionOnconnectedDeviceidNotEqualCode = (int) 7202;

		[global::Android.Runtime.Register ("RECONNECTION_ONCONNECTED_DEVICEID_NOT_EQUAL_MESSAGE")]
		public const  string ReconnectionOnconnectedDeviceidNotEqualMessage = (string) "The deviceId which was reconnected to does not equal the deviceId that should have been connected to. ";

		[global::Android.Runtime.Register ("REQUESTRESULTLISTENER_NULL_CODE")]
		public const  int RequestresultlistenerNullCode = (int) 6202;

		[global::Android.Runtime.Register ("RESPONSECHANNEL_SOCKET_NOT_CONNECTING_CODE")]
		public const  int ResponsechannelSocketNotConnectingCode = (int) 7302;

		[global::Android.Runtime.Register ("RESPONSECHANNEL_SOCKET_NOT_CONNECTING_MESSAGE")]
		public const  string ResponsechannelSocketNotConnectingMessage = (string) "Socket for response channel could not be established. ";

		[global::Android.Runtime.Register ("RESPONSECHANNEL_UNEXPECTEDERROR_CODE")]
		public const  int ResponsechannelUnexpectederrorCode = (int) 7304;

		[global::Android.Runtime.Register ("RESPONSE_BLE_UNIT_BEFORE_VALUE_CODE")]
		public const  int ResponseBleUnitBeforeValueCode = (int) 7408;

		[global::Android.Runtime.Register ("RESPONSE_BLE_UNIT_BEFORE_VALUE_MESSAGE")]
		public const  string ResponseBleUnitBeforeValueMessage = (string) "The Unit was received before the command";

		/// <summary>
		/// This code, 6704, and ResponseErrorReceivedCode, 6702, carry identical message text. A
		/// caller that receives only the message cannot tell the two apart and must compare codes
		/// instead.
		/// </summary>
		[global::Android.Runtime.Register ("RESPONSE_ERROR_NOT_PARSEABLE_CODE")]
		public const  int ResponseErrorNotParseableCode = (int) 6704;

		[global::Android.Runtime.Register ("RESPONSE_ERROR_NOT_PARSEABLE_MESSAGE")]
		public const  string ResponseErrorNotParseableMessage = (string) "Error received from device. ";

		[global::Android.Runtime.Register ("RESPONSE_ERROR_RECEIVED_CODE")]
		public const  int ResponseErrorReceivedCode = (int) 6702;

		[global::Android.Runtime.Register ("RESPONSE_ERROR_RECEIVED_MESSAGE")]
		public const  string ResponseErrorReceivedMessage = (string) "Error received from device. ";

		[global::Android.Runtime.Register ("RESPONSE_NULL_STRING_CODE")]
		public const  int ResponseNullStringCode = (int) 6709;

		[global::Android.Runtime.Register ("RESPONSE_NULL_STRING_MSG")]
		public const  string ResponseNullStringMsg = (string) "Null Response Received";

		[global::Android.Runtime.Register ("RESPONSE_PROCESSCOMMAND_FAILED_CODE")]
		public const  int ResponseProcesscommandFailedCode = (int) 7402;

		[global::Android.Runtime.Register ("RESPONSE_PROCESSCOMMAND_FAILED_MESSAGE")]
		public const  string ResponseProcesscommandFailedMessage = (string) "Error processing the command";

		[global::Android.Runtime.Register ("RESPONSE_TIMEOUT_CODE")]
		public const  int ResponseTimeoutCode = (int) 7404;

		[global::Android.Runtime.Register ("RESPONSE_TIMEOUT_MESSAGE")]
		public const  string ResponseTimeoutMessage = (string) "No response received within given time frame.";

		[global::Android.Runtime.Register ("RESPONSE_UNKNOWN_CODE")]
		public const  int ResponseUnknownCode = (int) 7406;

		[global::Android.Runtime.Register ("RESPONSE_UNKNOWN_RESPONSE_MESSAGE")]
		public const  string ResponseUnknownResponseMessage = (string) "Unknown response received, unable to parse the response.";

		/// <summary>
		/// UndefinedExceptionCode is 4000, the lowest value in this class.
		/// </summary>
		[global::Android.Runtime.Register ("UNDEFINED_EXCEPTION_CODE")]
		public const  int UndefinedExceptionCode = (int) 4000;

		[global::Android.Runtime.Register ("UNDEFINED_EXCEPTION_MSG")]
		public const  string UndefinedExceptionMsg = (string) "Exception error object has not been defined";

		/// <summary>
		/// Another int without a Code suffix. Its value, 8110, falls between
		/// UpdateNullFirmwareupdateCode (8100) and UpdateNoFilesfoundOnzipCode (8111), inside the
		/// update codes' 81xx block.
		/// </summary>
		[global::Android.Runtime.Register ("UNZIP_GENERAL_ERROR")]
		public const  int UnzipGeneralError = (int) 8110;

		/// <summary>
		/// Update codes are grouped by hundreds: 80xx for general update failures, 81xx for files
		/// and binaries, 82xx for update commands, 85xx for versions and saving data, and 86xx for
		/// component and product details. UpdateNoDataCode (5560), UpdateLicenseMissingCode (9010)
		/// and the 18xxx codes fall outside these blocks.
		/// </summary>
		[global::Android.Runtime.Register ("UPDATE_BLOCKSIZE_NULL_CODE")]
		public const  int UpdateBlocksizeNullCode = (int) 8205;

		[global::Android.Runtime.Register ("UPDATE_COMPSERIAL_RESP_NULL_CODE")]
		public const  int UpdateCompserialRespNullCode = (int) 8602;

		[global::Android.Runtime.Register ("UPDATE_COMPSERIAL_RESP_NULL_MESSAGE")]
		public const  string UpdateCompserialRespNullMessage = (string) "Component Serial Response is null";

		[global::Android.Runtime.Register ("UPDATE_COMPVERSION_RESP_NULL_CODE")]
		public const  int UpdateCompversionRespNullCode = (int) 8604;

		[global::Android.Runtime.Register ("UPDATE_COMPVERSION_RESP_NULL_MESSAGE")]
		public const  string UpdateCompversionRespNullMessage = (string) "Component Serial Response is null";

		[global::Android.Runtime.Register ("UPDATE_EMPTY_BINARIES_CODE")]
		public const  int UpdateEmptyBinariesCode = (int) 8104;

		[global::Android.Runtime.Register ("UPDATE_EMPTY_BINARIES_MESSAGE")]
		public const  string UpdateEmptyBinariesMessage = (string) "Empty binary";

		[global::Android.Runtime.Register ("UPDATE_EMPTY_FILE_CODE")]
		public const  int UpdateEmptyFileCode = (int) 8112;

		[global::Android.Runtime.Register ("UPDATE_EMPTY_FILE_MESSAGE")]
		public const  string UpdateEmptyFileMessage = (string) "Retrieved File has no bytes.";

		[global::Android.Runtime.Register ("UPDATE_ERROR_HEX_CODE")]
		public const  int UpdateErrorHexCode = (int) 8220;

		[global::Android.Runtime.Register ("UPDATE_ERROR_HEX_MESSAGE")]
		public const  string UpdateErrorHexMessage = (string) "Error generating Hex Value";

		[global::Android.Runtime.Register ("UPDATE_FIRMWARE_FAIL_CODE")]
		public const  int UpdateFirmwareFailCode = (int) 8001;

		[global::Android.Runtime.Register ("UPDATE_FIRMWARE_FAIL_MESSAGE")]
		public const  string UpdateFirmwareFailMessage = (string) "Failed to update firmware (updateDeviceFirmwareWithFirmwareUpdate)";

		[global::Android.Runtime.Register ("UPDATE_FWPR_NOT_PARSED_CODE")]
		public const  int UpdateFwprNotParsedCode = (int) 8020;

		[global::Android.Runtime.Register ("UPDATE_FWPR_NOT_PARSED_MESSAGE")]
		public const  string UpdateFwprNotParsedMessage = (string) "Unable to parse FirmwareProduct from retrieved JSON.";

		[global::Android.Runtime.Register ("UPDATE_GENERAL_EXCEPTION_CODE")]
		public const  int UpdateGeneralExceptionCode = (int) 18005;

		[global::Android.Runtime.Register ("UPDATE_JSON_CURRENTVERSION_NOTFOUND_CODE")]
		public const  int UpdateJsonCurrentversionNotfoundCode = (int) 8510;

		[global::Android.Runtime.Register ("UPDATE_JSON_CURRENTVERSION_NOTFOUND_MESSAGE")]
		public const  string UpdateJsonCurrentversionNotfoundMessage = (string) "Version has not been found in JSON.";

		[global::Android.Runtime.Register ("UPDATE_LASTVERSION_COMP_CODE")]
		public const  int UpdateLastversionCompCode = (int) 8612;

		[global::Android.Runtime.Register ("UPDATE_LASTVERSION_COMP_MESSAGE")]
		public const  string UpdateLastversionCompMessage = (string) "No Last Version was found for the component, continue with the next component.";

		[global::Android.Runtime.Register ("UPDATE_LAST_VERSION_CODE")]
		public const  int UpdateLastVersionCode = (int) 8500;

		[global::Android.Runtime.Register ("UPDATE_LAST_VERSION_MESSAGE")]
		public const  string UpdateLastVersionMessage = (string) "The device already has the latest version - no need to update.";

		[global::Android.Runtime.Register ("UPDATE_LICENSE_MISSING_CODE")]
		public const  int UpdateLicenseMissingCode = (int) 9010;

		/// <summary>
		/// The Message and Msg variants of this entry hold identical text under separate Java field
		/// names.
		/// </summary>
		[global::Android.Runtime.Register ("UPDATE_MAXIMUMTIMEREACHED_CODE")]
		public const  int UpdateMaximumtimereachedCode = (int) 8040;

		[global::Android.Runtime.Register ("UPDATE_MAXIMUMTIMEREACHED_MESSAGE")]
		public const  string UpdateMaximumtimereachedMessage = (string) "Allotted time for Updating Firmware reached.";

		[global::Android.Runtime.Register ("UPDATE_MAXIMUMTIMEREACHED_MSG")]
		public const  string UpdateMaximumtimereachedMsg = (string) "Allotted time for Updating Firmware reached.";

		[global::Android.Runtime.Register ("UPDATE_NO_BINARIES_FOUND_CODE")]
		public const  int UpdateNoBinariesFoundCode = (int) 8102;

		[global::Android.Runtime.Register ("UPDATE_NO_BINARIES_FOUND_MESSAGE")]
		public const  string UpdateNoBinariesFoundMessage = (string) "No binaries were found";

		/// <summary>
		/// The 86xx codes from 8602 to 8628 report missing details from the device or its
		/// components. All of them are even, leaving odd values unused in that block.
		/// </summary>
		[global::Android.Runtime.Register ("UPDATE_NO_CURRENTVERSION_DEVICE_CODE")]
		public const  int UpdateNoCurrentversionDeviceCode = (int) 8628;

		[global::Android.Runtime.Register ("UPDATE_NO_CURRENTVERSION_DEVICE_MESSAGE")]
		public const  string UpdateNoCurrentversionDeviceMessage = (string) "No current Product Version retrieved from DISTO Device";

		[global::Android.Runtime.Register ("UPDATE_NO_DATA_CODE")]
		public const  int UpdateNoDataCode = (int) 5560;

		[global::Android.Runtime.Register ("UPDATE_NO_DATA_MESSAGE")]
		public const  string UpdateNoDataMessage = (string) "There was no data for update. ";

		[global::Android.Runtime.Register ("UPDATE_NO_FILESFOUND_ONZIP_CODE")]
		public const  int UpdateNoFilesfoundOnzipCode = (int) 8111;

		[global::Android.Runtime.Register ("UPDATE_NO_FILESFOUND_ONZIP_MESSAGE")]
		public const  string UpdateNoFilesfoundOnzipMessage = (string) "Files not found inside the Zip File";

		[global::Android.Runtime.Register ("UPDATE_NO_FITTING_COMP_CODE")]
		public const  int UpdateNoFittingCompCode = (int) 8610;

		[global::Android.Runtime.Register ("UPDATE_NO_FITTING_COMP_MESSAGE")]
		public const  string UpdateNoFittingCompMessage = (string) "No fitting component found. ";

		[global::Android.Runtime.Register ("UPDATE_NO_PRODUCTBRAND_CODE")]
		public const  int UpdateNoProductbrandCode = (int) 8622;

		[global::Android.Runtime.Register ("UPDATE_NO_PRODUCTBRAND_MESSAGE")]
		public const  string UpdateNoProductbrandMessage = (string) "No productBrand received from DISTO Device";

		[global::Android.Runtime.Register ("UPDATE_NO_PRODUCTID_CODE")]
		public const  int UpdateNoProductidCode = (int) 8624;

		[global::Android.Runtime.Register ("UPDATE_NO_PRODUCTID_MESSAGE")]
		public const  string UpdateNoProductidMessage = (string) "No productId received from DISTO Device";

		[global::Android.Runtime.Register ("UPDATE_NO_SERIAL_CODE")]
		public const  int UpdateNoSerialCode = (int) 8626;

		[global::Android.Runtime.Register ("UPDATE_NO_SERIAL_MESSAGE")]
		public const  string UpdateNoSerialMessage = (string) "No Serial received from DISTO Device";

		[global::Android.Runtime.Register ("UPDATE_NULL_FIRMWAREUPDATE_CODE")]
		public const  int UpdateNullFirmwareupdateCode = (int) 8100;

		[global::Android.Runtime.Register ("UPDATE_NULL_FIRMWAREUPDATE_MESSAGE")]
		public const  string UpdateNullFirmwareupdateMessage = (string) "UpdateFirmware Object is null";

		[global::Android.Runtime.Register ("UPDATE_SHA256_ERROR_CODE")]
		public const  int UpdateSha256ErrorCode = (int) 8010;

		[global::Android.Runtime.Register ("UPDATE_SHA256_ERROR_MESSAGE")]
		public const  string UpdateSha256ErrorMessage = (string) "sha256 generation error";

		[global::Android.Runtime.Register ("UPDATE_START_FAILED_CODE")]
		public const  int UpdateStartFailedCode = (int) 8201;

		[global::Android.Runtime.Register ("UPDATE_START_FAILED_MESSAGE")]
		public const  string UpdateStartFailedMessage = (string) "Start_Update command not returned successful";

		[global::Android.Runtime.Register ("UPDATE_STATUS_CODE")]
		public const  int UpdateStatusCode = (int) 8210;

		[global::Android.Runtime.Register ("UPDATE_STATUS_MESSAGE")]
		public const  string UpdateStatusMessage = (string) "Wrong Update Status";

		[global::Android.Runtime.Register ("UPDATE_UNABLE_TO_SAVEDATA_CODE")]
		public const  int UpdateUnableToSavedataCode = (int) 8512;

		[global::Android.Runtime.Register ("UPDATE_UNABLE_TO_SAVEDATA_MESSAGE")]
		public const  string UpdateUnableToSavedataMessage = (string) "Unable to save Firmware update data";

		[global::Android.Runtime.Register ("UPDATE_UNMAPPED_ERROR_CODE")]
		public const  int UpdateUnmappedErrorCode = (int) 8999;

		[global::Android.Runtime.Register ("UPDATE_UNMAPPED_ERROR_MESSAGE")]
		public const  string UpdateUnmappedErrorMessage = (string) "An Unmapped error occurred retrieving Firmware update data";

		/// <summary>
		/// This value (18001) and UpdateGeneralExceptionCode (18005) lie far outside the other
		/// update codes. A check for update errors based on the 8xxx range misses them.
		/// </summary>
		[global::Android.Runtime.Register ("UPDATE_VOLLEY_REQUEST_ERROR_CODE")]
		public const  int UpdateVolleyRequestErrorCode = (int) 18001;

		[global::Android.Runtime.Register ("UPDATE_WRONG_BINARY_DATA_CODE")]
		public const  int UpdateWrongBinaryDataCode = (int) 8105;

		[global::Android.Runtime.Register ("UPDATE_WRONG_BINARY_DATA_MESSAGE")]
		public const  string UpdateWrongBinaryDataMessage = (string) "binary.command or binary.data is null";

		[global::Android.Runtime.Register ("UPDATE_WRONG_JSON_FROMSERVER_CODE")]
		public const  int UpdateWrongJsonFromserverCode = (int) 8012;

		[global::Android.Runtime.Register ("UPDATE_WRONG_JSON_FROMSERVER_MESSAGE")]
		public const  string UpdateWrongJsonFromserverMessage = (string) "Wrong JSON retrieved from the server";

		/// <summary>
		/// The Wi-Fi codes are 6402 (SSID), 6404 (adapter off), 6406 (response channel closed) and
		/// 6408 (event channel closed). Only the first two have messages.
		/// </summary>
		[global::Android.Runtime.Register ("WIFI_ADAPTER_IS_OFF_CODE")]
		public const  int WifiAdapterIsOffCode = (int) 6404;

		[global::Android.Runtime.Register ("WIFI_ADAPTER_IS_OFF_MESSAGE")]
		public const  string WifiAdapterIsOffMessage = (string) "Wifi adapter is not enabled. ";

		[global::Android.Runtime.Register ("WIFI_EVENT_CH_CLOSED_CODE")]
		public const  int WifiEventChClosedCode = (int) 6408;

		[global::Android.Runtime.Register ("WIFI_INCORRECT_SSID_CODE")]
		public const  int WifiIncorrectSsidCode = (int) 6402;

		[global::Android.Runtime.Register ("WIFI_INCORRECT_SSID_MESSAGE")]
		public const  string WifiIncorrectSsidMessage = (string) "The SSID of the WIFI does not match the SSID connected before. WIFI connection lost or changed? ";

		[global::Android.Runtime.Register ("WIFI_RESPONSE_CH_CLOSED_CODE")]
		public const  int WifiResponseChClosedCode = (int) 6406;

		/// <summary>
		/// This code and WrongLatchtimeCode below belong to the 62xx block shown earlier, despite
		/// appearing at the end of the alphabetical order.
		/// </summary>
		[global::Android.Runtime.Register ("WRONG_DISCOVERSERVICESDELAY_CODE")]
		public const  int WrongDiscoverservicesdelayCode = (int) 6216;

		[global::Android.Runtime.Register ("WRONG_LATCHTIME_CODE")]
		public const  int WrongLatchtimeCode = (int) 6212;

		/// <summary>
		/// The fields from here to the end use lower-camel Java field names and are text fragments,
		/// not paired code and message entries. This one starts with a space, which keeps it apart
		/// from any text placed before it when strings are joined.
		/// </summary>
		[global::Android.Runtime.Register ("causedbyErrorStr")]
		public const  string CausedbyErrorStr = (string) " Caused by Value entry: ";

		/// <summary>
		/// This fragment begins and ends with a space, so it reads cleanly between two other
		/// strings.
		/// </summary>
		[global::Android.Runtime.Register ("noTypeErrorStr")]
		public const  string NoTypeErrorStr = (string) " Verify if the corresponding enum entry in Types exists. ";

		/// <summary>
		/// This fragment also has a space at each end, like the one above.
		/// </summary>
		[global::Android.Runtime.Register ("nullKeyorValueStr")]
		public const  string NullKeyorValueStr = (string) " Key and/or Value are null ";

		/// <summary>
		/// Unlike the other fragments here, this one has no leading or trailing space. Any text
		/// joined before or after it needs its own separator.
		/// </summary>
		[global::Android.Runtime.Register ("parsingCommandErrorStr")]
		public const  string ParsingCommandErrorStr = (string) "Please validate the command and parameters value";

		/// <summary>
		/// This fragment ends with a colon and no trailing space. Whatever follows it is joined
		/// directly after the colon.
		/// </summary>
		[global::Android.Runtime.Register ("wrongParametersStr")]
		public const  string WrongParametersStr = (string) " Wrong parameters sent to the function:";

		/// <summary>
		/// The last fragment, bounded by spaces like most of the others, ends with a period and a
		/// space.
		/// </summary>
		[global::Android.Runtime.Register ("wrongformatStr")]
		public const  string WrongformatStr = (string) " wrong format. ";
	}
}
