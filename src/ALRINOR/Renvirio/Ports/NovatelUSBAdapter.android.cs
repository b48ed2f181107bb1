/*
 * Opens a serial device file through libc open, read, write and close, fixed at 115200 baud by a
 * native SetBaudrate call, and serves raw byte reads and writes for the ISerialDataTransfer
 * interface. A descriptor above 0 counts as open, and Close sets it to -1. When a log file is
 * named before Open, reads are appended under "[R:time]" headers, with a new header only after a
 * pause, and every write appears as its own "[W:time(n/n)]" entry. Write pushes the stored header
 * time back so that the next read after a write always starts a new header.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using System.Diagnostics;

namespace ALRINOR.Renvirio.Ports
{
    /// <summary>
    /// This class provides serial port access.
    /// </summary>
    internal class NovatelUSBAdapter : ISerialDataTransfer
    {
        #region Unix Methods

        /// <summary>
        /// Native libc calls; on failure open, read and write return -1, following POSIX.
        /// </summary>
        [DllImport("libc", CharSet = CharSet.Ansi, EntryPoint = "open")]
        private static extern int open(string path, int flags);

        [DllImport("libc", EntryPoint = "close")]
        private static extern int close(int id);

        [DllImport("libc", EntryPoint = "read")]
        private static extern int read(int fd, IntPtr buffer, int length);

        [DllImport("libc", EntryPoint = "write")]
        private static extern int write(int fd, IntPtr buffer, int count);

        /// <summary>
        /// Baud setting comes from the native SystemUtilities library; its return value is not
        /// examined by Open.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "SetBaudrate")]
        private static extern int SetBaudrate(int fd, int nBaudrate);

        #endregion Unix Methods
        #region private members

        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// The device identifier.
        /// </summary>
        private int m_fd;

        /// <summary>
        /// The time of the last received data header in the log file.
        /// </summary>
        private DateTime m_dt;

        /// <summary>
        /// Logfile name. The file receives the communication.
        /// </summary>
        private string m_strLogFile;

        /// <summary>
        /// The port name.
        /// </summary>
        private string m_strPortName;

        /// <summary>
        /// The communication log file.
        /// </summary>
        private FileStream m_CommunicationLogFile = null;

        #endregion
        #region constructors / deconstructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NovatelUSBAdapter"/> class.
        /// </summary>
        public NovatelUSBAdapter()
            : this(USBPort.Channel.One)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NovatelUSBAdapter"/> class.
        /// </summary>
        /// <param name="chn"></param>
        public NovatelUSBAdapter(USBPort.Channel chn)
        {
            // Only channel One maps to a device path; any other channel throws, so no adapter
            // exists for it.
            if (chn == USBPort.Channel.One)
                m_strPortName = "/dev/ttyO0";
            else
                throw new System.Exception("Invlaid USB channel!");
        }

        /// <summary>
        /// Any device path is accepted as given; it is used only at Open.
        /// </summary>
        public NovatelUSBAdapter(string strPortName)
        {
            m_strPortName = strPortName;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Logfile.
        /// </summary>
        internal string Logfile
        {
            get
            {
                return m_strLogFile;
            }
            set
            {
                m_strLogFile = value;
            }
        }

        /// <summary>
        /// The com port identifier.
        /// </summary>
        public string PortName
        {
            get
            {
                return m_strPortName;
            }

            set
            {
                m_strPortName = value;
            }
        }

        #endregion
        #region public methods

        /// <summary>
        /// Initialize resources.
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// Open Port.
        /// </summary>
        public void Open()
        {
            // Returns early when already open, so a live descriptor is not overwritten by a second
            // Open.
            if (this.IsOpen())
                return;

            // If open fails it returns -1, so IsOpen stays false and Read and Write return 0
            // without touching the device.
            m_fd = open(m_strPortName, 2); // O_RDWR: Open for reading and writing.
            SetBaudrate(m_fd, 115200);

            log.Debug("open");

            // Open the communication file if specified.
            try
            {
                // A failure to open the log file is logged and the port still opens without
                // logging; seeking to the end appends to an existing file.
                if (!string.IsNullOrEmpty(m_strLogFile))
                {
                    m_CommunicationLogFile = File.Open(m_strLogFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    m_CommunicationLogFile.Seek(0, SeekOrigin.End);
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception: Message: " + ex.Message + " StackTrace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Close port.
        /// </summary>
        public void Close()
        {
            // m_fd is set to -1 afterwards, so IsOpen, Read and Write treat the port as closed
            // until the next Open.
            int nRet = close(m_fd);
            m_fd = -1;

            log.Debug(string.Format("closed. {0}", nRet));

            if (m_CommunicationLogFile != null)
                m_CommunicationLogFile.Close();

            m_CommunicationLogFile = null;
        }

        /// <summary>
        /// Check if the port is open.
        /// </summary>
        /// <returns>true, if the port is open.</returns>
        public bool IsOpen()
        {
            // Descriptor 0 is treated as closed, as is -1.
            bool bOpen = m_fd > 0;
            log.Debug("Port is open: " + bOpen.ToString());
            return bOpen;
        }

        /// <summary>
        /// Read bytes from port.
        /// </summary>
        /// <param name="byBuffer">Buffer to read bytes.</param>
        /// <param name="nOffset">Buffer offset.</param>
        /// <param name="nCount">Is count.</param>
        /// <returns>Bytes read.</returns>
        public int Read(byte[] byBuffer, int nOffset, int nCount)
        {
            // Returns 0 instead of throwing when the port is closed.
            if (m_fd <= 0) return 0;
            int nRead = 0;
            try
            {
                unsafe
                {
                    // Pinning lets the native read write straight into the managed array starting
                    // at nOffset; an offset at or past the end throws here, and the catch logs it
                    // and returns 0.
                    fixed (byte* p = &byBuffer[nOffset])
                    {
                        nRead = read(m_fd, (IntPtr)p, nCount);
                    }
                }

                // Write the data into the log file.
                if (m_CommunicationLogFile != null && nRead > 0)
                {
                    // Write the current start time if there is a break.
                    DateTime dt = System.DateTime.Now;
                    // Ticks are 100 ns units, so dividing by 10,000,000 gives seconds; m_dt
                    // changes only when a header is written, so the gap counts from the last
                    // header; for example, reads at .000, .300 and .450 after a header at .000
                    // give one header then a new one at .450 (gap 0.45 > 0.4).
                    if (m_dt.Ticks==0 || (dt.Ticks - m_dt.Ticks) / 10000000.0 > 0.4)
                    {
                        m_dt= dt;

                        // The header takes a fresh Now, which can differ slightly from dt stored
                        // in m_dt.
                        string strBuffer = string.Format("[R:{0}]", System.DateTime.Now.ToString("hh:mm:ss.fff"));
                        byte[] byTemp = System.Text.Encoding.ASCII.GetBytes(strBuffer);
                        m_CommunicationLogFile.Write(byTemp, 0, byTemp.Length);
                    }

                    // Write the data.
                    m_CommunicationLogFile.Write(byBuffer, nOffset, nRead);
                }
                        
            }
            catch (System.Exception e)
            {
                log.Error(null, e);
            }
            // Returns read's own result, so -1 from a failed read reaches the caller unlogged.
            return nRead;
        }

        /// <summary>
        /// Write bytes to port.
        /// </summary>
        /// <param name="byBuffer">The byte buffer to write.</param>
        /// <param name="nOffset">Buffer offset.</param>
        /// <param name="nCount">Count.</param>
        public int Write(byte[] byBuffer, int nOffset, int nCount)
        {
            if (m_fd <= 0) return 0;

            // Moving the last header time back 5 seconds makes the next Read see a gap above 0.4 s
            // and write a new "[R:...]" header after this write's entry.
            if (m_CommunicationLogFile != null && m_dt.Ticks>0)
            {
                m_dt = m_dt.Subtract(new TimeSpan(0,0,5));
            }

            try
            {
                unsafe
                {
                    fixed (byte* p = &byBuffer[nOffset])
                    {
                        // The native result is not examined, and the method returns nCount even
                        // when fewer bytes, or none, were written.
                        write(m_fd, (IntPtr)p, nCount);
                    }
                }

                // Write the data into the log file.
                if (m_CommunicationLogFile != null)
                {
                    // Each write gets its own header, e.g. "[W:02:15:33.010(3/3)]", followed by
                    // the bytes.
                    string strBuffer = string.Format("[W:{0}({1}/{2})]", System.DateTime.Now.ToString("hh:mm:ss.fff"), nCount, nCount);
                    byte[] byTemp = System.Text.Encoding.ASCII.GetBytes(strBuffer);
                    m_CommunicationLogFile.Write(byTemp, 0, byTemp.Length);
                    m_CommunicationLogFile.Write(byBuffer, nOffset, nCount);
                }
            }
            catch (System.Exception e)
            {
                log.Error(null, e);
            }

            return nCount;
        }

        #endregion
    }
}
