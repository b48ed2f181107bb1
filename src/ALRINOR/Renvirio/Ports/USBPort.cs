/*
 * A port over a wired serial link (ISerialDataTransfer, e.g. NovatelUSBAdapter on a tty): the
 * transfer object takes the writes and a SerialDataBuffer, filled by its own thread, serves the
 * reads and raises DataReceived, as BluetoothPort does over its adapter.
 */
using System;
using System.Text;

namespace ALRINOR.Renvirio.Ports
{
    internal class USBPort : IVirtualPort2, IVirtualPortEvents
    {
        /// <summary>USB channels of the receiver; GPS is the receiver's own channel (One).</summary>
        public enum Channel
        {
            One,
            Two,
            /// <summary>
            /// GPS and One share a value, so GPS equals One and a switch can't list both.
            /// </summary>
            GPS = One,
        }

        private readonly ISerialDataTransfer m_Driver;
        private ALRINOR.Renvirio.Utilities.SerialDataBuffer m_serialDataBuff;
        /// <summary>
        /// Starts at -1; Open copies it into each new buffer and the setter pushes it to the
        /// current one, so a timeout set before Open still applies.
        /// </summary>
        private int m_nReadTimeout = -1;

        public USBPort(ISerialDataTransfer driver)
        {
            m_Driver = driver;
            // Lines end with CR LF: WriteLine appends NewLine and ReadLine waits for it.
            NewLine = "\r\n";
            Encoding = Encoding.ASCII;
        }

        public event System.IO.Ports.SerialDataReceivedEventHandler DataReceived;

        /// <summary>The transfer object (its PortName is the device path).</summary>
        public ISerialDataTransfer Driver
        {
            get { return m_Driver; }
        }

        public string PortName
        {
            get { return m_Driver.PortName; }
            set { m_Driver.PortName = value; }
        }

        public string Logfile { get; set; }
        public string NewLine { get; set; }
        public Encoding Encoding { get; set; }
        public int WriteTimeout { get; set; }

        public int BytesToRead
        {
            // The buffer exists only from Open to Close, so this is zero outside that span.
            get { return m_serialDataBuff == null ? 0 : m_serialDataBuff.BytesToRead; }
        }

        public bool IsOpen
        {
            get { return m_Driver.IsOpen(); }
        }

        public int ReadTimeout
        {
            get { return m_nReadTimeout; }
            set
            {
                m_nReadTimeout = value;
                if (m_serialDataBuff != null)
                    m_serialDataBuff.Timeout = value;
            }
        }

        public void Open()
        {
            // A repeated Open on a driver that is still open keeps the running buffer and what it
            // holds.
            if (IsOpen)
                return;

            // Stop a buffer left over from a lost connection.
            if (m_serialDataBuff != null)
            {
                m_serialDataBuff.Stop();
                m_serialDataBuff.DataReceived -= InvokeDataReceived;
            }

            m_Driver.Init();
            m_Driver.Open();

            // Each Open makes a fresh buffer, so bytes from an earlier connection are not read;
            // timeout and handler are set before Start, so the buffer's thread runs with both from
            // its first read.
            m_serialDataBuff = new ALRINOR.Renvirio.Utilities.SerialDataBuffer(m_Driver);
            m_serialDataBuff.Timeout = m_nReadTimeout;
            m_serialDataBuff.DataReceived += InvokeDataReceived;
            m_serialDataBuff.Start();
        }

        public void Close()
        {
            if (m_serialDataBuff != null)
            {
                m_serialDataBuff.Stop();
                m_serialDataBuff.Clear();
                m_serialDataBuff.DataReceived -= InvokeDataReceived;
                m_serialDataBuff = null;
            }
            // The buffer is stopped and detached before the driver closes, and the field is
            // cleared so Open and BytesToRead see no buffer.
            m_Driver.Close();
        }

        public void DiscardInBuffer()
        {
            if (m_serialDataBuff != null)
                m_serialDataBuff.Clear();
        }

        public void DiscardOutBuffer()
        {
        }

        /// <summary>
        /// ReadByte, ReadBytes, ReadLine and ReadTo go straight to the buffer, so they need a port
        /// opened by Open.
        /// </summary>
        public int ReadByte()
        {
            byte[] by = new byte[1];
            // A Read that yields anything but one byte becomes a TimeoutException; otherwise the
            // byte is returned as 0 to 255.
            if (m_serialDataBuff.Read(by, 0, 1) != 1)
                throw new TimeoutException();
            return by[0];
        }

        public int ReadBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            return m_serialDataBuff.Read(byBuffer, nOffset, nCount);
        }

        public string ReadLine()
        {
            return m_serialDataBuff.ReadLine(NewLine);
        }

        /// <summary>
        /// Same buffer call as ReadLine, with strTo as the terminator in place of NewLine.
        /// </summary>
        public string ReadTo(string strTo)
        {
            return m_serialDataBuff.ReadLine(strTo);
        }

        public void WriteText(string strText)
        {
            byte[] by = Encoding.GetBytes(strText);
            m_Driver.Write(by, 0, by.Length);
        }

        public void WriteLine(string strText)
        {
            WriteText(strText + NewLine);
        }

        public void WriteBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            m_Driver.Write(byBuffer, nOffset, nCount);
        }

        public void WriteByte(byte by)
        {
            WriteBytes(new byte[] { by }, 0, 1);
        }

        /// <summary>
        /// Re-raises the buffer's event with this port as sender; the handler is copied first so it
        /// is checked and called as one value.
        /// </summary>
        private void InvokeDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            var handler = DataReceived;
            if (handler != null)
                handler(this, e);
        }
    }
}
