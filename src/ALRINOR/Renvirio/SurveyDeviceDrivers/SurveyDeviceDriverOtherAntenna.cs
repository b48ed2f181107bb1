/*
 * Catch-all driver entry for antennas that have no dedicated driver. It reports localized name and
 * description texts and always counts as installed and standalone. Every antenna-related member
 * returns a negative or empty result: no supported-antenna list, no valid names and no detected
 * antenna. CreateDevice returns null, so a caller that selects this driver must be ready to
 * receive no device. The class holds no state, and any order of calls gives the same results.
 */
using ALRINOR.Renvirio.GNSS;
using System;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.Renvirio.Ports;
using log4net;

namespace ALRINOR.Renvirio.SurveyDeviceDrivers
{
  /// <summary>
  /// Device driver for other GNSS antennas.
  /// </summary>
  internal class SurveyDeviceDriverOtherAntenna : ISurveyDeviceDriver, ISurveyDeviceDriverEx, IGNSSDeviceDriver
  {
    /// <summary>
    /// Static logger keyed by the declaring type.
    /// </summary>
    private static ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);



    #region ISurveyDeviceDriver members

    /// <summary>
    /// Constructor.
    /// </summary>
    public SurveyDeviceDriverOtherAntenna()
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
        // The shared driver ID table gives this catch-all entry its own Guid, separate from every
        // model-specific driver.
        return AlrinorSurveyDeviceDriverIDs.GNSS.OtherAntenna;
      }
    }

    /// <summary>
    /// SurveyDeviceDriverType of device driver
    /// </summary>
    public SurveyDeviceDriverType Type
    {
      get
      {
        // The catch-all driver still reports the same SmartAntenna type as the model-specific
        // drivers.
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
        // The name is a localized string, unlike the fixed model text that the other drivers
        // return.
        return Strings.GNSSAntenna;
      }
    }

    /// <summary>
    /// Description of device driver
    /// </summary>
    public string Description
    {
      get
      {
        // This uses its own localized description instead of the smart-antenna description that
        // the other drivers share.
        return Strings.OtherGNSSAntenna;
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
      // Always true, so this entry remains available on every device type.
      return true;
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
        // Null, not an empty array, so callers must check for null before iterating.
        return null;
      }
    }


    /// <summary>
    /// Check that an antenna with a specific name is supported by this driver.
    /// </summary>
    /// <param name="strName">Antenna name to be checked.</param>
    public bool IsAntennaNameValid(string strName)
    {
      // No name is ever accepted, including null and empty, so this driver is never chosen by name
      // matching.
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
      // The out name is set to empty before returning false, so callers always receive a non-null
      // string.
      strAntennaName = "";
      return false;
    }


    /// <summary>
    /// Create instance of ISurveyDevice for a standalone device driver, or null, if device is embedded into instrument.
    /// This function shall only be call, if IsDeviceEmbedded() return false.
    /// </summary>
    /// <returns>Instance of ISurveyDevice or null, if device is embedded into instrument.</returns>
    public ISurveyDevice CreateDevice()
    {
      // Always null.
      return null;
    }


    #endregion
  }
}
