/*
 * Declares a real-time device that pairs a device-side connection with a source connection, is
 * connected and disconnected explicitly, and reports its state through IsConnected.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    using ALRINOR.Renvirio.Devices;

    /// <summary>
    /// Numbered 0 to 2 with no Unknown member, so a default-initialised value reads as GSM.
    /// </summary>
    public enum RealtimeDeviceType
    {
        GSM                 = 0,
        CDMA                = 1,
        InternalGSMModem    = 2
    }

    /// <summary>
    /// Description of IRealtimeDevice
    /// </summary>
    public interface IRealtimeDevice
    {
        String Name { get; }
        
        String Description { get; }
        
        IRealtimeDeviceConnection DeviceConnection { get; set; }

        IRealtimeSourceConnection SourceConnection { get; set; }
      
        void Connect();

        void Disconnect();

        /// <summary>
        /// Description for method IsConnected in IRealtimeDevice
        /// </summary>
        bool IsConnected();
    }
}
