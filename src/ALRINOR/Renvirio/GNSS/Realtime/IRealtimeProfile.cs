using System;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    public enum RealtimeProfileType
    {
        Unknown = 0,
        SBAS,
        Radio,
        DialUp,
        Internet,

        // Names used by callers (aliases share the value they stand for).
        None = Unknown,
        Invalid = Unknown,
        Internal = SBAS,
        SatelliteBased = SBAS,
        TypeBeacon = SBAS,
        SingleBase = Radio,
        TypeRadio = Radio,
        Dialup = DialUp,
        Gsm = DialUp,
        TypeBluetooth = DialUp,
        Network = Internet,
        NTRIP = Internet,
        TypeNetwork = Internet,
        PPP = 5,
        RTPROFILE_TYPE_GENERIC = 6
    }

    public interface IRealtimeProfile
    {
        Guid ID { get; }
        
        Boolean AutoConnect { get; set; }
        
        /// <summary>
        /// Description for property Active in IRealtimeProfile
        /// </summary>
        Boolean Active { get; set; }
        
        /// <summary>
        /// Description for property Locked in IRealtimeProfile
        /// </summary>
        Boolean Locked { get; set; }

        string Name { get; set; }
        
        string FileName { get; set; }
        
        String Description { get; set; }
        
        RealtimeProfileType Type { get; }
        
        IRealtimeDevice Device { get; set; }

        void Load();
        
        void Save();

        void Activate();

        void Deactivate();
    }
}
