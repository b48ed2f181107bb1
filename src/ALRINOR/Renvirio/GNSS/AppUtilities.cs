/*
 * Static helpers for the GNSS screens and device setup. They map satellite systems to one-letter
 * codes and realtime profiles to Android bitmaps, build the two direction labels of a WGS84 datum
 * transformation, and attach or clear a geoid model on a coordinate system. They also convert stop
 * bits, radio types, connection types and realtime device types to EnumListItem entries and back
 * through the entry's BaseValue. The font properties share two static flags that
 * CheckForSystemFont sets on first use. Most lookups return a fallback ('X', null, or the default
 * item) rather than throwing.
 */
using System;
using System.IO.Ports;
using System.Text.RegularExpressions;

using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.SurveyComputations;
using DatumType = ALRINOR.Renvirio.SpatialReferences.alrinorDatumType;
namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Miscellaneous utility routines.
    /// </summary>
    internal class AppUtilities : BaseUtilities
    {
        #region constants...........................................................
        /// <summary>
        /// Label strings and enum display texts that the rest of the application can share.
        /// </summary>
        public const String SBASProfileName = "SBAS";
        public const String AlrinorGeosystems = "Alrinor Geosystems AG";

        // Units
        public const String UnitMeter = "m";
        public const String UnitSecondsInBrackets = "(\")";
        public const String UnitMeterInBrackets = "(m)";

        // Parameter description
        public const String Param_X0 = "X0 (m)";
        public const String Param_Y0 = "Y0 (m)";
        public const String Param_Z0 = "Z0 (m)";
        public const String Param_XRot = "X-Rotation (\")";
        public const String Param_YRot = "Y-Rotation (\")";
        public const String Param_ZRot = "Z-Rotation (\")";
        public const String Param_Scale = "Scale [ppm]";
        public const String Param_XTrans = "X-Translation (m)";
        public const String Param_YTrans = "Y-Translation (m)";
        public const String Param_ZTrans = "Z-Translation (m)";

        public const String ColumnValue = "Value";
        public const String ColumnParameter = "Paramter";
        public const String TableParameters = "Parameters";

        public const String Trans_AlrinorBursaWolf = "Alrinor Bursa-Wolf";
        public const String Trans_MolodenskyBadekas = "Alrinor Molodensky-Badekas";

        private const String GSM = "GSM";
        private const String CDMA = "CDMA";

        private const int c_nSysFontHtOpt = 550;
        private const int c_nSysFontHtBig = 700;
        private const string c_strRegKeyHt = "Ht";

        private const string Bluetooth = "Bluetooth";
        public const String GnssServiceName = "ALRINOR.Renvirio.GNSS.GNSSSurveyEngineService";

        private const string RTKNetworkType_FKP = "FKP";
        private const string RTKNetworkType_VRS = "VRS";
        private const string RTKNetworkType_IMAX = "i-MAX";
        private const string RTKDataFormat_SBAS = "SBAS";
        private const string RTKNetworkType_MAX = "MAX";
        private const String RTKDataFormat_CMRPlus = "CMR+";
        private const uint c_unSysFontHtSmall = 0xFFFFFFF4;
        private const uint c_unSysFontHtMedium = 0xFFFFFFF1;
        private const string RTKDataFormat_RTCM_v3 = "RTCM v3";
        private const string RTKDataFormat_Alrinor4G = "Alrinor 4G";
        private const string RTKDataFormat_AlrinorCMR = "Alrinor / CMR";
        private const string RTKNetworkType_SingleBase = "Single Base";
        private const string RTKDataFormat_RTCM_1_2_v2 = "RTCM 1,2 v2";
        private const string RTKDataFormat_RTCM_9_2_v2 = "RTCM 9,2 v2";
        private const string c_strRegKeySysFont = "\\System\\GDI\\SYSFNT";
        private const string RTKDataFormat_RTCM_18_19_v2 = "RTCM 18,19 v2";
        private const string RTKDataFormat_RTCM_20_21_v2 = "RTCM 20,21 v2";

        /// <summary>
        /// Set by CheckForSystemFont. The font properties read them after the first call and never
        /// touch the system settings again.
        /// </summary>
        private static bool m_bSystemSetToBigFont = false;
        private static bool m_bSystemFontAlreadyRead = false;
        #endregion..................................................................

        #region Private member......................................................
        private static String m_strOptionAny = "Any";

        /// <summary>
        /// One logger shared by every static method. Image loading writes its failures here instead
        /// of throwing.
        /// </summary>
        private static log4net.ILog m_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Fixed value that FontReduction returns; nothing shown in this class changes it.
        /// </summary>
        private static float m_fFontAdjustment = 5.0f;

        #endregion..................................................................


        public AppUtilities() { }

        /// <summary>
        /// Returns the one-character code for a satellite system, for example GPS → 'G', GLONASS →
        /// 'R', COMPASS → 'C'. Any enum value that no case covers, None included, falls through to
        /// 'X'.
        /// </summary>
        public static char GetSatelliteSystemCharacter(GNSSSystem eSatSystem) {
            char cSatSystemChr = 'X';
            switch (eSatSystem) {
                case GNSSSystem.GPS:
                    cSatSystemChr = 'G';
                    break;
                case GNSSSystem.SBAS:
                    cSatSystemChr = 'S';
                    break;
                case GNSSSystem.GLONASS:
                    cSatSystemChr = 'R';
                    break;
                case GNSSSystem.GALILEO:
                    cSatSystemChr = 'E';
                    break;
                case GNSSSystem.COMPASS:
                    cSatSystemChr = 'C';
                    break;
                case GNSSSystem.QZSS:
                    cSatSystemChr = 'J';
                    break;
                case GNSSSystem.IRNSS_NAVIC:
                    cSatSystemChr = 'Σ';
                    break;
            }
            return cSatSystemChr;
        }
	  

        /// <summary>
        /// Gets the Image for the corresponding Realtime Profile.
        /// </summary>
        /// <param name="rtProfile">RealtimeProfile</param>
        /// <returns>Image</returns>
        public static Android.Graphics.Bitmap GetRealtimeProfileImage(IRealtimeProfile rtProfile)
        {
            Android.Graphics.Bitmap  image = null;

            try
            {
                switch (rtProfile.Type)
                {
                    case RealtimeProfileType.Internet:
                        {
                            // Every branch loads its drawable from the application-wide Android
                            // context, so this needs no Activity.
                            image = Android.Graphics.BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, global::ALRINOR.Renvirio.SurveyEngines.Resource.Drawable.rtk_internet);
                        }
                        break;
                    case RealtimeProfileType.SingleBase:
                        {
                            // BeaconRadio is tested before Radio. For a single-base profile whose
                            // device is neither of these types, image stays null.
                            if (rtProfile.Device is BeaconRadio)
                            {
                                image = Android.Graphics.BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, global::ALRINOR.Renvirio.SurveyEngines.Resource.Drawable.rtk_beacon);
                            }
                            else if (rtProfile.Device is Radio)
                            {
                                image = Android.Graphics.BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, global::ALRINOR.Renvirio.SurveyEngines.Resource.Drawable.rtk_radio);
                            }
                        }
                        break;
                    case RealtimeProfileType.SBAS:
                        {
                            image = Android.Graphics.BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, global::ALRINOR.Renvirio.SurveyEngines.Resource.Drawable.rtk_sbas);
                        }
                        break;

                }
            }
            catch (Exception e)
            {
                m_log.Error(null, e);
            }

            // Null for profile types that no case covers, for a single-base profile without a
            // matching device, and after any logged decoding error.
            return image;
	    }

        /// <summary>
        /// Builds the two labels "WGS84 To Local" and "Local To WGS84" and returns the one that
        /// matches the transformation's direction. WGS84 must be Datum1 or Datum2, otherwise the
        /// method throws. Example: Datum2 is WGS84 and the direction is GeocentricToLocal, so
        /// nIndex is 1 and the result is "Local To WGS84".
        /// </summary>
        public static string GetTransformationDirection(IDatumTransformation trf, ref ListItem[] arrListItems)
        {
            string strWGS84 = "To";
            string strLocal = "Local";

            string[] arrDirection = new string[] { String.Format("WGS84 {0} {1}", strWGS84, strLocal), 
                        String.Format("{0} {1} WGS84", strLocal, strWGS84) };

            int nIndex = 0;

            // Datum1 is checked first. When both datums are WGS84, the first branch decides.
            if (trf.Datum1.Code == (int)DatumType.alrinorDatumWGS1984)
                nIndex = trf.TransformationDirection == alrinorTransformationDirection.alrinorTransform_GeocentricToLocal ? 0 : 1;
            else if (trf.Datum2.Code == (int)DatumType.alrinorDatumWGS1984)
                nIndex = trf.TransformationDirection == alrinorTransformationDirection.alrinorTransform_GeocentricToLocal ? 1 : 0;
            else
                throw new Exception("Not a valid transformation!");

            // The caller's array must hold at least two items. Item 0 always carries
            // GeocentricToLocal and item 1 LocalToGeocentric; only their texts swap depending on
            // which datum is WGS84. The text of each item therefore matches the string that the
            // return would give for its value.
            if (arrListItems != null)
            {
                arrListItems[0].DisplayText = arrDirection[trf.Datum1.Code == (int)DatumType.alrinorDatumWGS1984 ? 0 : 1];
                arrListItems[0].Value = alrinorTransformationDirection.alrinorTransform_GeocentricToLocal;

                arrListItems[1].DisplayText = arrDirection[trf.Datum1.Code == (int)DatumType.alrinorDatumWGS1984 ? 1 : 0];
                arrListItems[1].Value = alrinorTransformationDirection.alrinorTransform_LocalToGeocentric;
            }

            return arrDirection[nIndex];
        }

        /// <summary>
        /// Attaches the geoid file to the coordinate system of the device. When strGeoidFile is
        /// empty, any model already on the datum is replaced by null. When the device has no
        /// spatial reference and a file is given, a WGS 1984 geographic system is created and
        /// assigned first. When there is neither a spatial reference nor a file, nothing happens.
        /// </summary>
        public static void SetGeoidModelOnDevice(ICoordinateSystemSupport crdSysSupport, string strGeoidFile)
        {
            if (null == crdSysSupport)
                return;

            ISpatialReference srs = null;
            if (crdSysSupport.SpatialReference != null)
                srs = crdSysSupport.SpatialReference;

            if (null == srs && !string.IsNullOrEmpty(strGeoidFile))
            {
                ISpatialReferenceFactory srsFactory = new SpatialReferenceFactoryClass();
                //WGS 1984 datum
                srs = crdSysSupport.SpatialReference =
                    srsFactory.CreateGeographicCoordinateSystem("WGS 1984", 
                                    srsFactory.GetDatumByType((int)DatumType.alrinorDatumWGS1984));
            }


            // srs is non-null here either because the device already had one or because the branch
            // above created it.
            if (srs != null)
            {
                IGeoidModel model = null;

                // model stays null for an empty file name, so the code below clears the geoid
                // model instead of setting one.
                if (!string.IsNullOrEmpty(strGeoidFile))
                {
                    model = new AlrinorGeoidModelClass();
                    model.Dataset = strGeoidFile;
                }

                IDatum datum = srs.Datum;
                // A datum without a geoid gets one through DefineEx, which needs the datum to
                // implement IVerticalDatum. Otherwise the cast throws.
                if (datum.Geoid == null)
                    ((IVerticalDatum)datum).DefineEx("", model);
                else
                    datum.Geoid.GeoidModel = model;

                // Assigns the property its own value, so the setter runs again and sees the datum
                // changed above.
                crdSysSupport.SpatialReference = crdSysSupport.SpatialReference;
            }
        }

        /// <summary>
        /// Decodes any drawable id from the application resources. When decoding throws, the error
        /// is logged and null is returned.
        /// </summary>
        public static Android.Graphics.Bitmap GetImage(int nResourceId)
        {
            Android.Graphics.Bitmap image = null;

            try
            {
                image = Android.Graphics.BitmapFactory.DecodeResource(global::Android.App.Application.Context.Resources, nResourceId);
            }
            catch (Exception e) {
                m_log.Error(null, e); 
            }

            return image;
        }


        /// <summary>
        /// Returns a new BluetoothPort on each call; it is never cached or shared.
        /// </summary>
        public static IVirtualPort GetNewPort() {
            return new BluetoothPort();
        }
        #region System font stuff.................................................
        /// <summary>
        /// Returns the registry path where we can find the
        /// SIM pin. Interpreted as a path it is a sub key of
        /// HKEY_CURRENT_USER.
        /// </summary>
        public static String SIMPinRegistryPath {
            get {
                return "Software\\Alrinor Geosystems\\Renvirio\\Settings";
            }
        }

        /// <summary>
        /// Returns the registry value name holding the SIM pin.
        /// </summary>
        public static String SIMPinRegistryValueName {
            get {
                return "SimPin";
            }
        }

        /// <summary>
        /// Records that the font was checked and always leaves the big-font flag false, so
        /// IsSystemSetToBigFont returns false in every case shown here.
        /// </summary>
        private static void CheckForSystemFont() {
			try {
				m_bSystemFontAlreadyRead = true;
				m_bSystemSetToBigFont = false;
            }
            catch { }
        }

        /// <summary>
        /// Does the lazy check once; later reads return the cached flag.
        /// </summary>
        public static bool IsSystemSetToBigFont {
            get {
                if (!m_bSystemFontAlreadyRead) {
                    CheckForSystemFont();
                }

                return m_bSystemSetToBigFont;
            }
        }

        /// <summary>
        /// Triggers the same one-time check, but the value it returns comes only from
        /// m_fFontAdjustment.
        /// </summary>
        public static float FontReduction {
            get {
                if (!m_bSystemFontAlreadyRead) {
                    CheckForSystemFont();
                }

                return m_fFontAdjustment;
            }
        }
        #endregion................................................................
	  
        #region Conversion methods.....................................................

        /// <summary>
        /// Enum.ToObject does not check that BaseValue is a defined member, so an unknown number
        /// comes back as an undefined StopBits value.
        /// </summary>
        public static StopBits GetStopBitsEnumValue(
            EnumListItem stopBitsListItem) {
            return (StopBits)Enum.ToObject(typeof(StopBits),
                stopBitsListItem.BaseValue);
        }

        /// <summary>
        /// The item's BaseValue is the enum's integer value, so GetStopBitsEnumValue gives back the
        /// same StopBits. Values that no case covers return default(EnumListItem).
        /// </summary>
        public static EnumListItem GetStopBitsListItem(
            StopBits eStopBits) {
            int nBaseValue = (int)eStopBits;
            EnumListItem item = default(EnumListItem);
            switch (eStopBits) {
                case StopBits.None:
                    item = new EnumListItem(nBaseValue, ALRINOR.Renvirio.SurveyEngines.Strings.None);
                    break;
                case StopBits.One:
                    item = new EnumListItem(nBaseValue, "1");
                    break;
                case StopBits.OnePointFive:
                    item = new EnumListItem(nBaseValue, "1.5");
                    break;
                case StopBits.Two:
                    item = new EnumListItem(nBaseValue, "2");
                    break;
            }
            return item;
        }

        /// <summary>
        /// Inverse of GetRadioDeviceTypeListItem; it casts BaseValue without validating it.
        /// </summary>
        public static RadioDeviceType GetRadioDeviceTypeEnumValue(
            EnumListItem radioDeviceTypeListItem) {
            return (RadioDeviceType)Enum.ToObject(typeof(RadioDeviceType),
                radioDeviceTypeListItem.BaseValue);
        }

        /// <summary>
        /// Radio and RadioBeacon use localized strings, while the CGR type uses a fixed label.
        /// Other values return default(EnumListItem).
        /// </summary>
        public static EnumListItem GetRadioDeviceTypeListItem(
            RadioDeviceType eDeviceType) {
            int nBaseValue = (int)eDeviceType;
            EnumListItem item = default(EnumListItem);
            switch (eDeviceType) {
                case RadioDeviceType.Radio:
                    item = new EnumListItem(nBaseValue, ALRINOR.Renvirio.SurveyEngines.Strings.Radio);
                    break;
                case RadioDeviceType.RadioBeacon:
                    item = new EnumListItem(nBaseValue, ALRINOR.Renvirio.SurveyEngines.Strings.RadioBeacon);
                    break;
                case RadioDeviceType.AlrinorCGR_15_Radio:
                    item = new EnumListItem(nBaseValue, "CGR 10/15 Radio");
                    break;
            }
            return item;
        }

        public static RealtimeDeviceConnectionType GetDeviceConnectionTypeEnumValue(
            EnumListItem connectionTypeListItem) {
            return (RealtimeDeviceConnectionType)Enum.ToObject(
                typeof(RealtimeDeviceConnectionType),
                connectionTypeListItem.BaseValue);
        }

        /// <summary>
        /// The label depends on the profile as well. A Bluetooth connection reads "External Modem"
        /// for Internet and Gsm profiles and "Bluetooth" for all others, and BaseValue stays the
        /// same in both cases.
        /// </summary>
        public static EnumListItem GetDeviceConnectionTypeListItem(
            RealtimeDeviceConnectionType connectionType,
            RealtimeProfileType eProfileType) {
            int nBaseValue = (int)connectionType;
            EnumListItem item = default(EnumListItem);
            switch (connectionType) {
                case RealtimeDeviceConnectionType.Bluetooth:
                    string str = Bluetooth;
                    if ((eProfileType == RealtimeProfileType.Internet)
                        || (eProfileType == RealtimeProfileType.Gsm)) {
                        str = "External Modem";
                    }
                    item = new EnumListItem(nBaseValue, str);
                    break;
                case RealtimeDeviceConnectionType.InternalGSM:
                    item = new EnumListItem(nBaseValue, "Internal Modem");
                    break;
                case RealtimeDeviceConnectionType.Cable:
                    item = new EnumListItem(nBaseValue, "Cable");
                    break;
            }
            return item;
        }

        public static RealtimeDeviceType GetRealtimeDeviceTypeEnumValue(
            EnumListItem rtDeviceTypeListItem) {
            return (RealtimeDeviceType)Enum.ToObject(typeof(RealtimeDeviceType),
                rtDeviceTypeListItem.BaseValue);
        }

        /// <summary>
        /// Only GSM and CDMA have labels; any other device type returns default(EnumListItem).
        /// </summary>
        public static EnumListItem GetRealtimeDeviceTypeListItem(RealtimeDeviceType rtDeviceType) {
            int nBaseValue = (int)rtDeviceType;
            EnumListItem item = default(EnumListItem);
            switch (rtDeviceType) {
                case RealtimeDeviceType.GSM:
                    item = new EnumListItem(nBaseValue, GSM);
                    break;
                case RealtimeDeviceType.CDMA:
                    item = new EnumListItem(nBaseValue, CDMA);
                    break;
            }
            return item;
        }
        #endregion ...................................................................

        public static bool IsValidIpAddress(String strIpAddress) {
            bool bRet = false;
            try {
                Regex regExpr = new Regex(@"^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");
                bRet = regExpr.Match(strIpAddress).Success;
            } catch {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Fixed format for beacon corrections, the same whatever device is connected.
        /// </summary>
        public static RTKDataFormat BeaconDataFormat {
            get { return RTKDataFormat.Alrinor4G; }
        }
    }
}
