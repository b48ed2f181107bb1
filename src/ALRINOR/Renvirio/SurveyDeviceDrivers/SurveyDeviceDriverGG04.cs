/*
 * Driver entry for one smart antenna model, backed by GNSSNovatelDevice with the GNSSSensorGG04
 * sensor type. It is always installed and never embedded. It creates its device after clearing the
 * shared driver log file, and the log path reaches the device only when logging is required. Names
 * are accepted by a chain of substring tests. Detection succeeds only when a temporary query
 * device reports this model's antenna code over the given port.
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
  /// Novatel device driver for GG04 antenna.
  /// </summary>
  internal class SurveyDeviceDriverGG04 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);


    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverGG04()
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
        // This Guid comes from the shared driver ID table and is unique among the drivers in this
        // folder.
        return AlrinorSurveyDeviceDriverIDs.GNSS.GG04;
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
        return "GG04";
      }
    }

    /// <summary>
    /// Description of device driver
    /// </summary>
    public string Description
    {
      get
      {
        // The description is shared by every smart-antenna driver here; Name is what differs.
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
        // The old log is deleted unconditionally before creation. Exceptions are caught and
        // ignored, so creation proceeds even if the path cannot be deleted.
        File.Delete(strLogFilePath);
      }
      catch { }
      // The sensor type picks the model within the shared device class. The log path is passed
      // only if GNSSMeasurementEngine.LogfileRequired is set, otherwise null.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG04, GNSSMeasurementEngine.LogfileRequired ? strLogFilePath : null);
      // The device is handed back already bound to the port that AppUtilities.GetNewPort returns.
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
        return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.ANTENNA_LGS_GG04)};
      }
    }


    /// <summary>
    /// Check that an antenna with a specific name is supported by this driver.
    /// </summary>
    /// <param name="strName">Antenna name to be checked.</param>
    public bool IsAntennaNameValid(string strName)
    {
      // Any name containing the bare model text passes on the first test, case-sensitively. The
      // remaining tests add names that contain the last phrase anywhere, at the start too.
      // Null or empty names are rejected before any search.
      return !string.IsNullOrEmpty(strName) && ((strName.IndexOf("GG04") >= 0) || (strName.IndexOf("GG04 plus") >= 0) || (strName.IndexOf("GG04PLUS") >= 0) || (strName.IndexOf("Alrinor Magneto") >= 0));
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
      // This temporary device is never given a port or log path; it only carries the sensor type
      // into the query.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG04);
      GNSSAntennaCode code = device.QueryConnectedAntenna(vtPort);
      // Only this antenna code fills in the name; every other code leaves it empty.
      if (GNSSAntennaCode.ANTENNA_LGS_GG04 == code)
      {
        strAntennaName = "GG04";
      }
      // True exactly when the name was set. The detected name also satisfies IsAntennaNameValid
      // through its first test.
      return !string.IsNullOrEmpty(strAntennaName);
    }

    #endregion
  }
}
