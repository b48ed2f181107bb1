namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Extended survey device driver: the antennas a GNSS driver supports and the check whether a
    /// connected antenna belongs to it (the members of IGNSSDeviceDriver).
    /// </summary>
    internal interface ISurveyDeviceDriverEx : IGNSSDeviceDriver
    {
    }
}
