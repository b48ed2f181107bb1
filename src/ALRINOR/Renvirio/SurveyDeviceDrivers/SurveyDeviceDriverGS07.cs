/*
 * Driver entry for one smart antenna model, backed by GNSSNovatelDevice with the GNSSSensorGS07
 * sensor type. It always reports itself installed and standalone. Creating a device deletes the
 * shared driver log first and binds the device to a new port. The supported-antenna list holds a
 * single antenna code. The name check is a single substring test. Detection queries a temporary
 * device over the given port and accepts one code only.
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
  /// Novatel device driver for GS07 antenna.
  /// </summary>
  internal class SurveyDeviceDriverGS07 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);


    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverGS07()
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
        // This Guid is taken from the shared driver ID table, and each driver here has its own
        // entry.
        return AlrinorSurveyDeviceDriverIDs.GNSS.GS07;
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
        return "GS07";
      }
    }

    /// <summary>
    /// Description of device driver
    /// </summary>
    public string Description
    {
      get
      {
        // The description is identical across the smart-antenna drivers; Name and ID are what
        // distinguish this one.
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
        // The shared log file is deleted on every creation, whether or not logging is enabled. Any
        // exception is ignored so that the device is still built.
        File.Delete(strLogFilePath);
      }
      catch { }
      // A log path is given only when GNSSMeasurementEngine.LogfileRequired is true; otherwise the
      // device gets null.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGS07, GNSSMeasurementEngine.LogfileRequired ? strLogFilePath : null);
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
        // The array is freshly allocated on every read, so callers may modify it without affecting
        // later reads.
        return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.ANTENNA_LGS_GS07PLUS) };
      }
    }


    /// <summary>
    /// Check that an antenna with a specific name is supported by this driver.
    /// </summary>
    /// <param name="strName">Antenna name to be checked.</param>
    public bool IsAntennaNameValid(string strName)
    {
      // Null or empty names return false. Otherwise the name passes when the model text occurs
      // anywhere in it, compared case-sensitively.
      return !string.IsNullOrEmpty(strName) && (strName.IndexOf("GS07") >= 0);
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
      // This query-only device is created without a port or log file and is dropped when the
      // method returns.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGS07);
      GNSSAntennaCode code = device.QueryConnectedAntenna(vtPort);
      // Success requires this exact code; any other code returned by the query leaves the name
      // empty.
      if (GNSSAntennaCode.ANTENNA_LGS_GS07PLUS == code)
      {
        strAntennaName = "GS07";
      }
      // The result follows the name, so false always comes with an empty out value. The name set
      // above passes IsAntennaNameValid.
      return !string.IsNullOrEmpty(strAntennaName);
    }


    #endregion
  }
}
