/*
 * Defines numeric codes for typed records and their settings: record types, interval flag bits,
 * code and data flags, satellite configuration and health, output data rates, and ionosphere and
 * survey record states. Several enums add alias members that share a value with another member, so
 * the two names compare equal.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Record kinds use codes from 101 upward, while 0 and 1 are reserved for unknown and generic
    /// records.
    /// </summary>
    public enum MdbRecordType
    {
        Unknown            =     0,

        GenericRecord      =     1,

        /// <summary>
        /// The codes have gaps, for example 103, 105 to 107 and 111, so casting such a number
        /// yields a value with no name.
        /// </summary>
        Header             =   101,
        
        Job                =   102,
        
        System             =   104,
        
        AntennaType        =   108,
        
        MovingAntennaHeight =  109,
        
        DateTimePos        =   110,
        
        Initialization     =   112,
        
        Point              =   113,
        
        GPSEphemeris       =   115,
        
        SatelliteSettings  =   117,
        
        ObservationNew    =   119,
        
        Observation        =   120,
        
        GPSAlmanac         =   121,
        
        IonosphereUTC      =   122,
        
        Page25_5          =   123,
        
        Page25_4          =   124,
        
        TimeZone           =   125,
        
        CanceledPoint     =   127,
        
        ObsLogRate        =   128,
        
        Survey            =   130,
        
        Interval          =   131,
        
        GlonassAlmanac      =   140,
        
        GlonassEphemeris    =   141,
        
        GlonassClockInfo    =  142,

        GalileoEphemeris    =  144,

        BDSEphemeris        =  148,

        QZSSEphemeris       = 154,

        // Names used by callers (aliases share the value they stand for).
        NONE = Unknown,
        /// <summary>
        /// 0xFF, that is 255, lies above every other code here, so it never clashes with a record
        /// kind.
        /// </summary>
        ANY = 0xFF,
        /// <summary>
        /// From here on, each name equals a member above, so Enum.ToString on such a value may
        /// return either name.
        /// </summary>
        HEADER = Header,
        JOB = Job,
        SYSTEM = System,
        ANTENNA_TYPE = AntennaType,
        MOVING_ANTENNA_HEIGHT = MovingAntennaHeight,
        DATE_TIME_POS = DateTimePos,
        INITIALIZATION = Initialization,
        POINT = Point,
        GPS_EPHEMERIS = GPSEphemeris,
        SATELLITE_SETTINGS = SatelliteSettings,
        NEW_OBSERVATION = ObservationNew,
        OBSERVATION = Observation,
        GPS_ALMANAC = GPSAlmanac,
        IONOSPHERE_UTC = IonosphereUTC,
        PAGE25_5 = Page25_5,
        PAGE25_4 = Page25_4,
        TIME_ZONE = TimeZone,
        CANCELLED_POINT = CanceledPoint,
        OBS_LOG_RATE = ObsLogRate,
        SURVEY = Survey,
        INTERVAL = Interval,
        GLONASS_ALMANAC = GlonassAlmanac,
        GLONASS_EPH = GlonassEphemeris,
        GLONASS_CLOCK_INFO = GlonassClockInfo,
        GALILEO_EPH = GalileoEphemeris,
        BEIDOU_EPH = BDSEphemeris,
        QZSS_EPH = QZSSEphemeris
    }

    /// <summary>
    /// Each constant is a different bit, so they combine with OR: STATIC with INTERVAL_ENDS gives
    /// 0x03, and flags &amp; OBS_TIME_AVAILABLE tests a single bit.
    /// </summary>
    public struct IntervalFlag
    {
        public const byte STATIC          = 0x01;

        public const byte INTERVAL_ENDS    = 0x02;

        public const byte OBS_TIME_AVAILABLE = 0x04;

        public const byte GNSSINFO_AVAILABLE = 0x08;
    }

    public enum P2CodeType
    {
        PCode           =  0x01,

        CACode          =  0x02,

        // Names used by callers (aliases share the value they stand for).
        InhibitsL2PCode = 0x04
    };

    public enum P2DataFlag
    {
        NavCommandOff    = 0x01,

        // Names used by callers (aliases share the value they stand for).
        DataNotAvailable = 0x02
    }

    public enum SVConfiguration
    {
        SatelliteBlock1 = 0,

        SatelliteBlock2 = 1,

        // Names used by callers (aliases share the value they stand for).
        HighAccuracy = 2
    };

    public enum SatelliteHealthType
    {
        Healthy = 0,

        UnHealthy = 1
    };

    /// <summary>
    /// Among 0x00 to 0x09 a higher code means a faster rate, from None through EveryTenSeconds up
    /// to HundertPerSecond.
    /// </summary>
    public enum OutputDataRate
    {
        None           = 0x00,

        EveryTenSeconds = 0x01,

        EveryFiveSeconds = 0x02,

        EveryTwoSeconds = 0x03,

        OnePerSecond     = 0x04,

        FivePerSecond    = 0x05,

        TenPerSecond     = 0x06,

        TwentyPerSecond  = 0x07,

        FiftyPerSecond    = 0x08,

        HundertPerSecond  = 0x09,

        // Names used by callers (aliases share the value they stand for).
        OneHertz = OnePerSecond,
        Rate1Hz = OnePerSecond,
        OutputDataRate1Hz = OnePerSecond,
        Hz1_DR = OnePerSecond,
        OutputDataRate5Hz = FivePerSecond,
        OutputDataRate_v5Hz = FivePerSecond,
        OutputDataRate10Hz = TenPerSecond,
        OutputDataRate_v10Hz = TenPerSecond,
        OutputDataRate_v20Hz = TwentyPerSecond,
        OutputDataRate0dot2Hz = EveryFiveSeconds,
        OutputDataRate0dot1Hz = EveryTenSeconds,
        Hz5_IR = FivePerSecond,
        Hz10_IR = TenPerSecond,
        Hz20_IR = TwentyPerSecond,
        Hz50_IR = FiftyPerSecond,
        Hz100_IR = HundertPerSecond,
        /// <summary>
        /// These negative codes are named for rates slower than EveryTenSeconds, yet they sort
        /// below None, so numeric comparison does not follow rate for them.
        /// </summary>
        OutputDataRate0dot05Hz = -1,
        OutputDataRate0dot02Hz = -2,
        OutputDataRate0dot01Hz = -3,
        hertz5 = Hz5_IR,
        hertz10 = Hz10_IR,
        hertz20 = Hz20_IR,
        hertz50 = Hz50_IR,
        hertz100 = Hz100_IR,
        /// <summary>
        /// Codes 0x0A to 0x0C come after the HundertPerSecond code 0x09, so the member named for 2
        /// Hz compares greater than it.
        /// </summary>
        OutputDataRate2Hz = 0x0A,
        Hz2_DR = OutputDataRate2Hz,
        Hz5_DR = 0x0B,
        Hz10_DR = 0x0C
    }

    /// <summary>
    /// Implicit values are 0, 1 and 2, and Broadcast shares 2 with Valid.
    /// </summary>
    public enum IonosphereSource
    {
        Invalid,
        Updating,
        Valid,

        // Names used by callers (aliases share the value they stand for).
        Broadcast = Valid
    };

    public enum SurveyRecordState
    {
        SurveyStart    = 0,

        SurveyStop     = 1,

        SurveyFilesplit = 2
    }
}
