using System;

namespace ALRINOR.Renvirio.Devices
{
    /// <summary>
    /// Defines dial-up protocols.
    /// </summary>
    internal enum DialUpProtocol
    {
        Analog = 0,
        ISDN110 = 1,
        ISDN120 = 2
    }

    /// <summary>
    /// Provides an interface for mobile phones.
    /// </summary>
    internal interface IMobilePhone
    {
        Guid ID { get; }

        bool CanDelete { get; set; }

        bool IsReadOnly { get; set; }

        ALRINOR.Renvirio.Ports.ISerialPort CommunicationSettings { get; set; }

        ALRINOR.Renvirio.GNSS.Realtime.RealtimeDeviceType DeviceType { get; set; }

        string PIN { get; set; }

        string PUK { get; set; }
    }

    /// <summary>
    /// Provides an interface for radios.
    /// </summary>
    public interface IRadio
    {
        Guid ID { get; }

        bool CanDelete { get; set; }

        bool IsReadOnly { get; set; }

        int RadioChannel { get; set; }

        double Frequency { get; set; }

        void Scan();
    }

    /// <summary>
    /// Defines types of internet connections.
    /// </summary>
    public enum InternetConnectionType
    {
        DialUp = 0,
        AccessPointName = 1,
        Active = 2,

        // Names used by callers (aliases share the value they stand for).
        Wifi = 3
    }
}
