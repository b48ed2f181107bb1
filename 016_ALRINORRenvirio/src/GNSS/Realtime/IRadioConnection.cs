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

        CGR10_15 = 2
    }
}
