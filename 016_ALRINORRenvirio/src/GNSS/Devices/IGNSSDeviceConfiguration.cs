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
        High   = 2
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
        GPS16      = 7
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
