/*
 * Gives managed Android code a Java class of integer hardware codes and its nested Java enum of
 * device models. DevInfoIndex holds only compile-time constants plus the members that tie the
 * wrapper to its Java class. The same number recurs under different prefixes: GpsHc25, PhoneHc25
 * and FlashAp2061 are all 1, so a code means something only next to the category it came with.
 * DEVICE_NAME calls into the running Java VM on every member access, through one shared static
 * JniPeerMembers per class, so it needs a live JNI environment. The codes are C# const, so callers
 * copy their values when they are built.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Device.Service
{
	// Metadata.xml XPath class reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']"
	[global::Android.Runtime.Register ("device/service/DevInfoIndex", DoNotGenerateAcw=true)]
	public class DevInfoIndex : global::Java.Lang.Object {

		/// <summary>
		/// Hides the inherited class_ref with this class's own JNI class handle. It is internal, so
		/// only code in this assembly can reach the raw class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			// The getter does no caching of its own; every read goes back to the shared _members
			// object.
			get {
				// The handle belongs to the peer type held by _members and lives as long as that
				// static object. Callers only borrow it and must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Kept out of debugger views and IntelliSense because it is runtime plumbing, not part of
		/// the hardware-code surface that apps use.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning the shared _members makes every JNI lookup the Java.Lang.Object base does
			// for this instance, such as resolving methods and fields, go against
			// device/service/DevInfoIndex instead of java/lang/Object.
			get {
				// All instances return the same static object, so nothing per instance is stored
				// or built here.
				return _members;
			}
		}

		/// <summary>
		/// Paired with ThresholdType below. Both describe the Java class and the managed type this
		/// wrapper stands for, which Java.Lang.Object compares with an instance's real type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the same class handle as class_ref, so both properties always agree on which
			// Java class is meant.
			get {
				// Read from _members rather than looked up by name, so no extra JNI class lookup
				// happens per call.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden for the same reason as ThresholdClass. It reports the managed side of the same
		/// pair.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is the typeof(DevInfoIndex) given when _members was built. A managed
			// subclass that inherits this getter still reports DevInfoIndex, and that is what lets
			// the base class tell the subclass apart from a plain instance.
			get {
				// Changing this to GetType() would make every subclass look like the bound class
				// itself and erase that difference.
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists, as when the runtime hands an instance back from
		/// Java. The transfer argument says whether this wrapper takes over the JNI reference
		/// (TransferLocalRef, TransferGlobalRef) or leaves it with the caller (DoNotTransfer). It
		/// is protected, so only subclasses and the runtime reach it, never ordinary callers.
		/// </summary>
		protected DevInfoIndex (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once, when the class is first used, and shared by every instance. The JNI name and
		/// the managed type must name the same class, or field and method lookups resolve against
		/// the wrong Java class. Its place after the properties does not matter, because static
		/// field initializers run before any static field is first read.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("device/service/DevInfoIndex", typeof (DevInfoIndex));

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='BLUETOOTH_CSRBLUECORE4ROM']"
		[Register ("BLUETOOTH_CSRBLUECORE4ROM")]
		public const int BluetoothCsrbluecore4rom = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='BLUETOOTH_QC_WCN3660B']"
		[Register ("BLUETOOTH_QC_WCN3660B")]
		public const int BluetoothQcWcn3660b = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='BLUETOOTH_TI_1273L']"
		[Register ("BLUETOOTH_TI_1273L")]
		public const int BluetoothTi1273l = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='CAMERA_AR0833']"
		[Register ("CAMERA_AR0833")]
		public const int CameraAr0833 = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='CAMERA_GC2035']"
		[Register ("CAMERA_GC2035")]
		public const int CameraGc2035 = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='CAMERA_MT9E013']"
		[Register ("CAMERA_MT9E013")]
		public const int CameraMt9e013 = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='CAMERA_MT9T111']"
		[Register ("CAMERA_MT9T111")]
		public const int CameraMt9t111 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='CAMERA_OV3640']"
		[Register ("CAMERA_OV3640")]
		public const int CameraOv3640 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='CAMERA_S5K4ECGX']"
		[Register ("CAMERA_S5K4ECGX")]
		public const int CameraS5k4ecgx = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='CAMERA_S5KH5YA']"
		[Register ("CAMERA_S5KH5YA")]
		public const int CameraS5kh5ya = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_ACCELEROMETER']"
		[Register ("DEVICE_ACCELEROMETER")]
		public const int DeviceAccelerometer = (int) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_AMBIENT_LIGHT']"
		[Register ("DEVICE_AMBIENT_LIGHT")]
		public const int DeviceAmbientLight = (int) 12;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_AMBIENT_TEMPERATURE']"
		[Register ("DEVICE_AMBIENT_TEMPERATURE")]
		public const int DeviceAmbientTemperature = (int) 13;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_BLUETOOTH']"
		[Register ("DEVICE_BLUETOOTH")]
		public const int DeviceBluetooth = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_CAMERA']"
		[Register ("DEVICE_CAMERA")]
		public const int DeviceCamera = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_COUNT']"
		[Register ("DEVICE_COUNT")]
		public const int DeviceCount = (int) 22;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_CPU_TEMPERATURE']"
		[Register ("DEVICE_CPU_TEMPERATURE")]
		public const int DeviceCpuTemperature = (int) 18;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_DISPLAY']"
		[Register ("DEVICE_DISPLAY")]
		public const int DeviceDisplay = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_FLASH_LED']"
		[Register ("DEVICE_FLASH_LED")]
		public const int DeviceFlashLed = (int) 19;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_GPS']"
		[Register ("DEVICE_GPS")]
		public const int DeviceGps = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_GYROSCOPE']"
		[Register ("DEVICE_GYROSCOPE")]
		public const int DeviceGyroscope = (int) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_KEYBOARD']"
		[Register ("DEVICE_KEYBOARD")]
		public const int DeviceKeyboard = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_MAGNETIC_FIELD']"
		[Register ("DEVICE_MAGNETIC_FIELD")]
		public const int DeviceMagneticField = (int) 15;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_MAX_COUNT']"
		[Register ("DEVICE_MAX_COUNT")]
		public const int DeviceMaxCount = (int) 40;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_MSR']"
		[Register ("DEVICE_MSR")]
		public const int DeviceMsr = (int) 21;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_NAND']"
		[Register ("DEVICE_NAND")]
		public const int DeviceNand = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_PRESSURE']"
		[Register ("DEVICE_PRESSURE")]
		public const int DevicePressure = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_PROXIMITY']"
		[Register ("DEVICE_PROXIMITY")]
		public const int DeviceProximity = (int) 17;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_RFID']"
		[Register ("DEVICE_RFID")]
		public const int DeviceRfid = (int) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_SCANNER']"
		[Register ("DEVICE_SCANNER")]
		public const int DeviceScanner = (int) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_TOUCH']"
		[Register ("DEVICE_TOUCH")]
		public const int DeviceTouch = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_WLAN']"
		[Register ("DEVICE_WLAN")]
		public const int DeviceWlan = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DEVICE_WWAN']"
		[Register ("DEVICE_WWAN")]
		public const int DeviceWwan = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DISABLED']"
		[Register ("DISABLED")]
		public const int Disabled = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DISPLAY_FWVGA_TRULY']"
		[Register ("DISPLAY_FWVGA_TRULY")]
		public const int DisplayFwvgaTruly = (int) 107;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DISPLAY_HD_TNHD5040']"
		[Register ("DISPLAY_HD_TNHD5040")]
		public const int DisplayHdTnhd5040 = (int) 108;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DISPLAY_VGA_TRULY']"
		[Register ("DISPLAY_VGA_TRULY")]
		public const int DisplayVgaTruly = (int) 103;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='DISPLAY_WVGA_TRULY']"
		[Register ("DISPLAY_WVGA_TRULY")]
		public const int DisplayWvgaTruly = (int) 105;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='ENABLED']"
		[Register ("ENABLED")]
		public const int Enabled = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='FLASH_AP2061']"
		[Register ("FLASH_AP2061")]
		public const int FlashAp2061 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='FLASH_LM3559']"
		[Register ("FLASH_LM3559")]
		public const int FlashLm3559 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='GPS_HC25']"
		[Register ("GPS_HC25")]
		public const int GpsHc25 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='GPS_OEM615']"
		[Register ("GPS_OEM615")]
		public const int GpsOem615 = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='GPS_PH8']"
		[Register ("GPS_PH8")]
		public const int GpsPh8 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='GPS_QC_WCN3660B']"
		[Register ("GPS_QC_WCN3660B")]
		public const int GpsQcWcn3660b = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='GPS_UBLOX7']"
		[Register ("GPS_UBLOX7")]
		public const int GpsUblox7 = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_ALPHANUMERIC']"
		[Register ("KEYBOARD_ALPHANUMERIC")]
		public const int KeyboardAlphanumeric = (int) 20;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_ALPHANUMERIC_PM450']"
		[Register ("KEYBOARD_ALPHANUMERIC_PM450")]
		public const int KeyboardAlphanumericPm450 = (int) 47;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_D6100_28']"
		[Register ("KEYBOARD_D6100_28")]
		public const int KeyboardD610028 = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_D6500_28']"
		[Register ("KEYBOARD_D6500_28")]
		public const int KeyboardD650028 = (int) 17;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_D6500_52']"
		[Register ("KEYBOARD_D6500_52")]
		public const int KeyboardD650052 = (int) 18;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NAVIGATION_PM80']"
		[Register ("KEYBOARD_NAVIGATION_PM80")]
		public const int KeyboardNavigationPm80 = (int) 51;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NAVIGATION_SEXTANT']"
		[Register ("KEYBOARD_NAVIGATION_SEXTANT")]
		public const int KeyboardNavigationSextant = (int) 48;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NUMERIC']"
		[Register ("KEYBOARD_NUMERIC")]
		public const int KeyboardNumeric = (int) 19;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NUMERIC_MUTANT']"
		[Register ("KEYBOARD_NUMERIC_MUTANT")]
		public const int KeyboardNumericMutant = (int) 43;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NUMERIC_OCTANT']"
		[Register ("KEYBOARD_NUMERIC_OCTANT")]
		public const int KeyboardNumericOctant = (int) 45;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NUMERIC_PM40']"
		[Register ("KEYBOARD_NUMERIC_PM40")]
		public const int KeyboardNumericPm40 = (int) 39;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NUMERIC_PM450']"
		[Register ("KEYBOARD_NUMERIC_PM450")]
		public const int KeyboardNumericPm450 = (int) 46;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NUMERIC_PM60']"
		[Register ("KEYBOARD_NUMERIC_PM60")]
		public const int KeyboardNumericPm60 = (int) 41;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_NUMERIC_XM5']"
		[Register ("KEYBOARD_NUMERIC_XM5")]
		public const int KeyboardNumericXm5 = (int) 49;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_PM251']"
		[Register ("KEYBOARD_PM251")]
		public const int KeyboardPm251 = (int) 34;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_QWERTY']"
		[Register ("KEYBOARD_QWERTY")]
		public const int KeyboardQwerty = (int) 21;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_QWERTY_MUTANT']"
		[Register ("KEYBOARD_QWERTY_MUTANT")]
		public const int KeyboardQwertyMutant = (int) 44;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_QWERTY_PM40']"
		[Register ("KEYBOARD_QWERTY_PM40")]
		public const int KeyboardQwertyPm40 = (int) 40;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_QWERTY_PM60']"
		[Register ("KEYBOARD_QWERTY_PM60")]
		public const int KeyboardQwertyPm60 = (int) 42;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='KEYBOARD_QWERTY_XM5']"
		[Register ("KEYBOARD_QWERTY_XM5")]
		public const int KeyboardQwertyXm5 = (int) 50;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='LCD_RESOLUTION_HD']"
		[Register ("LCD_RESOLUTION_HD")]
		public const int LcdResolutionHd = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='LCD_RESOLUTION_QVGA']"
		[Register ("LCD_RESOLUTION_QVGA")]
		public const int LcdResolutionQvga = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='LCD_RESOLUTION_VGA']"
		[Register ("LCD_RESOLUTION_VGA")]
		public const int LcdResolutionVga = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='LCD_RESOLUTION_WVGA']"
		[Register ("LCD_RESOLUTION_WVGA")]
		public const int LcdResolutionWvga = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='MSR_MMD1000']"
		[Register ("MSR_MMD1000")]
		public const int MsrMmd1000 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='MUTANT_MAJOR']"
		[Register ("MUTANT_MAJOR")]
		public const int MutantMajor = (int) 84;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_EMMC']"
		[Register ("NAND_EMMC")]
		public const int NandEmmc = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_K9F1G08']"
		[Register ("NAND_K9F1G08")]
		public const int NandK9f1g08 = (int) 19257;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_K9F2G08']"
		[Register ("NAND_K9F2G08")]
		public const int NandK9f2g08 = (int) 19265;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_KMQ7X000SA_B315']"
		[Register ("NAND_KMQ7X000SA_B315")]
		public const int NandKmq7x000saB315 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_MICRON']"
		[Register ("NAND_MICRON")]
		public const int NandMicron = (int) 19785;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_MT29F4G16']"
		[Register ("NAND_MT29F4G16")]
		public const int NandMt29f4g16 = (int) 19785;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_MT29F8G16']"
		[Register ("NAND_MT29F8G16")]
		public const int NandMt29f8g16 = (int) 19786;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_MT29TZZZ5D6YKFAH_125_W96N']"
		[Register ("NAND_MT29TZZZ5D6YKFAH_125_W96N")]
		public const int NandMt29tzzz5d6ykfah125W96n = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_NAND01GR3B2B']"
		[Register ("NAND_NAND01GR3B2B")]
		public const int NandNand01gr3b2b = (int) 19987;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_NAND01GR4B2B']"
		[Register ("NAND_NAND01GR4B2B")]
		public const int NandNand01gr4b2b = (int) 19988;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_NAND02GR3B2C']"
		[Register ("NAND_NAND02GR3B2C")]
		public const int NandNand02gr3b2c = (int) 20003;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_NAND02GR4B2C']"
		[Register ("NAND_NAND02GR4B2C")]
		public const int NandNand02gr4b2c = (int) 20004;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_NAND04GW3B2D']"
		[Register ("NAND_NAND04GW3B2D")]
		public const int NandNand04gw3b2d = (int) 20035;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_TC58NVG2S3EBAI5']"
		[Register ("NAND_TC58NVG2S3EBAI5")]
		public const int NandTc58nvg2s3ebai5 = (int) 21555;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_TC58NYG0S3EBAI4']"
		[Register ("NAND_TC58NYG0S3EBAI4")]
		public const int NandTc58nyg0s3ebai4 = (int) 21523;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_TC58NYG1S3EBAI5']"
		[Register ("NAND_TC58NYG1S3EBAI5")]
		public const int NandTc58nyg1s3ebai5 = (int) 21539;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_TC58NYG2S3EBAI5']"
		[Register ("NAND_TC58NYG2S3EBAI5")]
		public const int NandTc58nyg2s3ebai5 = (int) 21571;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NAND_TOSHIBA2GX16']"
		[Register ("NAND_TOSHIBA2GX16")]
		public const int NandToshiba2gx16 = (int) 21540;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='NONE']"
		[Register ("NONE")]
		public const int None = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='OCTANT_MAJOR']"
		[Register ("OCTANT_MAJOR")]
		public const int OctantMajor = (int) 88;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='OFF']"
		[Register ("OFF")]
		public const int Off = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='ON']"
		[Register ("ON")]
		public const int On = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='PHONE_HC25']"
		[Register ("PHONE_HC25")]
		public const int PhoneHc25 = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='PHONE_PH8']"
		[Register ("PHONE_PH8")]
		public const int PhonePh8 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='PHONE_QUALCOMM']"
		[Register ("PHONE_QUALCOMM")]
		public const int PhoneQualcomm = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='PHONE_SIEMENS']"
		[Register ("PHONE_SIEMENS")]
		public const int PhoneSiemens = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='PHONE_WAVECOM']"
		[Register ("PHONE_WAVECOM")]
		public const int PhoneWavecom = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='PM80_MAJOR']"
		[Register ("PM80_MAJOR")]
		public const int Pm80Major = (int) 80;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='RFID_ARCONTIA_ARC1300']"
		[Register ("RFID_ARCONTIA_ARC1300")]
		public const int RfidArcontiaArc1300 = (int) 51;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='RFID_MINERVA']"
		[Register ("RFID_MINERVA")]
		public const int RfidMinerva = (int) 50;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='RFID_MIPS_MTR_R900']"
		[Register ("RFID_MIPS_MTR_R900")]
		public const int RfidMipsMtrR900 = (int) 49;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='RFID_NFC_PM663']"
		[Register ("RFID_NFC_PM663")]
		public const int RfidNfcPm663 = (int) 52;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='RFID_NFC_PN547']"
		[Register ("RFID_NFC_PN547")]
		public const int RfidNfcPn547 = (int) 53;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_CLASS_IMAGER']"
		[Register ("SCANNER_CLASS_IMAGER")]
		public const int ScannerClassImager = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_CLASS_LASER']"
		[Register ("SCANNER_CLASS_LASER")]
		public const int ScannerClassLaser = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_HI704A']"
		[Register ("SCANNER_HI704A")]
		public const int ScannerHi704a = (int) 15;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_IS4813']"
		[Register ("SCANNER_IS4813")]
		public const int ScannerIs4813 = (int) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_IT4000']"
		[Register ("SCANNER_IT4000")]
		public const int ScannerIt4000 = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_IT4100']"
		[Register ("SCANNER_IT4100")]
		public const int ScannerIt4100 = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_IT4300']"
		[Register ("SCANNER_IT4300")]
		public const int ScannerIt4300 = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_IT5100']"
		[Register ("SCANNER_IT5100")]
		public const int ScannerIt5100 = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_IT5300']"
		[Register ("SCANNER_IT5300")]
		public const int ScannerIt5300 = (int) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_N4313']"
		[Register ("SCANNER_N4313")]
		public const int ScannerN4313 = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_N5600']"
		[Register ("SCANNER_N5600")]
		public const int ScannerN5600 = (int) 13;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_N5603']"
		[Register ("SCANNER_N5603")]
		public const int ScannerN5603 = (int) 12;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_SE4500']"
		[Register ("SCANNER_SE4500")]
		public const int ScannerSe4500 = (int) 21;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_SE655']"
		[Register ("SCANNER_SE655")]
		public const int ScannerSe655 = (int) 22;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_SE955']"
		[Register ("SCANNER_SE955")]
		public const int ScannerSe955 = (int) 20;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_SE965']"
		[Register ("SCANNER_SE965")]
		public const int ScannerSe965 = (int) 23;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SCANNER_UE966']"
		[Register ("SCANNER_UE966")]
		public const int ScannerUe966 = (int) 25;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_AK8963C']"
		[Register ("SENSOR_AK8963C")]
		public const int SensorAk8963c = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_APDS9900']"
		[Register ("SENSOR_APDS9900")]
		public const int SensorApds9900 = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_APDS9930']"
		[Register ("SENSOR_APDS9930")]
		public const int SensorApds9930 = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_BMA223']"
		[Register ("SENSOR_BMA223")]
		public const int SensorBma223 = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_BMA250']"
		[Register ("SENSOR_BMA250")]
		public const int SensorBma250 = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_BMI055']"
		[Register ("SENSOR_BMI055")]
		public const int SensorBmi055 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_BMP180']"
		[Register ("SENSOR_BMP180")]
		public const int SensorBmp180 = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_STK3311']"
		[Register ("SENSOR_STK3311")]
		public const int SensorStk3311 = (int) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='SENSOR_TMP102']"
		[Register ("SENSOR_TMP102")]
		public const int SensorTmp102 = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='TOUCH_CAPACITIVE_ILITEK']"
		[Register ("TOUCH_CAPACITIVE_ILITEK")]
		public const int TouchCapacitiveIlitek = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='TOUCH_CAPACITIVE_S3202']"
		[Register ("TOUCH_CAPACITIVE_S3202")]
		public const int TouchCapacitiveS3202 = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='TOUCH_CAPACITIVE_S3508']"
		[Register ("TOUCH_CAPACITIVE_S3508")]
		public const int TouchCapacitiveS3508 = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='TOUCH_CAPACITIVE_S3528']"
		[Register ("TOUCH_CAPACITIVE_S3528")]
		public const int TouchCapacitiveS3528 = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='TOUCH_REGISTIVE']"
		[Register ("TOUCH_REGISTIVE")]
		public const int TouchRegistive = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='UNKNOWN']"
		[Register ("UNKNOWN")]
		public const int Unknown = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='WIFI_QC_WCN3660B']"
		[Register ("WIFI_QC_WCN3660B")]
		public const int WifiQcWcn3660b = (int) 21;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='WIFI_SUMMIT']"
		[Register ("WIFI_SUMMIT")]
		public const int WifiSummit = (int) 20;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='WIFI_TI_1273L']"
		[Register ("WIFI_TI_1273L")]
		public const int WifiTi1273l = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='WIFI_USI_SD8686_SDIO']"
		[Register ("WIFI_USI_SD8686_SDIO")]
		public const int WifiUsiSd8686Sdio = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/field[@name='XM5_MAJOR']"
		[Register ("XM5_MAJOR")]
		public const int Xm5Major = (int) 86;

		// Metadata.xml XPath class reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']"
		[global::Android.Runtime.Register ("device/service/DevInfoIndex$DEVICE_NAME", DoNotGenerateAcw=true)]
		public sealed class DEVICE_NAME : global::Java.Lang.Enum {

			/// <summary>
			/// Plays the same role as the outer class_ref, but for the nested Java enum. The $ in
			/// device/service/DevInfoIndex$DEVICE_NAME is how JNI writes a nested class, so the
			/// name must keep it.
			/// </summary>
			internal static new IntPtr class_ref {
				// Declared new for the same reason as the outer one: it hides the member it would
				// otherwise inherit from Java.Lang.Enum.
				get {
					// Read through the nested _members, never the outer one, so the handle names
					// the enum class rather than DevInfoIndex.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Kept out of debugger views and IntelliSense like its outer counterpart, since apps
			/// never need it.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Points the inherited Java.Lang.Enum machinery at the enum's own members, so
				// lookups made through this property use the JNI class of DEVICE_NAME.
				get {
					// Shares the single static _members of the nested class with every static
					// property and method below.
					return _members;
				}
			}

			/// <summary>
			/// Reports the enum's Java class as the class side of the pair the base class compares
			/// against.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Same handle as the nested class_ref, so the two cannot disagree.
				get {
					// Resolved through the nested _members, which was built with the enum's JNI
					// name.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// DEVICE_NAME is sealed, so no managed subclass can exist, and an instance's managed
			/// type always equals the type returned here.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The getter is kept even though the sealed class has no subclasses, because the
				// base class reads it for every wrapper type.
				get {
					// ManagedPeerType is typeof(DEVICE_NAME), taken from the nested _members.
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot create a DEVICE_NAME. Outside code
			/// gets instances only from the static properties, ValueOf and Values, which wrap
			/// references handed back by Java.
			/// </summary>
			internal DEVICE_NAME (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Separate from the outer _members: it binds the enum's JNI name to DEVICE_NAME, and
			/// every static property and method below finds its field or method through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("device/service/DevInfoIndex$DEVICE_NAME", typeof (DEVICE_NAME));

			// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/field[@name='mutant']"
			[Register ("mutant")]
			public static global::Device.Service.DevInfoIndex.DEVICE_NAME Mutant {
				// Each read goes to Java afresh; nothing is stored on the managed side between
				// reads.
				get {
					// Reads the Java static field mutant. The part after the dot is its JNI type
					// signature, where L...; means an object of that class. TransferLocalRef lets
					// GetObject take over and release the returned local reference, so nothing
					// leaks per read. Because this is a JNI call each time, keep the value in a
					// variable when it is read in a loop.
					return global::Java.Lang.Object.GetObject<global::Device.Service.DevInfoIndex.DEVICE_NAME> (_members.StaticFields.GetObjectValue ("mutant.Ldevice/service/DevInfoIndex$DEVICE_NAME;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/field[@name='octant']"
			[Register ("octant")]
			public static global::Device.Service.DevInfoIndex.DEVICE_NAME Octant {
				// Same pattern as Mutant; only the field name before the dot differs.
				get {
					// The name octant must match the Java constant's exact, case-sensitive name,
					// or the field lookup fails at run time.
					return global::Java.Lang.Object.GetObject<global::Device.Service.DevInfoIndex.DEVICE_NAME> (_members.StaticFields.GetObjectValue ("octant.Ldevice/service/DevInfoIndex$DEVICE_NAME;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/field[@name='pm60']"
			[Register ("pm60")]
			public static global::Device.Service.DevInfoIndex.DEVICE_NAME Pm60 {
				// Java keeps one object per enum constant, so repeated reads of Pm60 refer to the
				// same Java object even when the managed wrappers around it are obtained
				// separately.
				get {
					// Field name pm60 with the enum's own type signature, wrapped and released as
					// in Mutant.
					return global::Java.Lang.Object.GetObject<global::Device.Service.DevInfoIndex.DEVICE_NAME> (_members.StaticFields.GetObjectValue ("pm60.Ldevice/service/DevInfoIndex$DEVICE_NAME;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/field[@name='pm80']"
			[Register ("pm80")]
			public static global::Device.Service.DevInfoIndex.DEVICE_NAME Pm80 {
				// A worked case: ValueOf("pm80") returns the same Java constant as this property,
				// while ValueOf("PM80") does not, because the Java field name is lower case.
				get {
					// Reads the Java static field pm80 and wraps it in the same way as the other
					// constants.
					return global::Java.Lang.Object.GetObject<global::Device.Service.DevInfoIndex.DEVICE_NAME> (_members.StaticFields.GetObjectValue ("pm80.Ldevice/service/DevInfoIndex$DEVICE_NAME;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/field[@name='sextant']"
			[Register ("sextant")]
			public static global::Device.Service.DevInfoIndex.DEVICE_NAME Sextant {
				// The wrapper returned holds its own reference once GetObject has taken over the
				// local one. It stays usable after the current call returns and can be kept in a
				// field.
				get {
					// Reads sextant through the nested _members, using the same name.signature
					// form as the other fields.
					return global::Java.Lang.Object.GetObject<global::Device.Service.DevInfoIndex.DEVICE_NAME> (_members.StaticFields.GetObjectValue ("sextant.Ldevice/service/DevInfoIndex$DEVICE_NAME;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/field[@name='xm5']"
			[Register ("xm5")]
			public static global::Device.Service.DevInfoIndex.DEVICE_NAME Xm5 {
				// The name and signature string is not checked against the Java class at build
				// time. If the field xm5 were missing from the Java enum, the failure would show
				// only when this getter runs.
				get {
					// Fetches xm5 and wraps it; the local reference is released by GetObject
					// through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Device.Service.DevInfoIndex.DEVICE_NAME> (_members.StaticFields.GetObjectValue ("xm5.Ldevice/service/DevInfoIndex$DEVICE_NAME;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/method[@name='getMajorNumber' and count(parameter)=0]"
			public unsafe int MajorNumber {
				// Exposes Java getMajorNumber() as a read-only property. The attribute records the
				// Java name and the JNI signature ()I, meaning no arguments and an int result.
				[Register ("getMajorNumber", "()I", "")]
				get {
					// The id joins the method name and its signature; InstanceMethods resolves it
					// on the enum's Java class through _members.
					const string __id = "getMajorNumber.()I";
					// The abstract-method invoke dispatches virtually on the Java object, so if a
					// constant supplies its own getMajorNumber body, that body runs. this is the
					// target and null stands for no arguments. Every read is a JNI call that
					// returns a plain int.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Ldevice/service/DevInfoIndex$DEVICE_NAME;", "")]
			public static unsafe global::Device.Service.DevInfoIndex.DEVICE_NAME ValueOf (string p0)
			{
				// Copies the C# string into a new Java string and holds a JNI local reference to
				// it. The finally below is what releases it.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// Everything after the Java string exists sits inside try, so its local reference
				// is released on success and on failure alike. Local references are a limited
				// per-thread resource.
				try {
					// One argument slot on the stack holds the string for the call. stackalloc
					// needs no heap allocation and no pinning, and it is the reason the method is
					// unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The slot carries the Java string's handle, not the C# string; the Java side
					// sees only the copy made above.
					__args [0] = new JniArgumentValue (native_p0);
					// Calls Java's static valueOf, which matches the name exactly. For example
					// "sextant" yields Sextant, while "Sextant", "" or any unknown name makes Java
					// throw IllegalArgumentException, which reaches the caller as an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Ldevice/service/DevInfoIndex$DEVICE_NAME;", __args);
					// Wraps the returned local reference as a DEVICE_NAME and hands its release to
					// GetObject.
					return global::Java.Lang.Object.GetObject<global::Device.Service.DevInfoIndex.DEVICE_NAME> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs whether or not valueOf threw. It deletes only the argument string,
					// since the result reference was already given to GetObject.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex$DEVICE_NAME']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Ldevice/service/DevInfoIndex$DEVICE_NAME;", "")]
			public static unsafe global::Device.Service.DevInfoIndex.DEVICE_NAME[] Values ()
			{
				// values() takes no arguments and returns an array of the enum type, which the
				// ()[L...; signature spells out.
				const string __id = "values.()[Ldevice/service/DevInfoIndex$DEVICE_NAME;";
				// A static call with null arguments. Java builds and returns a new array on every
				// call, so two calls never share one array.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray fills a new managed array with a DEVICE_NAME wrapper for each element
				// and frees the Java array's local reference through TransferLocalRef. Changing
				// the managed array therefore affects nothing on the Java side.
				return (global::Device.Service.DevInfoIndex.DEVICE_NAME[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Device.Service.DevInfoIndex.DEVICE_NAME));
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='device.service']/class[@name='DevInfoIndex']/constructor[@name='DevInfoIndex' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DevInfoIndex () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves the wrapper without a Java object. If Handle is already set
			// here, a Java object is already attached to this wrapper, so creation is skipped
			// rather than making a second one.
			if ((Handle) != IntPtr.Zero)
				return;

			// ()V is the JNI signature of Java's no-argument constructor.
			const string __id = "()V";

			// The start, attach and finish steps must run in exactly this order for the wrapper
			// and its Java object to end up linked.
			try {
				// Passes GetType(), not typeof(DevInfoIndex), so a managed subclass is created as
				// its own Java class rather than as a plain DevInfoIndex.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// Attaches the new Java object to this wrapper and takes over its local reference.
				// It has to run before FinishCreateInstance so the wrapper already owns its handle
				// when construction completes.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same id and no arguments, after which the
				// instance can be used from both the managed and the Java side.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

	}
}
