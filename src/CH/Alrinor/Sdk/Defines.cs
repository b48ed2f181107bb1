using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk
{
	/// <summary>
	/// <para>Commands will have timeouts when no return available (like in INTERNAL_EVENTS_ON)</para>
	/// </summary>
	/// <remarks>
	/// <para>Commands will have timeouts when no return available (like in INTERNAL_EVENTS_ON)</para>
	/// </remarks>
	[global::Android.Runtime.Register("ch/alrinor/sdk/Defines", DoNotGenerateAcw=true)]
	public sealed class Defines : global::Java.Lang.Object {
		/// <summary>
		/// <para>Delay between commands.</para>
		/// </summary>
		/// <remarks>
		/// <para>Delay between commands.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("AP_DISCOVER_DELAY")]
		public const int ApDiscoverDelay = (int) 1500;
		/// <summary>
		/// <para>Maximum time to wait while trying to discover instruments</para>
		/// </summary>
		/// <remarks>
		/// <para>Maximum time to wait while trying to discover instruments</para>
		/// </remarks>
		[global::Android.Runtime.Register ("AP_DISCOVER_TIMEOUT")]
		public const int ApDiscoverTimeout = (int) 2000;
		[global::Android.Runtime.Register ("BROADCAST_MASK")]
		public const string BroadcastMask = "255.255.255.255";
		/// <summary>
		/// <para>Delay between commands. Setting value higher cause delays between command and response and bigger timeout for no response</para>
		/// </summary>
		/// <remarks>
		/// <para>Delay between commands. Setting value higher cause delays between command and response and bigger timeout for no response</para>
		/// </remarks>
		[global::Android.Runtime.Register ("COMMAND_DELAY")]
		public const int CommandDelay = (int) 200;
		[global::Android.Runtime.Register ("DISTO3D_LIVEIMG_PORT")]
		public const int Disto3dLiveimgPort = (int) 22222;
		[global::Android.Runtime.Register ("DISTO_AP_DISCOVER_PORT")]
		public const int DistoApDiscoverPort = (int) 22222;
		[global::Android.Runtime.Register ("DISTO_EVENT_PORT")]
		public const int DistoEventPort = (int) 22223;
		[global::Android.Runtime.Register ("DISTO_ID_PREFIX")]
		public const string DistoIdPrefix = "DISTO ";
		[global::Android.Runtime.Register ("DISTO_IP_ADDRESS")]
		public const string DistoIpAddress = "192.168.87.81";
		[global::Android.Runtime.Register ("DISTO_PORT")]
		public const int DistoPort = (int) 22222;
		/// <summary>
		/// <para>Battery level in percent (0-100 %), invalid value = 0.</para>
		/// </summary>
		/// <remarks>
		/// <para>Battery level in percent (0-100 %), invalid value = 0.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_BAT_S")]
		public const int IdBatS = (int) 56;
		/// <summary>
		/// <para>Battery voltage in volt.</para>
		/// </summary>
		/// <remarks>
		/// <para>Battery voltage in volt.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_BAT_V")]
		public const int IdBatV = (int) 55;
		[global::Android.Runtime.Register ("ID_BLE_TEMP")]
		public const int IdBleTemp = (int) 54;
		[global::Android.Runtime.Register ("ID_BT_BATTERY_LEVEL")]
		public const string IdBtBatteryLevel = "BT_BATTERY_LEVEL";
		[global::Android.Runtime.Register ("ID_BT_BATTERY_POWER_STATE")]
		public const string IdBtBatteryPowerState = "BT_BATTERY_POWER_STATE";
		[global::Android.Runtime.Register ("ID_DEVICETYPE")]
		public const int IdDevicetype = (int) 13;
		/// <summary>
		/// <para>Distance of target from device, see new definition in note.</para>
		/// </summary>
		/// <remarks>
		/// <para>Distance of target from device, see new definition in note.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DIST")]
		public const int IdDist = (int) 31;
		/// <summary>
		/// <para> Firmware revision from device information service </para>
		/// </summary>
		/// <remarks>
		/// <para> Firmware revision from device information service </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DI_FIRMWARE_REVISION")]
		public const string IdDiFirmwareRevision = "DI_FIRMWARE_REVISION";
		/// <summary>
		/// <para> Hardware revision from device information service </para>
		/// </summary>
		/// <remarks>
		/// <para> Hardware revision from device information service </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DI_HARDWARE_REVISION")]
		public const string IdDiHardwareRevision = "DI_HARDWARE_REVISION";
		/// <summary>
		/// <para> Manufacturer name string from device information service </para>
		/// </summary>
		/// <remarks>
		/// <para> Manufacturer name string from device information service </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DI_MANUFACTURER_NAME_STRING")]
		public const string IdDiManufacturerNameString = "DI_MANUFACTURER_NAME_STRING";
		/// <summary>
		/// <para> Model number from device information service </para>
		/// </summary>
		/// <remarks>
		/// <para> Model number from device information service </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DI_MODEL_NUMBER")]
		public const string IdDiModelNumber = "DI_MODEL_NUMBER";
		/// <summary>
		/// <para> PnP ID from device information service </para>
		/// </summary>
		/// <remarks>
		/// <para> PnP ID from device information service </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DI_PNP_ID")]
		public const string IdDiPnpId = "DI_PNP_ID";
		/// <summary>
		/// <para> Serial number from device information service </para>
		/// </summary>
		/// <remarks>
		/// <para> Serial number from device information service </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DI_SERIAL_NUMBER")]
		public const string IdDiSerialNumber = "DI_SERIAL_NUMBER";
		/// <summary>
		/// <para>Value of direction from laser service characteristic. Uri: 61b88640-1f99-4b9f-b326-26e886842e49 </para>
		/// </summary>
		/// <remarks>
		/// <para>Value of direction from laser service characteristic. Uri: 61b88640-1f99-4b9f-b326-26e886842e49 </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DS_DIRECTION")]
		public const string IdDsDirection = "DS_DIRECTION";
		[global::Android.Runtime.Register ("ID_DS_DIRECTION_UNIT")]
		public const string IdDsDirectionUnit = "DS_DIRECTION_UNIT";
		/// <summary>
		/// <para>Value of distance from laser service characteristic. Uri: 757ac7fb-37ac-4f02-9f7b-ee6f85a0f079</para>
		/// </summary>
		/// <remarks>
		/// <para>Value of distance from laser service characteristic. Uri: 757ac7fb-37ac-4f02-9f7b-ee6f85a0f079</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DS_DISTANCE")]
		public const string IdDsDistance = "DS_DISTANCE";
		[global::Android.Runtime.Register ("ID_DS_DISTANCE_UNIT")]
		public const string IdDsDistanceUnit = "DS_DISTANCE_UNIT";
		/// <summary>
		/// <para>Value of horizontal incline from laser service characteristic. Uri: 1e90f3c3-308f-405e-8785-4e846d41b125</para>
		/// </summary>
		/// <remarks>
		/// <para>Value of horizontal incline from laser service characteristic. Uri: 1e90f3c3-308f-405e-8785-4e846d41b125</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DS_HORIZONTAL_INCLINE")]
		public const string IdDsHorizontalIncline = "DS_HORIZONTAL_INCLINE";
		/// <summary>
		/// <para>Value of inclination from laser service characteristic. Uri: d7b994ba-2683-4625-9052-ded7b7c7ad1c</para>
		/// </summary>
		/// <remarks>
		/// <para>Value of inclination from laser service characteristic. Uri: d7b994ba-2683-4625-9052-ded7b7c7ad1c</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DS_INCLINATION")]
		public const string IdDsInclination = "DS_INCLINATION";
		[global::Android.Runtime.Register ("ID_DS_INCLINATION_UNIT")]
		public const string IdDsInclinationUnit = "DS_INCLINATION_UNIT";
		[global::Android.Runtime.Register ("ID_DS_MODEL_NAME")]
		public const string IdDsModelName = "DS_MODEL_NAME";
		/// <summary>
		/// <para>Value of measurement respond from laser service characteristic. Uri: c1bece9f-0c58-4c52-85b4-b548da7d1e27</para>
		/// </summary>
		/// <remarks>
		/// <para>Value of measurement respond from laser service characteristic. Uri: c1bece9f-0c58-4c52-85b4-b548da7d1e27</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DS_RESPONSE")]
		public const string IdDsResponse = "DS_RESPONSE";
		/// <summary>
		/// <para>Value of vertical incline from laser service characteristic. Uri: b8cd06fe-0541-436d-968f-d26d26e897e4</para>
		/// </summary>
		/// <remarks>
		/// <para>Value of vertical incline from laser service characteristic. Uri: b8cd06fe-0541-436d-968f-d26d26e897e4</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_DS_VERTICAL_INCLINE")]
		public const string IdDsVerticalIncline = "DS_VERTICAL_INCLINE";
		[global::Android.Runtime.Register ("ID_EDM_TEMP")]
		public const int IdEdmTemp = (int) 53;
		[global::Android.Runtime.Register ("ID_EQUIPMENT")]
		public const int IdEquipment = (int) 19;
		/// <summary>
		/// <para>Battery state in percent. </para>
		/// </summary>
		/// <remarks>
		/// <para>Battery state in percent. </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVBAT")]
		public const string IdEvbat = "EVBAT";
		/// <summary>
		/// <para>Calibration event, sent when calibration measurements are executed.</para>
		/// </summary>
		/// <remarks>
		/// <para>Calibration event, sent when calibration measurements are executed.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVCAL")]
		public const string IdEvcal = "EVCAL";
		/// <summary>
		/// <para>Key event, Every button has following states: NOP, CLICK , CLICKL, LONGCLICK 2 and LONGCLICK 5. These are defined in Defines.KEY_NOP, Defines.KEY_CLICK, Defines.KEY_CLICKL, Defines.KEY_LONGCLICK_2, Defines.KEY_LONGCLICK_5. Buttons presented in isd are defined with key like Defines.KEY_ISD_LEFT and followed with button state. If Doppler beeper buttons are clicked their key values are Defines.KEY_ISDDOPVOLUP and Defines.KEY_ISDDOPVOLDWN.</para>
		/// </summary>
		/// <remarks>
		/// <para>Key event, Every button has following states: NOP, CLICK , CLICKL, LONGCLICK 2 and LONGCLICK 5. These are defined in Defines.KEY_NOP, Defines.KEY_CLICK, Defines.KEY_CLICKL, Defines.KEY_LONGCLICK_2, Defines.KEY_LONGCLICK_5. Buttons presented in isd are defined with key like Defines.KEY_ISD_LEFT and followed with button state. If Doppler beeper buttons are clicked their key values are Defines.KEY_ISDDOPVOLUP and Defines.KEY_ISDDOPVOLDWN.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVKEY")]
		public const string IdEvkey = "EVKEY";
		/// <summary>
		/// <para>Level event, sent when device has been leveled and moves slightly aside.</para>
		/// </summary>
		/// <remarks>
		/// <para>Level event, sent when device has been leveled and moves slightly aside.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVLEV")]
		public const string IdEvlev = "EVLEV";
		/// <summary>
		/// <para>Line event, sent when target lights up shortly after connection between ISD and device is established or after a measurement. Uri: 561d9196-448d-4bfd-87f8-108dee12b0db</para>
		/// </summary>
		/// <remarks>
		/// <para>Line event, sent when target lights up shortly after connection between ISD and device is established or after a measurement. Uri: 561d9196-448d-4bfd-87f8-108dee12b0db</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVLINE")]
		public const string IdEvline = "EVLINE";
		/// <summary>
		/// <para>Double beep Doppler event. Uri: 49851101-0f82-4ffe-9364-23a888413fde</para>
		/// </summary>
		/// <remarks>
		/// <para>Double beep Doppler event. Uri: 49851101-0f82-4ffe-9364-23a888413fde</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVMP")]
		public const string IdEvmp = "EVMP";
		/// <summary>
		/// <para>Single beep Doppler event. Uri: c43457a1-31da-4a06-8278-1587399d770c</para>
		/// </summary>
		/// <remarks>
		/// <para>Single beep Doppler event. Uri: c43457a1-31da-4a06-8278-1587399d770c</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVMPI")]
		public const string IdEvmpi = "EVMPI";
		/// <summary>
		/// <para>Set of A37 status codes, MessageCode interface is available to distinguish specific codes.</para>
		/// </summary>
		/// <remarks>
		/// <para>Set of A37 status codes, MessageCode interface is available to distinguish specific codes.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVMSG")]
		public const string IdEvmsg = "EVMSG";
		/// <summary>
		/// <para>Position event, sent when device nick angle changes it's value or unit.</para>
		/// </summary>
		/// <remarks>
		/// <para>Position event, sent when device nick angle changes it's value or unit.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_EVPOS")]
		public const string IdEvpos = "EVPOS";
		/// <summary>
		/// <para>Direction of measurement.</para>
		/// </summary>
		/// <remarks>
		/// <para>Direction of measurement.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_FACE")]
		public const int IdFace = (int) 40;
		/// <summary>
		/// <para>Shutoff time in min.</para>
		/// </summary>
		/// <remarks>
		/// <para>Shutoff time in min.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_HTIME")]
		public const int IdHtime = (int) 8;
		/// <summary>
		/// <para>Projection length of the Y distance. Invalid value = 0.</para>
		/// </summary>
		/// <remarks>
		/// <para>Projection length of the Y distance. Invalid value = 0.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_HZ")]
		public const int IdHz = (int) 21;
		[global::Android.Runtime.Register ("ID_HZ_TEMP")]
		public const int IdHzTemp = (int) 51;
		/// <summary>
		/// <para>X coordinate of intersection in iFinder coordinate system, where intersection lines cross. Invalid value = 0. </para>
		/// </summary>
		/// <remarks>
		/// <para>X coordinate of intersection in iFinder coordinate system, where intersection lines cross. Invalid value = 0. </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_ICROSS")]
		public const int IdIcross = (int) 72;
		/// <summary>
		/// <para>X coordinate of intersection in iFinder coordinate system, where intersection lines cross. Invalid value = 0.</para>
		/// </summary>
		/// <remarks>
		/// <para>X coordinate of intersection in iFinder coordinate system, where intersection lines cross. Invalid value = 0.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IHZ")]
		public const int IdIhz = (int) 70;
		/// <summary>
		/// <para>Length of baseline for forward intersection, scale bar measurements etc. Invalid value = 0.</para>
		/// </summary>
		/// <remarks>
		/// <para>Length of baseline for forward intersection, scale bar measurements etc. Invalid value = 0.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_ILEN")]
		public const int IdIlen = (int) 71;
		/// <summary>
		/// <para> Indicates the current state of iSense </para>
		/// </summary>
		/// <remarks>
		/// <para> Indicates the current state of iSense </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMGHIGH")]
		public const int IdImghigh = (int) 202;
		/// <summary>
		/// <para> Indicates the current state of iSense </para>
		/// </summary>
		/// <remarks>
		/// <para> Indicates the current state of iSense </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMGLOW")]
		public const int IdImglow = (int) 200;
		/// <summary>
		/// <para> Indicates the current state of iSense </para>
		/// </summary>
		/// <remarks>
		/// <para> Indicates the current state of iSense </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMGMEGA")]
		public const int IdImgmega = (int) 203;
		/// <summary>
		/// <para> Indicates the current state of iSense </para>
		/// </summary>
		/// <remarks>
		/// <para> Indicates the current state of iSense </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMGNORM")]
		public const int IdImgnorm = (int) 201;
		/// <summary>
		/// <para> Indicates the current state of iSense </para>
		/// </summary>
		/// <remarks>
		/// <para> Indicates the current state of iSense </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMGSVGA")]
		public const int IdImgsvga = (int) 204;
		/// <summary>
		/// <para> Indicates the current state of iSense </para>
		/// </summary>
		/// <remarks>
		/// <para> Indicates the current state of iSense </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMGUXGA")]
		public const int IdImguxga = (int) 205;
		/// <summary>
		/// <para>Acceleration and rotation measurement for single axis characteristic. Uri: c4c16f99-f224-475b-b94c-a2f3837dcff8</para>
		/// </summary>
		/// <remarks>
		/// <para>Acceleration and rotation measurement for single axis characteristic. Uri: c4c16f99-f224-475b-b94c-a2f3837dcff8</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_ACELERATION_AND_ROTATION")]
		public const string IdImuAcelerationAndRotation = "IMU_ACELERATION_AND_ROTATION";
		/// <summary>
		/// <para> Basic measurements characteristic. Uri: bf02e16b-bb34-4ceb-aa1c-2c6765171f32</para>
		/// </summary>
		/// <remarks>
		/// <para> Basic measurements characteristic. Uri: bf02e16b-bb34-4ceb-aa1c-2c6765171f32</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_BASIC_MEASUREMENTS")]
		public const string IdImuBasicMeasurements = "IMU_BASIC_MEASUREMENTS";
		/// <summary>
		/// <para>Distocom event characteristic. Uri: 48CBE5F8-3276-4513-94C6-58E0C337B00C</para>
		/// </summary>
		/// <remarks>
		/// <para>Distocom event characteristic. Uri: 48CBE5F8-3276-4513-94C6-58E0C337B00C</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_DISTOCOM_EVENT")]
		public const string IdImuDistocomEvent = "IMU_DISTOCOM_EVENT";
		/// <summary>
		/// <para>Distocom receive characteristic. Uri: 2108552A-5B50-4CE0-A97F-C678197B68FE</para>
		/// </summary>
		/// <remarks>
		/// <para>Distocom receive characteristic. Uri: 2108552A-5B50-4CE0-A97F-C678197B68FE</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_DISTOCOM_RECEIVE")]
		public const string IdImuDistocomReceive = "IMU_DISTOCOM_RECEIVE";
		/// <summary>
		/// <para>Distocom transmit characteristic. Uri: 48E1BC81-854B-4128-BAEB-966CC9D0FB16</para>
		/// </summary>
		/// <remarks>
		/// <para>Distocom transmit characteristic. Uri: 48E1BC81-854B-4128-BAEB-966CC9D0FB16</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_DISTOCOM_TRANSMIT")]
		public const string IdImuDistocomTransmit = "IMU_DISTOCOM_TRANSMIT";
		/// <summary>
		/// <para> Magnetometer parameters characteristic. Uri: b8d5c2c1-1b66-4f34-9860-44cd13c82e70</para>
		/// </summary>
		/// <remarks>
		/// <para> Magnetometer parameters characteristic. Uri: b8d5c2c1-1b66-4f34-9860-44cd13c82e70</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_MAGNETOMETER")]
		public const string IdImuMagnetometer = "IMU_MAGNETOMETER";
		/// <summary>
		/// <para>Device to device parameters characteristic. Uri: 62854bb3-fc49-4ed0-9c9d-37873bd5604d</para>
		/// </summary>
		/// <remarks>
		/// <para>Device to device parameters characteristic. Uri: 62854bb3-fc49-4ed0-9c9d-37873bd5604d</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_P2P")]
		public const string IdImuP2p = "IMU_P2P";
		/// <summary>
		/// <para> Quaternions parameters characteristic. Uri: 13c4448a-c31e-4837-9354-0a3098c04e9b</para>
		/// </summary>
		/// <remarks>
		/// <para> Quaternions parameters characteristic. Uri: 13c4448a-c31e-4837-9354-0a3098c04e9b</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IMU_QUATERNION")]
		public const string IdImuQuaternion = "IMU_QUATERNION";
		/// <summary>
		/// <para>IP address</para>
		/// </summary>
		/// <remarks>
		/// <para>IP address</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IP_ADDRESS")]
		public const int IdIpAddress = (int) 1;
		[global::Android.Runtime.Register ("ID_ISENSITIVE_MODE")]
		public const int IdIsensitiveMode = (int) 2100;
		/// <summary>
		/// <para>Current state of iSD.</para>
		/// </summary>
		/// <remarks>
		/// <para>Current state of iSD.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_ISTATE")]
		public const int IdIstate = (int) 75;
		/// <summary>
		/// <para> Indicates the current update-state of iSense. </para>
		/// </summary>
		/// <remarks>
		/// <para> Indicates the current update-state of iSense. </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_IS_UPDATE_MODE")]
		public const string IdIsUpdateMode = "IS_UPDATE_MODE";
		/// <summary>
		/// <para>iSD LED_Se, Uri: 2fb711a5-53c1-45f0-a08a-a772b368c40c </para>
		/// </summary>
		/// <remarks>
		/// <para>iSD LED_Se, Uri: 2fb711a5-53c1-45f0-a08a-a772b368c40c </para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_LED_SE")]
		public const int IdLedSe = (int) 60;
		/// <summary>
		/// <para>iSD LED_W, Uri: c4c57f13-1184-40ce-a22c-ab84a3d0bb39</para>
		/// </summary>
		/// <remarks>
		/// <para>iSD LED_W, Uri: c4c57f13-1184-40ce-a22c-ab84a3d0bb39</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_LED_W")]
		public const int IdLedW = (int) 61;
		/// <summary>
		/// <para>Identificator to indicate Live image</para>
		/// </summary>
		/// <remarks>
		/// <para>Identificator to indicate Live image</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_LIVEIMAGE")]
		public const string IdLiveimage = "LIVEIMAGE";
		/// <summary>
		/// <para>Horizontal motor status</para>
		/// </summary>
		/// <remarks>
		/// <para>Horizontal motor status</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_MOTORSTATUS_H")]
		public const int IdMotorstatusH = (int) 521;
		/// <summary>
		/// <para>Vertical motor status</para>
		/// </summary>
		/// <remarks>
		/// <para>Vertical motor status</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_MOTORSTATUS_V")]
		public const int IdMotorstatusV = (int) 522;
		/// <summary>
		/// <para>Division state of mot, See Defines.MOT_DIV_STATUS</para>
		/// </summary>
		/// <remarks>
		/// <para>Division state of mot, See Defines.MOT_DIV_STATUS</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_MOT_WHILE")]
		public const int IdMotWhile = (int) 41;
		[global::Android.Runtime.Register ("ID_NI_HZ")]
		public const int IdNiHz = (int) 23;
		[global::Android.Runtime.Register ("ID_NI_V")]
		public const int IdNiV = (int) 24;
		/// <summary>
		/// <para>Serial Number</para>
		/// </summary>
		/// <remarks>
		/// <para>Serial Number</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_SERIALNUMBER")]
		public const int IdSerialnumber = (int) 12;
		/// <summary>
		/// <para>Software name</para>
		/// </summary>
		/// <remarks>
		/// <para>Software name</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_SW_NAME")]
		public const int IdSwName = (int) 16;
		/// <summary>
		/// <para>Software version</para>
		/// </summary>
		/// <remarks>
		/// <para>Software version</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_SW_VERS")]
		public const int IdSwVers = (int) 17;
		/// <summary>
		/// <para> Temperature measurement characteristic. Uri: f7df5470-aaa8-4d6b-8a28-d13a8c678913</para>
		/// </summary>
		/// <remarks>
		/// <para> Temperature measurement characteristic. Uri: f7df5470-aaa8-4d6b-8a28-d13a8c678913</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_TH_TEMPERATUREMEASUREMENT")]
		public const string IdThTemperaturemeasurement = "TH_TEMPERATURE_MEASUREMENT";
		[global::Android.Runtime.Register ("ID_USER_CAMLASX")]
		public const int IdUserCamlasx = (int) 3012;
		[global::Android.Runtime.Register ("ID_USER_CAMLASY")]
		public const int IdUserCamlasy = (int) 3013;
		/// <summary>
		/// <para>Predicted Wind velocity or the distance the bullet had been blown by the wind. Invalid value = 0.</para>
		/// </summary>
		/// <remarks>
		/// <para>Predicted Wind velocity or the distance the bullet had been blown by the wind. Invalid value = 0.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_USR_VIND")]
		public const int IdUsrVind = (int) 1033;
		/// <summary>
		/// <para>Vertical angle of rotating unit. Measured from device.</para>
		/// </summary>
		/// <remarks>
		/// <para>Vertical angle of rotating unit. Measured from device.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_V")]
		public const int IdV = (int) 22;
		[global::Android.Runtime.Register ("ID_V_TEMP")]
		public const int IdVTemp = (int) 52;
		[global::Android.Runtime.Register ("ID_WIFIDATAPACKET")]
		public const string IdWifidatapacket = "ID_WIFIDATAPACKET";
		[global::Android.Runtime.Register ("ID_WLAN_CH")]
		public const int IdWlanCh = (int) 102;
		/// <summary>
		/// <para> WLAN access point Service Set Identifier (SSID) info flag.</para>
		/// </summary>
		/// <remarks>
		/// <para> WLAN access point Service Set Identifier (SSID) info flag.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_WLAN_ESSID")]
		public const int IdWlanEssid = (int) 105;
		[global::Android.Runtime.Register ("ID_WLAN_FREQ")]
		public const int IdWlanFreq = (int) 103;
		/// <summary>
		/// <para> WLAN MAC address flag.</para>
		/// </summary>
		/// <remarks>
		/// <para> WLAN MAC address flag.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_WLAN_MAC")]
		public const int IdWlanMac = (int) 99;
		/// <summary>
		/// <para> WLAN Firmware version flag.</para>
		/// </summary>
		/// <remarks>
		/// <para> WLAN Firmware version flag.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_WLAN_VERSIONS")]
		public const int IdWlanVersions = (int) 100;
		[global::Android.Runtime.Register ("ID_X_CH")]
		public const int IdXCh = (int) 210;
		[global::Android.Runtime.Register ("ID_Y_CH")]
		public const int IdYCh = (int) 211;
		/// <summary>
		/// <para>Zoom factor state normal. Used for 3D Disto functions</para>
		/// </summary>
		/// <remarks>
		/// <para>Zoom factor state normal. Used for 3D Disto functions</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_ZOOM_NORMAL")]
		public const int IdZoomNormal = (int) 7011;
		/// <summary>
		/// <para>Zoom factor state super zoom. Used for 3D Disto functions</para>
		/// </summary>
		/// <remarks>
		/// <para>Zoom factor state super zoom. Used for 3D Disto functions</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_ZOOM_SUPER")]
		public const int IdZoomSuper = (int) 7013;
		/// <summary>
		/// <para>Zoom factor state tele zoom. Used for 3D Disto functions</para>
		/// </summary>
		/// <remarks>
		/// <para>Zoom factor state tele zoom. Used for 3D Disto functions</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_ZOOM_TELE")]
		public const int IdZoomTele = (int) 7012;
		/// <summary>
		/// <para>Zoom factor state wide angle. Used for 3D Disto functions</para>
		/// </summary>
		/// <remarks>
		/// <para>Zoom factor state wide angle. Used for 3D Disto functions</para>
		/// </remarks>
		[global::Android.Runtime.Register ("ID_ZOOM_WIDE")]
		public const int IdZoomWide = (int) 7010;
		[global::Android.Runtime.Register ("METHOD_NOT_AVAILABLE_STR")]
		public const string MethodNotAvailableStr = "Method not implemented for this device";
		/// <summary>
		/// <para>REACHABLE check timeout</para>
		/// </summary>
		/// <remarks>
		/// <para>REACHABLE check timeout</para>
		/// </remarks>
		[global::Android.Runtime.Register ("REACHABLE_TIMEOUT")]
		public const int ReachableTimeout = (int) 12000;
		[global::Android.Runtime.Register ("RECEIVE_AP_DISCOVER_BUFFER_SIZE")]
		public const int ReceiveApDiscoverBufferSize = (int) 4096;
		[global::Android.Runtime.Register ("RECEIVE_LIVEIMAGE_BUFFER_SIZE")]
		public const int ReceiveLiveimageBufferSize = (int) 65507;
		/// <summary>
		/// <para>Response timeout for command.</para>
		/// </summary>
		/// <remarks>
		/// <para>Response timeout for command.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("RESPONSE_TIMEOUT")]
		public const int ResponseTimeout = (int) 12000;
		/// <summary>
		/// <para>IP address for RNDIS port</para>
		/// </summary>
		/// <remarks>
		/// <para>IP address for RNDIS port</para>
		/// </remarks>
		[global::Android.Runtime.Register ("RNDIS_ADDRESS")]
		public const string RndisAddress = "192.168.86.81";
		/// <summary>
		/// <para>Used only with demo flag.</para>
		/// </summary>
		/// <remarks>
		/// <para>Used only with demo flag.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("RNDIS_DISCOVER_DELAY")]
		public const int RndisDiscoverDelay = (int) 1000;
		/// <summary>
		/// <para>Used only with demo flag.</para>
		/// </summary>
		/// <remarks>
		/// <para>Used only with demo flag.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("RNDIS_PORT")]
		public const short RndisPort = (short) 22222;
		/// <summary>
		/// <para>Return code of double methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </summary>
		/// <remarks>
		/// <para>Return code of double methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("defaultDoubleValue")]
		public const double DefaultDoubleValue = (double) -9999;
		/// <summary>
		/// <para>Return code of float methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </summary>
		/// <remarks>
		/// <para>Return code of float methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("defaultFloatValue")]
		public const float DefaultFloatValue = (float) -9999F;
		/// <summary>
		/// <para>Return code of integer methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </summary>
		/// <remarks>
		/// <para>Return code of integer methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("defaultIntValue")]
		public const int DefaultIntValue = (int) -9999;
		/// <summary>
		/// <para>Return code of short methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </summary>
		/// <remarks>
		/// <para>Return code of short methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("defaultShortValue")]
		public const short DefaultShortValue = (short) -9999;
		/// <summary>
		/// <para>Return code of methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </summary>
		/// <remarks>
		/// <para>Return code of methods in GeoCom Java class when command has failed. Use this constant to validate the returned value.</para>
		/// </remarks>
		[global::Android.Runtime.Register ("defaultStringValue")]
		public const string DefaultStringValue = "";
		
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Defines (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Defines", typeof (Defines));

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Defines ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			try {
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
