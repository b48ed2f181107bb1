/*
 * Shared base for GNSS receiver drivers: it handles the connection, message framing, correction
 * forwarding and point averaging, and leaves device setup, reset and message decoding to
 * subclasses. After Connect opens the port and the subclass sets up the device,
 * OnSerialDataReceived runs on port data events. It matches incoming bytes against the start
 * markers in m_lstMessages and hands finished lines to OnTextMessage and finished binary frames to
 * OnBinaryMessage. SendMessage with a timeout unhooks that handler and reads the reply itself
 * through ReceiveMessage, because both read the port into the same m_arrBuffer.
 * OnCorrectionDataReceived cuts correction bytes into RTCM 3, RTCM 2 or CMR messages for
 * SendRTKMessage, or writes them unparsed to a separate correction port when one is set.
 * StartPointOccupation, ManageStaticIntervalTime and StopPointOccupation together turn the epochs
 * in m_lstCoordinates into one averaged observation.
 */
using ALRINOR.Renvirio.Ports;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Globalization;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.SystemUtilities;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using System.Reflection;
using System.Linq;
using static ALRINOR.Renvirio.Devices.Utilities;
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    /// <summary>
    /// Subclasses must implement OnConnectDevice, OnDisconnectDevice and OnResetDevice, and they
    /// override OnTextMessage, OnBinaryMessage and SendRTKMessage to use the data. State such as
    /// m_CurrentPosition, the satellite counts and m_lstCoordinates is protected so subclasses can
    /// fill it; this class only reads or clears it.
    /// </summary>
    abstract class GNSSDevice : IGNSSDevice2, ISurveyDeviceEvents, IGNSSPositioningSystem, IGNSSPositioningSystemEvents, IGNSSSatelliteInfoSystem, IGNSSSatelliteInfoSystemEvents, ICoordinateSystemSupport, IGNSSDeviceEvents, ISurveyDeviceEvents2
    {
        #region Constants

        /// <summary>
        /// Convert degree to radian
        /// </summary>
        protected const double c_dDegToRadFactor = Math.PI / 180.0;

        #endregion

        #region Delegates

        /// <summary>
        /// Handler for OnSatellitesInfoChanged event
        /// </summary>
        public event GNSSSatelliteInfoSystemEvents.OnSatellitesInfoChangedEventHandler OnSatellitesInfoChanged = null;
        /// <summary>
        /// Handler for OnTrackedSatellitesChanged event
        /// </summary>
        public event GNSSSatelliteInfoSystemEvents.OnTrackedSatellitesChangedEventHandler OnTrackedSatellitesChanged = null;
        /// <summary>
        /// Handler for OnVisibleSatellitesChanged event
        /// </summary>
        public event GNSSSatelliteInfoSystemEvents.OnVisibleSatellitesChangedEventHandler OnVisibleSatellitesChanged = null;
        /// <summary>
        /// Handler for OnRoverAntennaChanged event
        /// </summary>
        public event GNSSDeviceEvents.OnRoverAntennaChangedEventHandler OnRoverAntennaChanged = null;
        /// <summary>
        /// Handler for OnReferenceAntennaChanged event
        /// </summary>
        public event GNSSDeviceEvents.OnReferenceAntennaChangedEventHandler OnReferenceAntennaChanged = null;
        /// <summary>
        /// Handler for OnConnect event
        /// </summary>
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnConnectEventHandler OnConnect = null;
        /// <summary>
        /// Handler for OnConnected event
        /// </summary>
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnConnectedEventHandler OnConnected = null;
        /// <summary>
        /// Handler for OnDisconnect event
        /// </summary>
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnDisconnectEventHandler OnDisconnect = null;
        /// <summary>
        /// Handler for OnDisconnected event
        /// </summary>
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnDisconnectedEventHandler OnDisconnected = null;
        /// <summary>
        /// Handler for OnConnectionLost event
        /// </summary>
        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnConnectionLostEventHandler OnConnectionLost = null;
        /// <summary>
        /// Handler for OnNewPosition event
        /// </summary>
        public event GNSSPositioningSystemEvents.OnNewPositionEventHandler OnNewPosition = null;
        /// <summary>
        /// Handler for OnPositionLost event
        /// </summary>
        public event GNSSPositioningSystemEvents.OnPositionLostEventHandler OnPositionLost = null;
        /// <summary>
        /// Handler for OnDOPValuesChanged event
        /// </summary>
        public event GNSSPositioningSystemEvents.OnDOPValuesChangedEventHandler OnDOPValuesChanged = null;
        /// <summary>
        /// Handler for OnPositionTypeChanged event
        /// </summary>
        public event GNSSPositioningSystemEvents.OnPositionTypeChangedEventHandler OnPositionTypeChanged = null;
        /// <summary>
        /// Handler for OnAntennaHeightChanged event
        /// </summary>
        public event GNSSPositioningSystemEvents.OnAntennaHeightChangedEventHandler OnAntennaHeightChanged = null;
        /// <summary>
        /// Handler for OnPositionAccuracyChanged event
        /// </summary>
        public event GNSSPositioningSystemEvents.OnPositionAccuracyChangedEventHandler OnPositionAccuracyChanged = null;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// One static logger, named after GNSSDevice, serves every derived device; most read, parse
        /// and event errors are logged here rather than thrown.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Describes one kind of message the receiver can send, so that both readers can recognise
        /// where it begins and decide when it is complete.
        /// </summary>
        protected class Message
        {
            /// <summary>
            /// Set only by ReceiveMessage, to a copy of the bytes from the start marker through the
            /// last byte of the reply. ReceiveMessage returns the definition object itself, so the
            /// value stays on that list entry until its next match.
            /// </summary>
            public byte[] Data { get; set; }
            /// <summary>
            /// The bytes a message must begin with. Both readers compare the collected bytes with
            /// it as a prefix, and they choose a definition only once every byte of the marker has
            /// arrived.
            /// </summary>
            public byte[] StartMarker { get; set; }
            /// <summary>
            /// Chooses the end rule in OnSerialDataReceived: a binary message ends when
            /// IsMessageComplete returns true, and a text message ends at the first CR LF pair.
            /// </summary>
            public bool IsBinaryMessage { get; set; }
            /// <summary>
            /// Called only by ReceiveMessage, and only after IsMessageComplete returned true. A
            /// false result discards the collected bytes and restarts the search for a start
            /// marker.
            /// </summary>
            public Func<byte[], int, bool> VerifyMessage { get; set; }
            /// <summary>
            /// Gets the shared buffer and the number of valid bytes in it, with the start marker at
            /// index 0. It is called again after every further byte until it returns true.
            /// </summary>
            public Func<byte[], int, bool> IsMessageComplete { get; set; }
        }

        /// <summary>
        /// A CMR frame starts with STX at offset 0 and ends with ETX directly after its checksum
        /// byte.
        /// </summary>
        private const byte STX_BYTE = 0x02;

        private const byte ETX_BYTE = 0x03;

        /// <summary>
        /// Offsets inside a CMR frame: status at 1, payload length at 3 and payload from 4. The
        /// checksum follows the payload and ETX follows the checksum, so a frame is the payload
        /// length plus 6 bytes.
        /// </summary>
        private const byte CMR_LEN_INDEX = 3;

        private const byte CMR_DATA_INDEX = 4;

        private const byte CMR_STATUS_INDEX = 1;

        /// <summary>
        /// Frame size limits checked by ContainsCMR: a payload length of 0 gives 6 bytes, and the
        /// largest one-byte length, 255, gives 261.
        /// </summary>
        private const int MIN_CMR_IN_MSG = 6;

        private const int MAX_CMR_IN_MSG = 261;

        /// <summary>
        /// Masks that CrunchBits XORs into the running sum for the three bit groups of a word in
        /// IsValidRTCMWord.
        /// </summary>
        private const ushort M1To14 = 0x8DD4;

        private const ushort M15To24 = 0x92CF;

        private const ushort M25To30 = 0x8010;

        /// <summary>
        /// Bounds on an RTCM 2 message size, counted in 30-bit words including the two header
        /// words, so the minimum is the header alone.
        /// </summary>
        private const byte MIN_RTCM2_WORD_LEN = 2;

        private const byte MAX_RTCM2_WORD_LEN = 33;

        private const byte BITS_PER_RTCM2_WORD = 30;

        /// <summary>
        /// Expected value of the top eight data bits of the first word of an RTCM 2 message; the
        /// complemented form is accepted too.
        /// </summary>
        private const byte CIO_RTCM2_PREAMBLE = 0x66;

        /// <summary>
        /// First byte of every RTCM 3 frame, searched for by ContainsRtcmV3.
        /// </summary>
        private const byte RTCM3_PREAMBLE = 0xD3;

        /// <summary>
        /// Largest RTCM 3 frame size that ContainsRtcmV3 accepts: 1600 bytes.
        /// </summary>
        private const int MAX_RTCM3_IN_MSG = 1024 + 512 + 64;

        /// <summary>
        /// Size of m_arrBuffer. A message that grows past it is dropped, and collection starts over
        /// at index 0.
        /// </summary>
        private const int MSG_BUFFER_SIZE = 8192;
        /// <summary>
        /// Size of m_arrRTKMsgBuffer, which holds the unparsed tail of correction data between
        /// calls.
        /// </summary>
        protected const int RTK_BUFFER_SIZE = 4096;

        /// <summary>
        /// Character that is added to the command if the device has no command echo function
        /// </summary>
        protected char[] s_arrNewLine = { '\r', '\n' };

        /// <summary>
        /// A binder for the device name
        /// </summary>
        protected string m_strName;

        /// <summary>
        /// A list of message definitions for the data received from the device
        /// </summary>
        protected List<Message> m_lstMessages = new List<Message>();

        /// <summary>
        /// Number format used for parsing and formatting values
        /// </summary>
        protected NumberFormatInfo m_nfi = new NumberFormatInfo();

        /// <summary>
        /// A binder for the log file
        /// </summary>
        protected string m_strLogfile;

        /// <summary>
        /// A binder for the port
        /// </summary>
        protected IVirtualPort m_Port = null;

        /// <summary>
        /// A binder for the RTK port
        /// </summary>
        protected IVirtualPort m_rtkPort = null;
        /// <summary>
        /// Non-null exactly while OnSerialDataReceived is subscribed to m_Port.DataReceived. Attach
        /// and Detach test it, so the handler is never added twice and never removed when absent.
        /// </summary>
        protected System.IO.Ports.SerialDataReceivedEventHandler m_evhSerialDataReceived;

        /// <summary>
        /// First and last epoch times seen by ManageStaticIntervalTime during an occupation.
        /// StopPointOccupation turns them into the start time and the static duration.
        /// </summary>
        private GNSSTime m_EndTime;
        private GNSSTime m_StartTime;

        /// <summary>
        /// Flag of whether line feeds are skipped in RTCM V2 data
        /// </summary>
        bool m_bCR;

        /// <summary>
        /// Flag of whether device is connected
        /// </summary>
        bool m_bConnected;

        /// <summary>
        /// Set by StartPointOccupation so that the next ManageStaticIntervalTime call records the
        /// start epoch; that call clears it again.
        /// </summary>
        bool m_bSetStartTime;

        /// <summary>
        /// True from StartPointOccupation until StopPointOccupation or AbortPointOccupation. While
        /// it is set, Position returns the mean of m_lstCoordinates and ManageStaticIntervalTime
        /// tracks epoch times.
        /// </summary>
        protected bool m_bStartOccupyPoint;

        /// <summary>
        /// Signalled while the data handler may keep reading. DetachDataReceivedEvents resets it,
        /// so a handler still inside its read loop stops at the next CanProceed check. It starts
        /// out signalled.
        /// </summary>
        ManualResetEvent m_SerialDataReceivedSyncEvent = new ManualResetEvent(true);

        /// <summary>
        /// My GNSSPosition
        /// </summary>
        protected GNSSPosition m_CurrentPosition;

        /// <summary>
        /// Receive buffer shared by OnSerialDataReceived and ReceiveMessage. Only one of them may
        /// read the port at a time; SendMessage arranges this by detaching the handler while it
        /// waits for a reply.
        /// </summary>
        byte[] m_arrBuffer = new byte[MSG_BUFFER_SIZE];
        /// <summary>
        /// Holds the tail of correction data that has not yet formed a complete message, so
        /// OnCorrectionDataReceived can join it with the next chunk.
        /// </summary>
        byte[] m_arrRTKMsgBuffer = new byte[RTK_BUFFER_SIZE];

        /// <summary>
        /// Number of bytes kept in the RTK message buffer
        /// </summary>
        private int m_nBytesInRTKMsgBuffer;

        /// <summary>
        /// Antenna height
        /// </summary>
        private double m_dAntennaHeight;

        /// <summary>
        /// Rover antenna
        /// </summary>
        protected IGNSSAntenna m_RoverAntenna;

        /// <summary>
        /// Reference antenna
        /// </summary>
        protected IGNSSAntenna m_ReferenceAntenna;

        /// <summary>
        /// Position type
        /// </summary>
        private GNSSSolutionType m_ePositionType;

        /// <summary>
        /// Flag of Beta license expired
        /// </summary>
        protected bool m_bBetaLicenseExpired = false;

        /// <summary>
        /// Flag of RTCM message 20 or 21 received
        /// </summary>
        protected bool m_bRTCMMsg2021Received = false;

        /// <summary>
        /// Set once a reference antenna has been taken from an RTCM 3 message 1007 or 1008, so
        /// later messages of those types don't replace it. Setting ReferenceAntenna to null clears
        /// it.
        /// </summary>
        protected bool m_bReferenceAntennaInitialized = false;

        /// <summary>
        /// When true, SetGeoidModelType selects the sensor geoid model regardless of the spatial
        /// reference.
        /// </summary>
        protected bool m_bUseSensorGeoidModel; //InternalParameters

        /// <summary>
        /// Static, so every device instance shares it; it is rebuilt whenever any instance's
        /// SpatialReference is set.
        /// </summary>
        protected static ISpatialReference m_CrdSysWGS84 = null;

        protected ISpatialReference m_SpatialReference;
        protected IDatumTransformation m_DatumTransformation;
        protected GeoidModelType m_eGeoidModelType;

        /// <summary>
        /// Becomes orthometric only when a datum transformation with a non-ellipsoidal height kind
        /// is set; see DatumTransformation.
        /// </summary>
        protected ALRINOR.Renvirio.SpatialReferences.alrinorHeightKind m_eTrfHeightKind = ALRINOR.Renvirio.SpatialReferences.alrinorHeightKind.alrinorEllipsoidalHeight; //InternalParameters

        protected double m_dStdDevLat = double.NaN; //Position Data
        protected double m_dStdDevLon = double.NaN; //Position Data
        protected double m_dStdDevHeight = double.NaN; //Position Data
        /// <summary>
        /// Changed through the StdDevPosition setter, which raises OnPositionAccuracyChanged only
        /// for changes larger than 0.005 or for changes to or from NaN.
        /// </summary>
        protected double m_dStdDevPosition = double.NaN; //Position Accuracy

        /// <summary>
        /// Counts per satellite system, indexed by the GNSSSystem value minus one. The value -1
        /// means no count has been reported, and the Query methods return it as 0.
        /// </summary>
        protected int[] m_arrNumUsedSats = { -1, -1, -1, -1, -1, -1, -1 }; //GNSS Status
        protected int[] m_arrNumVisibleSats = { -1, -1, -1, -1, -1, -1, -1 }; //GNSS Status

        /// <summary>
        /// Satellite details grouped by system; GetSatellites flattens them into one list.
        /// </summary>
        protected Dictionary<GNSSSystem, List<IGNSSSatelliteInfo>> m_dicSatInfo = new Dictionary<GNSSSystem, List<IGNSSSatelliteInfo>>(); //GNSS Status

        /// <summary>
        /// The first number of bits in a character used to convert a code into bits
        /// </summary>
        byte m_byNumOfBits = 6;

        /// <summary>
        /// Epochs collected during a point occupation. The list also serves as the lock object for
        /// Position and the occupation methods, so clearing and averaging never overlap.
        /// </summary>
        protected List<GEOCOORD> m_lstCoordinates = new List<GEOCOORD>();

        /// <summary>
        /// One epoch for averaging. Position multiplies each value by nWeight in its weighted mean,
        /// and the constructor defaults the weight to 1.
        /// </summary>
        protected struct GEOCOORD
        {
            public int nWeight;
            public double dLatitude;
            public double dLongitude;
            public double dHeight;
            public double dStdDevLatitude;
            public double dStdDevLongitude;
            public double dStdDevHeight;

            public GEOCOORD(double dLat, double dLong, double dHgt, double dStdDevLat, double dStdDevLong, double dStdDevHgt, int nW = 1)
            {
                nWeight = nW;
                dLatitude = dLat;
                dLongitude = dLong;
                dHeight = dHgt;
                dStdDevLatitude = dStdDevLat;
                dStdDevLongitude = dStdDevLong;
                dStdDevHeight = dStdDevHgt;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public GNSSDevice()
        {
            // Starts as an empty string rather than null, so readers get a string before a
            // subclass sets the real version.
            FirmwareVersion = "";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of the device
        /// </summary>
        protected virtual string DeviceName
        {
            get
            {
                string strModifiedName = m_strName;
                // For Bluetooth ports the name comes from the port, with a '#' and its digits
                // moved to the end. For example, "#1234 Receiver" becomes "Receiver / #1234".
                // Other ports, or names without such a tag, return m_strName unchanged.
                if (m_Port is IBluetoothPort)
                {
                    // add *#xxxx/6 from port name
                    Regex rxBracket = new Regex(@"#[0-9]+");
                    Match matchBracket = rxBracket.Match(string.IsNullOrEmpty(((IBluetoothPort)m_Port).Name) ? "" : ((IBluetoothPort)m_Port).Name);
                    if (matchBracket.Success)
                    {
                        string strName = ((IBluetoothPort)m_Port).Name;
                        // Remove takes out the tag wherever it appears in the port name.
                        strModifiedName = strName.Remove(matchBracket.Index, matchBracket.Length).Trim() + " / " + matchBracket.Value;
                    }
                }

                return strModifiedName;
            }
        }

        #endregion

        #region Antenna Management Routines
        public ALRINOR.Renvirio.GNSS.IGNSSAntenna ReferenceAntenna
        {
            get
            {
                return m_ReferenceAntenna;
            }
            set
            {
                m_ReferenceAntenna = value;
                // Setting null lets the next RTCM 3 message 1007 or 1008 choose the antenna again
                // in ContainsRtcmV3.
                if (m_ReferenceAntenna == null)
                {
                    m_bReferenceAntennaInitialized = false;
                }
                // Any assignment re-enables RTCM 2 messages 23 and 24 in OnCorrectionDataReceived
                // until the next message 20 or 21 arrives.
                m_bRTCMMsg2021Received = false;
                FireOnReferenceAntennaChanged();
            }
        }
        public ALRINOR.Renvirio.GNSS.IGNSSAntenna RoverAntenna
        {
            get
            {
                return m_RoverAntenna;
            }
            set
            {
                // Raises OnRoverAntennaChanged on every assignment, even when the same antenna is
                // assigned again.
                m_RoverAntenna = value;
                FireOnRoverAntennaChanged();
            }
        }
        #endregion



        /// <summary>
        /// This function handles new text messages from the receiver device
        /// </summary>
        /// <param name="strMsg"> Message string</param>
        protected virtual void OnTextMessage(string strMsg)
        {
        }

        /// <summary>
        /// Abstract base class for resetting the receiver
        /// </summary>
        protected abstract void OnResetDevice();

        /// <summary>
        /// Abstract base class handles the device connection
        /// </summary>
        protected abstract void OnConnectDevice();

        /// <summary>
        /// Abstract base class handles the device disconnection
        /// </summary>
        protected abstract void OnDisconnectDevice();

        /// <summary>
        /// Handles a binary message
        /// </summary>
        /// <param name="arrMsg"> binary message </param>
        protected virtual void OnBinaryMessage(byte[] arrMsg)
        {
        }

        /// <summary>
        /// Gets the position output rate supported by the device
        /// </summary>
        /// <returns></returns>
        protected virtual OutputDataRate GetSupportedPositionRate()
        {
            // Receivers report 1 Hz unless a subclass overrides this; SupportedDataRate reads it.
            return OutputDataRate.Rate1Hz;
        }

        /// <summary>
        /// Subclasses pass each epoch time here. Outside an occupation it does nothing. The first
        /// epoch after StartPointOccupation becomes the start, and every epoch moves the end to the
        /// latest time.
        /// </summary>
        protected void ManageStaticIntervalTime(GNSSTime gnssTime)
        {
            if (m_bStartOccupyPoint)
            {
                if (m_bSetStartTime)
                {
                    m_StartTime = gnssTime;
                }
                m_bSetStartTime = false;
                m_EndTime = gnssTime;
            }
        }

        /// <summary>
        /// Takes a chunk of correction data. With a correction port set, the chunk goes to that
        /// port unparsed. Otherwise it is cut into complete RTCM 3, RTCM 2 or CMR messages for
        /// SendRTKMessage. Bytes after the last complete message are kept in m_arrRTKMsgBuffer and
        /// joined with the next chunk, so a message split across two calls is still found.
        /// Exceptions are logged and the chunk is lost.
        /// </summary>
        protected void OnCorrectionDataReceived(byte[] arrData, int nSize)
        {
            try
            {
                if (arrData != null)
                {
                    if (m_rtkPort == null)
                    {
                        // Without an open device port nothing is parsed, and any kept bytes stay
                        // as they are.
                        if (m_Port == null || !m_Port.IsOpen)
                        {
                            return;
                        }
                        byte[] arrLocalBuffer = null;
                        int nBytesInRTKInfo = m_nBytesInRTKMsgBuffer + nSize;
                        int nFirstMsgByteIndex = 0;
                        int nLocalBufferSize;

                        // Kept bytes plus new bytes beyond RTK_BUFFER_SIZE count as overflow. For
                        // example, 4000 kept plus 200 new gives 104; the kept bytes are then
                        // dropped and only the new chunk is parsed.
                        int nBytesOverflowed = nBytesInRTKInfo < RTK_BUFFER_SIZE ? 0 : nBytesInRTKInfo - RTK_BUFFER_SIZE;
                        // With nothing kept, the new chunk is parsed in place without copying.
                        if (m_nBytesInRTKMsgBuffer == 0 || nBytesOverflowed > 0)
                        {
                            arrLocalBuffer = arrData;
                            nLocalBufferSize = nSize;
                            if (nBytesOverflowed > 0)
                            {
                                log.Debug(string.Format("Overflow: {0}/{1}", nBytesInRTKInfo, nLocalBufferSize));
                            }
                        }
                        else
                        {
                            // Appends the new chunk after the kept bytes, so the kept tail and the
                            // new bytes are searched as one run.
                            arrData.CopyTo(m_arrRTKMsgBuffer, m_nBytesInRTKMsgBuffer);
                            arrLocalBuffer = m_arrRTKMsgBuffer;
                            nLocalBufferSize = m_nBytesInRTKMsgBuffer + nSize;
                        }

                        // Reset before parsing and set again only if an incomplete tail remains,
                        // so a chunk that ends on a message boundary leaves nothing behind.
                        m_nBytesInRTKMsgBuffer = 0;

                        do
                        {
                            int nMsgStartIndex;
                            int nMsgLength;
                            ushort unMsgID = 0;

                            RTKDataFormat eDataFormat;

                            // Searches from nFirstMsgByteIndex onward. A hit also returns the
                            // format and, for RTCM, the message number.
                            if (SearchRTKMessage(arrLocalBuffer, nLocalBufferSize, nFirstMsgByteIndex, out nMsgStartIndex, out nMsgLength, out eDataFormat, out unMsgID))
                            {
                                bool bSkipMsg = false;

                                // RTCM 2 only: every message is forwarded until message 20 or 21
                                // has been seen, and from then on messages 23 and 24 are dropped.
                                // Setting ReferenceAntenna starts this over.
                                if (eDataFormat == RTKDataFormat.RTCMV2)
                                {
                                    if (!m_bRTCMMsg2021Received)
                                    {
                                        m_bRTCMMsg2021Received = (unMsgID == 20 || unMsgID == 21);
                                    }
                                    else
                                    {
                                        bSkipMsg = (unMsgID == 23 || unMsgID == 24);
                                    }
                                }

                                if (!bSkipMsg)
                                {
                                    SendRTKMessage(arrLocalBuffer, nMsgStartIndex, nMsgLength, unMsgID, eDataFormat);
                                }

                                // Continues after the forwarded or skipped message; bytes between
                                // the previous end and this message's start are not forwarded.
                                nFirstMsgByteIndex = nMsgStartIndex + nMsgLength;
                            }
                            else
                            {
                                // No further complete message: the bytes from the last message end
                                // to the end of the data are kept for the next call.
                                m_nBytesInRTKMsgBuffer = nLocalBufferSize - nFirstMsgByteIndex;
                                // When nothing was consumed and the data already sits at the start
                                // of m_arrRTKMsgBuffer, the tail is already in place.
                                if (nFirstMsgByteIndex == 0 && arrLocalBuffer == m_arrRTKMsgBuffer)
                                {
                                    break;
                                }

                                // Moves the tail to the front of m_arrRTKMsgBuffer. Copying front
                                // to back also works within that same buffer, because each source
                                // index is at or above its target index.
                                for (int i = 0; i < m_nBytesInRTKMsgBuffer; i++)
                                {
                                    m_arrRTKMsgBuffer[i] = arrLocalBuffer[i + nFirstMsgByteIndex];
                                }

                                break;
                            }
                        } while (nFirstMsgByteIndex < nLocalBufferSize);
                    }
                    else if (m_rtkPort.IsOpen)
                    {
                        // With a correction port, the chunk goes out unparsed and no RTCM 2
                        // filtering applies; if that port is closed, the chunk is dropped.
                        m_rtkPort.WriteBytes(arrData, 0, nSize);
                    }
                }
            }
            catch(Exception e)
            {
                log.Info("Exception: " + e.Message + e.StackTrace);
            }
        }


        /// <summary>
        /// Attachment event for serial data received
        /// </summary>
        protected void AttachDataReceivedEvents()
        {
            try
            {
                // Sets the event before subscribing, so the handler's CanProceed check passes from
                // its first run. Errors, such as a missing port, are swallowed.
                if (m_evhSerialDataReceived == null)
                {
                    m_SerialDataReceivedSyncEvent.Set();
                    m_evhSerialDataReceived = OnSerialDataReceived;
                    m_Port.DataReceived += m_evhSerialDataReceived;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Detach event for serial data received
        /// </summary>
        protected void DetachDataReceivedEvents()
        {
            try
            {
                if (m_evhSerialDataReceived != null)
                {
                    // Resets the event before unsubscribing, so a handler already looping stops at
                    // its next CanProceed check, and then waits until that handler has finished.
                    m_SerialDataReceivedSyncEvent.Reset();
                    m_Port.DataReceived -= m_evhSerialDataReceived;
                    m_evhSerialDataReceived = null;
                    lock (m_arrBuffer) { }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Receive message from device
        /// </summary>
        /// <param name="nTimeout">Timeout (ms)</param>
        /// <param name="lstReplyMsgDefs">reply message definition</param>
        /// <returns></returns>
        protected Message ReceiveMessage(int nTimeout, List<Message> lstReplyMsgDefs)
        {
            // Reads the port byte by byte into m_arrBuffer until one of lstReplyMsgDefs has been
            // matched, completed and verified, then returns that definition with Data set. It
            // returns null when nTimeout ms pass first or on an unexpected error. The data handler
            // must be detached meanwhile, as SendMessage does.
            try
            {
                int nMsgLength = 0;
                long lngRefTickCount = SysUtil.GetTickCount();
                long lngTickCount = lngRefTickCount;
                Message msgComplete = null;

                // wait until a reply has been completely received
                do
                {
                    try
                    {
                        // A reply larger than the buffer is discarded, and collection starts again
                        // at index 0.
                        if (nMsgLength >= m_arrBuffer.Length)
                        // message is too big
                        {
                            nMsgLength = 0;
                        }

                        byte currentByte = (byte)m_Port.ReadByte();

                        m_arrBuffer[nMsgLength++] = currentByte;


                        // Once a start marker has matched, each further byte only checks whether
                        // the chosen message is complete.
                        if (msgComplete != null)
                        {
                            if (msgComplete.IsMessageComplete(m_arrBuffer, nMsgLength))
                            {
                                if (msgComplete.VerifyMessage(m_arrBuffer, nMsgLength))
                                {
                                    msgComplete.Data = new byte[nMsgLength];
                                    Array.Copy(m_arrBuffer, msgComplete.Data, nMsgLength);

                                    return msgComplete;
                                }
                                else
                                {
                                    // A complete but unverified message is discarded, and the
                                    // start-marker search resumes with the next byte.
                                    nMsgLength = 0;
                                    msgComplete = null;
                                }
                            }
                        }
                        else
                        {
                            bool bFound = false;

                            // The loop stops at the first definition whose marker still begins
                            // with the collected bytes, and each new byte checks every definition
                            // again. When one marker is a prefix of another, list order decides
                            // which one is chosen.
                            for (int nMsg = 0; nMsg < lstReplyMsgDefs.Count && !bFound; nMsg++)
                            {
                                Message msgCurrent = lstReplyMsgDefs[nMsg];

                                if (nMsgLength <= msgCurrent.StartMarker.Length)
                                {
                                    int i = 0;

                                    while (i < nMsgLength && msgCurrent.StartMarker[i] == m_arrBuffer[i])
                                    {
                                        i++;
                                    }

                                    if (i == nMsgLength)
                                    {
                                        bFound = true;

                                        if (nMsgLength == msgCurrent.StartMarker.Length)
                                            msgComplete = msgCurrent;
                                    }
                                }
                            }

                            //start over if no message found
                            if (!bFound)
                            {
                                // No marker starts with these bytes, so only the newest byte is
                                // kept, because it may begin a marker. For example, with marker
                                // "$G", a stray "x" followed by "$" leaves "$", and a following
                                // "G" then matches.
                                m_arrBuffer[0] = m_arrBuffer[nMsgLength - 1];
                                nMsgLength = 1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failed read is retried after 10 ms until the overall timeout expires.
                        Thread.Sleep(10);
                    }

                    lngRefTickCount = SysUtil.GetTickCount();
                    // Elapsed ms since the call began, allowing for the tick counter wrapping at
                    // int.MaxValue: a start of int.MaxValue - 100 and a current value of 50 give
                    // 150. The start value is never updated, so nTimeout bounds the whole wait.
                    long lTimeSpan = (lngRefTickCount >= lngTickCount) ? lngRefTickCount - lngTickCount : (lngRefTickCount) + ((long)int.MaxValue - lngTickCount);
                    if (lTimeSpan >= nTimeout)
                        break;
                }
                while (true);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Send a message (command + ancillary)
        /// </summary>
        /// <param name="strCommand">Send message</param>
        /// <param name="nTimeout">Timeout (ms)</param>
        /// <param name="lstReplyMsgDefs"></param>
        /// <returns></returns>
        protected Message SendMessage(string strCommand, int nTimeout = 0, List<Message> lstReplyMsgDefs = null)
        {
            // With a timeout, the data handler is detached so that ReceiveMessage gets every reply
            // byte. The finally block attaches the handler again if it was attached, even after an
            // error.
            bool bWasAttached = m_evhSerialDataReceived != null;
            try
            {
                if (nTimeout > 0)
                {
                    DetachDataReceivedEvents();
                }
                if (lstReplyMsgDefs != null)
                {
                    // Drops bytes received before the command, so they can't be taken as its
                    // reply.
                    m_Port.DiscardInBuffer();
                }
                // WriteLine appends the port's NewLine, which the Port setter sets to CR LF.
                m_Port.WriteLine(strCommand);

                if (lstReplyMsgDefs != null)
                {
                    // The wait lasts nTimeout ms; with the default of 0, the loop ends after its
                    // first read attempt.
                    return ReceiveMessage(nTimeout, lstReplyMsgDefs);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                if (nTimeout > 0 && bWasAttached)
                {
                    AttachDataReceivedEvents();
                }
            }
            return null;
        }

        /// <summary>
        /// Called once for each complete correction message that OnCorrectionDataReceived finds.
        /// The message is nLength bytes of byRawData starting at Index. byRawData may be
        /// m_arrRTKMsgBuffer, which later calls overwrite, so an override must use the bytes before
        /// returning.
        /// </summary>
        virtual protected void SendRTKMessage(byte[] byRawData, int Index, int nLength, ushort unMsgID, RTKDataFormat eDataFormat)
        {
        }

        /// <summary>
        /// Compute Checksum CMR Msg
        /// </summary>
        /// <param name="byMsg"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        private byte ComputeCMRChecksum(byte[] byMsg, int nIndex)
        {
            // Sum of bytes, wrapping at 256, from the status byte through the last payload byte,
            // that is offsets 1 to 3 plus the length. For example, status 0x00, type 0x93, length
            // 0x01 and payload 0x10 sum to 0xA4.
            byte bySum = 0;
            ushort unMaxIndex = (ushort)(CMR_DATA_INDEX + byMsg[nIndex + CMR_LEN_INDEX]);

            for (int i = CMR_STATUS_INDEX; i < unMaxIndex; i++)
            {
                bySum += (byMsg[nIndex + i]);
            }

            return bySum;
        }

        /// <summary>
        /// Search for correction messages by given header AND footer (CMR)
        /// </summary>
        /// <param name="byRawData"></param>
        /// <param name="nRawDataLength"></param>
        /// <param name="nRawDataIndex"></param>
        /// <param name="nMsgStartIndex"></param>
        /// <param name="nMsgLength"></param>
        /// <param name="unMsgID"></param>
        /// <returns></returns>
        private bool ContainsCMR(byte[] byRawData, int nRawDataLength, int nRawDataIndex, out int nMsgStartIndex, out int nMsgLength, out ushort unMsgID)
        {
            unMsgID = 0;
            nMsgLength = 0;
            nMsgStartIndex = -1;

            try
            {
                // Scans for STX from nRawDataIndex and accepts the first frame whose ETX and
                // checksum both match. A frame cut off by the end of the data stops the scan, so
                // the caller keeps it for later. unMsgID stays 0 for CMR.
                for (int i = nRawDataIndex; i < nRawDataLength; i++)
                {
                    if (byRawData[i] == STX_BYTE) // stx found
                    {
                        // The length byte has not arrived yet, so the scan stops to wait for more
                        // data instead of skipping this STX.
                        if (i + CMR_LEN_INDEX >= nRawDataLength)
                        {
                            break;
                        }

                        // Length byte plus 6. For example, a length of 10 gives a 16-byte frame,
                        // with the checksum at offset 14 and ETX at offset 15.
                        int nMsgSize = byRawData[i + CMR_LEN_INDEX] + 6; // byte check sum + header and footer

                        if (nMsgSize >= MIN_CMR_IN_MSG && nMsgSize <= MAX_CMR_IN_MSG)
                        {
                            if (i + nMsgSize > nRawDataLength)
                            {
                                break;
                            }

                            int nIndexOfEtx = i + CMR_DATA_INDEX + byRawData[i + CMR_LEN_INDEX];

                            byte byChecksum = byRawData[nIndexOfEtx];

                            if (byRawData[i + CMR_DATA_INDEX + byRawData[i + CMR_LEN_INDEX] + 1] == ETX_BYTE && byChecksum == ComputeCMRChecksum(byRawData, i))
                            {
                                nMsgLength = nMsgSize;
                                nMsgStartIndex = i;
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Feeds unBits bits of unW into unSum, most significant first. Each set bit XORs the
        /// current mask in, and after every bit the mask shifts right with a 1 forced into its top
        /// bit; for example, 0x8010 becomes 0xC008. unW is passed by ref and shifted, so the next
        /// call continues with the following bits, while the mask restarts from the given value
        /// each call.
        /// </summary>
        private void CrunchBits(ref ushort unW, ref ushort unSum, ushort unBits, ushort unTM)
        {
            for (ushort i = 0; i < unBits; i++)
            {
                if ((unW & 0x8000) != 0)
                {
                    //Bit was 1
                    unSum ^= unTM;
                }

                unTM >>= 1;     //Shift right
                unTM |= 0x8000;	//Make sure MSB is 1
                unW <<= 1;      //Left justify word by 1 bit
            }
        }

        /// <summary>
        /// Parity test for a 30-bit word held in ulWord. The low 16 bits pass through CrunchBits in
        /// groups of 10 and 6 with two masks, then the high 16 bits with the third. The word passes
        /// when bit 15 and the low five bits of the sum are all zero.
        /// </summary>
        private bool IsValidRTCMWord(uint ulWord)
        {
            ushort unWord;
            ushort unSum = 0;

            // 16 MSBits
            unWord = (ushort)(ulWord & 0xFFFF);

            // 10 MSB in inner loop
            CrunchBits(ref unWord, ref unSum, 10, M15To24);

            // Next 6 bits in inner Loop
            CrunchBits(ref unWord, ref unSum, 6, M25To30);

            // 16 LSBits
            unWord = (ushort)(ulWord >> 16);

            // 16 LSB in outer loop
            CrunchBits(ref unWord, ref unSum, 16, M1To14);

            return ((unSum & 0x801F) == 0);
        }

        /// <summary>
        /// Searches byte-coded RTCM 2 data for a message start. Each data byte carries 6 bits,
        /// taken least significant first and shifted into a 32-bit window. Until a preamble locks,
        /// the window moves one bit at a time; after that, the next 30 bits form the second header
        /// word, whose length field gives the message size. The method returns after the two header
        /// words, so SearchRTKMessage must check that the whole message is present.
        /// </summary>
        private bool ContainsRtcmV2(byte[] byRawData, int nRawDataLength, int nRawDataIndex, out int nMsgStartIndex, out int nMsgLength, out ushort unMsgID)
        {
            unMsgID = 0;
            nMsgLength = 0;
            nMsgStartIndex = -1;

            bool bPreambleFound = false;

            uint ulReadWord = 0;
            uint ulTestWord = 0;

            ushort unBitsInWord = 0;

            ushort unMsgWordLen = 0;

            ushort unTotalBits = MIN_RTCM2_WORD_LEN * BITS_PER_RTCM2_WORD;
            try
            {
                for (int i = nRawDataIndex; i < nRawDataLength; i++)
                {
                    // Bits taken from each byte. In 6-bit mode, start offsets and lengths use 5
                    // bytes per word; otherwise they use 4.
                    byte byNumOfBits = m_byNumOfBits;		//6 or 7

                    byte byCurrentPos = byRawData[i];

                    // Carriage returns are always skipped, and line feeds are skipped only when
                    // m_bCR is set, so line breaks don't enter the bit window.
                    if (m_bCR && byCurrentPos == 0x0A)
                    {
                        continue;
                    }
                    if (byCurrentPos == 0x0D)
                    {
                        continue;
                    }

                    // In 6-bit mode, a byte whose top two bits are not 01 is not a data byte; it
                    // cancels any preamble found so far and is skipped.
                    if (byNumOfBits == 6 && (byCurrentPos & 0xC0) != 0x40)
                    {
                        bPreambleFound = false;
                        continue;
                    }

                    // Each bit of the byte, from bit 0 upward, becomes the new lowest bit of
                    // ulTestWord. Bits 30 and 31 keep the last two bits of the preceding word, and
                    // the parity check uses them.
                    while (byNumOfBits-- > 0)
                    {
                        ulTestWord <<= 1;

                        if ((byCurrentPos & 0x01) != 0)
                        {
                            ulTestWord |= 1;
                        }

                        unBitsInWord++;
                        byCurrentPos >>= 1;

                        // Without a locked preamble, each further bit pushes the count past 30;
                        // the count is then reset to 30, so the preamble test runs at every bit
                        // position.
                        if (unBitsInWord >= BITS_PER_RTCM2_WORD)
                        {
                            if (unBitsInWord > BITS_PER_RTCM2_WORD)
                            {
                                bPreambleFound = false;
                                unBitsInWord = BITS_PER_RTCM2_WORD;
                            }

                            if (!bPreambleFound)
                            {
                                byte bTemp = (byte)((ulTestWord >> 22) & 0xFF);

                                // Quick test of bits 22 to 29, in plain or complemented form,
                                // before any parity check is tried.
                                if (bTemp == CIO_RTCM2_PREAMBLE || ((byte)~bTemp == CIO_RTCM2_PREAMBLE))
                                {
                                    ulReadWord = ulTestWord;

                                    // Tries the four values of bits 30 and 31 by adding 0x40000000
                                    // each round, and stops when the word returns to its read
                                    // value. Bit 30 set means the data bits are complemented, so
                                    // they are flipped back before the comparison with the
                                    // preamble.
                                    for (int j = 0; j < 30; j++)
                                    {
                                        if (IsValidRTCMWord(ulTestWord))
                                        {
                                            bTemp = (byte)((ulTestWord >> 22) & 0xFF);

                                            if ((ulTestWord & 0x40000000) != 0)
                                            {
                                                bTemp = (byte)~bTemp;
                                            }

                                            if (bTemp == CIO_RTCM2_PREAMBLE)
                                            {
                                                bPreambleFound = true;
                                                unMsgWordLen = 0;
                                                unTotalBits = MIN_RTCM2_WORD_LEN * BITS_PER_RTCM2_WORD;

                                                // The word ended in byte i and spans 5 bytes in
                                                // 6-bit mode, so the message starts 4 bytes earlier.
                                                nMsgStartIndex = m_byNumOfBits == 6 ? i - 4 : i - 3;
                                                uint ulMsgID = ulTestWord;

                                                if ((ulMsgID & 0x40000000) != 0)
                                                {
                                                    ulMsgID ^= 0xFFFFFFFF;
                                                }

                                                // Message number from bits 16 to 21 once any
                                                // complement has been undone; for example, 0x14
                                                // there gives message 20.
                                                unMsgID = (ushort)((ulMsgID >> 16) & 0x3F);

                                                break;
                                            }
                                        }

                                        ulTestWord += 0x40000000;

                                        if (ulTestWord == ulReadWord)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            if (bPreambleFound)
                            {
                                // Every word after the first must pass parity; otherwise the lock
                                // is dropped and the bit-by-bit search continues.
                                if (unMsgWordLen > 0 && !IsValidRTCMWord(ulTestWord))
                                {
                                    bPreambleFound = false;
                                }
                                else
                                {
                                    ulReadWord = ulTestWord;

                                    if ((ulReadWord & 0x40000000) != 0)
                                    {
                                        ulReadWord ^= 0xFFFFFFFF;
                                    }

                                    unMsgWordLen++;

                                    // The second word holds the size. After its 6 parity bits are
                                    // dropped, bits 3 to 7 give the number of data words, and 2
                                    // header words are added. For example, 5 gives 7 words, which
                                    // is 35 bytes in 6-bit mode.
                                    if (unMsgWordLen == 2)
                                    {
                                        ulReadWord >>= 6;	// 24 bits left							
                                        unTotalBits = (ushort)((((byte)(ulReadWord & 0xFF) >> 3) + 2));

                                        if (unTotalBits > MAX_RTCM2_WORD_LEN || nMsgStartIndex < 0)
                                        {
                                            bPreambleFound = false;
                                            unMsgWordLen = 0;
                                        }
                                        else
                                        {
                                            nMsgLength = m_byNumOfBits == 6 ? unTotalBits * 5 : unTotalBits * 4;
                                            return true;
                                        }
                                    }

                                    // Starts collecting the next 30-bit word.
                                    unBitsInWord = 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Frame size from the 10-bit length field in bytes 1 and 2, plus 3 header bytes and 3 CRC
        /// bytes. For example, 0x00 0x13 gives 19 + 6 = 25.
        /// </summary>
        private int GetRTCM3MessageLength(byte by1, byte by2)
        {
            int nLen = (((by1 << 8) + by2) & 0x3FF) + 6;

            return nLen;
        }

        /// <summary>
        /// Bitwise CRC-24 with polynomial 0x864CFB over every byte of the frame except the last
        /// three. Each input bit, most significant first, enters at the low end of the register,
        /// and the register's bit 23 decides whether the polynomial is XORed in. The 24 zero bits
        /// shifted through afterwards flush the input, so the result can be compared with the three
        /// CRC bytes at the end of the frame. Bits above bit 23 are never tested and are masked off
        /// on return.
        /// </summary>
        private uint ComputeRTCM3Checksum(byte[] byMsg, int nIndex)
        {
            int nBit;
            uint ulCrc = 0;

            ushort unMaxIndex = (ushort)(GetRTCM3MessageLength(byMsg[nIndex + 1], byMsg[nIndex + 2]) - 3);

            for (int i = 0; i < unMaxIndex; i++)
            {
                byte by = byMsg[nIndex + i];

                for (nBit = 0; nBit < 8; nBit++)
                {
                    uint ulBit = 0;

                    if ((by & 0x80) == 0x80)
                    {
                        ulBit = 0x01;
                    }

                    if ((ulCrc & 0x00800000) == (0x00800000))
                    {
                        ulBit ^= 0x864CFB;
                    }

                    ulCrc <<= 1;

                    ulCrc ^= ulBit;

                    by <<= 1;
                }
            }

            for (nBit = 0; nBit < 24; nBit++)
            {
                if ((ulCrc & 0x00800000) == (0x00800000))
                {
                    ulCrc <<= 1;
                    ulCrc ^= 0x864CFB;
                }
                else
                {
                    ulCrc <<= 1;
                }
            }

            return (ulCrc & 0x00FFFFFF);
        }

        private bool ContainsRtcmV3(byte[] byRawData, int nRawDataLength, int nRawDataIndex, out int nMsgStartIndex, out int nMsgLength, out ushort unMsgID)
        {
            unMsgID = 0;
            nMsgLength = 0;
            nMsgStartIndex = -1;

            try
            {
                // Scans from nRawDataIndex for the preamble and returns the first frame whose CRC
                // matches, together with its 12-bit message number. A frame cut off by the end of
                // the data ends the scan, so the caller keeps it for the next chunk.
                for (int i = nRawDataIndex; i < nRawDataLength; i++)
                {
                    if (byRawData[i] == RTCM3_PREAMBLE) // preamble found
                    {
                        int nRemainingMsgSize = nRawDataLength - i;

                        if (nRemainingMsgSize < 2)
                        {
                            break;
                        }

                        int nMsgSizeInRTCM3 = GetRTCM3MessageLength(byRawData[i + 1], byRawData[i + 2]);

                        if (nMsgSizeInRTCM3 >= 0 && nMsgSizeInRTCM3 <= MAX_RTCM3_IN_MSG)
                        {
                            // The frame is incomplete, so the scan stops and the bytes stay for
                            // the next call.
                            if (nMsgSizeInRTCM3 > nRemainingMsgSize)
                            {
                                break;
                            }

                            // The message number is the first 12 bits after the header: all of
                            // byte 3 and the high nibble of byte 4. For example, 0x3E 0xD0 gives
                            // 0x3ED, which is 1005. The masked ushort read yields byte 3 on a
                            // little-endian device.
                            byte[] byData = new byte[2];
                            Array.Copy(byRawData, i + 3, byData, 0, 2);
                            unsafe
                            {
                                fixed (byte* pb = &byData[0])
                                {
                                    unMsgID = (ushort)((*((ushort*)pb) & 0x00FF) << 4 | pb[1] >> 4);
                                }
                            }
                            // While no reference antenna is set and none has been taken yet, a
                            // 1007 or 1008 message supplies one. The descriptor length is read at
                            // offset 6 and its text from offset 7; this happens before the frame's
                            // CRC is checked.
                            if (m_ReferenceAntenna == null && !m_bReferenceAntennaInitialized)
                            {
                                if (unMsgID == 1007 || unMsgID == 1008)
                                {
                                    try
                                    {
                                        string strName = Encoding.ASCII.GetString(byRawData, i + 7, byRawData[i + 6]);
                                        bool bFound = false;
                                        if (!String.IsNullOrEmpty(strName))
                                        {
                                            // Names shorter than 20 characters are padded or cut
                                            // to 16 and given the suffix "NONE" before the antenna
                                            // file lookup. For example, "ANT1" becomes "ANT1" plus
                                            // 12 spaces plus "NONE".
                                            if (strName.Length < 20)
                                            {
                                                strName = String.Format("{0,-20}", strName);
                                                strName = strName.Substring(0, 16) + "NONE";
                                            }
                                            IGNSSAntenna ant = null;
                                            if (AntennaFile.SearchAntennaByIGSName(strName, out ant))
                                            {
                                                bFound = true;
                                                ReferenceAntenna = ant;
                                            }
                                            else
                                            {
                                                log.Info(string.Format("Antenna: \"{0}\" not found in antenna file", strName));
                                            }
                                        }
                                        // An unknown or empty name falls back to the placeholder
                                        // antenna. Either way the flag stops further lookups until
                                        // ReferenceAntenna is set to null.
                                        if (!bFound)
                                        {
                                            ReferenceAntenna = new GNSSAntenna("GPPNULLANTENNA");
                                            log.Info("Base antenna set to GPPNULLANTENNA.");
                                        }
                                        m_bReferenceAntennaInitialized = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // The CRC is sent most significant byte first in the last three bytes.
                            // Reversing them into a little-endian uint gives (b1 << 16) | (b2 <<
                            // 8) | b3.
                            byte[] byChecksum = new byte[4];
                            byChecksum[3] = 0;
                            byChecksum[2] = byRawData[i + nMsgSizeInRTCM3 - 3];
                            byChecksum[1] = byRawData[i + nMsgSizeInRTCM3 - 2];
                            byChecksum[0] = byRawData[i + nMsgSizeInRTCM3 - 1];
                            uint uiChechsum = 0;
                            unsafe
                            {
                                fixed (byte* pb = &byChecksum[0])
                                {
                                    uiChechsum = *((uint*)pb);
                                }
                            }

                            //verify checksum
                            if (uiChechsum == ComputeRTCM3Checksum(byRawData, i))
                            {
                                nMsgLength = nMsgSizeInRTCM3;
                                nMsgStartIndex = i;
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Info(string.Format("Exception: {0}", ex.Message));
            }

            return false;
        }

        /// <summary>
        /// Tries RTCM 3, then RTCM 2, then CMR, each over the whole remaining range, and reports
        /// the first format that finds a message. An RTCM 3 frame later in the data is therefore
        /// taken before an RTCM 2 or CMR message ahead of it.
        /// </summary>
        private bool SearchRTKMessage(byte[] byRawData, int nRawDataLength, int nRawDataIndex, out int nMsgStartIndex, out int nMsgLength, out RTKDataFormat eDataFormat, out ushort unMsgID)
        {
            unMsgID = 0;
            nMsgLength = 0;
            nMsgStartIndex = -1;
            eDataFormat = RTKDataFormat.RTK_NONE;

            try
            {
                if (ContainsRtcmV3(byRawData, nRawDataLength, nRawDataIndex, out nMsgStartIndex, out nMsgLength, out unMsgID))
                {
                    eDataFormat = RTKDataFormat.RTCMV3;
                }
                else if (ContainsRtcmV2(byRawData, nRawDataLength, nRawDataIndex, out nMsgStartIndex, out nMsgLength, out unMsgID))
                {
                    eDataFormat = RTKDataFormat.RTCMV2;
                }
                else if (ContainsCMR(byRawData, nRawDataLength, nRawDataIndex, out nMsgStartIndex, out nMsgLength, out unMsgID))
                {
                    eDataFormat = RTKDataFormat.CMR;
                }

                if (eDataFormat != RTKDataFormat.RTK_NONE)
                {
                    // Rejects results that reach past the valid data. This holds back an RTCM 2
                    // message whose header is present but whose body has not yet arrived, so it
                    // stays for the next chunk.
                    if (nMsgStartIndex < 0 || nMsgLength < 0 || nMsgStartIndex + nMsgLength > nRawDataLength)
                    {
                        eDataFormat = RTKDataFormat.RTK_NONE;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return eDataFormat != RTKDataFormat.RTK_NONE;
        }

        /// <summary>
        /// Can the process continue
        /// </summary>
        /// <returns></returns>
        private bool CanProceed()
        {
            // Polls the event without waiting; the result is true while the data handler is
            // attached.
            return (m_SerialDataReceivedSyncEvent == null) || m_SerialDataReceivedSyncEvent.WaitOne(0, false);
        }

        /// <summary>
        /// Set the type of Geoid model
        /// </summary>
        private void SetGeoidModelType()
        {
            // Recomputed whenever UseSensorGeoidModel, SpatialReference or DatumTransformation is
            // set. The sensor model takes precedence; otherwise the geoid of the spatial
            // reference's datum decides. No reference, no geoid or any other geoid type gives
            // GeoidModelNone.
            if (m_bUseSensorGeoidModel)
            {
                m_eGeoidModelType = GeoidModelType.GeoidModelSensor;
                return;
            }

            m_eGeoidModelType = GeoidModelType.GeoidModelNone;

            if (m_SpatialReference != null && m_SpatialReference.Datum.Geoid != null)
            {
                if (m_SpatialReference.Datum.Geoid.Type == alrinorGeoidModelType.alrinorGeoidModelFile)
                {
                    m_eGeoidModelType = GeoidModelType.GeoidModelFile;
                }
                else if (m_SpatialReference.Datum.Geoid.Type == alrinorGeoidModelType.alrinorGeoidModelCustom)
                {
                    m_eGeoidModelType = GeoidModelType.GeoidModelCustom;
                }
            }
        }

        /// <summary>
        /// Event after the Bluetooth connection has been lost
        /// </summary>
        /// <param name="sender"></param>
        private void OnBluetoothConnectionLost(string strName, string strAddress)
        {
            // bluetooth port?
            if (m_Port is IBluetoothPort && ((IBluetoothPort)m_Port).Address == SysUtil.ConvertBluetoothAddressToLong(strAddress))
            {
                // Only the loss of this device's own port counts. Disconnect raises OnDisconnect,
                // OnPositionLost and OnDisconnected before OnConnectionLost, and a failing
                // Disconnect is logged so that OnConnectionLost is raised anyway.
                try
                {
                    Disconnect(); // close device
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

                FireOnConnectionLost();
            }
        }

        /// <summary>
        /// Reads the received data and dispatches complete messages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on each DataReceived event and keeps reading while bytes arrive. Each byte is
            // matched against the start markers in m_lstMessages as in ReceiveMessage, and a
            // matched message is collected until it ends, then dispatched. The loop ends 1200 ms
            // after the last byte read, or as soon as DetachDataReceivedEvents resets the sync
            // event. Because nMsgLength is local, an unfinished message is dropped at that point.
            lock (m_arrBuffer)
            try
            {
                if (!CanProceed())
                {
                    return;
                }
                int nMsgLength = 0;
                long lngRefTickCount = SysUtil.GetTickCount();
                long lngTickCount = lngRefTickCount;
                Message msgCurrent = null;
                long lTimeSpan;

                // read as long as data arrives
                do
                {
                    try
                    {
                        if (nMsgLength >= m_arrBuffer.Length)
                        // message is too big
                        {
                            nMsgLength = 0;
                        }

                        m_arrBuffer[nMsgLength++] = (byte)m_Port.ReadByte();

                        if (msgCurrent == null)
                        {
                            bool bFound = false;

                            // Same prefix search as in ReceiveMessage, but over the subclass's
                            // definitions in m_lstMessages.
                            for (int nMsg = 0; nMsg < m_lstMessages.Count && !bFound; nMsg++)
                            {
                                Message msgDef = m_lstMessages[nMsg];

                                if (nMsgLength <= msgDef.StartMarker.Length)
                                {
                                    int i = 0;

                                    while (i < nMsgLength && msgDef.StartMarker[i] == m_arrBuffer[i])
                                    {
                                        i++;
                                    }

                                    if (i == nMsgLength)
                                    {
                                        bFound = true;

                                        if (nMsgLength == msgDef.StartMarker.Length)
                                            msgCurrent = msgDef;
                                    }
                                }
                            }

                            //start over if no message found
                            if (!bFound)
                            {
                                m_arrBuffer[0] = m_arrBuffer[nMsgLength - 1];
                                nMsgLength = 1;
                            }
                        }
                        else
                        {
                            bool bComplete = false;

                            if (msgCurrent.IsBinaryMessage)
                            {
                                if (msgCurrent.IsMessageComplete(m_arrBuffer, nMsgLength))
                                {
                                    bComplete = true;
                                    // While m_bBetaLicenseExpired is set, messages are still read
                                    // and consumed but not handed on.
                                    if (!m_bBetaLicenseExpired)
                                    {
                                        // The handler receives the shared buffer itself, with the
                                        // message at index 0 and possibly older bytes after it. It
                                        // must take the length from the message content and finish
                                        // with the data before returning, because the next read
                                        // overwrites it.
                                        OnBinaryMessage(m_arrBuffer);
                                    }
                                }
                            }
                            else if (m_arrBuffer[nMsgLength - 2] == 0x0D && m_arrBuffer[nMsgLength - 1] == 0x0A)
                            {
                                bComplete = true;
                                if (!m_bBetaLicenseExpired)
                                {
                                    // Text messages are passed on with their start marker and
                                    // trailing CR LF, decoded as ASCII.
                                    OnTextMessage(Encoding.ASCII.GetString(m_arrBuffer, 0, nMsgLength));
                                }
                            }

                            if (bComplete)
                            {
                                nMsgLength = 0;
                                msgCurrent = null;
                            }
                        }

                        // Resetting both ticks after each successful read makes the 1200 ms limit
                        // an idle time rather than a total time.
                        lngTickCount = lngRefTickCount = SysUtil.GetTickCount();
                    }
                    catch (Exception)
                    {
                        // A failed read waits 10 ms and advances only the current tick, so failed
                        // reads count toward the idle limit.
                        Thread.Sleep(10);
                        lngRefTickCount = SysUtil.GetTickCount();
                    }

                    lTimeSpan = (lngRefTickCount >= lngTickCount) ? lngRefTickCount - lngTickCount : (lngRefTickCount) + ((long)int.MaxValue - lngTickCount);
                }
                while (lTimeSpan < 1200 && CanProceed());
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        protected enum GeoidModelType
        {
            GeoidModelNone,
            GeoidModelSensor,
            GeoidModelCustom,
            GeoidModelFile
        }

        #region IGNSSDevice Members

        public ALRINOR.Renvirio.GNSS.GNSSSensorType SensorType { get; protected set; }

        public ALRINOR.Renvirio.GNSS.GNSSSystemFlag SupportedSatelliteSystems { get; protected set; }

        public void Reset()
        {
            OnResetDevice();
        }

        public ALRINOR.Renvirio.GNSS.OutputDataRate SupportedDataRate
        {
            get
            {
                return GetSupportedPositionRate();
            }
        }

        /// <summary>
        /// Gets or sets the Port for communicating with the GNSS device over an RS232 interface.
        /// </summary>
        public IVirtualPort Port
        {
            get
            {
                // A BluetoothPort is created on first access when none was set, so a new device
                // defaults to Bluetooth.
                if (m_Port == null)
                {
                    m_Port = new BluetoothPort();
                }
                return m_Port;
            }
            set
            {
                // Removes the loss handler from the old port before replacing it, so a discarded
                // port can no longer disconnect this device.
                if (m_Port is IBluetoothPortEvents)
                {
                    ((IBluetoothPortEvents)m_Port).OnConnectionLost -= OnBluetoothConnectionLost;
                }
                m_Port = value;
                if (m_Port != null)
                {
                    // CR LF is the line ending that SendMessage's WriteLine appends.
                    m_Port.NewLine = "\r\n";
                    m_Port.Encoding = Encoding.ASCII;
                    // add logfile if not done yet
                    if (string.IsNullOrEmpty(m_Port.Logfile) && !string.IsNullOrEmpty(m_strLogfile))
                    {
                        // Derives a per-port log file from m_strLogfile by inserting the
                        // lower-case port name, minus any trailing colon, before the extension.
                        // For example, "gnss.log" with port "COM3:" gives "gnss.com3.log". Without
                        // an extension, ".com3.log" is appended, and an empty port name becomes
                        // "p1". A log file already set on the port is kept.
                        int nIndex = 1;
                        string strFileName = m_strLogfile;

                        string strPortName = m_Port is ISerialPort ? ((ISerialPort)m_Port).PortName : m_Port.PortName;
                        if (string.IsNullOrEmpty(strPortName))
                        {
                            strPortName = "p1";
                        }
                        else
                        {
                            nIndex = (strPortName.EndsWith(":") ? 1 : 0);
                            strPortName = String.Format("{0}", strPortName.Substring(0, strPortName.Length - nIndex)).ToLower();
                        }

                        // A dot at index 0 does not count as the start of an extension.
                        nIndex = strFileName.LastIndexOf('.');
                        if (nIndex > 0)
                        {
                            m_Port.Logfile = strFileName.Insert(nIndex, String.Format(".{0}", strPortName));
                        }
                        else
                        {
                            m_Port.Logfile = strFileName + String.Format(".{0}.log", strPortName);
                        }
                    }
                }
                if (m_Port is IBluetoothPortEvents)
                {
                    ((IBluetoothPortEvents)m_Port).OnConnectionLost += OnBluetoothConnectionLost;
                }
            }
        }

        /// <summary>
        /// Gets the device name
        /// </summary>
        public string Name
        {
            get
            {
                // Computed from the port's current name on every read; see DeviceName.
                return DeviceName;
            }
        }

        /// <summary>
        /// Gets the serial number
        /// </summary>
        public string SerialNumber { get; protected set; }

        #endregion

        #region IDevice Members

        /// <summary>
        /// Connects to the device
        /// </summary>
        public void Connect()
        {
            // Order: raise OnConnect, open the port if needed, let the subclass set up the device,
            // then attach the data handler and raise OnConnected. The handler is attached only
            // after OnConnectDevice, so the subclass can use SendMessage and ReceiveMessage
            // without the handler reading replies away. Errors are logged, mark the device
            // disconnected and are rethrown.
            try
            {
                FireOnConnect();
                if (!m_Port.IsOpen)
                {
                    m_Port.Open();
                }
                OnConnectDevice();
                m_bConnected = true;
                AttachDataReceivedEvents();
                FireOnConnected();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                m_bConnected = false;
                throw;
            }
        }

        /// <summary>
        /// Disconnects from the device
        /// </summary>
        public void Disconnect()
        {
            // Detaches the data handler before the subclass teardown and the port close, so the
            // read loop is told to stop first. Teardown errors are logged and disconnecting
            // continues; OnPositionLost is raised before OnDisconnected.
            FireOnDisconnect();
            DetachDataReceivedEvents();
            try
            {
                OnDisconnectDevice();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            if (m_Port != null && m_Port.IsOpen)
            {
                m_Port.Close();
            }
            m_bConnected = false;
            FireOnPositionLost();
            FireOnDisconnected();
        }

        /// <summary>
        /// Query the device's status
        /// </summary>
        public bool IsConnected()
        {
            // Changed only by Connect and Disconnect; a lost Bluetooth link clears it through
            // Disconnect.
            return m_bConnected;
        }

        /// <summary>
        /// Gets the driver's unique identifier
        /// </summary>
        public Guid DriverID { get; set; }

        /// <summary>
        /// Gets the device firmware version
        /// </summary>
        public string FirmwareVersion { get; protected set; }

        #endregion

        #region IGNSSDevice2 Members

        /// <summary>
        /// Gets and sets the antenna height
        /// </summary>
        public double AntennaHeight
        {
            get
            {
                return m_dAntennaHeight;
            }
            set
            {
                // Raises OnAntennaHeightChanged on every assignment, even when the value is
                // unchanged.
                m_dAntennaHeight = value;
                FireOnAntennaHeightChanged(m_dAntennaHeight);
            }
        }

        /// <summary>
        /// Gets the actual position
        /// </summary>
        public IGNSSPosition Position
        {
            get
            {
                // Returns a copy of the current position, or null when there is none yet. During
                // an occupation with collected epochs, latitude, longitude, height and their
                // standard deviations are replaced by weighted means of m_lstCoordinates, and
                // other fields such as DOP come from the latest epoch. Errors are logged, and the
                // copy is returned as far as it got.
                IGNSSPosition pos = null;

                try
                {
                    if (m_CurrentPosition != null)
                    {
                        lock (m_CurrentPosition)
                        {
                            // Cloned under the lock, so the copy is taken while no other code
                            // holding that lock changes the position; callers may change the copy
                            // freely.
                            pos = (IGNSSPosition)m_CurrentPosition.Clone();
                        }
                        lock (m_lstCoordinates)
                        {
                            if (m_bStartOccupyPoint && m_lstCoordinates.Count > 0)
                            {
                                GEOCOORD geocMean = new GEOCOORD();
                                geocMean.nWeight = 0;

                                // Each value counts nWeight times. For example, epochs at latitude
                                // 10.0 with weight 1 and at 10.4 with weight 3 average to (10.0 +
                                // 31.2) / 4 = 10.3. Standard deviations are averaged the same
                                // linear way.
                                foreach (GEOCOORD geoc in m_lstCoordinates)
                                {
                                    geocMean.nWeight += geoc.nWeight;
                                    geocMean.dLatitude += geoc.nWeight * geoc.dLatitude;
                                    geocMean.dLongitude += geoc.nWeight * geoc.dLongitude;
                                    geocMean.dHeight += geoc.nWeight * geoc.dHeight;
                                    geocMean.dStdDevLatitude += geoc.nWeight * geoc.dStdDevLatitude;
                                    geocMean.dStdDevLongitude += geoc.nWeight * geoc.dStdDevLongitude;
                                    geocMean.dStdDevHeight += geoc.nWeight * geoc.dStdDevHeight;
                                }

                                // The clone must implement IGNSSPositionQuality for the standard
                                // deviations below; otherwise the cast yields null, and the catch
                                // logs the error after the coordinates are already set.
                                pos.Latitude = geocMean.dLatitude / geocMean.nWeight;
                                pos.Longitude = geocMean.dLongitude / geocMean.nWeight;
                                pos.Height = geocMean.dHeight / geocMean.nWeight;
                                pos.StdDevLatitude = geocMean.dStdDevLatitude / geocMean.nWeight;
                                pos.StdDevLongitude = geocMean.dStdDevLongitude / geocMean.nWeight;
                                pos.StdDevHeight = geocMean.dStdDevHeight / geocMean.nWeight;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Debug(e);
                }

                return pos;
            }
        }

        /// <summary>
        /// Gets the position type
        /// </summary>
        public GNSSSolutionType PositionType
        {
            get
            {
                return m_ePositionType;
            }
            set
            {
                // Raises OnPositionTypeChanged only when the type actually changes.
                if (m_ePositionType != value)
                {
                    m_ePositionType = value;
                    FireOnPositionTypeChanged(m_ePositionType);
                }
            }
        }

        /// <summary>
        /// Gets the standard-deviation (STD) for the height component
        /// </summary>
        public double StdDevHeight
        {
            get
            {
                return m_dStdDevHeight;
            }
            set
            {
                m_dStdDevHeight = value;
            }
        }

        /// <summary>
        /// Gets the standard-deviation (STD) for the 3D-position
        /// </summary>
        public double StdDevPosition
        {
            get
            {
                return m_dStdDevPosition;
            }
            set
            {
                double dValue = value;

                // Raises OnPositionAccuracyChanged only when the value becomes or stops being NaN,
                // or moves by more than 0.005: 0.012 to 0.015 stays silent, while 0.012 to 0.020
                // fires. NaN to NaN stays silent, since the difference is NaN and the comparison
                // is false. Small steps are not stored, so a slow drift fires once it exceeds
                // 0.005 from the last stored value.
                if ((double.IsNaN(dValue) && !double.IsNaN(m_dStdDevPosition)) || (!double.IsNaN(dValue) && double.IsNaN(m_dStdDevPosition)) || (Math.Abs(m_dStdDevPosition - dValue) > 0.005))
                {
                    m_dStdDevPosition = dValue;
                    FireOnPositionAccuracyChanged(m_dStdDevPosition);
                }
            }
        }

        /// <summary>
        /// Starts an occupation of a point
        /// </summary>
        public void StartPointOccupation()
        {
            // Sets the start-time flag and clears old epochs before setting the occupation flag,
            // so the occupation begins with an empty list and its first epoch becomes the start
            // time.
            m_bSetStartTime = true;
            lock (m_lstCoordinates)
            {
                m_lstCoordinates.Clear();
            }

            m_bStartOccupyPoint = true;
        }

        /// <summary>
        /// Aborts the occupation of a point
        /// </summary>
        public void AbortPointOccupation()
        {
            // Clears the flag first so that Position stops averaging, then discards the epochs.
            // The start and end times remain, but they are used only after a new
            // StartPointOccupation.
            m_bStartOccupyPoint = false;
            lock (m_lstCoordinates)
            {
                m_lstCoordinates.Clear();
            }
        }

        /// <summary>
        /// Stops the occupation of a point
        /// </summary>
        /// <param name="Pos">Position</param>
        /// <param name="Obs">Observation attributes</param>
        public void StopPointOccupation(out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            // Returns two nulls when no occupation is running. Otherwise it builds the averaged
            // position, stamped with the last epoch time, and an observation with solution type,
            // antenna, start time, static duration, satellite counts, system flag and the latest
            // DOP values. It then ends the occupation and clears the epochs.
            Pos = null;
            Obs = null;

            if (!m_bStartOccupyPoint)
                return;

            DateTime dtStartTime;
            DateTime dtEndTime;

            // GPS week and millisecond of week become DateTime values through GNSSTime.Convert.
            GNSSTime.Convert(m_EndTime.unGPSweek, m_EndTime.ulGPSMilliSeconds, out dtEndTime);
            GNSSTime.Convert(m_StartTime.unGPSweek, m_StartTime.ulGPSMilliSeconds, out dtStartTime);

            // Read while m_bStartOccupyPoint is still set, so it holds the weighted mean; the flag
            // is cleared only at the end.
            Pos = Position;
            if (Pos != null)
            {
                Pos.Time = dtEndTime;
                Pos.Type = PositionType;
            }

            Obs = new GNSSObservation();
            Obs.Solution = PositionType;
            Obs.AntennaHeight = AntennaHeight;
            Obs.Antenna = RoverAntenna;

            Obs.ObsStartTime = dtStartTime;
            Obs.ObsTimeStatic = m_StartTime.TimeSpan(m_EndTime);
            int nGPSUsedSats = QueryNumTrackedSatellites(GNSSSystem.GPS);
            int nGLONASSUsedSats = QueryNumTrackedSatellites(GNSSSystem.GLONASS);
            int nNumUsedSats = nGPSUsedSats + nGLONASSUsedSats;

            // Packs the counts into bytes: the total in bits 24 to 31, GPS in 16 to 23 and GLONASS
            // in 8 to 15. For example, 8 GPS and 5 GLONASS give 0x0D080500. Only GPS and GLONASS
            // are counted.
            Obs.NumUsedSatellites = (nNumUsedSats << 24 | nGPSUsedSats << 16 | nGLONASSUsedSats << 8); // has to be corrected from children
            // The visible count excludes SBAS and fills the top byte only; for example, 15 visible
            // with 2 SBAS gives 13 << 24.
            Obs.NumVisibleSatellites = ((QueryNumVisibleSatellites(GNSSSystem.All) - QueryNumVisibleSatellites(GNSSSystem.SBAS)) << 24);
            // The system flag is GPS unless at least one GLONASS satellite was used.
            if (nGLONASSUsedSats == 0)
            {
                Obs.System = GNSSSystemFlag.GPS;
            }
            else
            {
                Obs.System = GNSSSystemFlag.GPS_GLONASS;
            }
            if (m_CurrentPosition != null && Pos != null)
            {
                lock (m_CurrentPosition)
                {
                    // DOP values are copied from the latest epoch into both results, so both must
                    // implement IGNSSPositionDOP.
                    IGNSSPositionDOP posDOP = Pos as IGNSSPositionDOP;
                    IGNSSPositionDOP obsDOP = Obs as IGNSSPositionDOP;

                    obsDOP.HDOP = posDOP.HDOP = m_CurrentPosition.HDOP;
                    obsDOP.TDOP = posDOP.TDOP = m_CurrentPosition.TDOP;
                    obsDOP.VDOP = posDOP.VDOP = m_CurrentPosition.VDOP;
                    obsDOP.PDOP = posDOP.PDOP = m_CurrentPosition.PDOP;
                    obsDOP.GDOP = posDOP.GDOP = m_CurrentPosition.GDOP;
                }
            }

            lock (m_lstCoordinates)
            {
                m_lstCoordinates.Clear();
            }
            m_bStartOccupyPoint = false;
        }

        #endregion

        /// <summary>
        /// Measures the average position of given observations to determine
        /// </summary>
        /// <param name="lNumObsToAverage">Number of observations to average</param>  
        /// <param name="Pos">Position</param>
        /// <param name="Obs">Observation attributes</param>
        public void MeasurePoint(int lNumObsToAverage, out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region IGNSSPositioningSystem Members

        /// <summary>
        /// Gets or sets involves the usage of the sensor geoid model
        /// </summary>
        public bool UseSensorGeoidModel
        {
            get
            {
                return m_bUseSensorGeoidModel;
            }
            set
            {
                m_bUseSensorGeoidModel = value;
                SetGeoidModelType();
            }
        }

        #endregion

        #region ICoordinateSystemSupport Members

        /// <summary>
        /// Gets or sets the spatial reference applied to the device position
        /// </summary>
        public ISpatialReference SpatialReference
        {
            get
            {
                return m_SpatialReference;
            }
            set
            {
                // Besides storing the reference, it rebuilds the shared static WGS 84 system with
                // its default geoid on every assignment, including null.
                m_SpatialReference = value;
                SetGeoidModelType();
                ISpatialReferenceFactory SRFactory = new SpatialReferenceFactoryClass();
                m_CrdSysWGS84 = SRFactory.CreateGeographicCoordinateSystem("WGS 1984", SRFactory.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));
                ((IVerticalDatum)m_CrdSysWGS84.Datum).Geoid = CoordUtil.GetDefaultGeoid(m_CrdSysWGS84); // take the default geoid of the spatial reference
            }
        }

        /// <summary>
        /// Gets or sets the datum tranformation applied to the coordinates
        /// </summary>
        public IDatumTransformation DatumTransformation
        {
            get
            {
                return m_DatumTransformation;
            }
            set
            {
                m_DatumTransformation = value;
                SetGeoidModelType();
                // Null or an ellipsoidal transformation keeps ellipsoidal heights; any other
                // height kind is treated as orthometric.
                m_eTrfHeightKind = m_DatumTransformation == null || m_DatumTransformation.HeightKind == alrinorHeightKind.alrinorEllipsoidalHeight ?
                                    alrinorHeightKind.alrinorEllipsoidalHeight : alrinorHeightKind.alrinorOrthometricHeight;
            }
        }

        #endregion

        #region IGNSSSatelliteInfoSystem Members

        public int QueryNumTrackedSatellites(GNSSSystem eSystem)
        {
            // GNSSSystem values map to array slots starting at 1, so a value outside 1 to 7 throws
            // IndexOutOfRangeException. The value -1 for "not yet reported" is returned as 0.
            int nNumTracked = m_arrNumUsedSats[(int)eSystem - 1];

            if (nNumTracked < 0)
            {
                nNumTracked = 0;
            }

            return nNumTracked;
        }

        public int QueryNumVisibleSatellites(GNSSSystem eSystem)
        {
            // Same slot mapping and -1 handling as QueryNumTrackedSatellites.
            int nNumVisible = m_arrNumVisibleSats[(int)eSystem - 1];

            if (nNumVisible < 0)
            {
                nNumVisible = 0;
            }

            return nNumVisible;
        }

        public IEnumerable<IGNSSSatelliteInfo> GetSatellites()
        {
            // Returns a new list, so callers may keep it. If the dictionary changes while it is
            // being read, the error is logged and the partial list is returned.
            List<IGNSSSatelliteInfo> lstSats = null;

            try
            {
                lstSats = new List<IGNSSSatelliteInfo>();
                foreach (var satSys in m_dicSatInfo)
                {
                    foreach (IGNSSSatelliteInfo info in satSys.Value)
                    {
                        lstSats.Add(info);
                    }
                }

                return lstSats;
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return lstSats;
        }

        #endregion

        #region IGNSSSatelliteInfoSystemEvents

        /// <summary>
        /// OnSatellitesInfoChanged event
        /// </summary>
        /// <param name="lstSatellites">Satellite info</param>
        protected void FireOnSatellitesInfoChanged(IEnumerable<IGNSSSatelliteInfo> lstSatellites)
        {
            // Like every Fire method, it raises the event only when there are subscribers and logs
            // a handler's exception instead of passing it to the caller. An exception in one
            // subscriber still skips the subscribers after it in the invocation list.
            try
            {
                if (OnSatellitesInfoChanged != null)
                {
                    OnSatellitesInfoChanged(lstSatellites);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnTrackedSatellitesChanged event
        /// </summary>
        /// <param name="eSystem"> GNSSSystem</param>
        /// <param name="nNumSatellites">Number of satellite</param>
        protected void FireOnTrackedSatellitesChanged(GNSSSystem eSystem, int nNumSatellites)
        {
            try
            {
                if (OnTrackedSatellitesChanged != null)
                {
                    OnTrackedSatellitesChanged(eSystem, nNumSatellites);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// OnVisibleSatellitesChanged event
        /// </summary>
        /// <param name="eSystem"> GNSSSystem</param>
        /// <param name="nNumSatellites">Number of satellite</param>
        protected void FireOnVisibleSatellitesChanged(GNSSSystem eSystem, int nNumSatellites)
        {
            try
            {
                if (OnVisibleSatellitesChanged != null)
                {
                    OnVisibleSatellitesChanged(eSystem, nNumSatellites);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region IGNSSDeviceEvents

        /// <summary>
        /// OnRoverAntennaChanged event
        /// </summary>
        private void FireOnRoverAntennaChanged()
        {
            try
            {
                if (OnRoverAntennaChanged != null)
                {
                    OnRoverAntennaChanged();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnReferenceAntennaChanged event
        /// </summary>
        private void FireOnReferenceAntennaChanged()
        {
            // Raised from the ReferenceAntenna setter, which ContainsRtcmV3 also uses, so
            // subscribers can be called in the middle of correction parsing.
            try
            {
                if (OnReferenceAntennaChanged != null)
                {
                    OnReferenceAntennaChanged();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region IDeviceEvents Members

        /// <summary>
        /// OnConnect event
        /// </summary>
        private void FireOnConnect()
        {
            // Raised by Connect before the port is opened; FireOnConnected follows only when the
            // whole connection succeeds.
            try
            {
                if (OnConnect != null)
                {
                    OnConnect();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnConnected event
        /// </summary>
        private void FireOnConnected()
        {
            try
            {
                if (OnConnected != null)
                {
                    OnConnected();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnDisconnect event
        /// </summary>
        private void FireOnDisconnect()
        {
            // Raised by Disconnect before the data handler is detached or anything is closed.
            try
            {
                if (OnDisconnect != null)
                {
                    OnDisconnect();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnDisconnected event
        /// </summary>
        private void FireOnDisconnected()
        {
            try
            {
                if (OnDisconnected != null)
                {
                    OnDisconnected();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnConnectionLost event
        /// </summary>
        protected void FireOnConnectionLost()
        {
            // Protected so subclasses can report a lost link; the Bluetooth path raises it after
            // Disconnect has finished.
            try
            {
                if (OnConnectionLost != null)
                {
                    OnConnectionLost();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region IGNSSPositioningSystemEvents

        /// <summary>
        /// OnPositionLost event
        /// </summary>
        protected void FireOnPositionLost()
        {
            // Also raised by Disconnect, right before OnDisconnected.
            try
            {
                if (OnPositionLost != null)
                {
                    OnPositionLost();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnNewPosition event
        /// </summary>
        /// <param name="pos">IGNSSPosition</param>
        protected void FireOnNewPosition(IGNSSPosition pos)
        {
            try
            {
                if (OnNewPosition != null)
                {
                    OnNewPosition(pos);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnAntennaHeightChanged event
        /// </summary>
        /// <param name="dAntHeight">Antenna height</param>
        protected void FireOnAntennaHeightChanged(double dAntHeight)
        {
            // Called by the AntennaHeight setter with the value just stored.
            try
            {
                if (OnAntennaHeightChanged != null)
                {
                    OnAntennaHeightChanged(dAntHeight);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnDOPValuesChanged event
        /// </summary>
        /// <param name="dopValues">Dilution of Precision (DOP)</param>
        protected void FireOnDOPValuesChanged(IGNSSPositionDOP dopValues)
        {
            try
            {
                if (OnDOPValuesChanged != null)
                {
                    OnDOPValuesChanged(dopValues);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnPositionTypeChanged event
        /// </summary>
        /// <param name="ePosType">Position type</param>
        protected void FireOnPositionTypeChanged(GNSSSolutionType ePosType)
        {
            try
            {
                if (OnPositionTypeChanged != null)
                {
                    OnPositionTypeChanged(ePosType);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// OnPositionAccuracyChanged event
        /// </summary>
        /// <param name="dStdDev">Standard-deviation(STD)</param>
        protected void FireOnPositionAccuracyChanged(double dStdDev)
        {
            // Called by the StdDevPosition setter only after its threshold test has passed.
            try
            {
                if (OnPositionAccuracyChanged != null)
                {
                    OnPositionAccuracyChanged(dStdDev);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
    }
}
