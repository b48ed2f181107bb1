namespace ALRINOR.Renvirio.GNSS.Realtime
{
    public interface IRadioConnection
    {
        IRealtimeCorrectionSettings RealtimeCorrectionSettings { get; set; }

        string BaseStationID { get; set; }
    }

    internal enum RadioDeviceType
    {
        Radio    = 0,

        Beacon   = 1,

        CGR10_15 = 2,

        // Names used by callers (aliases share the value they stand for).
        RadioBeacon = Beacon,
        AlrinorCGR_15_Radio = CGR10_15
    }
}
