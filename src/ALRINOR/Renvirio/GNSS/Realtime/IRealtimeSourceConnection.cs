using System;

using ALRINOR.Renvirio.Devices;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    public enum RealtimeDeviceConnectionType
    {
        /// <summary>
        /// A device connection to a device is established via a ComPort on a Field Device.
        /// </summary>
        ComPort  = 0,
        
        /// <summary>
        /// A device connection to a device is established via Bluetooth on a Field Device.
        /// </summary>
        Bluetooth  = 1,
        
        /// <summary>
        /// For example e GSM/CDMA modem connected to the integrated GPRS modem of a Field Device.
        /// </summary>
        InternalGSM  = 2,
        
        /// <summary>
        /// For example with a GX System
        /// </summary>
        USBPort = 3,

        // Names used by callers (aliases share the value they stand for).
        Serial = ComPort,
        Cable = ComPort,
        CONNECTION_TYPE_MODEM = InternalGSM
    }

    public enum RealtimeSourceConnectionType
    {
        Internet = 0,

        DialUp = 1,
        
        Radio = 2,
        
        SBAS = 3,

        // Names used by callers (aliases share the value they stand for).
        INTERNET = Internet,
        Serial = 4
    }

    public interface IRealtimeDeviceConnection
    {
        RealtimeDeviceConnectionType Type { get; }
    }

    public interface IRealtimeSourceConnection
    {
        RealtimeSourceConnectionType Type { get; }
    }
}
