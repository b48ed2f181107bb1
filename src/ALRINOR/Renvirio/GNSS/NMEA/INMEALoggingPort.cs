using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Description of INMEALoggingPort
    /// </summary>
    [ComVisible(true)]
    [Guid("48A38877-6593-4f39-B55E-9F3FC699E7FB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INMEALoggingPort
    {
        String PortName { get; }

        /// <summary>
        /// Description for the Serialport
        /// </summary>
        String DisplayName { get; set; }

        Boolean Active { get; set; }

        Boolean IsBluetoothPort { get; set; }

        /// <summary>
        /// Serial Port Settings
        /// </summary>
        ISerialPort Settings { get; set; }

        /// <summary>
        /// Opens the port
        /// </summary>
        void Open();

        /// <summary>
        /// Closes the port
        /// </summary>
        void Close();

        /// <summary>
        /// Sends as string message to the port
        /// </summary>
        void WriteLine(String strMessage);
    }
}
