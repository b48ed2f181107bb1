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

        // Names used by callers (aliases share the value they stand for).
        None = SingleBase,
        Default = Auto,
        Automatic = Auto,
        iMAX = IMAX,
        Master = MAX,
        InterpolatedMaster = IMAX,
        VirtualReferenceStationNetwork = VRS,
        FlatNetworkCorrections = FKP,
        VRS_FKP = 7,
        RawData = 8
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
        None = 11,

        // Names used by callers (aliases share the value they stand for).
        Auto = Any,
        Automatic = Any,
        NONE = None,
        RTK_NONE = None,
        Invalid = None,
        CMRPLUS = CMRPlus,
        CMR_Plus = CMRPlus,
        CMR_L1_L2 = CMR,
        RTCM3 = RTCM_v3,
        RTCMV3 = RTCM_v3,
        RTCM_V3 = RTCM_v3,
        RTCM2 = RTCM_1_2_v2,
        RTCMV2 = RTCM_1_2_v2,
        RTCM_V2 = RTCM_1_2_v2,
        RTCMv2 = RTCM_1_2_v2,
        RTCM_V2_1 = 12,
        RTCM_V2_2 = 13,
        RTCM_V2_3 = RTCM_18_19_v2,
        RTCM2_3 = RTCM_18_19_v2,
        RTCM3_1 = 14,
        RTCM_VERSION_3_1 = RTCM3_1,
        RTCM_VERSION_3_1_MSM = 15,
        RTCM3_2 = 16,
        RTCM_VERSION_3_2 = RTCM3_2,
        RTCM_VERSION_3_2_MSM = 17,
        ALRINOR = Alrinor4G,
        ALRINOR_EXT = 18,
        Novatel = 19,
        NovatelCDGPS = 20,
        NovatelBinaryStreaming = 21
    }
}
