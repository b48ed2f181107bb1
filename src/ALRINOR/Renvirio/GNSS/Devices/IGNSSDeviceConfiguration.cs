using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    public enum SkyViewObstruction
    {
        /// <summary>
        /// CUT_OFF_MIN
        /// </summary>
        Low    = 0,
        
        /// <summary>
        /// CUT_OFF_MEDIUM
        /// </summary>
        Medium = 1,
        
        /// <summary>
        /// CUT_OFF_MAX
        /// </summary>
        High   = 2,

        // Names used by callers (aliases share the value they stand for).
        clear = Low,
        partial = Medium,
        Moderate = Medium,
        severe = High
    }

    public enum GNSSChannelConfig
    {
        Unknown    = 0,
        
        /// <summary>
        /// Max Config: GPS=14
        /// </summary>
        GPS14 = 1,
        
        /// <summary>
        /// Max Config: GPS=13 + SBAS=1
        /// </summary>
        GPS13_SBAS1 = 2,
        
        /// <summary>
        /// Max Config: GPS=10 + GLONASS=4
        /// </summary>
        GPS10_Glonass4 = 3,
        
        /// <summary>
        /// Max Config: GPS=8 + GLONASS=6
        /// </summary>
        GPS8_Glonass6 = 4,
        
        /// <summary>
        /// Max Config: GPS=10 + GLONASS=3 + SBAS=1
        /// </summary>
        GPS10_Glonass3_SBAS1 = 5,
        
        /// <summary>
        /// Max Config: GPS=16 + GLONASS=14 + SBAS=4
        /// </summary>
        GPS16_Glonass14_SBAS4 = 6,

        /// <summary>
        /// Max Config: GPS=16
        /// </summary>
        GPS16      = 7,

        // Names used by callers (aliases share the value they stand for).
        UNKNOWN = Unknown,
        GPS13 = GPS13_SBAS1,
        GPS10G4 = GPS10_Glonass4,
        GPS8G6 = GPS8_Glonass6,
        GPS10G3_CP = GPS10_Glonass3_SBAS1,
        GPS16_G14 = GPS16_Glonass14_SBAS4,
        PRIMARY_L12 = 8,
        PRIMARY_L1L25 = 9,
        PRIMARY_GPS_L12_GLO_L1L25 = 10
    }

    public interface IGNSSDeviceConfiguration
    {
        /// <summary>
        /// Description for property CutOffAngle in IGNSSDeviceConfiguration
        /// </summary>
        double CutOffAngle { get; set; }
        
        IRealtimeDevice RealtimeDevice { get; set; }

        /// <summary>
        /// Description for property ChannelConfiguration in IGNSSDeviceConfiguration
        /// </summary>
        GNSSChannelConfig ChannelConfiguration { get; set; }
        
        SkyViewObstruction SkyViewConfiguration { get; set; }

        bool SupportsSBAS();

        bool HasTiltSensor();

        bool IsTiltSensorOn();

        void EnableTiltSensor(bool enable);
    }
}
