/*
 * Driver entry for one smart antenna model, built on the shared GNSSNovatelDevice class with the
 * GNSSSensorGG02 sensor type. It always reports itself installed and not embedded. CreateDevice
 * deletes the shared driver log file and then returns a device bound to a new port. Name checks
 * accept either spelling of the model text. Detection queries a short-lived device over the
 * supplied port. Creation and detection each build their own device object, so nothing from
 * detection is reused when the device is created.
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
  /// Novatel device driver for smart antenna.
  /// </summary>
  internal class SurveyDeviceDriverGG02 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);



    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverGG02()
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
        // Each driver in this folder returns its own entry from the shared driver ID table, so
        // this Guid tells the drivers apart.
        return AlrinorSurveyDeviceDriverIDs.GNSS.GG02;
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
        return "GG02 Plus";
      }
    }

    /// <summary>
    /// Description of device driver
    /// </summary>
    public string Description
    {
      get
      {
        // All smart-antenna drivers here share this description text; only Name and ID tell them
        // apart.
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
        // Deletes the previous log before the new device starts, whether or not logging is
        // required; any error from the delete is ignored.
        File.Delete(strLogFilePath);
      }
      catch { }
      // The sensor type selects the model within the shared device class. The log path is passed
      // only when GNSSMeasurementEngine.LogfileRequired is true, otherwise null.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG02, GNSSMeasurementEngine.LogfileRequired ? strLogFilePath : null);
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
        return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.ANTENNA_LGS_GG02PLUS) };
      }
    }


    /// <summary>
    /// Check that an antenna with a specific name is supported by this driver.
    /// </summary>
    /// <param name="strName">Antenna name to be checked.</param>
    public bool IsAntennaNameValid(string strName)
    {
      // Null or empty names fail first, so IndexOf is never called on null. Either search string
      // may occur anywhere in the name, but the search is case-sensitive, so a lower-case spelling
      // fails.
      return !string.IsNullOrEmpty(strName) && ((strName.IndexOf("GG02") >= 0) || (strName.IndexOf("GG 02") >= 0));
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
      // This temporary device gets no log path and no port of its own; it exists only to run the
      // query over vtPort.
      GNSSNovatelDevice device = new GNSSNovatelDevice(GNSSSensorType.GNSSSensorGG02);
      GNSSAntennaCode code = device.QueryConnectedAntenna(vtPort);
      // Any other returned code, including one for a different model, leaves the name empty.
      if (GNSSAntennaCode.ANTENNA_LGS_GG02PLUS == code)
      {
        strAntennaName = "GG02 plus";
      }
      // The result is derived from whether the name was set, so the out value is empty exactly
      // when false is returned. The name set above also passes IsAntennaNameValid.
      return !string.IsNullOrEmpty(strAntennaName);
    }


    #endregion
  }
}
