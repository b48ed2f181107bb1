/*
 * Static helpers that turn GNSS enum values into display strings and picker list items, turn a
 * picked item back into its enum, build the reference antenna list from the application's antenna
 * file, test profiles, device names and system flags, and log exceptions. The list builders call
 * the single-item mappers in a fixed order. The enum getters rebuild a value by passing an item's
 * BaseValue through Enum.ToObject, so an item made by GetRTKDataFormatListItem maps back to the
 * same RTKDataFormat. Failures in the antenna read, the SmartNet test and logging are caught
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;
using log4net;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.SurveyDevices;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.GNSS
{
  /// <summary>
  /// Defines the base container for utility classes.
  /// </summary>
  internal class BaseUtilities
  {

    private const string c_strAntennaFile = "list.ant";

    public const string SBASProfileName      = "SBAS";
    public const string AlrinorGeosystems      = "Alrinor Geosystems AG";

    public const string UnitMeter            = "m";
    public const string UnitSecondsInBrackets = "(\")";
    public const string UnitMeterInBrackets  = "(m)";
    public const string Param_X0 = "X0 (m)";
    public const string Param_Y0 = "Y0 (m)";
    public const string Param_Z0 = "Z0 (m)";

    public const string Param_XRot = "X-Rotation (\")";
    public const string Param_YRot = "Y-Rotation (\")";
    public const string Param_ZRot = "Z-Rotation (\")";
    public const string Param_Scale = "Scale [ppm]";

    public const string Param_XTrans          = "X-Translation (m)";
    public const string Param_YTrans          = "Y-Translation (m)";
    public const string Param_ZTrans          = "Z-Translation (m)";

    public const string ColumnValue           = "Value";
    public const string ColumnParameter       = "Paramter";

    public const string TableParameters       = "Parameters";

    public const string Trans_AlrinorBursaWolf = "Alrinor Bursa-Wolf";
    public const string Trans_MolodenskyBadekas = "Alrinor Molodensky-Badekas";

    public const string GnssServiceName = "ALRINOR.Renvirio.GNSS.GNSSSurveyEngineService";

    /// <summary>
    /// Logger shared by the static methods; GetReferenceAntennaList passes it to LogError when
    /// reading the antenna file fails.
    /// </summary>
    private static ILog m_log = LogManager.GetLogger(typeof(BaseUtilities));

    #region gsm/cdma text strings

    private const string GSM  = "GSM";
    private const string CDMA = "CDMA"; 

    #endregion


    #region two colored tree view constants

    // reg key and its path for system font height
    private const int c_nSysFontHtOpt = 550;
    private const int c_nSysFontHtBig = 700;
    private const string c_strRegKeyHt = "Ht";
    private const string c_strRegKeySysFont = @"\System\GDI\SYSFNT";

    // Multiple port
    private const string Bluetooth = "Bluetooth";

    // string values for RTK Network Type
    private const string RTKNetworkType_FKP                   = "FKP";
    private const string RTKNetworkType_VRS                   = "VRS";
    private const string RTKNetworkType_IMAX                  = "i-MAX";

    // string values for RTK Data Format
    private const string RTKDataFormat_SBAS = "SBAS";
    private const string RTKNetworkType_MAX = "MAX";    
    private const string RTKDataFormat_CMRPlus = "CMR+";    
    private const string RTKDataFormat_RTCM_v3 = "RTCM v3";
    private const string RTKDataFormat_Alrinor4G = "Alrinor 4G";
    private const string RTKDataFormat_AlrinorCMR = "Alrinor / CMR";
    private const string RTKNetworkType_SingleBase = "Single Base";
    private const string RTKDataFormat_RTCM_1_2_v2 = "RTCM 1,2 v2";
    private const string RTKDataFormat_RTCM_9_2_v2 = "RTCM 9,2 v2";

    private const uint c_unSysFontHtSmall = unchecked((uint)-12);
    private const uint c_unSysFontHtMedium = unchecked((uint)-15);
    private const string RTKDataFormat_RTCM_18_19_v2 = "RTCM 18,19 v2";
    private const string RTKDataFormat_RTCM_20_21_v2 = "RTCM 20,21 v2";

    #endregion

    #region Static methods


    /// <summary>
    /// Both precise point positioning convergence modes map to the same "SmartLink" label. Any
    /// other value, including an integer outside the enum, falls to the localized unknown text.
    /// </summary>
    public static string ConvertPPPTypeToString(PrecisePointPositioningType eType)
    {
      string strText = "";
      switch (eType)
      {
        case PrecisePointPositioningType.eSlowConvergence:
        case PrecisePointPositioningType.eFastConvergence: strText = "SmartLink"; break;
        default: strText = SurveyEngines.Strings.InfoUnknown; break;
      }
      return strText;
    }

    /// <summary>
    /// Inverse of GetRTKDataFormatListItem: the item's BaseValue holds the enum's integer, so
    /// Enum.ToObject rebuilds the value. For example, an item made from RTKDataFormat.RTCM_v3
    /// returns RTCM_v3. A BaseValue that matches no member still converts, to an unnamed enum
    /// value.
    /// </summary>
    public static RTKDataFormat GetRTKDataFormatEnumValue(EnumListItem rtkDataFormatListItem)
    {
      return (RTKDataFormat)Enum.ToObject(typeof(RTKDataFormat), rtkDataFormatListItem.BaseValue);
    }

    public static EnumListItem GetRTKDataFormatListItem(RTKDataFormat dataFormat)
    {
      // The enum's integer is stored in the item so the picker selection can later be turned back
      // into the enum.
      int nBase = (int)dataFormat;
      // A value with no case below is returned as this default-constructed item rather than
      // throwing.
      EnumListItem rtkDataFormatListItem = new EnumListItem();

      switch (dataFormat)
      {
        // SBAS takes the profile name constant as its label; GetRTKDataFormatListItems does not
        // offer it.
        case RTKDataFormat.SBAS:
          rtkDataFormatListItem = new EnumListItem(nBase, SBASProfileName);
          break;
        case RTKDataFormat.CMR_Plus:
          rtkDataFormatListItem = new EnumListItem(nBase, BaseUtilities.RTKDataFormat_CMRPlus);
          break;
        case RTKDataFormat.AlrinorCMR:
          rtkDataFormatListItem = new EnumListItem(nBase, BaseUtilities.RTKDataFormat_AlrinorCMR);
          break;
        case RTKDataFormat.RTCM_1_2_v2:
          rtkDataFormatListItem = new EnumListItem(nBase, BaseUtilities.RTKDataFormat_RTCM_1_2_v2);
          break;
        case RTKDataFormat.RTCM_18_19_v2:
          rtkDataFormatListItem = new EnumListItem(nBase, BaseUtilities.RTKDataFormat_RTCM_18_19_v2);
          break;
        case RTKDataFormat.RTCM_20_21_v2:
          rtkDataFormatListItem = new EnumListItem(nBase, BaseUtilities.RTKDataFormat_RTCM_20_21_v2);
          break;
        case RTKDataFormat.RTCM_9_2_v2:
          rtkDataFormatListItem = new EnumListItem(nBase, BaseUtilities.RTKDataFormat_RTCM_9_2_v2);
          break;
        case RTKDataFormat.RTCM_v3:
          rtkDataFormatListItem = new EnumListItem(nBase, BaseUtilities.RTKDataFormat_RTCM_v3);
          break;
      }

      return rtkDataFormatListItem;
    }

    public static RTKNetworkType GetRTKNetworkTypeEnumValue(EnumListItem rtkNetworkTypeListItem)
    {
      return (RTKNetworkType)Enum.ToObject(typeof(RTKNetworkType), rtkNetworkTypeListItem.BaseValue);
    }
    
    /// <summary>
    /// Uses the same scheme as the data format mapping: the integer goes into the item. Nearest and
    /// Automatic take localized text, and the others use fixed constants. An unmatched value yields
    /// the default-constructed item.
    /// </summary>
    public static EnumListItem GetRTKNetworkTypeListItem(RTKNetworkType networkType)
    {
      int nBase = (int)networkType;
      EnumListItem rtkNetworkTypeListItem = new EnumListItem();

      switch (networkType)
      {
        case RTKNetworkType.VRS_FKP:
          rtkNetworkTypeListItem = new EnumListItem(nBase, BaseUtilities.RTKNetworkType_FKP);
          break;
        case RTKNetworkType.iMAX:
          rtkNetworkTypeListItem = new EnumListItem(nBase, BaseUtilities.RTKNetworkType_IMAX);
          break;
        case RTKNetworkType.MAX:
          rtkNetworkTypeListItem = new EnumListItem(nBase, BaseUtilities.RTKNetworkType_MAX);
          break;
        case RTKNetworkType.Nearest:
          rtkNetworkTypeListItem = new EnumListItem(nBase, SurveyEngines.Strings.Nearest);
          break;
        case RTKNetworkType.SingleBase:
          rtkNetworkTypeListItem = new EnumListItem(nBase, BaseUtilities.RTKNetworkType_SingleBase);
          break;
        case RTKNetworkType.VRS:
          rtkNetworkTypeListItem = new EnumListItem(nBase, BaseUtilities.RTKNetworkType_VRS);
          break;
        case RTKNetworkType.Automatic:
          rtkNetworkTypeListItem = new EnumListItem(nBase, SurveyEngines.Strings.OptionAutomatic);
          break; 
      }
      return rtkNetworkTypeListItem;
    }

    /// <summary>
    /// Builds the data format choices in display order, with RTCM v3 first. SBAS is left out of
    /// this list although GetRTKDataFormatListItem can map it.
    /// </summary>
    public static EnumListItem[] GetRTKDataFormatListItems()
    {
      List<EnumListItem> items = new List<EnumListItem>();
      
      items.Add(GetRTKDataFormatListItem(RTKDataFormat.RTCM_v3));
      items.Add(GetRTKDataFormatListItem(RTKDataFormat.CMR_Plus));
      items.Add(GetRTKDataFormatListItem(RTKDataFormat.AlrinorCMR));
      items.Add(GetRTKDataFormatListItem(RTKDataFormat.RTCM_1_2_v2));
      items.Add(GetRTKDataFormatListItem(RTKDataFormat.RTCM_18_19_v2));
      items.Add(GetRTKDataFormatListItem(RTKDataFormat.RTCM_20_21_v2));
      items.Add(GetRTKDataFormatListItem(RTKDataFormat.RTCM_9_2_v2));

      return items.ToArray<EnumListItem>();
    }

    /// <summary>
    /// Builds the network types in display order, starting with Single Base. Automatic is not
    /// included here, though GetRTKNetworkTypeListItem maps it.
    /// </summary>
    public static EnumListItem[] GetRTKNetworkTypeListItems()
    {
      List<EnumListItem> items = new List<EnumListItem>();
      items.Add(GetRTKNetworkTypeListItem(RTKNetworkType.SingleBase));
      items.Add(GetRTKNetworkTypeListItem(RTKNetworkType.Nearest));
      items.Add(GetRTKNetworkTypeListItem(RTKNetworkType.iMAX));
      items.Add(GetRTKNetworkTypeListItem(RTKNetworkType.MAX));
      items.Add(GetRTKNetworkTypeListItem(RTKNetworkType.VRS));
      items.Add(GetRTKNetworkTypeListItem(RTKNetworkType.VRS_FKP));

      return items.ToArray<EnumListItem>();
    }

    /// <summary>
    /// Gets the referenece antenna list.
    /// </summary>
    public static ListItem[] GetReferenceAntennaList()
    {
      List<ListItem> listItems = new List<ListItem>();
      try
      {
        // The antenna file comes from the platform application service and is cast with as. An
        // unexpected type leaves null, and the read below then throws into the catch.
        GNSSAntennaFile antennaFile = Xamarin.Forms.DependencyService.Get<IApplication>().GetAntennaFile() as GNSSAntennaFile;

        IGNSSAntenna antenna = null;
        // Reading works like a cursor: ReadFirstAntenna starts at the first antenna of the given
        // usage type, and each ReadNextAntenna advances. Both report success and hand the antenna
        // out.
        bool bFound = antennaFile.ReadFirstAntenna(GNSSAntennaFile.AntennaUsageType.GBA_Rover_GBAG1, out antenna);

        // Stops when a read reports nothing more or hands back no antenna. Each antenna becomes an
        // item whose value is the antenna object and whose text is its name.
        while (bFound && antenna != null)
        {
          listItems.Add(new ListItem(antenna, antenna.Name));
          bFound = antennaFile.ReadNextAntenna(GNSSAntennaFile.AntennaUsageType.GBA_Rover_GBAG1, out antenna);
        }
      }
      catch (Exception x)
      {
        // Any failure is logged, and the antennas gathered before it are still returned. The
        // caller therefore gets an empty or partial array rather than an exception.
        LogError(m_log, x);
      }

      return listItems.ToArray<ListItem>();
    }

    /// <summary>
    /// Gets the reference antenna list item. The Automatic antenna item is returned.
    /// </summary>
    /// <param name="strName">the antenna name</param>
    /// <returns>the list item for the Automatic antenna</returns>
    public static ListItem GetReferenceAntennaListItem(string strName)
    {
      // A null value marks the Automatic choice, unlike the items from GetReferenceAntennaList,
      // which carry an antenna object.
      ListItem antennaListItem = new ListItem(null, SurveyEngines.Strings.OptionAutomatic);

      return antennaListItem;
    }

    public static void LogError(ILog log, Exception ex)
    {
      // Message and stack trace are joined into one line. The empty catch stops logging from
      // throwing out of a caller's own catch block, including when log or ex is null.
      try
      {
        log.Error("Exception: " +
                 "Message: " + ex.Message +
                 " StackTrace: " + ex.StackTrace);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Returns whether the Real-Time profile is an Smartnet profile.
    /// </summary>
    /// <param name="rtProfile">A real time profile.</param>
    public static bool IsSmartNetProfile(IRealtimeProfile rtProfile)
    {
      try
      {
        // Each link of the chain is checked before use, and the server type is read only when the
        // source connection is an internet connection. Any other connection, or any exception
        // while reading, returns false.
        if (rtProfile != null && rtProfile.Device != null && rtProfile.Device.SourceConnection is IInternetConnection)
        {
          return (((IInternetConnection)rtProfile.Device.SourceConnection).Server.Type == RealtimeDataServerType.SmartNet);
        }
      }
      catch { }
      return false;
    }

    /// <summary>
    /// Returns whether the current device is a Alrinor product or if the bluetooth is comming from a GX with built in BT antenna
    /// Find whether the bluetooth needs special name parsing
    /// </summary>
    public static bool HasMultipleBluetoothPorts(string strName)
    {
      // Plain case-sensitive substring tests on the device name: "My GG04 plus 2" matches, while
      // "gg04 plus" does not. A null or empty name returns false.
      return !string.IsNullOrEmpty(strName) && (strName.IndexOf("GG04 plus") >= 0 || strName.IndexOf("GG04PLUS") >= 0 ||
                                                strName.IndexOf("Alrinor Magneto") >= 0 || strName.IndexOf("iCG30") >= 0||
                                                strName.IndexOf("FLX100") >= 0);
    }


    /// <summary>
    /// Each channel configuration has a fixed English label; values without a case give "Unknown".
    /// </summary>
    public static string GetChannelConfigDisplayText(GNSSChannelConfig enChannelConfig)
    {
      string strText = "";
      switch (enChannelConfig)
      {
        case GNSSChannelConfig.GPS10G3_CP:
          strText = "10 GPS / 3 Glonass";
          break;
        case GNSSChannelConfig.GPS10G4:
          strText = "10 GPS / 4 Glonass";
          break;
        case GNSSChannelConfig.GPS13:
          strText = "13 GPS";
          break;
        case GNSSChannelConfig.GPS14:
          strText = "14 GPS";
          break;
        case GNSSChannelConfig.GPS8G6:
          strText = "8 GPS / 6 Glonass";
          break;
        case GNSSChannelConfig.GPS16_G14:
          strText = "16 GPS / 14 Glonass";
          break;
        case GNSSChannelConfig.GPS16:
          strText = "16 GPS";
          break;
        default:
          strText = "Unknown";
          break;
      }
      return strText;
    }

    /// <summary>
    /// The input is a flag set, so several systems can be on at once.
    /// </summary>
    public static string GetAntennaTypeDisplayText(GNSSSystemFlag eGNSSSystem)
    {
      string strText = "";

      // Each set flag appends its name in the fixed order GPS, Glonass, Galileo, BeiDou, QZSS,
      // adding a slash only when text already exists. For example, GPS plus GALILEO gives
      // "GPS/Galileo", and GLONASS plus QZSS gives "Glonass/QZSS".
      if ((eGNSSSystem & GNSSSystemFlag.GPS) == GNSSSystemFlag.GPS) strText = "GPS";
        if ((eGNSSSystem & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS)
        {
          if (!string.IsNullOrEmpty(strText)) strText += "/";
          strText += "Glonass";
        }
        if ((eGNSSSystem & GNSSSystemFlag.GALILEO) == GNSSSystemFlag.GALILEO)
        {
          if (!string.IsNullOrEmpty(strText)) strText += "/";
          strText += "Galileo";
        }
        if ((eGNSSSystem & GNSSSystemFlag.BEIDOU) == GNSSSystemFlag.BEIDOU)
        {
          if (!string.IsNullOrEmpty(strText)) strText += "/";
          strText += "BeiDou";
        }
        if ((eGNSSSystem & GNSSSystemFlag.QZSS) == GNSSSystemFlag.QZSS)
        {
          if (!string.IsNullOrEmpty(strText)) strText += "/";
          strText += "QZSS";
        }

        // When no recognized flag is set the text stays empty, and it becomes "Unknown".
        if (string.IsNullOrEmpty(strText))
          strText = "Unknown";

      return strText;
    }
    #endregion
  }
}
