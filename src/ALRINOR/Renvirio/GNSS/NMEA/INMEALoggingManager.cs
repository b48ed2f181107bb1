using System;
using ALRINOR.Renvirio.Ports;


namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface INMEALoggingManager
    {
        /// <summary>
        /// Gets a list of all available ports
        /// </summary>
        INMEALoggingPort[] GetPorts();

        /// <summary>
        /// Activates a serial port
        /// </summary>
        /// <param name="PortName">Port Name used to identify the port. E.g. COM1 or Bluetooth COM3</param>
        void ActivatePort(String PortName);

        /// <summary>
        /// Dectivates a serial port
        /// </summary>
        /// <param name="PortName">Port Name used to identify the port. E.g. COM1 or Bluetooth COM3</param>
        void DeactivatePort(String PortName);
    }
}
