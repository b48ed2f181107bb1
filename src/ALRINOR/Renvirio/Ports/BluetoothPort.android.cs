/*
 * Exposes a Bluetooth link as a serial-port-like object by pairing a BluetoothDataAdapter, which
 * owns the connection and takes all writes, with a SerialDataBuffer wrapped around that adapter,
 * which serves every read. Open builds a fresh adapter from the stored address, channel and
 * connection type, opens it, optionally opens the log file for appending, and only then creates
 * and starts the buffer. Because the buffer is null until Open succeeds, ReadTimeout,
 * DiscardInBuffer and all Read methods throw NullReferenceException if they are called first.
 * Connection and data events from the adapter and the buffer are forwarded through the Invoke
 * methods, which keep subscriber exceptions from reaching the source. When a log file is open,
 * received bytes are collected in m_byReceived and written as "[R:time]" blocks, and each write is
 * logged as a "[W:time(n/n)]" block, with pending received bytes flushed first so the file keeps
 * wire order. Only the address, channel and connection type are serialized.
 */
namespace ALRINOR.Renvirio.Ports
{
    using Java.Util;
    using log4net;
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Text;
    using Util = ALRINOR.SystemUtilities.SysUtil;

    /// <summary>
    /// This class provides Bluetooth serial port access.
    /// </summary>
    [Serializable]
    public class BluetoothPort : IVirtualPort2, IBluetoothPort, IBluetoothPortEvents, IVirtualPortEvents, IDisposable, ISerializable
    {
        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reveived Buffer Size
        /// </summary>
        private const int c_nReceivedBufferSize = 2048;

        /// <summary>
        /// Logfile name. The file receives the communication.
        /// </summary>
        private string m_strLogFile;

        /// <summary>
        /// Buffer to write bytes.
        /// </summary>
        private byte[] m_byWriteBuffer;

        /// <summary>
        /// The last byte received by read byte to identify a new stream
        /// </summary>
        private long m_lLastByteReceived;

        /// <summary>
        /// Counter for current received data
        /// </summary>
        private int m_nReceivedBufferSize = 0;

        /// <summary>
        /// The received buffer
        /// </summary>
        private byte[] m_byReceived = new byte[c_nReceivedBufferSize];

        /// <summary>
        /// The Bluetooth address.
        /// </summary>
        private long m_lBluetoothAddress;

        /// <summary>
        /// The Bluetooth address in string format.
        /// </summary>
        private string m_strBluetoothAddress;

        /// <summary>
        /// The string which is used to identify a new line.
        /// </summary>
        private string m_strNewLine = "\r\n";

        /// <summary>
        /// The logfile time when the first byte were received.
        /// </summary>
        private DateTime m_dtFirstByteReceived;

        /// <summary>
        /// The port log file.
        /// </summary>
        private FileStream m_CommunicationLogFile = null;

        /// <summary>
        /// The RFCOMM channel
        /// </summary>
        /// <remarks> Channel must be between 1 and 30 </remarks>
        private string m_strBluetoothChannel = "-1";

        /// <summary>
        /// Read byte buffer for ReadByte().
        /// </summary>
        private byte[] m_byReadByteBuffer = new byte[8];

        /// <summary>
        /// The serial data buffer.
        /// </summary>
        private ALRINOR.Renvirio.Utilities.SerialDataBuffer m_serialDataBuff = null;

        /// <summary>
        /// The Bluetooth data adapter.
        /// </summary>
        private BluetoothDataAdapter m_btDataAdapter = null;

        /// <summary>
        /// The character encoding. Set it to UTF8, Ascii, Unicode, etc. to read/write those data types.
        /// </summary>
        private Encoding m_encoding = Encoding.ASCII;

        /// <summary>
        /// Connection Type of the Port
        /// </summary>
        private BluetoothConnectionType m_eConnectionType = BluetoothConnectionType.RfcommListening;

        #region constructors / deconstructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BluetoothPort"/> class.
        /// </summary>
        public BluetoothPort()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BluetoothPort"/> class.
        /// </summary>
        /// <param name="lAddress"></param>
        /// <param name="nChannel"></param>
        /// <param name="eConnectionType"></param>
        public BluetoothPort(long lAddress, string nChannel = "-1", BluetoothConnectionType eConnectionType = BluetoothConnectionType.RfcommListening) : this()
        {
            // Goes through the Address setter rather than the field so that m_strBluetoothAddress,
            // the string form handed to the adapter in Open and IsBonded, is computed too; a new
            // instance has no adapter, so the setter's open check cannot throw here.
            this.Address = lAddress;
            m_strBluetoothChannel = nChannel;
            m_eConnectionType = eConnectionType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BluetoothPort"/> class.
        /// </summary>
        /// <param name="strAddress"></param>
        /// <param name="nChannel"></param>
        /// <param name="eConnectionType"></param>
        public BluetoothPort(string strAddress, string nChannel = "-1", BluetoothConnectionType eConnectionType = BluetoothConnectionType.RfcommListening) : this()
        {
            m_strBluetoothChannel = nChannel;
            m_eConnectionType = eConnectionType;
            // The string is parsed to a long and the setter turns it back into a string, so
            // m_strBluetoothAddress always holds the form produced by Util, not the caller's text.
            this.Address = Util.ConvertBluetoothAddressToLong(strAddress);
        }

        /// <summary>
        /// Ctor Port Duplizieren
        /// </summary>
        protected BluetoothPort(SerializationInfo info, StreamingContext context)
        : this()
        {
            // Walks the entries instead of asking for each name, so an entry that is missing
            // leaves its default: channel "-1", RfcommListening, and address 0 with
            // m_strBluetoothAddress left null.
            SerializationInfoEnumerator enu = info.GetEnumerator();
            while (enu.MoveNext())
            {
                SerializationEntry e = enu.Current;
                if (e.Name == "Address")
                {
                    // The unboxing cast requires the value to have been stored as a long, which
                    // GetObjectData does.
                    Address = (long)e.Value;
                }
                else if (e.Name == "Channel")
                {
                    Channel = (string)e.Value;
                }
                else if (e.Name == "ConnectionType")
                {
                    // Assigns the field directly because ConnectionType has no setter.
                    m_eConnectionType = (BluetoothConnectionType)e.Value;
                }
            }
        }

        /// <summary>
        /// Class Deconstructor.
        /// </summary>
        ~BluetoothPort()
        {
            // Close stops the data buffer, closes the adapter and flushes the log, and every step
            // is guarded by a null check, so a port that was never opened passes through without
            // error.
            try
            {
                this.Close();
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Sets the serial data buffer.
        /// </summary>
        /// <param name="dataBuffer">The data buffer.</param>
        private void SetSerialDataBuffer(ALRINOR.Renvirio.Utilities.SerialDataBuffer dataBuffer)
        {
            // Deregister from SerialDataBuffer class.
            if (m_serialDataBuff != null)
            {
                // A newly built delegate removes the earlier subscription because delegate
                // equality compares the target and the method, not the instance.
                m_serialDataBuff.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(InvokeDataReceived);
            }

            m_serialDataBuff = dataBuffer;

            // Register at SerialDataBuffer class.
            if (m_serialDataBuff != null)
            {
                // From here on DataReceived raised by the buffer reaches this port's own
                // DataReceived subscribers through InvokeDataReceived.
                m_serialDataBuff.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(InvokeDataReceived);
            }
        }

        /// <summary>
        /// Sets the bluetooth adapter.
        /// </summary>
        /// <param name="btAdapter">The bt adapter.</param>
        private void SetBluetoothAdapter(BluetoothDataAdapter btAdapter)
        {
            // Deregister from BluetoothAdapter class.
            if (m_btDataAdapter != null)
            {
                // Unhooks and closes the old adapter before replacing it, so a discarded adapter, such
                // as the one made by IsBonded, no longer raises this port's events nor listens for
                // disconnect broadcasts.
                m_btDataAdapter.OnConnected -= new BluetoothPortEvents.OnConnectedEventHandler(InvokeOnConnected);
                m_btDataAdapter.OnDisconnected -= new BluetoothPortEvents.OnDisconnectedEventHandler(InvokeOnDisconnected);
                m_btDataAdapter.OnConnectionLost -= new BluetoothPortEvents.OnConnectionLostEventHandler(InvokeOnConnectionLost);
                m_btDataAdapter.Close();
            }

            m_btDataAdapter = btAdapter;

            // Register at BluetoothAdapter class.
            if (m_btDataAdapter != null)
            {
                // Connected, Disconnected and ConnectionLost from the adapter are passed on with
                // the same device name and address arguments.
                m_btDataAdapter.OnConnected += new BluetoothPortEvents.OnConnectedEventHandler(InvokeOnConnected);
                m_btDataAdapter.OnDisconnected += new BluetoothPortEvents.OnDisconnectedEventHandler(InvokeOnDisconnected);
                m_btDataAdapter.OnConnectionLost += new BluetoothPortEvents.OnConnectionLostEventHandler(InvokeOnConnectionLost);
            }
        }

        /// <summary>
        /// Invokes the event OnConnected.
        /// </summary>
        /// <param name="strName">The name of the bluetooth device.</param>
        /// <param name="strAddress">The address of the bluetooth device.</param>
        private void InvokeOnConnected(string strName, string strAddress)
        {
            try
            {
                // Any exception a subscriber throws is logged and goes no further, so the adapter
                // raising the event never sees it.
                if (OnConnected != null)
                    OnConnected(strName, strAddress);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Invokes the event OnDisconnected.
        /// </summary>
        /// <param name="strName">The name of the bluetooth device.</param>
        /// <param name="strAddress">The address of the bluetooth device.</param>
        private void InvokeOnDisconnected(string strName, string strAddress)
        {
            try
            {
                if (OnDisconnected != null)
                    OnDisconnected(strName, strAddress);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Invokes the event OnConnectionLost.
        /// </summary>
        /// <param name="strName">The name of the bluetooth device.</param>
        /// <param name="strAddress">The address of the bluetooth device.</param>
        private void InvokeOnConnectionLost(string strName, string strAddress)
        {
            try
            {
                if (OnConnectionLost != null)
                    OnConnectionLost(strName, strAddress);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Invokes the event OnDataReceived.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">SerialDataReceivedEventArgs</param>
        private void InvokeDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // Unlike the connection events, a subscriber's exception here is swallowed without
                // being logged.
                if (DataReceived != null)
                    DataReceived(sender, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Log transmitted data.
        /// </summary>
        /// <param name="byBuffer"></param>
        /// <param name="nOffset"></param>
        /// <param name="nCount"></param>
        private void LogTransmittedData(DateTime dt, byte[] byBuffer, int nOffset, int nCount)
        {
            // Produces, for example, "[W:09:41:07.250(5/5)]" followed by the 5 raw bytes; the
            // count appears twice, and "hh" is the 12-hour clock with no AM/PM marker.
            try
            {
                // Write the data into the log file.
                if (m_CommunicationLogFile != null && nCount > 0)
                {
                    // if Bytes were recived write it before the transmitted data
                    if (m_nReceivedBufferSize > 0)
                    {
                        // Received bytes still waiting in m_byReceived are written first, so the
                        // log shows them before this write, in the order they crossed the line.
                        this.LogReceivedData(m_dtFirstByteReceived, ref m_byReceived, 0, m_nReceivedBufferSize);
                        m_nReceivedBufferSize = 0;
                    }

                    // Write the transmitted start time and count.
                    string strBuffer = string.Format("[W:{0}({1}/{2})]", dt.ToString("hh:mm:ss.fff"), nCount, nCount);
                    byte[] byTemp = System.Text.Encoding.ASCII.GetBytes(strBuffer);
                    m_CommunicationLogFile.Write(byTemp, 0, byTemp.Length);

                    // Write the data.
                    m_CommunicationLogFile.Write(byBuffer, nOffset, nCount);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Log a byte.
        /// </summary>
        /// <param name="by"></param>
        private void LogReceivedByte(byte by)
        {
            try
            {
                if (m_CommunicationLogFile != null)
                {
                    // Batches received bytes into one "[R:...]" block per burst, where a gap of
                    // more than 10 units of Util.GetTickCount ends a burst; for example, bytes at
                    // ticks 100, 104 and 109 share one block, while a byte at tick 125 (gap 16)
                    // first flushes that block and then starts a new one.
                    long lTickCount = Util.GetTickCount();

                    // Write data if buffer is full or ld there is no data since x ms.
                    if (m_nReceivedBufferSize == c_nReceivedBufferSize || Math.Abs(lTickCount - m_lLastByteReceived) > 10)
                    {
                        // The flush also runs when all 2048 slots are filled, which keeps the
                        // store at 361 in range; on the very first byte m_lLastByteReceived is 0,
                        // so this branch runs with a count of 0, which LogReceivedData ignores.
                        this.LogReceivedData(m_dtFirstByteReceived, ref m_byReceived, 0, m_nReceivedBufferSize);
                        m_nReceivedBufferSize = 0;
                    }

                    if (m_nReceivedBufferSize == 0)
                    {
                        // The time stamp comes from the first byte of a block, not from when the
                        // block is flushed.
                        m_dtFirstByteReceived = System.DateTime.Now;
                    }

                    m_lLastByteReceived = lTickCount;

                    m_byReceived[m_nReceivedBufferSize] = by;
                    this.m_nReceivedBufferSize++;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Log received data.
        /// </summary>
        /// <param name="byBuffer"></param>
        /// <param name="nOffset"></param>
        /// <param name="nCount"></param>
        private void LogReceivedData(DateTime dt, ref byte[] byBuffer, int nOffset, int nCount)
        {
            // Writes a "[R:time]" header and then the bytes; the callers in this class pass
            // m_byReceived itself, so the reference check at 389 is false for them and they reset
            // the counter on their own.
            try
            {
                // Write the data into the log file.
                if (m_CommunicationLogFile != null && nCount > 0)
                {
                    // Write the received start time.
                    string strBuffer = string.Format("[R:{0}]", dt.ToString("hh:mm:ss.fff"));
                    byte[] byTemp = System.Text.Encoding.ASCII.GetBytes(strBuffer);
                    m_CommunicationLogFile.Write(byTemp, 0, byTemp.Length);

                    // if there some other Bytes been received in meantime, write them bevor
                    if (this.m_nReceivedBufferSize > 0 && byBuffer != this.m_byReceived)
                    {
                        // Only a buffer other than m_byReceived reaches here, and any bytes
                        // waiting in m_byReceived are then written after the header and before
                        // that buffer's data.
                        this.m_CommunicationLogFile.Write(m_byReceived, 0, m_nReceivedBufferSize);
                        this.m_nReceivedBufferSize = 0;
                    }

                    // Write the data.
                    this.m_CommunicationLogFile.Write(byBuffer, nOffset, nCount);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Is Port Bounded
        /// </summary>
        /// <returns>true if the selected device is bonded</returns>
        public bool IsBonded()
        {
            // Builds an adapter without opening it, just to ask the bonding state; IsOpen then
            // depends on this adapter, and Open replaces it with a new one built from the same
            // settings.
            if (this.m_btDataAdapter == null)
            {
                this.SetBluetoothAdapter(new BluetoothDataAdapter(m_strBluetoothAddress, this.Channel, m_eConnectionType));
            }

            return this.m_btDataAdapter != null && this.m_btDataAdapter.IsBonded();
        }

        #region public properties

        /// <summary>
        /// Name of the port.
        /// </summary>
        public string PortName
        {
            get
            {
                // The name is fixed and cannot be set; the device is chosen only through Address
                // and Channel.
                return "BluetoothPort";
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Gets or sets the logfile. 
        /// </summary>
        /// <value>The logfile.</value>
        public string Logfile
        {
            get
            {
                // Read only by Open, so a change takes effect at the next Open.
                return m_strLogFile;
            }
            set
            {
                m_strLogFile = value;
            }
        }

        /// <summary>
        /// String to identify a new line.
        /// </summary>
        public string NewLine
        {
            get
            {
                // Used by ReadLine and WriteLine; the default is "\r\n".
                return m_strNewLine;
            }

            set
            {
                m_strNewLine = value;
            }
        }

        /// <summary>
        /// Gets or sets the encoding.
        /// </summary>
        /// <value>The encoding.</value>
        public Encoding Encoding
        {
            get
            {
                // WriteText encodes with the encoding set here.
                return m_encoding;
            }
            set
            {
                m_encoding = value;
            }
        }

        /// <summary>
        /// Bytes available to read.
        /// </summary>
        public int BytesToRead
        {
            get
            {
                // Always 0, whatever the buffer holds; data has to be fetched with the Read
                // methods or noticed through DataReceived.
                return 0;
            }
        }

        #endregion
        #region public methods

        /// <summary>
        /// Open port.
        /// </summary>
        public void Open()
        {
            // Returns early when already open, so calling Open again does not replace a live
            // adapter or its buffer.
            if (this.IsOpen)
                return;

            // Stop a buffer and close a log left over from an earlier connection.
            if (m_serialDataBuff != null)
                m_serialDataBuff.Stop();
            if (m_CommunicationLogFile != null)
            {
                m_CommunicationLogFile.Close();
                m_CommunicationLogFile = null;
            }

            // A new adapter is built on every Open from the current address string, channel and
            // connection type.
            this.SetBluetoothAdapter(new BluetoothDataAdapter(m_strBluetoothAddress, this.Channel, m_eConnectionType));

            log.Debug("Opening BluetoothPort: " + m_strBluetoothAddress);
            // If the adapter fails to open, the exception propagates before the log file or the
            // buffer are created, so the port stays without a buffer.
            this.m_btDataAdapter.Open();

            // Open the communication file if specified.
            try
            {
                // Any failure to open the log file is ignored and the port works without logging.
                if (!string.IsNullOrEmpty(m_strLogFile))
                {
                    m_CommunicationLogFile = File.Open(m_strLogFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    // Seeking to the end makes new traffic append to an existing file instead of
                    // overwriting it.
                    m_CommunicationLogFile.Seek(0, SeekOrigin.End);
                }
            }
            catch
            {
            }

            // The buffer wraps the adapter that was just opened and is started only once that
            // adapter is open.
            this.SetSerialDataBuffer(new ALRINOR.Renvirio.Utilities.SerialDataBuffer(m_btDataAdapter));
            m_serialDataBuff.Start();
        }

        /// <summary>
        /// Close port.
        /// </summary>
        public void Close()
        {
            // Stop an close all active threads.
            if (m_serialDataBuff != null)
            {
                // The buffer is stopped and emptied before the adapter it reads from is closed.
                m_serialDataBuff.Stop();
                m_serialDataBuff.Clear();

                m_serialDataBuff.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(InvokeDataReceived);
                m_serialDataBuff = null;
            }

            // Close the bluetooth port.
            if (m_btDataAdapter != null)
            {
                // The adapter is closed first and then unhooked from its events, and both
                // references are dropped, so the next Open starts from nothing.
                m_btDataAdapter.Close();

                m_btDataAdapter.OnConnected -= new BluetoothPortEvents.OnConnectedEventHandler(InvokeOnConnected);
                m_btDataAdapter.OnDisconnected -= new BluetoothPortEvents.OnDisconnectedEventHandler(InvokeOnDisconnected);
                m_btDataAdapter.OnConnectionLost -= new BluetoothPortEvents.OnConnectionLostEventHandler(InvokeOnConnectionLost);
                m_btDataAdapter = null;
            }

            // Close the communication log.
            if (m_CommunicationLogFile != null)
            {
                // Flushes before closing so bytes still buffered in the FileStream reach the file.
                m_CommunicationLogFile.Flush();
                m_CommunicationLogFile.Close();
                m_CommunicationLogFile = null;
            }
        }

        /// <summary>
        /// Check if the bluetooth port is open.
        /// </summary>
        /// <returns>True, if the port is open.</returns>
        public bool IsOpen
        {
            get
            {
                // Without an adapter (never opened, or closed) the port reports closed; otherwise
                // the adapter decides.
                if (m_btDataAdapter == null)
                    return false;
                return m_btDataAdapter.IsOpen();
            }
        }

        /// <summary>
        /// Clear receive buffer.
        /// </summary>
        public void DiscardInBuffer()
        {
            // Throws NullReferenceException before Open or after Close, because the buffer is null
            // then.
            m_serialDataBuff.Clear();
        }

        /// <summary>
        /// Receive timeout in milliseconds.
        /// </summary>
        /// <value>Receive timeout in milliseconds.</value>
        public int ReadTimeout
        {
            get
            {
                // The timeout belongs to the buffer, so it can be read or set only while the port
                // is open, and it is lost when Close drops the buffer.
                return m_serialDataBuff.Timeout;
            }
            set
            {
                m_serialDataBuff.Timeout = value;
            }
        }

        /// <summary>
        /// Reads a byte from the port.
        /// </summary>
        /// <returns>The byte read from the port.</returns>
        public int ReadByte()
        {
            // Any result other than exactly one byte, for example 0 when the buffer's Timeout runs
            // out, is reported as a TimeoutException.
            if (m_serialDataBuff.Read(m_byReadByteBuffer, 0, 1) != 1)
            {
                throw new TimeoutException();
            }

            byte by = m_byReadByteBuffer[0];

            if (m_CommunicationLogFile != null)
            {
                // The byte goes into the batched received log instead of being written right away.
                LogReceivedByte(by);
            }

            return by;
        }

        /// <summary>
        /// Reads a line from the port using the NewLine string.
        /// </summary>
        /// <returns>A string containing the line read.</returns>
        public string ReadLine()
        {
            // ReadLine and ReadTo both go to the buffer's ReadLine and differ only in the
            // terminator passed.
            string strLine = m_serialDataBuff.ReadLine(m_strNewLine);
            if (m_CommunicationLogFile != null && strLine != null)
            {
                byte[] byLine = m_encoding.GetBytes(strLine + m_strNewLine);
                LogReceivedBytes(byLine, 0, byLine.Length);
            }
            return strLine;
        }

        /// <summary>
        /// Reads a string until the given string "to" is found.
        /// </summary>
        /// <param name="strTo">The 'To' string.</param>
        public string ReadTo(string strTo)
        {
            string strLine = m_serialDataBuff.ReadLine(strTo);
            if (m_CommunicationLogFile != null && strLine != null)
            {
                byte[] byLine = m_encoding.GetBytes(strLine + strTo);
                LogReceivedBytes(byLine, 0, byLine.Length);
            }
            return strLine;
        }

        /// <summary>
        /// Writes a string.
        /// </summary>
        /// <param name="strText">Text to write.</param>
        public void WriteText(string strText)
        {
            // Encodes with the Encoding property, which is ASCII by default.
            byte[] byTemp = m_encoding.GetBytes(strText);
            // The data is logged only after the adapter write returns, so a write that throws
            // leaves no "[W:...]" entry.
            m_btDataAdapter.Write(byTemp, 0, byTemp.Length);

            if (m_CommunicationLogFile != null)
            {
                this.LogTransmittedData(System.DateTime.Now, byTemp, 0, byTemp.Length);
            }
        }

        /// <summary>
        /// Writes a string and the NewLine string.
        /// </summary>
        /// <param name="strText">Text to write.</param>
        public void WriteLine(string strText)
        {
            // Appends NewLine, which is "\r\n" by default, to the text.
            WriteText(strText + m_strNewLine);
        }

        /// <summary>
        /// Writes bytes.
        /// </summary>
        /// <param name="byBuffer">Bytes to write.</param>
        /// <param name="nOffset">Buffer offset.</param>
        /// <param name="nCount">Buffer count.</param>
        public void WriteBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            // The write goes straight to the adapter, bypassing the buffer, and the same order of
            // write first, log second applies.
            m_btDataAdapter.Write(byBuffer, nOffset, nCount);

            if (m_CommunicationLogFile != null)
            {
                this.LogTransmittedData(System.DateTime.Now, byBuffer, nOffset, nCount);
            }
        }

        /// <summary>
        /// Ensures that the bluetooth device is discoverable.
        /// </summary>
        public static void EnsureDeviceBluetoothDiscoverable()
        {
            // Ensure that the bluetooth device is discoverable.
            BluetoothDataAdapter.EnsureDeviceBluetoothDiscoverable();
        }

        /// <summary>
        /// Not supported WriteTimeout.
        /// </summary>
        public int WriteTimeout
        {
            get
            {
                // Always returns -1 and the setter ignores its value, so no write timeout is
                // applied here.
                return -1;
            }
            set
            {

            }
        }

        /// <summary>
        /// Writes one byte.
        /// </summary>
        /// <param name="by">Byte to write</param>
        public void WriteByte(byte by)
        {
            if (m_byWriteBuffer == null)
                m_byWriteBuffer = new byte[8];

            m_byWriteBuffer[0] = by;
            // Sent through WriteBytes so that a single byte is logged like any other write.
            WriteBytes(new byte[] { by }, 0, 1);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public void DiscardOutBuffer()
        {

        }


        /// <summary>
        /// Reads receive buffer.
        /// </summary>
        /// <param name="byBuffer">Byte buffer.</param>
        /// <param name="nOffset">Offset.</param>
        /// <param name="nCount">Count</param>
        /// <returns>Bytes read.</returns>
        public int ReadBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            // Returns the count reported by the buffer, which can be less than nCount, so callers
            // must check it.
            int nRead = m_serialDataBuff.Read(byBuffer, nOffset, nCount);
            if (m_CommunicationLogFile != null)
            {
                LogReceivedBytes(byBuffer, nOffset, nRead);
            }
            return nRead;
        }

        /// <summary>
        /// Logs received bytes one by one.
        /// </summary>
        private void LogReceivedBytes(byte[] byBuffer, int nOffset, int nCount)
        {
            for (int i = 0; i < nCount; i++)
            {
                LogReceivedByte(byBuffer[nOffset + i]);
            }
        }

        #endregion
        #region public members

        /// <summary>
        /// Event when port receives data.
        /// </summary>
        public event System.IO.Ports.SerialDataReceivedEventHandler DataReceived;

        /// <summary>
        /// Bluetooth device name
        /// </summary>
        public string Name
        {
            get
            {
                // Null-conditional access yields null when no adapter exists or it holds no
                // device.
                return m_btDataAdapter?.Device?.Name;
            }
        }

        /// <summary>
        /// Bluetooth device address.
        /// </summary>
        public long Address
        {
            get
            {
                return m_lBluetoothAddress;
            }
            set
            {
                // Refuses to change the address while open, because the open adapter was built
                // from the old address string.
                if (this.IsOpen)
                {
                    throw new Exception("Address not set, because port is open.");
                }

                m_lBluetoothAddress = value;
                // Keeps the string form in step with the numeric one; Open and IsBonded use only
                // the string.
                m_strBluetoothAddress = Util.ConvertBluetoothAddressToString(m_lBluetoothAddress);
            }
        }

        /// <inheritdoc />
        public string Channel
        {
            // Unlike Address this setter has no open check, and a new channel takes effect only at
            // the next Open or IsBonded.
            get { return m_strBluetoothChannel; }
            set { m_strBluetoothChannel = value; }
        }

        /// <summary>
        /// Bluetooth device handle.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                // Dereferences the adapter and its device directly, so it throws
                // NullReferenceException while no adapter exists.
                return m_btDataAdapter.Device.Handle;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Connection Type for the Bluetooth Connection.
        /// </summary>
        public BluetoothConnectionType ConnectionType
        {
            get
            {
                // Read-only after construction; only the constructors set it.
                return m_eConnectionType;
            }
        }

        /// <summary>
        /// Convert Address to String representation
        /// </summary>
        /// <returns></returns>
        public string ConvertAddressToString()
        {
            // Converts the numeric Address through Util again instead of returning the cached
            // string.
            return (Util.ConvertBluetoothAddressToString(this.Address));
        }

        /// <summary>
        /// Occurs on bluetooth connected event.
        /// </summary>
        public event BluetoothPortEvents.OnConnectedEventHandler OnConnected;

        /// <summary>
        /// Occurs on bluetooth disconnected event.
        /// </summary>
        public event BluetoothPortEvents.OnDisconnectedEventHandler OnDisconnected;

        /// <summary>
        /// Occurs on connection lost event
        /// </summary>
        public event BluetoothPortEvents.OnConnectionLostEventHandler OnConnectionLost;

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Stops and clears the buffer, closes the log file and the adapter, and the catch
        /// swallows every exception, so Dispose never throws.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Clear and clean up the data buffer.
                if (m_serialDataBuff != null)
                {
                    m_serialDataBuff.Stop();
                    m_serialDataBuff.Clear();
                }

                if (m_CommunicationLogFile != null)
                {
                    m_CommunicationLogFile.Close();
                    m_CommunicationLogFile = null;
                }

                // Close and clean up the serial data transfer object / data adapter.
                if (m_btDataAdapter != null)
                {
                    m_btDataAdapter.Close();
                }

                m_serialDataBuff = null;

                m_btDataAdapter.OnConnected -= new BluetoothPortEvents.OnConnectedEventHandler(InvokeOnConnected);
                m_btDataAdapter.OnDisconnected -= new BluetoothPortEvents.OnDisconnectedEventHandler(InvokeOnDisconnected);
                m_btDataAdapter.OnConnectionLost -= new BluetoothPortEvents.OnConnectionLostEventHandler(InvokeOnConnectionLost);
                m_btDataAdapter = null;
            }
            catch
            {
            }
        }
        #endregion
        #region ISerializable Members

        /// <summary>
        /// Duplicate port.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only configuration is stored, under the same three names the serialization
            // constructor looks for; the log file name, the encoding and the connection state are
            // not stored.
            info.AddValue("Address", this.m_lBluetoothAddress);
            info.AddValue("Channel", m_strBluetoothChannel);
            info.AddValue("ConnectionType", m_eConnectionType);
        }

        #endregion

    }
}
