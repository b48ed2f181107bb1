/*
 * Declares a COM-visible port with text and byte I/O: open and close it, read bytes, lines or text
 * up to a marker, and write text, lines or bytes; IVirtualPort2 adds a write timeout, single-byte
 * writes, output discard and bulk reads.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ALRINOR.Renvirio.Ports
{
    [Guid("F615D90E-5152-4d0a-9FB3-8F3842229C41")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVirtualPort : IVirtualPortEvents
    {
        string PortName { get; set; }
        string Logfile { get; set; }
        string NewLine { get; set; }
        Encoding Encoding { get; set; }
        int BytesToRead { get; }
        bool IsOpen { get; }
        int ReadTimeout { get; set; }

        void Open();
        void Close();
        void DiscardInBuffer();
        int ReadByte();
        string ReadLine();
        string ReadTo(string strTo);
        void WriteText(string strText);
        void WriteLine(string strText);
        void WriteBytes(Byte[] byBuffer, int nOffset, int nCount);
    }

    /// <summary>
    /// Unlike its base, IVirtualPort2 has no COM attributes.
    /// </summary>
    public interface IVirtualPort2 : IVirtualPort
    {
        int WriteTimeout { get; set; }
        void WriteByte(Byte by);
        void DiscardOutBuffer();
        int ReadBytes(Byte[] byBuffer, int nOffset, int nCount);
    }
}
