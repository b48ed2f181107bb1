/*
 * Lets a GNSS driver list supported antennas, check an antenna name, and report whether the
 * antenna on a virtual port is supported.
 */
namespace ALRINOR.Renvirio
{
    using RenvirioPorts = ALRINOR.Renvirio.Ports;
    using RenvirioGnss = ALRINOR.Renvirio.GNSS;
    internal interface IGNSSDeviceDriver
   {
       RenvirioGnss.IGNSSAntenna[] SupportedAntennas { get; }

       bool IsAntennaNameValid(string strName);

       bool IsConnectedAntennaSupported(RenvirioPorts.IVirtualPort vtPort, out string strAntennaName);
   }
}
