using System;

namespace ALRINOR.Renvirio.GNSS
{
    public enum MdbRecordType
    {
        Unknown            =     0,

        GenericRecord      =     1,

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
    }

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

        CACode          =  0x02
    };

    public enum P2DataFlag
    {
        NavCommandOff    = 0x01
    }

    public enum SVConfiguration
    {
        SatelliteBlock1 = 0,

        SatelliteBlock2 = 1
    };

    public enum SatelliteHealthType
    {
        Healthy = 0,

        UnHealthy = 1
    };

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
    }

    public enum IonosphereSource
    {
        Invalid,
        Updating,
        Valid
    };

    public enum SurveyRecordState
    {
        SurveyStart    = 0,

        SurveyStop     = 1,

        SurveyFilesplit = 2
    }
}
