using System;
using System.Runtime.InteropServices;

using Renvirio = ALRINOR.Renvirio;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Type of survey device driver.
    /// </summary>
    public enum SurveyDeviceDriverType
    {
        /// <summary>
        /// Unknown device driver.
        /// </summary>
        Unknown = 0x0000,

        /// <summary>
        /// Total Station.
        /// </summary>
        TPS = 0x0001,

        /// <summary>
        /// GNSS device.
        /// </summary>
        GNSS = 0x0002,

        /// <summary>
        /// Level device.
        /// </summary>
        Level = 0x0004,

        // Names used by callers (aliases share the value they stand for).
        Gnss = GNSS,
        SmartAntenna = GNSS | 0x0010,
        Device = GNSS | 0x0020,
        DISTO = 0x0008
    };

    /// <summary>
    /// Options.
    /// </summary>
    public enum Options
    {
        /// <summary>
        /// No option.
        /// </summary>
        None = 0,

        /// <summary>
        /// Option GLONASS for SmartAntenna.
        /// </summary>
        GlonassForSmartAntenna = 1,

        // Names used by callers (aliases share the value they stand for).
        OptionNone = None,
        Glonass = GlonassForSmartAntenna,
        FullAccess = 0x7FFFFFFF
    }

    /// <summary>
    /// Provides an interface for survey devices.
    /// </summary>
    [
      Guid("C5A1A04D-8607-449b-9ED8-A21CC590ABFD"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      ComVisible(true)
    ]
    public interface ISurveyDevice
    {
        /// <summary>
        /// Gets the name of the survey device.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the serial number of the survey device.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// Gets or sets the connected device port.
        /// </summary>
        Renvirio.Ports.IVirtualPort Port { get; set; }

        /// <summary>
        /// Establishes a connection to the connected device port.
        /// </summary>
        void Connect();

        /// <summary>
        /// Disconnects the connection to the connected device port.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Gets a boolean value indicating if a device port is connected.
        /// </summary>
        bool IsConnected();
    }
    
     /// <summary>
    /// Provides an interface for survey devices.
    /// </summary>
    [
      Guid("21A234D8-339E-4C49-AE19-DD2A8C1C8D4C"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      ComVisible(true)
    ]
    public interface ISurveyDevice2 : ISurveyDevice
    {
        /// <summary>
        /// Gets the driver ID
        /// </summary>
        Guid DriverID { get; }
    }
    
    

    /// <summary>
    /// Provides an interface for devices that can be configured.
    /// </summary>
    internal interface ISurveyDeviceConfiguration
    {
        void Load(string ConfigData);

        void Save(string ConfigData);
    }

    /// <summary>
    /// Provides an interface for survey device information.
    /// </summary>
    [
      Guid("3764DD87-1633-445F-89B5-601A6B66DD0C"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      ComVisible(true)
    ]
    public interface ISurveyDeviceInfo
    {
        /// <summary>
        /// Gets the name of the survey device.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the serial number of the survey device.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        string FirmwareVersion { get; }
    }
}
