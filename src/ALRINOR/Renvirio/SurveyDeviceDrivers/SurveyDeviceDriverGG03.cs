/*
 * Driver entry for one smart antenna model, using the shared GNSSNovatelDevice class with the
 * GNSSSensorGG03 sensor type. It is always reported as installed and standalone. Creating a device
 * first deletes the shared driver log, then binds the new device to a fresh port and passes it the
 * log path only if logging is required. The name check also accepts a second model string.
 * Detection builds a separate query device and recognises only one antenna code.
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
  /// Novatel device driver for GG03 antenna.
  /// </summary>
  internal class SurveyDeviceDriverGG03 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);


    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverGG03()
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
        // This is a fixed Guid from the shared driver ID table, distinct from the other drivers'
        // entries, so the same value is returned on every call.
        return AlrinorSurveyDeviceDriverIDs.GNSS.GG03;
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
        return "GG03";
      }
    }

    /// <summary>
    /// Description of device driver
    /// </summary>
    public string Description
    {
      get
      {
        // This is the same localized description as the other smart-antenna drivers, so it cannot
        // be used to tell them apart.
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
        // The delete runs on every creation, even when no log will be written. Errors are
        // swallowed so that a missing directory or an invalid path cannot stop device creation.
        File.Delete(strLogFilePath);
      }
      catch { }
      // A null log path is passed unless GNSSMeasurementEngine.LogfileRequired is true, so the
      // device keeps no log by default.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG03, GNSSMeasurementEngine.LogfileRequired ? strLogFilePath : null);
      // The caller receives the device already attached to the port returned by
      // AppUtilities.GetNewPort.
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
        return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.ANTENNA_LGS_GG03)};
      }
    }


    /// <summary>
    /// Check that an antenna with a specific name is supported by this driver.
    /// </summary>
    /// <param name="strName">Antenna name to be checked.</param>
    public bool IsAntennaNameValid(string strName)
    {
      // Null or empty input returns false before any search. Otherwise a name passes if it
      // contains either search string anywhere, compared case-sensitively, so a name containing
      // only the second string passes here too.
      return !string.IsNullOrEmpty(strName) && ((strName.IndexOf("GG03") >= 0) || (strName.IndexOf("GS08PLUS") >= 0));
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
      // This query object has no log file or port of its own and is discarded after the call.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG03);
      GNSSAntennaCode code = device.QueryConnectedAntenna(vtPort);
      // Only this single code counts as success; any other code keeps the empty name.
      if (GNSSAntennaCode.ANTENNA_LGS_GG03 == code)
      {
        strAntennaName = "GG03";
      }
      // Returns true exactly when the name was filled in, and that name also passes
      // IsAntennaNameValid.
      return !string.IsNullOrEmpty(strAntennaName);
    }

    #endregion
  }
}
