/*
 * Finds complete correction-data frames in raw byte buffers for three formats (CMR, RTCM 2 and
 * RTCM 3), checks each with its checksum or parity, and sends the receiver command that stops
 * logging and reads its port prompt. Each Contains method takes a buffer, the count of valid bytes
 * and a start index. It reports the start and length of the first frame that passes its check, or
 * returns false when none is found or the frame is still incomplete. The RTCM 2 scanner depends on
 * the m_byNumOfBits and m_bCR fields. The RTCM 3 scanner also sets the reference antenna once,
 * from the first 1007 or 1008 message, when no antenna has been set.
 */
using System;
using System.Windows;
using System.IO.Ports;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.SpatialReferences;
using static ALRINOR.Renvirio.Devices.Utilities;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.GNSS.NMEA;
using Device.Service;
namespace ALRINOR.Renvirio.GNSS.Devices
{
    #region class GNSSNovatelDevice

    /// <summary>
    /// class that implements GNSS Device Interface for Novatel and NovatelCS Device, wrapping
    /// vendor functionality into a standardized GNSS interface
    /// </summary>
    partial class GNSSNovatelDevice : ISurveyDevice2, ISurveyDevice, ISurveyDeviceInfo, IGNSSDevice2, IGNSSDevice, IGNSSDeviceEvents, IGNSSDeviceStatus, IAlrinorLicense, INovatelLicense, IPrecisePointPositioning, ICoordinateSystemSupport, IGNSSDeviceConfiguration, IGNSSRealtimeConfiguration, IAlrinorAntennaConfiguration, ISurveyDeviceEvents2, ISurveyDeviceEvents, IGNSSDataLoggingSystem, IGNSSDataLoggingSystemEvents, IGNSSPositioningSystem, IGNSSPositioningSystemEvents, IGNSSSatelliteInfoSystem, IGNSSSatelliteInfoSystemEvents, INMEAMessagingSystem, INMEAMessagingSystemEvents, IInspectQualityGates
    {
        #region Constants

        #region Private Constants
        // RTCM2 parity test masks.
        private const UInt16 M1To14 = 0x8DD4;
        /// <summary>
        /// CrunchBits is given M15To24 and M25To30 for the low 16 bits of a word and M1To14 for the
        /// high 16 bits; IsValidRTCMWord accepts the word only when the bits 0x801F of the
        /// accumulated sum are all zero.
        /// </summary>
        private const UInt16 M15To24 = 0x92CF;
        private const UInt16 M25To30 = 0x8010;
        /// <summary>
        /// A frame has at least two header words and at most 0x21 (33) words in total, and each
        /// word is 30 bits long.
        /// </summary>
        private const byte MIN_RTCM2_WORD_LEN = 0x02;
        private const byte MAX_RTCM2_WORD_LEN = 0x21;
        private const byte BITS_PER_RTCM2_WORD = 0x1e;
        /// <summary>
        /// 0x66 + 0x33 = 0x99, which is the bitwise complement of 0x66, so the scanner also finds a
        /// preamble that arrives with inverted polarity.
        /// </summary>
        private const byte CIO_RTCM2_PREAMBLE = 0x66;
        /// <summary>
        /// Every RTCM 3 frame starts with 0xD3; 0x640 (1600) is the largest accepted frame length,
        /// header and CRC included.
        /// </summary>
        private const byte RTCM3_PREAMBLE = 0xd3;

        private const int MAX_RTCM3_IN_MSG = 0x640;
        
        /// <summary>
        /// CMR frame layout used by the scanner: STX at offset 0, status at 1, data length at 3,
        /// data from 4, then a checksum byte, then ETX; the whole frame is the data length plus 6
        /// bytes.
        /// </summary>
        private const byte STX_BYTE = 0x02;
        private const byte ETX_BYTE = 0x03;
        private const byte CMR_LEN_INDEX = 3;
        private const byte CMR_DATA_INDEX = 4;
        private const byte CMR_STATUS_INDEX = 1;
        private const int MIN_CMR_IN_MSG = 6;
        private const int MAX_CMR_IN_MSG = 261;

        private const byte MSG_HEADER_SIZE = 28;
        private const int MSG_BUFFER_SIZE = 8192;
        private const int RTK_BUFFER_SIZE = 4096;
        private const int MSG_QUEUE_BUFFER_SIZE = 512;
        /// <summary>
        /// 2000, set as the port read timeout and passed as the response wait in ResetAntennaLogs.
        /// </summary>
        private const int COMMAND_RESPONSE_TIMEOUT = 2000;

        private const string c_strOkTag = "<OK";
        private const string c_strErrorTag = "<ERROR:";
        private const string CRLF = "\r\n";

        private const string c_strRawRTKFile = @"rtkraw.dat";
        private const string c_strNovatelConfigLogFile = @"NovatelDataLogs.config";

        /// <summary>
        /// pi/180, so 90 degrees times this factor gives pi/2 radians.
        /// </summary>
        private const double c_dDegToRadFactor = 0.017453292519943295;
        private const double c_GradToRad = 0.017453292519943295;
        #endregion
        #endregion
        private bool m_bPortClosedAutomatically;
        private DateTime m_dtExpirationDate;
        private Options m_eOptions;
        private ProductType m_eProductType;
        private LicenseType m_eLicenseType;
        private Timer m_SystemTimer;
        private SerialDataReceivedEventHandler m_evhSerialDataReceived;
        private RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler m_evhCorrectionDataReceived;
        private bool m_bConnected;
        private bool m_bBetaLicenseExpired;
        private bool m_bSingleFrequencyAntenna;
        /// <summary>
        /// Command port; ResetAntennaLogs writes to it without a null check, while IsPortOpen
        /// treats null as closed.
        /// </summary>
        private IVirtualPort m_ComPort1 = null;
        private IVirtualPort m_ComPort2 = null;
        private IGNSSAntenna m_RoverAntenna;
        private IGNSSAntenna m_ReferenceAntenna;
        private bool m_bUseSensorGeoidModel;
        private ISpatialReference m_SpatialReference;
        private static ISpatialReference m_CrdSysWGS84;
        private IDatumTransformation m_DatumTransformation;
        private GeoidModelType m_eGeoidModelType;
        private int m_nBytesInRTKMsgBuffer;
        private string m_strLogfile;
        private string m_strNovatelPrompt;
        private double m_dCutOffAngle;
        private string m_strReferenceStationID;
        private IGNSSPosition m_ReferenceStationPosition;
        private NovatelVersionMessage m_Version;
        private IRealtimeDevice m_RealtimeDevice;
        private bool m_bRTCMMsg2021Received;
        /// <summary>
        /// Set after the first 1007/1008 message has been handled, so the RTCM 3 scanner changes
        /// the reference antenna only once.
        /// </summary>
        private bool m_bReferenceAntennaInitialized;
        private GNSSSensorType m_eSensorType;
        private GNSSChannelConfig m_eChannelConfiguration;
        private AlrinorAntennaConfigType m_eGSPEAntennaConfiguration;
        /// <summary>
        /// When true, the RTCM 2 scanner skips LF bytes as well as CR bytes.
        /// </summary>
        private bool m_bCR;
        private System.IO.FileStream m_fs1;
        private System.IO.BinaryWriter m_bw1;
        private IDeviceService m_deviceService;
        private bool m_bIsLogging;
        private double m_dAntennaHeight;
        private GNSSTime m_EndTime;
        private GNSSTime m_StartTime;
        private DateTime? m_dtLastPositionMsg;
        private GNSSPosition m_CurrentPosition;
        private bool m_bLimitsExceeded;
        private bool m_bPositionLost;
        private bool m_bSetStartTime;
        private bool m_bStartOccupyPoint;
        private GNSSSolutionType m_ePositionType;
        private int m_nNumVisibleSats;
        private bool m_bLogGGAMsg;
        private bool m_bLogLLKMsg;
        private bool m_bLogLLQMsg;
        private bool m_bLogGGQMsg;
        private bool m_bLogRMEMsg;
        private List<NMEALoggingInfo> m_lstMsgLogInfo;
        private IScalarReference m_UnitMeter;
        private IQualityGatesInspector m_QualityGatesInspector;

        string m_strDirSep = System.IO.Path.DirectorySeparatorChar.ToString();
        string m_strNovatelRealtimePort = "com2";
        /// <summary>
        /// Starts signaled.
        /// </summary>
        ManualResetEvent m_SerialDataReceivedSyncEvent = new ManualResetEvent(true);
        private alrinorHeightKind m_eTrfHeightKind = alrinorHeightKind.Orthometric;
        private byte[] m_byBuffer1 = new byte[MSG_BUFFER_SIZE];
        private byte[] m_byBuffer2 = new byte[MSG_BUFFER_SIZE];
        private byte[] m_byRTKMsgBuffer = new byte[RTK_BUFFER_SIZE];
        private byte[] m_byNovatelRTKMsg = new byte[RTK_BUFFER_SIZE];
        private RTKNetworkType m_eNetworkType = RTKNetworkType.None;
        private RTKDataFormat m_eRealtimeDataFormat = RTKDataFormat.None;
        private GNSSDeviceOperationMode m_eOperationMode = GNSSDeviceOperationMode.Rover;
        private SkyViewObstruction m_eSkyViewObs = SkyViewObstruction.Low;
        /// <summary>
        /// Payload bits carried by each received byte in the RTCM 2 scanner: 6 for six-of-eight
        /// encoded streams, 8 for plain bytes; this also changes the computed frame start and
        /// length.
        /// </summary>
        private byte m_byNumOfBits = 6;
        private double m_dObsLoggingRate = 1.0;
        /// <summary>
        /// Starts as NaN.
        /// </summary>
        private double m_dStdDevHeight = double.NaN;
        private double m_dStdDevPosition = double.NaN;
        private double m_dEstimatedPositionAccuracy = double.NaN;
        private bool m_bCheckSystemTime = true;
        private bool m_bSetApproximateTime = true;
        private List<GEOCOORD> m_lstCoordinates = new List<GEOCOORD>();
        /// <summary>
        /// Six counters that start at -1.
        /// </summary>
        private int[] m_arrNumTrackedSats = new int[] { -1, -1, -1, -1, -1, -1 };
        private List<GNSSSystem> m_lstSatSys = new List<GNSSSystem>();
        private Dictionary<GNSSSystem, List<IGNSSSatelliteInfo>> m_dicSatInfo = new Dictionary<GNSSSystem, List<IGNSSSatelliteInfo>>();
        private IList<INMEALoggingPort> m_nmeaLoggingPorts = new List<INMEALoggingPort>();

        #region Constructors
        /// <summary>
        /// Each constructor passes the sensor type and an optional log file path (null when none is
        /// given) to Init.
        /// </summary>
        public GNSSNovatelDevice(GNSSSensorType eSensorToBeConnected)
        {
            Init(eSensorToBeConnected, null);
        }

        public GNSSNovatelDevice(GNSSSensorType eSensorToBeConnected, string strLogFile)
        {
            Init(eSensorToBeConnected, strLogFile);
        }

        /// <summary>
        /// Protected parameterless constructor; the sensor type is Unknown and there is no log
        /// file.
        /// </summary>
        protected GNSSNovatelDevice()
        {
            Init(GNSSSensorType.Unknown, null);
        }

        ~GNSSNovatelDevice()
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds the status, type, length and data bytes of the frame that starts at nIndex (offsets
        /// 1 to 3 + length) into a byte, so the sum wraps modulo 256.
        /// </summary>
        private byte ComputeCMRChecksum(byte[] byMsg, int nIndex)
        {
            byte checksum = 0;
            // Example: a length byte of 2 gives ulLen 6, so the bytes at offsets 1 through 5 are
            // summed.
            ushort ulLen = (ushort)(CMR_DATA_INDEX + byMsg[nIndex + CMR_LEN_INDEX]);

            for (int i = CMR_STATUS_INDEX; i < ulLen; i++)
            {
                checksum += byMsg[nIndex + i];
            }

            return checksum;
        }

        /// <summary>
        /// Scans from nRawDataIndex for an STX byte that starts a frame whose checksum and closing
        /// ETX both match. nMsgStartIndex stays -1 when no frame is found.
        /// </summary>
        private bool ContainsCMR(byte[] byRawData, int nRawDataLength, int nRawDataIndex, out int nMsgStartIndex, out int nMsgLength)
        {
            nMsgLength = 0;
            nMsgStartIndex = -1;
            try
            {
                for (int i = nRawDataIndex; i < nRawDataLength; i++)
                {
                    if (byRawData[i] == STX_BYTE)
                    {
                        // The length byte is not in the buffer yet, so scanning stops and the
                        // frame can be completed by later data.
                        if (i + CMR_LEN_INDEX >= nRawDataLength)
                        {
                            break;
                        }
                        // Total frame size: data length plus STX, status, type, length, checksum
                        // and ETX; a data length of 2 gives 8 bytes.
                        int nDataLen = byRawData[i + CMR_LEN_INDEX] + MIN_CMR_IN_MSG;

                        if (nDataLen >= 0 && nDataLen <= MAX_CMR_IN_MSG)
                        {
                            // The frame is cut short at the end of the buffer, so the method
                            // reports nothing instead of reading past the valid data.
                            if (i + nDataLen > nRawDataLength)
                            {
                                break;
                            }
                            // With data length n, ETX must sit at offset 5 + n and the checksum at
                            // 4 + n; an STX byte inside other data rarely passes both tests, and
                            // the scan then moves on to the next byte.
                            if (byRawData[i + CMR_DATA_INDEX + byRawData[i + CMR_LEN_INDEX] + 1] == ETX_BYTE && byRawData[i + CMR_DATA_INDEX + byRawData[i + CMR_LEN_INDEX]] == ComputeCMRChecksum(byRawData, i))
                            {
                                nMsgLength = nDataLen;
                                nMsgStartIndex = i;
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            // Any exception during scanning, such as an index past the end of the array, also
            // gives false.
            return false;
        }


        // Calculate the accumulated RTCM word parity
        private void CrunchBits(ref UInt16 unW, ref UInt16 unSum, UInt16 unBits, UInt16 unTM)
        {
            // For each of unBits bits, the current mask is XORed into the sum when the top bit of
            // unW is set; the mask is then shifted right with its top bit set to 1, and the word
            // is shifted left to expose the next bit.
            for (UInt16 i = 0; i < unBits; i++)
            {
                // If the MSB is a one, we need to invert the next bit of the check sum
                if ((unW & 0x8000) != 0)
                    unSum = (UInt16)(unSum ^ unTM);
                // Shift the test mask so it lines up with the next test bit
                unTM >>= 1;
                // Shift the RTCM word so the MSB is set for the next test
                unTM |= 0x8000;
                unW = (UInt16)(unW << 1);
            }
        }

        /// <summary>
        /// Checks the six parity bits of one 30-bit RTCM 2 word that is held in the low 30 bits of
        /// ulWord, with the data polarity bit at 0x40000000.
        /// </summary>
        private bool IsValidRTCMWord(UInt32 ulWord)
        {
            UInt16 unW;
            UInt16 unSum = 0;

            // Load the first 15 bits of the RTCM word: [2:....:7] [9:...:24]
            unW = (UInt16)(ulWord & 0xffff);
            // The low half is processed in two steps, 10 bits and then 6, each with its own mask;
            // the high half follows in a single 16-bit step.
            CrunchBits(ref unW, ref unSum, 10, M15To24);
            CrunchBits(ref unW, ref unSum, 6, M25To30);

            // Load the next 16 bits of the RTCM word: [31:...:1]
            unW = (UInt16)(ulWord >> 16);
            CrunchBits(ref unW, ref unSum, 16, M1To14);

            // Only the bits selected by 0x801F must be zero, so the other bits of the sum do not
            // affect the result.
            return ((unSum & 0x801F) == 0);
        }

        /// <summary>
        /// Assembles RTCM 2 words bit by bit from the stream, searches for a valid preamble word,
        /// and reports a frame once the second header word has given the frame length. byMsgID is
        /// the 6-bit message type taken from the first word.
        /// </summary>
        private bool ContainsRtcmV2(byte[] byRawData, int nRawDataLength, int nRawDataIndex, out int nMsgStartIndex, out int nMsgLength, out byte byMsgID)
        {
            byMsgID = 0;
            nMsgLength = 0;
            nMsgStartIndex = -1;

            bool bContainsHeader = false;
            UInt32 ulWord = 0;
            UInt32 ulHeaderWord = 0;
            UInt16 unWordBitIndex = 0;
            UInt16 unWordNum = 0;
            // Until the second header word is read, the expected word count is the two header
            // words.
            UInt16 unWordCount = MIN_RTCM2_WORD_LEN;

            try
            {
                byte byMask = 0;
                int i = nRawDataIndex;
                // Number of bits still to take from the current byte, reset to m_byNumOfBits after
                // each byte.
                byte by8BitsLeft = m_byNumOfBits;

                while (i < nRawDataLength)
                {
                    byMask = byRawData[i];
                    // CR bytes are always skipped, and LF bytes are skipped only when m_bCR is
                    // set; skipped bytes add no bits and do not reset the search.
                    if ((!m_bCR || byMask != Convert.ToByte(Convert.ToChar("\n"))) && byMask != Convert.ToByte(Convert.ToChar("\r")))
                    {
                        // In six-of-eight encoding the top two bits of a valid byte are 01; any
                        // other byte clears the header state, and its bits are not shifted in.
                        if (by8BitsLeft == 6 && (byMask & 0xc0) != 0x40 ) // If 6 bits, character must start with '01'.
                        {
                            bContainsHeader = false;
                        }
                        else
                        {
                            // Bits are taken from the least significant end of the byte and
                            // shifted into the bottom of ulWord, so each byte is read with its bit
                            // order reversed.
                            while (by8BitsLeft-- > 0)
                            {
                                // Shift in the new byte - note the sign extension
                                ulWord <<= 1;
                                if ((byMask & 0x01) != 0)
                                    ulWord |= 0x01;

                                unWordBitIndex++;
                                // Shift out the old bit
                                byMask >>= 1;

                                // While no header is held, the index stays at 30, so every new bit
                                // tests the latest 30 bits again as a possible preamble: a
                                // bit-by-bit sliding search.
                                if (unWordBitIndex >= BITS_PER_RTCM2_WORD)
                                {
                                    if (unWordBitIndex > BITS_PER_RTCM2_WORD)
                                    {
                                        // We shifted past the word border - the stream is bad already
                                        bContainsHeader = false;
                                        unWordBitIndex = BITS_PER_RTCM2_WORD;
                                    }

                                    // Now conditionally look for a preamble or type 36 format/proprietary header
                                    if (!bContainsHeader)
                                    {
                                        // Bits 22 to 29 hold the first 8 data bits of the word,
                                        // where the preamble would be.
                                        byte byHeader = (byte)((ulWord & 0x3FC00000) >> 22);
                                        if (byHeader == CIO_RTCM2_PREAMBLE || byHeader == CIO_RTCM2_PREAMBLE + 0x33)
                                        {
                                            ulHeaderWord = ulWord;
                                            // The two top bits are the last two parity bits of the
                                            // previous word and are unknown here, so adding
                                            // 0x40000000 steps through all four combinations;
                                            // after four steps the 32-bit value wraps back to
                                            // ulHeaderWord and the loop ends.
                                            do
                                            {
                                                if (IsValidRTCMWord(ulWord))
                                                {
                                                    byHeader = (byte)((ulWord & 0x3FC00000) >> 22);
                                                    // A set polarity bit means the data bits were sent
                                                    // inverted, so they are flipped before the
                                                    // comparison.
                                                    if ((ulWord & 0x40000000) != 0)
                                                        byHeader ^= 0xFF;
                                                    if (byHeader == CIO_RTCM2_PREAMBLE)
                                                    {
                                                        bContainsHeader = true;
                                                        unWordNum = 0;
                                                        unWordCount = MIN_RTCM2_WORD_LEN;
                                                        // The word ended at byte i and took 30 bits, so it
                                                        // began 4 bytes back at 6 bits per byte, or 3 bytes
                                                        // back at 8 bits per byte.
                                                        nMsgStartIndex = (m_byNumOfBits == 6) ? i - 4 : i - 3;

                                                        UInt32 ulTemp = ulWord;
                                                        if ((ulTemp & 0x40000000) != 0)
                                                            ulTemp ^= 0xFFFFFFFF;

                                                        // After polarity correction, bits 16 to 21 are the 6
                                                        // data bits that follow the preamble.
                                                        byMsgID = (byte)((ulTemp & 0x3F0000) >> 16);

                                                        break;
                                                    }
                                                }
                                                ulWord += 0x40000000;            // Fake the next bit for the polarity flip
                                            } while (ulWord != ulHeaderWord);
                                        }
                                    }

                                    if (bContainsHeader)
                                    {
                                        // Each word after the first must pass parity, otherwise
                                        // the search starts again from the next bit.
                                        if (unWordNum > 0 && IsValidRTCMWord(ulWord) == false)
                                        {
                                            bContainsHeader = false;
                                        }
                                        else
                                        {
                                            ulHeaderWord = ulWord;
                                            // Process the word
                                            if ((ulHeaderWord & 0x40000000) != 0)
                                                ulHeaderWord ^= 0xFFFFFFFF;

                                            unWordNum++;
                                            if (unWordNum == MIN_RTCM2_WORD_LEN)
                                            {
                                                ulHeaderWord >>= 6;
                                                // Dropping the 6 parity bits and then 3 more bits
                                                // leaves the 5-bit frame-length field; adding the
                                                // two header words gives the total. Example: a field
                                                // value of 5 gives 7 words.
                                                unWordCount = (UInt16)(((byte)(ulHeaderWord & 0xFF) >> 3) + MIN_RTCM2_WORD_LEN);

                                                if (unWordCount > MAX_RTCM2_WORD_LEN || (nMsgStartIndex < 0))
                                                {
                                                    bContainsHeader = false;
                                                    unWordNum = 0;
                                                }
                                                else
                                                {
                                                    // Length covers the whole frame from its header: 7
                                                    // words give 35 bytes at 6 bits per byte, or 28
                                                    // bytes at 8. The data words after the header are
                                                    // not checked here.
                                                    nMsgLength = (m_byNumOfBits == 6) ? unWordCount * 5 : unWordCount * 4;
                                                    return true;
                                                }
                                            }
                                            // A new word is collected from the next bit on.
                                            unWordBitIndex = 0;
                                        }
                                    }
                                }
                            }
                        }
                        i++;
                        by8BitsLeft = m_byNumOfBits;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        // Return the RTCM3 message length
        private int GetRTCM3MessageLength(byte by1, byte by2)
        {
            // The low 10 bits of the two bytes after the preamble give the payload length, and 6
            // is added for the 3-byte header and 3-byte CRC; bytes 0x00 and 0x13 give 19 + 6 = 25.
            return (((by1 << 8) + by2) & 0x3FF) + MIN_RTCM2_WORD_LEN + 4;
        }

        // Calculate the RTCM3 CRC-24Q checksum
        private UInt32 ComputeRTCM3Checksum(byte[] byMsg, int nIndex)
        {
            UInt32 ulCRC = 0;
            // The CRC covers the frame without its last 3 bytes, which hold the transmitted CRC.
            UInt16 unLen = (UInt16)(GetRTCM3MessageLength(byMsg[nIndex + 1], byMsg[nIndex + 2]) - 3);
            for (int i = 0; i < unLen; i++)
            {
                byte byByte = byMsg[nIndex + i];

                // The loop bound is the character code of backspace, 8, so the loop runs once for
                // each bit of the byte, starting with the most significant.
                for (int j = 0; j < Convert.ToByte(Convert.ToChar("\b")); ++j)
                {
                    UInt32 ulBit = 0;
                    if ((byByte & 0x80) == 0x80)
                    {
                        ulBit = 1;
                    }

                    if ((ulCRC & 0x00800000) == 0x00800000)
                    {
                        // 0x864CFB is the CRC-24Q generator polynomial without its top bit.
                        ulBit ^= 0x864CFB;
                    }

                    ulCRC <<= 1;
                    ulCRC ^= ulBit;
                    byByte <<= 1;
                }
            }

            // The bound is 24; shifting 24 zero bits through the register completes the polynomial
            // division, so the result can be compared directly with the transmitted 24-bit CRC.
            for (int i = 0; i < Convert.ToByte(Convert.ToChar("\u0018")); ++i)
            {
                if ((ulCRC & 0x00800000) == 0x00800000)
                {
                    ulCRC <<= 1;
                    ulCRC ^= 0x864CFB;
                }
                else
                {
                    ulCRC <<= 1;
                }
            }

            return (ulCRC & 0x00FFFFFF);
        }

        // check for RTCM message in the rawdata
        private bool ContainsRtcmV3(byte[] byRawData, int nRawDataLength, int nRawDataIndex, out int nMsgStartIndex, out int nMsgLength)
        {
            // Finds the first 0xD3 byte from nRawDataIndex whose length fits the buffer and whose
            // CRC matches. Frames cut off at the buffer end stop the scan and return false.
            nMsgLength = 0;
            nMsgStartIndex = -1;
            try
            {
                for (int i = nRawDataIndex; i < nRawDataLength; i++)
                {
                    if (byRawData[i] == RTCM3_PREAMBLE)
                    {
                        int nBytesLeft = nRawDataLength - i;
                        // The length is read from the two bytes after the preamble; a buffer that
                        // ends too soon stops the scan.
                        if (nBytesLeft < 2)
                        {
                            break;
                        }
                        int nDataLen = GetRTCM3MessageLength(byRawData[i + 1], byRawData[i + 2]);
                        if (nDataLen >= 0 && nDataLen <= MAX_RTCM3_IN_MSG)
                        {
                            // The frame is not fully received yet, so the scan stops here.
                            if (nDataLen > nBytesLeft)
                            {
                                break;
                            }
                            // if the message type is RTCM3.ANT and the
                            // reference antenna hasn't been set then do so.
                            // This is a hack because even if we try to set
                            // the antenna to NONE, the device decodes the
                            // reference antenna RTCM 1008 message, and then
                            // sets reference antenna to UNKNOWN_ANTENNA
                            // overwriting any antenna we preset.
                            if (m_ReferenceAntenna == null && !m_bReferenceAntennaInitialized)
                            {
                                // The message type is the first 12 bits after the 3-byte header,
                                // at offsets 3 and 4.
                                var msgType = new byte[2];
                                Array.Copy(byRawData, i + 3, msgType, 0, 2);
                                unsafe
                                {
                                    fixed (byte* pFixed = &msgType[0])
                                    {
                                        // Takes the first type byte shifted left by 4, ORed with
                                        // the top 4 bits of the second byte; bytes 0x3F and 0x00
                                        // give 0x3F0 = 1008.
                                        var type = (ushort)(((*(ushort*)pFixed) & 0xFF) << 4 | pFixed[1] >> 4);
                                        if (type == 1007 || type == 1008)
                                        {
                                            try
                                            {
                                                // At offset 6 is the descriptor character count, and
                                                // the antenna descriptor text follows at offset 7.
                                                string strAntenna = Encoding.ASCII.GetString(byRawData, i + 7, byRawData[i + 6]);
                                                bool bAntennaSearch = false;
                                                if (!string.IsNullOrEmpty(strAntenna))
                                                {
                                                    // Short names are padded to 20 characters and end
                                                    // with "NONE"; for example "ABC" becomes "ABC", 13
                                                    // spaces and "NONE". Names of 16 to 19 characters
                                                    // lose their characters after position 16.
                                                    if (strAntenna.Length < 20)
                                                    {
                                                        strAntenna = string.Format("{0,-20}", strAntenna);
                                                        strAntenna = strAntenna.Substring(0, 16) + "NONE";
                                                    }
                                                    IGNSSAntenna ant = null;
                                                    // When the name is found in the antenna file, that
                                                    // antenna becomes the reference antenna; otherwise
                                                    // only a log message is written.
                                                    bAntennaSearch = AntennaFile.SearchAntennaByIGSName(strAntenna, out ant);
                                                    if (bAntennaSearch == true)
                                                    {
                                                        ReferenceAntenna = ant;
                                                    }
                                                    else
                                                    {
                                                        log.Info(string.Format("Antenna: \"{0}\" not found in antenna file", strAntenna));
                                                    }
                                                }
                                                if (!bAntennaSearch)
                                                {
                                                    // An empty or unknown name leaves the reference
                                                    // antenna as GPPNULLANTENNA instead of unset.
                                                    ReferenceAntenna = new GNSSAntenna("GPPNULLANTENNA");
                                                    log.Info("Base antenna set to GPPNULLANTENNA.");
                                                }
                                                // The flag is not set when an exception is thrown
                                                // above, so a later 1007/1008 message can try again.
                                                m_bReferenceAntennaInitialized = true;
                                            }
                                            catch { /* if anything goes wrong, don't create an antenna based on rtcm message */ }
                                        }
                                    }
                                }
                            }

                            // The last three frame bytes are stored in reverse order with a zero
                            // top byte, so reading them as a uint on a little-endian machine gives
                            // the same 24-bit value that ComputeRTCM3Checksum returns.
                            byte[] byTmpCRC = new byte[4];
                            byTmpCRC[3] = 0;
                            byTmpCRC[2] = byRawData[i + nDataLen - 3];
                            byTmpCRC[1] = byRawData[i + nDataLen - 2];
                            byTmpCRC[0] = byRawData[i + nDataLen - 1];

                            unsafe
                            {
                                fixed (byte* pTmpCRC = &byTmpCRC[0])
                                {
                                    if (*((uint*)pTmpCRC) == ComputeRTCM3Checksum(byRawData, i))
                                    {
                                        nMsgLength = nDataLen;
                                        nMsgStartIndex = i;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Exceptions are logged and the method returns false.
                log.Info(string.Format("Exception: {0}", ex.Message));
            }
            return false;
        }

        /// <summary>
        /// Returns false when there is no port or when querying it throws; the exception is only
        /// logged at debug level.
        /// </summary>
        private bool IsPortOpen()
        {
            bool ret = false;
            try
            {
                if (m_ComPort1 != null)
                    ret = m_ComPort1.IsOpen;
            }
            catch(Exception e)
            {
                log.Debug("IsPortOpen Exception: " + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Reset the antenna to its power-on condition, 
        /// find the prompt string, 
        /// and reset the software log filters.
        /// </summary>
        private void ResetAntennaLogs()
        {
            // Unread input is discarded first so that the reply read below belongs to this
            // command. The method needs m_ComPort1 to be set and open.
            m_ComPort1.DiscardInBuffer();
            m_ComPort1.WriteLine("unlogall thisport");
            log.Debug("SendCommand: unlogall");
            m_ComPort1.ReadTimeout = COMMAND_RESPONSE_TIMEOUT;
            // The reply is read up to the first "]", which closes the receiver prompt.
            string strTemp = m_ComPort1.ReadTo("]");
            // the prompt precedes the first "]"
            int nIndex = strTemp.LastIndexOf('[');
            if (nIndex < 0)
                throw new Exception();

            // The prompt is the text from the last "[" to the closing bracket; a reply ending in
            // "[COM1" gives "[COM1]". With no "[" the method throws, and the prompt is left
            // unchanged.
            m_strNovatelPrompt = strTemp.Substring(nIndex) + "]";
            // On an OEM4-SMART antenna, also detach the prompt from USB1.
            if (m_eSensorType == GNSSSensorType.GNSSRTKRoverHighPrecision || m_eSensorType == GNSSSensorType.GNSSRTKRoverHighPrecisionSingleFrequency)
            {
                // Only for the two high-precision rover sensor types is the USB1 port also told to
                // stop logging, and its reply is read.
                m_ComPort1.WriteLine("unlogall usb1");
                strTemp = ReceiveResponse(COMMAND_RESPONSE_TIMEOUT);
            }
        }

        #endregion
    }
    #endregion//class GNSSNovatelDevice
}//Namespace
