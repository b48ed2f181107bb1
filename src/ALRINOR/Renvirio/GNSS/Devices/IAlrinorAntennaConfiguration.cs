using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    [ComVisible(true)]
    [Guid("AC448BD4-D517-4FD9-A46F-876E01F7BB6C")]
    public enum AlrinorAntennaConfigType
    {
        Unknown         = 0,
        
        /// <summary>
        /// ALRINOR_ANTENNA_GPS_ONLY
        /// </summary>
        GPSOnly  =     100,
        
        /// <summary>
        /// ALRINOR_ANTENNA_GPS_GLONASS
        /// </summary>
        GPSAndGlonass = 101,

        // Names used by callers (aliases share the value they stand for).
        AlrinorAntennaConfigTypeUnknown = Unknown,
        UNSPECIFIED = Unknown,
        AT501 = 1,
        AS10 = 2,
        AS10H = 3,
        GS05 = 4,
        GS06 = 5,
        GS14 = 6,
        GS10_GS14 = 7
    }

    [ComVisible(true)]
    [Guid("3B2CC6FF-F8AC-43D2-9400-2800A6A423C2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAlrinorAntennaConfiguration
    {
        bool CanConfigureAntennaType { get; }

        /// <summary>
        /// Description for property AlrinorAntennaConfiguration in IAlrinorAntennaConfiguration
        /// </summary>
        AlrinorAntennaConfigType AlrinorAntennaConfiguration { get; }
        
        /// <summary>
        /// Description for method ConfigureAlrinorAntenna in IAlrinorAntennaConfiguration
        /// </summary>
        void ConfigureAlrinorAntenna(AlrinorAntennaConfigType eType, UInt32 ulKey1, UInt32 ulKey2);
    }
}
