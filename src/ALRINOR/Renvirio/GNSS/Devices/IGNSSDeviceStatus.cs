namespace ALRINOR.Renvirio.GNSS.Devices
{
    internal interface IGNSSDeviceStatus
    {
        // Most significant 2 bits is a mask. 
        // 00 = all present bits are valid. 
        // 01 = any newly present bit is valid. 
        // 10 = no present bit changed. 
        // 11 = any cleared bit is valid
        byte BatteryState { get; }
    }
}
