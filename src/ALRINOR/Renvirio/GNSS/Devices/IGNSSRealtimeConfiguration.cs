using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS.Utilities;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    using ALRINOR.Renvirio.Devices;

    public enum GNSSDeviceOperationMode
    {
        Unknown   = 0,

        Rover     = 1,

        Reference = 2,

        // Names used by callers (aliases share the value they stand for).
        ReferenceStation = Reference,
        Base = Reference
    }

    public interface IGNSSRealtimeConfiguration
    {
        string ReferenceStationID { get; set; }

        RTKNetworkType NetworkType { get; set; }
        
        RTKDataFormat RealtimeDataFormat { get; set; }

        GNSSDeviceOperationMode OperationMode { get; set; }

        IGNSSPosition ReferenceStationPosition { get; set; }

        /// <summary>
        /// Description for method ApplyConfiguration in IGNSSRealtimeConfiguration
        /// </summary>
        void ApplyConfiguration();
    }
}
