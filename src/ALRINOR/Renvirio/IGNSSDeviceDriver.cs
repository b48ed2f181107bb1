namespace ALRINOR.Renvirio
{
    using Renvirio = ALRINOR.Renvirio.Ports;
    using RenvirioGnss = ALRINOR.Renvirio.GNSS;
    internal interface IGNSSDeviceDriver
   {
       RenvirioGnss.IGNSSAntenna[] SupportedAntennas { get; }

       bool IsAntennaNameValid(string strName);

       bool IsConnectedAntennaSupported(Renvirio.IVirtualPort vtPort, out string strAntennaName);
   }
}
