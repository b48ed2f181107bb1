/*
 * Declares COM-visible serial line settings: enums for parity, stop bits and handshake, and an
 * interface that holds the port name, baud rate, data bits and those three choices.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Ports
{
    [Guid("9F284EC4-0F8D-49F1-90F5-3DFCFA2622FE")]
    [ComVisible(true)]
    public enum SerialPortParity
    {
        /// <summary>
        /// Values follow declaration order from 0, so None is 0 and Space is 4; reordering changes
        /// the numbers that COM clients see.
        /// </summary>
        None,
        Odd,
        Even,
        Mark,
        Space
    }

    [Guid("EA87B9CA-F8B6-4F86-8F4D-ACB953C8D7BE")]
    [ComVisible(true)]
    public enum SerialPortStopBits
    {
        /// <summary>
        /// The numbers follow order, not bit counts: One is 1, Two is 2 and OnePointFive is 3.
        /// </summary>
        None,
        One,
        Two,
        OnePointFive
    }

    [Guid("A2A4A656-F149-43CB-BC40-E6C25694338B")]
    [ComVisible(true)]
    public enum SerialPortHandshake
    {
        None,
        XOnXOff,
        RequestToSend,
        RequestToSendXOnXOff
    }

    [Guid("926F13D2-4A8B-4b4d-AEF4-D6E3FD731415")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISerialPort
    {
        string PortName { get; set; }

        int BaudRate { get; set; }

        int DataBits { get; set; }

        SerialPortParity Parity { get; set; }

        SerialPortStopBits StopBits { get; set; }

        SerialPortHandshake Handshake { get; set; }
   }
}
