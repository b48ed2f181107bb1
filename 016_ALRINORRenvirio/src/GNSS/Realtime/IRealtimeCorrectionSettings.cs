using System;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    public enum RTKNetworkType
    {
        /// <summary>
        /// Default value: currently connected to the "base station" independently of the transmitted position.
        /// </summary>
        SingleBase = 0,

        /// <summary>
        /// Determines the base nearest the starting position and searches for a local nearest base (up to 5) from this point
        /// </summary>
        Nearest = 1,

        /// <summary>
        /// Description for MAX
        /// </summary>
        MAX = 2,

        /// <summary>
        /// Initial MAX
        /// </summary>
        IMAX = 3,

        /// <summary>
        /// Virtual Reference Station
        /// </summary>
        VRS = 4,
        
        /// <summary>
        /// Description for FKP
        /// </summary>
        FKP = 5,

        /// <summary>
        /// Automatic selection with global RTK server
        /// </summary>
        Auto = 6,
    }

    /// <summary>
    /// Description of IRealtimeCorrectionSettings
    /// </summary>
    public interface IRealtimeCorrectionSettings
    {
        RTKNetworkType NetworkType { get; set; }
        
        Boolean SendUserID { get; set; }
        
        String UserID { get; set; }
        
        String Password { get; set; }
        
        RTKDataFormat DataFormat { get; set; }
        
        Boolean EnableAutoDial { get; set; }
        
        string ReferenceAntennaName { get; set; }
    }

    /// <summary>
    /// Currently used RTCM Format.
    /// </summary>
    public enum RTKDataFormat
    {
        Any = 0,
        SBAS = 1,
        CMRPlus = 2,
        Alrinor4G = 3,
        AlrinorCMR = 4,
        CMR = 5,
        RTCM_v3 = 6,
        RTCM_1_2_v2 = 7,
        RTCM_9_2_v2 = 8,
        RTCM_18_19_v2 = 9,
        RTCM_20_21_v2 = 10,
        None = 11
    }
}
