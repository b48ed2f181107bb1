/*
 * Driver entry for one smart antenna model. It returns fixed identity values and reports itself
 * usable only when SystemInfo.IsRenvirio20() returns false. It builds a device on a fresh port, first
 * deleting the shared driver log file and passing that path on only when logging is required.
 * Antenna names go through a static pattern check, which IsAntennaNameValid wraps in exception
 * logging. Detecting a connected antenna always reports success under the fixed model name.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using log4net;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.SurveyDeviceDrivers
{
  /// <summary>
  /// Device driver for FLX100 antenna.
  /// </summary>
  internal class SurveyDeviceDriverFLX100 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    /// <summary>
    /// Static logger shared by all instances; IsAntennaNameValid writes caught exceptions here.
    /// </summary>
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);



    /// <summary>
    /// Static method to check if the name is an antenna name that is supported by this driver.
    /// </summary>
    public static bool IsAntennaSupported(string strName)
    {
      // The pattern requires '#', one or more digits, a space and the model text, and allows any
      // further text on the same line. A new Regex is built on every call.
      Regex rx = new Regex(@"#[0-9]+ FLX100(.*)");
      // Null or empty input is replaced by the empty string, which cannot match, so the method
      // returns false instead of throwing.
      Match m = rx.Match((string.IsNullOrEmpty(strName) ? "" : strName));
      // Match returns the first occurrence anywhere in the input, so comparing its Value with the
      // whole input rejects any leading text. '#12 ' plus the model text plus ' Rover' gives true;
      // the same with 'Unit ' in front matches only from '#' and gives false.
      return m.Success && m.Value == strName;
    }

    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverFLX100()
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
        return AlrinorSurveyDeviceDriverIDs.GNSS.FLX100;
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
        return @"FLX100";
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
        return @"Alrinor Valleren AG";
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
      // True only when the platform check returns false, so on that device type the driver reports
      // itself as not installed.
      if(!SystemInfo.IsRenvirio20())
        return true;
      return false;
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
        // The previous log is removed before every creation, even when logging is off. Any
        // failure, such as a missing directory or an invalid path, is swallowed so creation still
        // continues.
        File.Delete(strLogFilePath);
      }
      catch { }
      // The log path is handed to the device only when GNSSMeasurementEngine.LogfileRequired is
      // true; otherwise null is passed.
      FLX100 device = new FLX100(GNSSMeasurementEngine.LogfileRequired ? strLogFilePath : null);
      // The device is returned already bound to the port that AppUtilities.GetNewPort supplies for
      // this call.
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
        return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.EMRBAT_INT_ANTENNA)};
      }
    }


    /// <summary>
    /// Check that an antenna with a specific name is supported by this driver.
    /// </summary>
    /// <param name="strName">Antenna name to be checked.</param>
    public bool IsAntennaNameValid(string strName)
    {
      try
      {
        // Any exception from the static check is logged and turned into false, so callers always
        // get a plain bool.
        return IsAntennaSupported(strName);
      }
      catch (Exception ex)
      {
        log.Error(ex);
        return false;
      }
    }


    /// <summary>
    /// Check if connected antenna is supported with this driver.
    /// </summary>
    /// <param name="vtPort">Virtual port used to query device.</param>
    /// <param name="strAntennaName">Antenna name that has been detected.</param>
    /// <returns>true, if antenna is supported</returns>
    public bool IsConnectedAntennaSupported(IVirtualPort vtPort, out string strAntennaName)
    {
      // Succeeds on every call without any exchange over vtPort, and reports the same text as
      // Name.
      strAntennaName = "FLX100";
      return true;
    }


    #endregion
  }
}
