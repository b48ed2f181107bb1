/*
 * Driver entry for one smart antenna model, backed by GNSSNovatelDevice with the GNSSSensorICG30
 * sensor type. It always reports itself installed and not embedded. It deletes the shared driver
 * log before building a device on a fresh port, passing the log path only when logging is
 * required. The name check is one case-sensitive substring test. Detection asks a temporary query
 * device over the supplied port for the antenna code.
 */
using System;
using System.IO;
using log4net;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.SurveyDeviceDrivers
{
  /// <summary>
  /// Novatel device driver for ICG30 antenna.
  /// </summary>
  internal class SurveyDeviceDriverICG30 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);


    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverICG30()
    {
    }

    /// <summary>
    /// ID of device driver
    /// Define own static read-only member to return the ID!
    /// </summary>
    public Guid ID
    {
      get
      {
        // The Guid is a fixed entry in the shared driver ID table, distinct for each driver in
        // this folder.
        return AlrinorSurveyDeviceDriverIDs.GNSS.ICG30;
      }
    }

    /// <summary>
    /// SurveyDeviceDriverType of device driver
    /// </summary>
    public SurveyDeviceDriverType Type
    {
      get
      {
        return SurveyDeviceDriverType.SmartAntenna;
      }
    }

    /// <summary>
    /// Short name of device driver.
    /// </summary>
    public string Name
    {
      get
      {
        // Unlike the other model names here, this one starts with a lower-case letter, and
        // IsAntennaNameValid and detection use the same spelling.
        return "iCG30";
      }
    }

    /// <summary>
    /// Description of device driver
    /// </summary>
    public string Description
    {
      get
      {
        return Strings.GnssGisSmartAntenna;
      }
    }

    /// <summary>
    /// Manufacturer of device driver.
    /// </summary>
    public string Manufacturer
    {
      get
      {
        return "Alrinor Valleren AG";
      }
    }

    /// <summary>
    /// Indicates if device is embedded into instrument.
    /// </summary>
    /// <returns>True, if device is embedded into instrument.</returns>
    public bool IsDeviceEmbedded()
    {
      return false;
    }

    /// <summary>
    /// Is driver installed and can device be created.
    /// </summary>
    /// <returns>True, if device driver is installed and can be used.</returns>
    public bool IsDriverInstalled()
    {
      return true;
    }

    /// <summary>
    /// Create instance of ISurveyDevice for a standalone device driver, or null, if device is embedded into instrument.
    /// This function shall only be call, if IsDeviceEmbedded() return false.
    /// </summary>
    /// <returns>Instance of ISurveyDevice or null, if device is embedded into instrument.</returns>
    public ISurveyDevice CreateDevice()
    {
      string strLogFilePath = SurveyDeviceDriverFactory.DeviceDriverLogfile;
      try
      {
        // The shared log file is removed on every creation, regardless of whether logging is
        // required. Exceptions are discarded so device creation continues.
        File.Delete(strLogFilePath);
      }
      catch { }
      // The sensor type selects this model within the shared device class. The log path is passed
      // only when GNSSMeasurementEngine.LogfileRequired is true, otherwise null.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorICG30, GNSSMeasurementEngine.LogfileRequired ? strLogFilePath : null);
      // The device returned to the caller is already bound to the port that
      // AppUtilities.GetNewPort provides.
      device.Port = AppUtilities.GetNewPort();
      return device;
    }
    #endregion


    #region ISurveyDeviceDriverEx members

    /// <summary>
    /// Return an array with supported antenna descriptions.
    /// </summary>
    public IGNSSAntenna[] SupportedAntennas
    {
      get
      {
        return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.ANTENNA_LGS_ICG30) };
      }
    }


    /// <summary>
    /// Check that an antenna with a specific name is supported by this driver.
    /// </summary>
    /// <param name="strName">Antenna name to be checked.</param>
    public bool IsAntennaNameValid(string strName)
    {
      // Null or empty names are rejected first. The search is case-sensitive, so a name spelled
      // entirely in capitals does not match.
      return !string.IsNullOrEmpty(strName) && (strName.IndexOf("iCG30") >= 0);
    }


    /// <summary>
    /// Check if connected antenna is supported with this driver.
    /// </summary>
    /// <param name="vtPort">Virtual port used to query device.</param>
    /// <param name="strAntennaName">Antenna name that has been detected.</param>
    /// <returns>true, if antenna is supported</returns>
    public bool IsConnectedAntennaSupported(IVirtualPort vtPort, out string strAntennaName)
    {
      strAntennaName = "";
      // This temporary device receives no port or log path; it only supplies the sensor type for
      // the query over vtPort.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorICG30);
      GNSSAntennaCode code = device.QueryConnectedAntenna(vtPort);
      // Only this code produces a name; any other code returned by the query leaves it empty.
      if (GNSSAntennaCode.ANTENNA_LGS_ICG30 == code)
      {
        strAntennaName = "iCG30";
      }
      // True exactly when the name was set, and that name passes IsAntennaNameValid.
      return !string.IsNullOrEmpty(strAntennaName);
    }


    #endregion
  }
}
