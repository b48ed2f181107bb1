/*
 * Names numeric message identifiers for two GNSS receiver message sets, so a raw identifier can be
 * cast straight to a named value.
 */
namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Values are explicit and sparse, so casting an identifier that is not listed gives an unnamed
    /// value; Enum.IsDefined tells the two cases apart.
    /// </summary>
    internal enum NovatelMessageType
    {
        /// <summary>
        /// Zero is default(NovatelMessageType), so an unset field reads as Unknown.
        /// </summary>
        Unknown = 0,

        GPSEphemeris = 7,
        IonoUtc = 8,

        Version = 37,

        BestPosition = 42,
        Observation = 43,
        CutOffAngleGPS = 50,
        
        ReceiverStatus = 93,
        ReceiverStatusEvent = 94,

        PseudoRangeDOP = 174,

        GlonassAlmanac = 718,
        GlonassEphemeris = 723,

        CutOffAngleGlonass = 735,

        AntennaType = 1147,
        ChannelConfiguration = 1148,

        BestSatellites = 1194,

        GalileoINAVEphemeris = 1309,
        GalileoFNAVEphemeris = 1310,

        QZSSEphemeris = 1336,

        BDSEphemeris = 1696,

        TerraStarInfo = 1719,

        RangeCompact4 = 2050
    }
    /// <summary>
    /// Values are written in hexadecimal and are not in numeric order, for example DopValues 0x68
    /// lies below GPSTime 0x78.
    /// </summary>
    internal enum UBloxMessageType
    {
        Unknown = 0,

        GPSTime = 0x78,
        DopValues = 0x68,
        GeoPosition = 0x66,
        Observations = 0xd7,

        GPSEphemeris = 0x514,
        GlonassEphemeris = 0x51a,
        GalileoEphemeris = 0x516,
        QZSSEphemeris = 0x519,
        BDSEphemeris = 0x517,

        Version = 0xa04,
        CfgVal = 0x68b,
        CfgNav = 0x624,
        NavSat = 0x135,

        GNSSSystemCfgData = 0x63e
    }
}
