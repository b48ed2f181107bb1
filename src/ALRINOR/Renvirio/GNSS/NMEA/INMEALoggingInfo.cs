using System;
using System.Runtime.InteropServices;


namespace ALRINOR.Renvirio.GNSS.NMEA
{
    [ComVisible(true)]
    [Guid("661805C5-1997-4314-BFB5-6C7AE4C3CA32")]
    public enum NMEAMessageType
    {
        Unknown = 0, // No Messages in list

        GGA = 1,                  /**< Global positioning fix data */

        GLL = 2,                  /**< Latitude longitude .. */

        GSA = 3,          /**< GPS DOP and active satellite data */

        GSV = 4,          /**< Satellites in view */

        RMC = 5,          /**< Recommended minimum specific GPS/TRANSIT data */

        VTG = 6,          /**< Course over ground and speed */

        RME = 7,          /**< Estimated error in X,Y,Z,2D,3D */

        GGQ = 8,          /**< GPS Quality Message */
        
        GST = 9,          /**< Global Position Fix Quality Message */

        LLQ = 10,          /**< GPS Quality in RD/NAP Message */

        LLK = 11,          /**< Latitude longitude .. */

        // Names used by callers (aliases share the value they stand for).
        NMEA_MSG_TYPE_GGA = GGA,
        NMEA_MSG_TYPE_GLL = GLL,
        NMEA_MSG_TYPE_GSA = GSA,
        NMEA_MSG_TYPE_GSV = GSV,
        NMEA_MSG_TYPE_RMC = RMC,
        NMEA_MSG_TYPE_VTG = VTG,
        NMEA_MSG_TYPE_RME = RME,
        NMEA_MSG_TYPE_GGQ = GGQ,
        NMEA_MSG_TYPE_GST = GST,
        NMEA_MSG_TYPE_LLQ = LLQ,
        NMEA_MSG_TYPE_LLK = LLK,
        ZDA = 12,
        GGK = 13,
        PZGSV = 14,
        Magufsion = 15,
        Common = 16,
        DeviceNull = 17,
        NMEA_MSG_TYPE_ALL = 0xFF
    };

    /// <summary>
    /// Description of INMEALoggingInfo
    /// </summary>
    [ComVisible(true)]
    [Guid("B00C6CDB-E7C4-4e87-91D9-5711B161FCA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INMEALoggingInfo
    {
        /// <summary>
        /// Logging Rate. The meaning depends on the MessageType
        /// </summary>
        double LoggingRate { get; }

        NMEAMessageType MessageType { get; }

        bool IsLogging();
    }
}
