/*
 * Driver entry for one smart antenna model, using its own GS18 device class rather than the shared
 * one. Availability depends on both the platform and the application product type. Device creation
 * clears the shared driver log and attaches a fresh port. The name check accepts any name
 * beginning with the two-letter prefix. Detection reports success without querying the port.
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
  /// Novatel device driver for GS18 antenna.
  /// </summary>
  internal class SurveyDeviceDriverGS18 : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    /// <summary>
    /// Static logger used only by IsAntennaNameValid to record caught exceptions.
    /// </summary>
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);


    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverGS18()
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
        // This fixed Guid comes from the shared driver ID table and differs from every other
        // driver's entry here.
        return AlrinorSurveyDeviceDriverIDs.GNSS.GS18;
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
        return "GS18";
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
      // Both conditions must hold: the platform check returns false, and
      // GNSSMeasurementEngine.ApplicationType is anything other than ProductType.GNSSBase. If
      // either fails, the driver reports that it is not installed.
      if (!SystemInfo.IsRenvirio20() && Renvirio.GNSS.GNSSMeasurementEngine.ApplicationType != ProductType.GNSSBase)   // see issue 493562
        return true;
      else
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
        // The previous log is deleted before each creation, even with logging off. Failures are
        // swallowed so creation is never blocked by the delete.
        File.Delete(strLogFilePath);
      }
      catch { }
      // The log path reaches the device only when GNSSMeasurementEngine.LogfileRequired is true;
      // otherwise null is passed.
      GS18 device = new GS18(GNSSMeasurementEngine.LogfileRequired ? strLogFilePath : null);
      // The caller gets the device already bound to the port from AppUtilities.GetNewPort.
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
        return new IGNSSAntenna[] { new GNSSAntenna(GNSSAntennaCode.ANTENNA_LGS_GS18) };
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
        // Leading whitespace is trimmed, then the name must begin with the two-letter prefix,
        // compared case-sensitively. So "  GS07" also passes, while a name with any other leading
        // character, or a lower-case prefix, fails.
        return !string.IsNullOrEmpty(strName) && (strName.TrimStart().StartsWith("GS"));
      }
      catch (Exception e)
      {
        // Errors are logged, and control falls through to the false return below.
        log.Error(e);
      }
      return false;
    }


    /// <summary>
    /// Check if connected antenna is supported with this driver.
    /// </summary>
    /// <param name="vtPort">Virtual port used to query device.</param>
    /// <param name="strAntennaName">Antenna name that has been detected.</param>
    /// <returns>true, if antenna is supported</returns>
    public bool IsConnectedAntennaSupported(IVirtualPort vtPort, out string strAntennaName)
    {
      // Detection succeeds on every call, without any exchange over vtPort, and returns the same
      // text as Name, which passes the prefix test above.
      strAntennaName = "GS18";
      return true;
    }


    #endregion
  }
}
