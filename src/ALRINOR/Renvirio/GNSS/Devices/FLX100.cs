/*
 * Drives an FLX100 receiver over a Bluetooth port. Text commands of the form
 * "@GNSS,SET|GET,key,..." configure it; NMEA sentences and binary frames come back, and correction
 * and NMEA data go out in the same frame format. Every binary frame starts with 0xCC 0x33, has a
 * message id at byte 4 and a 16-bit payload length at bytes 6–7 of an 8-byte header, and ends with
 * a CRC32 of the payload. UBlox messages travel inside these frames as the payload.
 * OnConnectDevice must run first: it reads the firmware versions that set m_bSupportsSBAS and
 * m_bModifyGGAMessage, which later decide how antenna height, geoid separation and used-satellite
 * counts are handled, and it starts two 5-second polls whose replies arrive in OnBinaryMessage.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    class FLX100 : NMEADevice, IGNSSDataLoggingSystem, IGNSSDataLoggingSystemEvents, IGNSSDeviceConfiguration, IGNSSRealtimeConfiguration
    {
        /// <summary>
        /// Size of the frame header that comes before the payload. The payload length is stored in
        /// its last two bytes (offsets 6–7), and a 4-byte CRC32 follows the payload.
        /// </summary>
        private const byte MSG_HEADER_SIZE = 8;

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Timeout for receving response from a command sent to the FLX100
        private const Int32 COMMAND_RESPONSE_TIMEOUT = 2000;

        // File containing the raw RTK data received from the base station
        private const String c_strRawRTKFile = "rtkraw.dat";
        /// <summary>
        /// Exist only while a realtime device is assigned and a log file is configured. SendData
        /// copies frames with ids 1–7 into them, which includes every correction frame from
        /// SendRTKMessage.
        /// </summary>
        private FileStream m_fs1;
        private BinaryWriter m_bw1;

        private IRealtimeDevice m_RealtimeDevice;
        /// <summary>
        /// Created once in the constructor, so the RealtimeDevice setter can remove this same
        /// delegate from the old device before adding it to the new one.
        /// </summary>
        private Realtime.RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler m_evhCorrectionDataReceived;

        private System.Timers.Timer m_tmDOPValues;
        private System.Timers.Timer m_tmNavSatValues;
        private Boolean m_bSupportsSBAS;
        /// <summary>
        /// Set in OnConnectDevice from the firmware release date. When true, this class subtracts
        /// the mast offset from GGA height and overwrites the used-satellite counts itself. When
        /// false, the receiver gets the phase-center offset and the geoid separation as settings.
        /// </summary>
        private Boolean m_bModifyGGAMessage;
        private Boolean m_bIsLogging;
        private Double m_dObsLoggingRate;
        /// <summary>
        /// Last geoid separation text sent to the receiver, used so that the same value is not sent
        /// again. It is cleared on connect so the first GGA after a connect always sends it.
        /// </summary>
        private String m_strLastGeoidSeparation;

        /// <summary>
        /// Reusable send buffers of RTK_BUFFER_SIZE bytes. WrapData writes into them in place
        /// whenever a frame fits, so correction and NMEA forwarding do not allocate a new array per
        /// message.
        /// </summary>
        private Byte[] m_arrRTKMsg;
        private Byte[] m_arrNMEAMsg;

        private static GNSSMessageFormat[] s_SupportedMessageFormats = new GNSSMessageFormat[] { GNSSMessageFormat.UBlox };
        /// <summary>
        /// Added to m_lstMessages so the base receiver splits incoming 0xCC 0x33 frames.
        /// GetUBloxData also uses it as its only accepted response type.
        /// </summary>
        private GNSSDevice.Message m_uBloxMsgDef;
        private List<GNSSDevice.Message> m_lstResponseMsg;

        public FLX100(string strLogFile = null)
        {
            m_dObsLoggingRate = 1;
            m_strLastGeoidSeparation = "";

            m_arrRTKMsg = new Byte[RTK_BUFFER_SIZE];
            m_arrNMEAMsg = new Byte[RTK_BUFFER_SIZE];

            // Any frame with this start marker is accepted without checking its content; it counts
            // as complete once the byte count equals the header's length field plus header and
            // CRC.
            m_uBloxMsgDef = new GNSSDevice.Message
            {
                IsBinaryMessage = true,
                StartMarker = new byte[] { 0xCC, 0x33, },
                VerifyMessage = (arrMsg, nSize) => true,
                IsMessageComplete = (arrMsg, nSize) => IsMessageComplete(arrMsg, nSize),
            };

            m_lstResponseMsg = new List<GNSSDevice.Message> { new GNSSDevice.Message { IsBinaryMessage = false, StartMarker = Encoding.ASCII.GetBytes("@GNSS") } };

            m_strName = "FLX100";
            SerialNumber = "";
            FirmwareVersion = "";
            m_strLogfile = strLogFile;
            SensorType = GNSSSensorType.FLX100;
            DriverID = AlrinorSurveyDeviceDriverIDs.GNSS.FLX100;
            m_lstMessages.Add(m_uBloxMsgDef);
            SupportedSatelliteSystems = GNSSSystemFlag.GPS |
                                        GNSSSystemFlag.SBAS |
                                        GNSSSystemFlag.GLONASS |
                                        GNSSSystemFlag.Galileo |
                                        GNSSSystemFlag.Beidou;
            // Every NMEA message passes through OnNMEAMessage, which times point occupation from
            // GGA while raw logging is off.
            OnNewNMEAMessage += (x) => OnNMEAMessage(x);

            m_evhCorrectionDataReceived = new Realtime.RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler(OnCorrectionDataReceived);

            // Only pushes the new offset to the receiver when the receiver applies it. In the
            // other mode ApplyAntennaOffsets picks up the antenna on the next GGA.
            OnRoverAntennaChanged += () => { if (!m_bModifyGGAMessage) SetPhaseCenterOffsets(); };
        }

        /// <summary>
        /// Sends a UBlox frame with class 0x06, id 0x04 and a fixed 4-byte payload, and does not
        /// wait for a reply.
        /// </summary>
        protected override void OnResetDevice()
        {
            Byte[] arrPayload = new byte[] { 0x80, 0xFF, 0x02, 0x00 };
            Byte[] arrMsg = CreateUBloxMessage(0x06, 0x04, arrPayload);
            SendUBloxData(arrMsg, 0);
        }

        /// <summary>
        /// Any command sent with COMMAND_RESPONSE_TIMEOUT throws TimeoutException when no matching
        /// reply arrives within 2000 ms, which aborts the connect. Commands sent with timeout 0 do
        /// not wait.
        /// </summary>
        protected override void OnConnectDevice()
        {
            base.OnConnectDevice();

            m_strLastGeoidSeparation = "";

            // A device whose Bluetooth name does not match "#<digits> FLX100..." is refused before
            // any command is sent.
            if (!IsAntennaSupported(((IBluetoothPort)m_Port).Name))
            {
                throw new Exception("device not supported");
            }

            // Keeps the usage of an antenna assigned earlier and falls back to Rover only when
            // there was none or its usage was None.
            m_RoverAntenna = new GNSSAntenna(GNSSAntennaCode.FLX100) { Usage = (m_RoverAntenna == null || m_RoverAntenna.Usage == GNSSAntennaUsage.None) ? GNSSAntennaUsage.Rover : m_RoverAntenna.Usage };

            SetValue("DEVICE.ENABLE_WIFI", "NO", COMMAND_RESPONSE_TIMEOUT);

            // Disable default logging of position and observation messages
            SendCommand("UNLOGALL,PORT1", "", 0);
            SendCommand("UNLOGALL,PORT2", "", 0);

            // Diable raw data logging
            SetValue("PORTS.PORT2.OUTPUT.RAWDATA", "NO", 0);

            // Enable all constellations
            SetValue("GPS.GPS", "ENABLE", 0);
            SetValue("GPS.GLONASS", "ENABLE", 0);
            SetValue("GPS.BEIDOU", "ENABLE", 0);
            SetValue("GPS.GALILEO", "ENABLE", 0);

            // GetValue returns an empty string when the reply has no "OK,...*" part, so
            // SerialNumber can end up empty without any error.
            SerialNumber = GetValue("DEVICE.INFO.SERIAL", COMMAND_RESPONSE_TIMEOUT);
            String strFirmwareVersion = GetValue("DEVICE.INFO.FIRMWARE_VER", COMMAND_RESPONSE_TIMEOUT);

            String strUBLoxFirmwareVersion = "";
            {
                // Asks for the UBlox version (class 0x0a, id 0x04) and waits up to 2000 ms. From
                // an extension line such as "  FWVER=abc", the text after "FWVER=" ("abc") becomes
                // the second part of FirmwareVersion. When there is no reply, the version stays
                // empty and FirmwareVersion holds only the receiver's own version.
                Byte[] arrUBloxCmd = CreateUBloxMessage(0x0a, 0x04);
                UBloxVersionMessage uBloxVersionMsg = GetUBloxData(arrUBloxCmd, COMMAND_RESPONSE_TIMEOUT) as UBloxVersionMessage;
                if (uBloxVersionMsg != null)
                {
                    foreach (String strExtension in uBloxVersionMsg.lstExtensions)
                    {
                        String str = strExtension.TrimStart();
                        if (str.StartsWith("FWVER="))
                        {
                            strUBLoxFirmwareVersion = str.Substring(6);
                            break;
                        }
                    }
                }
            }

            FirmwareVersion = strFirmwareVersion;
            if (!String.IsNullOrEmpty(strUBLoxFirmwareVersion))
            {
                FirmwareVersion += " / " + strUBLoxFirmwareVersion;
            }

            m_bSupportsSBAS = (strFirmwareVersion != "1.0.2020-09-09-1") // this version could not apply the SBAS settings
                                && (strUBLoxFirmwareVersion != "HPG 1.13"); // SBAS setting crashes the ublox firmware!

            // SBAS is switched off explicitly, so that a setting left on the receiver does not
            // stay active with these firmware versions.
            if (!m_bSupportsSBAS)
            {
                EnableSBAS(false);
            }

            DateTime dtFirmwareReleaseDate;
            // For a version of the form "1.0.yyyy-MM-dd-n", characters 4 to 13 are the yyyy-MM-dd
            // part. Shorter or null versions give an empty string, which does not parse.
            String strVersionDate = strFirmwareVersion != null && strFirmwareVersion.Length >= 14 ? strFirmwareVersion.Substring(4, 10) : "";
            // When the date does not parse, the flag is false and the receiver-side handling is
            // used, the same as for newer firmware.
            m_bModifyGGAMessage = DateTime.TryParse(strVersionDate, out dtFirmwareReleaseDate) && dtFirmwareReleaseDate < new DateTime(2022, 6, 1);

            if (!m_bModifyGGAMessage)
            {
                SetPhaseCenterOffsets();
            }

            // This fixed PORT2 stream at the rates shown is why the logging start and stop
            // handlers leave GGA, GSA, GSV and GST on PORT2 alone.
            SetValue("PORTS.PORT2.OUTPUT.NMEA", "GGA:1|GSA:1|GSV:2|GST:1", COMMAND_RESPONSE_TIMEOUT);

            // Both timers are created only once and then restarted on every connect. Their
            // callbacks send requests whose replies OnBinaryMessage handles.
            if (m_tmDOPValues == null)
            {

                m_tmDOPValues = new System.Timers.Timer(5000);
                m_tmDOPValues.AutoReset = true;
                m_tmDOPValues.Elapsed += (object sender, ElapsedEventArgs args) => RequestDOPValues();
            }

            m_tmDOPValues.Start();

            if (m_tmNavSatValues == null)
            {
                m_tmNavSatValues = new System.Timers.Timer(5000);
                m_tmNavSatValues.AutoReset = true;
                m_tmNavSatValues.Elapsed += (object sender, ElapsedEventArgs args) => RequestNavSatValues();
            }

            m_tmNavSatValues.Start();
        }

        /// <summary>
        /// The timers stop before the base disconnect, so no poll request is sent while the port is
        /// being closed.
        /// </summary>
        protected override void OnDisconnectDevice()
        {
            if (m_tmDOPValues != null)
            {
                m_tmDOPValues.Stop();
            }

            if (m_tmNavSatValues != null)
            {
                m_tmNavSatValues.Stop();
            }

            base.OnDisconnectDevice();

            // Diable binary logging
            SendCommand("UNLOGALL,PORT1", "", 0);
            SendCommand("UNLOGALL,PORT2", "", 0);

            // Does nothing when raw logging was not running.
            StopLogging();
        }

        /// <summary>
        /// Only used for firmware that does not apply the offset itself. Errors from the antenna
        /// lookup are logged and the height is left as it was.
        /// </summary>
        protected override void ApplyAntennaOffsets(GGAMessage ggaMsg)
        {
            try
            {
                if (m_bModifyGGAMessage)
                {
                    IGNSSAntennaOffsets offsets;
                    m_RoverAntenna.GetOffsets(GNSSAntennaType.Mast, out offsets);
                    ggaMsg.Height -= offsets.OffsetH;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Sets lower limits: height σ at least 0.030 m and horizontal σ at least 0.020 m. Example:
        /// Lat σ 0.010 and Lon σ 0.010 give √0.0002 ≈ 0.0141 &lt; 0.020, so all four values become
        /// 0.020/√2 ≈ 0.0141, and combined they are exactly 0.020.
        /// </summary>
        protected override void AdjustAccuracyValues(GSTMessage gstMsg)
        {
            if (gstMsg.StdDevHeight < 0.030)
            {
                gstMsg.StdDevHeight = 0.030;
            }

            // convert STD DEV East and North to STD DEV one dimensional point and do not let it fall below 0.02
            if (Math.Sqrt(gstMsg.StdDevLat * gstMsg.StdDevLat + gstMsg.StdDevLon * gstMsg.StdDevLon) < 0.020)
            {
                gstMsg.StdDevLat = gstMsg.StdDevLon = gstMsg.StdDevSemiMajorAxis = gstMsg.StdDevSemiMinorAxis = 0.020 / Math.Sqrt(2);
            }

            // The adjusted GST goes back to the receiver only while GST logging is active.
            if (IsLogging(NMEAMessageType.GST))
            {
                OnNMEAMessageModified(gstMsg);
            }
        }

        protected override OutputDataRate GetSupportedPositionRate() { return OutputDataRate.OneHertz; }

        /// <summary>
        /// The modified message always goes back to the receiver as a frame with id 0x15, except
        /// for GGA under new firmware. There the geoid separation is sent as a setting and the
        /// sentence itself is not forwarded.
        /// </summary>
        protected override void OnNMEAMessageModified(NMEAMessage msg)
        {
            try
            {
                if (!m_bModifyGGAMessage)
                {
                    if (msg.MessageType == NMEAMessageType.GGA)
                    {
                        // Three decimals, so only changes of at least a millimetre produce a SET.
                        // For example 47.1231 and 47.1234 both format as "47.123" and send nothing
                        // new.
                        String strGeoidSeparation = string.Format(m_nfi, "{0:0.000}", (msg as GGAMessage).GeoidUndulation);
                        if (m_strLastGeoidSeparation != strGeoidSeparation)
                        {
                            m_strLastGeoidSeparation = strGeoidSeparation;
                            SetValue("GPS.GEOID_SEPARATION", strGeoidSeparation, 0);
                        }
                        return;
                    }
                }
                else
                {
                    try
                    {
                        if (msg.MessageType == NMEAMessageType.GGA
                            || msg.MessageType == NMEAMessageType.LLQ || msg.MessageType == NMEAMessageType.LLK)
                        {
                            // Index 6 is the total of all systems. No change is made until a
                            // positive total is known.
                            if (m_arrNumVisibleSats[6] > 0)
                            {
                                // Example: total 12 and a count of 2 at index 1 give 10. When
                                // index 1 is -1 (no satellites), the result is 12.
                                int nSatellitesAboveMask = m_arrNumVisibleSats[6] - (m_arrNumVisibleSats[1] > 0 ? m_arrNumVisibleSats[1] : 0);
                                switch (msg.MessageType)
                                {
                                    case NMEAMessageType.GGA: (msg as GGAMessage).NumUsedSatellites = nSatellitesAboveMask; break;
                                    case NMEAMessageType.LLQ: (msg as LLQMessage).NumUsedSatellites = nSatellitesAboveMask; break;
                                    case NMEAMessageType.LLK: (msg as LLKMessage).NumUsedSatellites = nSatellitesAboveMask; break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                Byte[] arrNMEA = Encoding.ASCII.GetBytes(msg.Message);
                SendData(0x15, arrNMEA, 0, arrNMEA.Length, m_arrNMEAMsg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Sets the NMEA output rate on PORT1 and PORT2. For a FlexAntenna product, GGA, GSA, GSV
        /// and GST are skipped completely, because the fixed PORT2 stream from OnConnectDevice
        /// already carries them.
        /// </summary>
        protected override void OnStartLoggingNMEAMessage(NMEAMessageType eType, double dLoggingRate)
        {
            try
            {
                if (RenvirioApp.GetInstance().Product == ProductType.FlexAntenna)
                {
                    if (eType == NMEAMessageType.GGA || eType == NMEAMessageType.GSA
                        || eType == NMEAMessageType.GSV || eType == NMEAMessageType.GST)
                    {
                        return;
                    }
                }
                // Returns null for types with no NMEA id here, and then no setting is sent.
                String strCmd = GetLoggingCommandParameter(eType, dLoggingRate);
                if (!String.IsNullOrEmpty(strCmd))
                {
                    // In these cases PORT1 gets the type at rate 0 while PORT2 still gets the
                    // requested rate.
                    if (m_bModifyGGAMessage && (eType == NMEAMessageType.GGA || eType == NMEAMessageType.GST)
                        || !m_bModifyGGAMessage && eType == NMEAMessageType.GST)
                    {
                        // we still need these messages to forward them to the Bluetooth output.
                        // the receiving device cannot handle a single update rate per message type.
                        SetValue("PORTS.PORT1.OUTPUT.NMEA", String.Format("{0}:0", eType), COMMAND_RESPONSE_TIMEOUT);
                    }
                    else
                    {
                        SetValue("PORTS.PORT1.OUTPUT.NMEA", strCmd, COMMAND_RESPONSE_TIMEOUT);
                    }

                    SetValue("PORTS.PORT2.OUTPUT.NMEA", strCmd, COMMAND_RESPONSE_TIMEOUT);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Rate 0 turns the type off on PORT1. On PORT2, GGA, GSA, GSV and GST stay on because the
        /// fixed output stream needs them.
        /// </summary>
        protected override void OnStopLoggingNMEAMessage(NMEAMessageType eType)
        {
            try
            {
                if (RenvirioApp.GetInstance().Product == ProductType.FlexAntenna)
                {
                    if (eType == NMEAMessageType.GGA || eType == NMEAMessageType.GSA
                        || eType == NMEAMessageType.GSV || eType == NMEAMessageType.GST)
                    {
                        return;
                    }
                }

                String strCmdParam = GetLoggingCommandParameter(eType, 0);
                if (!String.IsNullOrEmpty(strCmdParam))
                {
                    SetValue("PORTS.PORT1.OUTPUT.NMEA", strCmdParam, COMMAND_RESPONSE_TIMEOUT);
                    if (eType != NMEAMessageType.GGA && eType != NMEAMessageType.GSA
                        && eType != NMEAMessageType.GSV && eType != NMEAMessageType.GST)
                    {
                        SetValue("PORTS.PORT2.OUTPUT.NMEA", strCmdParam, COMMAND_RESPONSE_TIMEOUT);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Frames that do not start with 0xCC 0x33 or fail to parse are dropped. DOP replies update
        /// m_dGDOP and m_dTDOP, and NavSat replies update the used-satellite counts. Observation
        /// epochs are passed to OnNewBinaryMessage subscribers.
        /// </summary>
        protected override void OnBinaryMessage(byte[] arrMsg)
        {
            try
            {
                Byte[] arrUBloxMsg = ExtractUBloxMessage(arrMsg);
                if (arrUBloxMsg == null)
                {
                    return;
                }

                UBloxMessage uBloxMsg;
                if (UBloxBinaryMessageFormat.Read(arrUBloxMsg, out uBloxMsg) && uBloxMsg != null)
                {
                    switch (uBloxMsg.Type)
                    {
                        case UBloxMessageType.DopValues:
                            var msgDop = (UBloxDOPMessage) uBloxMsg;
                            m_dGDOP = msgDop.fGDOP;
                            m_dTDOP = msgDop.fTDOP;
                            break;
                        case UBloxMessageType.Observations:
                            UBloxObservationMessage uBloxObs = uBloxMsg as UBloxObservationMessage;
                            // An epoch without satellites is dropped before it can affect interval
                            // timing or reach subscribers.
                            if (uBloxObs.m_lstSatInfo.Count == 0)
                            {
                                return;
                            }

                            // During occupation with raw logging on, the observation epoch drives
                            // interval timing. Otherwise OnNMEAMessage does this from GGA, so only
                            // one source is active at a time.
                            if (m_bStartOccupyPoint && m_bIsLogging)
                            {
                                // An epoch with week 0 is dropped completely: it neither drives
                                // timing nor reaches subscribers.
                                if (uBloxObs.m_ObsTime.unGPSweek == 0)
                                {
                                    return;
                                }

                                ManageStaticIntervalTime(uBloxObs.m_ObsTime);
                            }

                            OnNewBinaryMessage?.Invoke(uBloxMsg);
                            break;
                        case UBloxMessageType.NavSat:
                            ManageTrackedSatellites(uBloxMsg);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Every correction message, whatever its format, is framed with id 1. SendData therefore
        /// also copies it into the raw RTK file when that file is open.
        /// </summary>
        protected override void SendRTKMessage(byte[] arrRawData, int nIndex, int nLength, ushort unMsgID, RTKDataFormat eDataFormat)
        {
            SendData(1, arrRawData, nIndex, nLength, m_arrRTKMsg);
        }

        private Boolean CheckResponse(String strResponse)
        {
            // True for a reply that contains "@GNSS,<text without digits>,OK", for example
            // "@GNSS,SET,GPS.SBAS,OK". A key that contains a digit, such as PORT2, does not match
            // this pattern.
            return !String.IsNullOrEmpty(strResponse) && Regex.IsMatch(strResponse, "@GNSS,[\\D\\.]+,OK");
        }

        /// <summary>
        /// The whole name must match, not just part of it. "#7 FLX100" and "#12 FLX100 x" pass; "BT
        /// #7 FLX100" and an empty or null name fail.
        /// </summary>
        private static Boolean IsAntennaSupported(String strName)
        {
            var regex = new Regex("#[0-9]+ FLX100(.*)");
            Match match = regex.Match(String.IsNullOrEmpty(strName) ? "" : strName);
            return (match.Success && match.Value == strName);
        }

        /// <summary>
        /// Reads the 16-bit length at offset 6 in machine byte order. A frame is complete when the
        /// byte count equals length + 8 (header) + 4 (CRC). Example: a 20-byte payload is complete
        /// at 32 bytes.
        /// </summary>
        private static unsafe Boolean IsMessageComplete(Byte[] arrMsg, Int32 nSize)
        {
            fixed (Byte* pMsg = &arrMsg[0])
            {
                return nSize >= MSG_HEADER_SIZE && nSize == *((UInt16*)(pMsg + 6)) + 4 + MSG_HEADER_SIZE;
            }
        }

        private String GetValue(String strCommand, Int32 nTimeout)
        {
            String strValue = "";
            try
            {
                String strResponse = SendCommand("GET," + strCommand, "", nTimeout);
                if (!String.IsNullOrEmpty(strResponse))
                {
                    if (Regex.IsMatch(strResponse, "@GNSS,[\\D\\.]+,OK"))
                    {
                        int nSeparator = strResponse.LastIndexOf("OK,");
                        int nEnd = strResponse.LastIndexOf("*");
                        if (nSeparator > 0 && nEnd > 0 && nEnd > nSeparator)
                        {
                            nSeparator += 3;
                            strValue = strResponse.Substring(nSeparator, nEnd - nSeparator);
                        }
                    }
                }
            }
            catch (TimeoutException) { throw; }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return strValue;
        }

        /// <summary>
        /// Returns the raw reply, or null when timeout is 0 or after a logged non-timeout error.
        /// Only TimeoutException reaches the caller.
        /// </summary>
        private String SetValue(String strCommand, String strParameters, Int32 nTimeout)
        {
            try
            {
                return SendCommand("SET," + strCommand, strParameters, nTimeout);
            }
            catch (TimeoutException) { throw; }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// With nTimeout 0 it passes no response definitions to SendMessage. With a timeout it
        /// waits only for a line that echoes this exact command.
        /// </summary>
        private String SendCommand(String strCommand, String strParameters = "", Int32 nTimeout = 0)
        {
            String strResponse = null;
            try
            {
                List<GNSSDevice.Message> lstNewResponseMsg = new List<GNSSDevice.Message>
                {
                    new GNSSDevice.Message
                    {
                        IsBinaryMessage = false,
                        StartMarker = Encoding.ASCII.GetBytes("@GNSS"),
                        VerifyMessage = (arrMsg, nSize) => Encoding.ASCII.GetString(arrMsg, 0, nSize).StartsWith("@GNSS," + strCommand),
                        IsMessageComplete = (arrMsg, nSize) => arrMsg != null && nSize >= 2 && arrMsg[nSize - 2] == 0x0D && arrMsg[nSize - 1] == 0x0A,
                    }
                };

                String strCmd = String.IsNullOrEmpty(strParameters) ? strCommand : strCommand + "," + strParameters;
                log.Debug("SendMessage: " + strCmd);
                GNSSDevice.Message response = SendMessage(strCmd, nTimeout, nTimeout == 0 ? null : lstNewResponseMsg);

                strResponse = response == null || response.Data == null ? null : Encoding.ASCII.GetString(response.Data);
                if (!String.IsNullOrEmpty(strResponse)) log.Debug(strResponse);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            // Checked outside the try block, so an exception swallowed above also becomes a
            // timeout whenever a reply was expected.
            if (nTimeout > 0 && strResponse == null)
            {
                throw new TimeoutException();
            }

            return strResponse;
        }

        /// <summary>
        /// Builds "ID:rate" for the output settings, with two decimals only for rates between 0 and
        /// 1. Examples: GGA at 0.5 → "GGA:0.50", GGA at 5 → "GGA:5", any type at 0 → "GGA:0" (off).
        /// Types with no case here return null.
        /// </summary>
        private String GetLoggingCommandParameter(NMEAMessageType eType, Double dLoggingRate)
        {
            String strMsgID = null;
            switch (eType)
            {
                case NMEAMessageType.GGA: strMsgID = "GGA"; break;
                case NMEAMessageType.GLL: strMsgID = "GLL"; break;
                case NMEAMessageType.GSA: strMsgID = "GSA"; break;
                case NMEAMessageType.GSV: strMsgID = "GSV"; break;
                case NMEAMessageType.RMC: strMsgID = "RMC"; break;
                case NMEAMessageType.VTG: strMsgID = "VTG"; break;
                case NMEAMessageType.GST: strMsgID = "GST"; break;
                default:
                    return null;
            }

            String strLoggingRate = dLoggingRate < 1 && dLoggingRate != 0
                ? String.Format(m_nfi, "{0}:{1:0.00}", strMsgID, dLoggingRate)
                : String.Format(m_nfi, "{0}:{1:0}", strMsgID, dLoggingRate);

            return strLoggingRate;
        }

        /// <summary>
        /// Times point occupation from GGA only while raw logging is off, converting the position
        /// time to GNSSTime.
        /// </summary>
        private void OnNMEAMessage(INMEAMessage msg)
        {
            if (m_bStartOccupyPoint && !m_bIsLogging && msg.MessageType == NMEAMessageType.GGA)
            {
                GNSSTime gnssTime = new GNSSTime();
                gnssTime.ConvertFrom(((IGGAMessage) msg).PositionTime);
                ManageStaticIntervalTime(gnssTime);
            }
        }

        /// <summary>
        /// Frames the UBlox message with id 0x17 and returns without reading any reply.
        /// </summary>
        private void SendUBloxData(Byte[] arrUBloxMsg, Int32 nTimeout) { SendData(0x17, arrUBloxMsg, 0, arrUBloxMsg.Length); }

        /// <summary>
        /// Sends a UBlox request and reads frames itself until one comes back with the same class
        /// and id bytes (offsets 2 and 3) and parses, or until nTimeout ms have passed. The
        /// data-received events are detached during this so the normal receive path does not take
        /// the reply.
        /// </summary>
        private UBloxMessage GetUBloxData(Byte[] arrUBloxMsg, Int32 nTimeout)
        {
            UBloxMessage uBloxDataMsg = null;
            bool bWasAttached = m_evhSerialDataReceived != null;
            try
            {
                DetachDataReceivedEvents();
                // Drops data already buffered, so that older frames are not read as the reply.
                m_Port.DiscardInBuffer();
                SendData(0x17, arrUBloxMsg, 0, arrUBloxMsg.Length);

                List<GNSSDevice.Message> lstResponseMsg = new List<GNSSDevice.Message> { m_uBloxMsgDef };
                Int64 nStartTime, nCurrentTime;
                nStartTime = nCurrentTime = SystemUtilities.SysUtil.GetTickCount();
                do
                {
                    GNSSDevice.Message response = ReceiveMessage(nTimeout, lstResponseMsg);
                    if (response != null)
                    {
                        Byte[] arrMsg = ExtractUBloxMessage(response.Data);
                        if (arrMsg != null && arrMsg[2] == arrUBloxMsg[2] && arrMsg[3] == arrUBloxMsg[3])
                        {
                            UBloxMessage uBloxMsg;
                            if (UBloxBinaryMessageFormat.Read(arrMsg, out uBloxMsg) && uBloxMsg != null)
                            {
                                return uBloxMsg;
                            }
                        }
                    }
                    // The loop condition measures elapsed milliseconds from nStartTime and handles
                    // separately the case where the tick count has gone below the start value.
                    nCurrentTime = SystemUtilities.SysUtil.GetTickCount();
                } while ((nCurrentTime >= nStartTime ? nCurrentTime - nStartTime : nCurrentTime + (UInt32.MaxValue / 2 - nStartTime)) < nTimeout);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // Reattaches only when events were attached on entry, so calling this while
                // disconnected from the event path does not attach them.
                if (bWasAttached)
                {
                    AttachDataReceivedEvents();
                }
            }
            // Null when no matching reply arrives in time or after a logged error.
            return uBloxDataMsg;
        }

        /// <summary>
        /// Timer callback. Errors are logged and not thrown, so the timer keeps firing. The reply
        /// is handled in OnBinaryMessage.
        /// </summary>
        private void RequestDOPValues()
        {
            try
            {
                Byte[] arrUBloxMsg = CreateUBloxMessage(0x01, 0x04);
                SendUBloxData(arrUBloxMsg, 0);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Timer callback for the satellite list. Its reply reaches ManageTrackedSatellites through
        /// OnBinaryMessage.
        /// </summary>
        private void RequestNavSatValues()
        {
            try
            {
                Byte[] arrUBloxMsg = CreateUBloxMessage(0x01, 0x35);
                SendUBloxData(arrUBloxMsg, 0);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Waits up to 2000 ms, so a receiver that does not answer causes a TimeoutException in the
        /// caller.
        /// </summary>
        private void EnableSBAS(Boolean bEnable)
        {
            SetValue("GPS.SBAS", bEnable ? "ENABLE" : "DISABLE", COMMAND_RESPONSE_TIMEOUT);
        }

        /// <summary>
        /// Does nothing while disconnected or when the firmware was found unable to take SBAS
        /// settings.
        /// </summary>
        public void ApplyConfiguration()
        {
            // Corrections reach the receiver through RealtimeDevice; SBAS is on while a realtime format is set
            if (IsConnected() && m_bSupportsSBAS)
            {
                EnableSBAS(RealtimeDataFormat != RTKDataFormat.Invalid);
            }
        }

        /// <summary>
        /// Sends the mast height offset with three decimals and does not wait for a reply. An
        /// antenna with code UNKNOWN sends nothing.
        /// </summary>
        private void SetPhaseCenterOffsets()
        {
            try
            {
                if (m_RoverAntenna.Code != GNSSAntennaCode.UNKNOWN)
                {
                    IGNSSAntennaOffsets offsets;
                    m_RoverAntenna.GetOffsets(GNSSAntennaType.Mast, out offsets);
                    SetValue("GPS.PHASE_CENTER_OFFSET_HEIGHT", String.Format(m_nfi, "{0:0.000}", offsets.OffsetH), 0);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Counts the satellites marked as used, per system and in total, and raises
        /// FireOnTrackedSatellitesChanged only for counts that changed since the last call.
        /// Example: 3 used GPS and 2 used GLONASS set those two slots to 3 and 2, the total to 5,
        /// and every other slot to -1.
        /// </summary>
        private void ManageTrackedSatellites(UBloxMessage uBloxMsg)
        {
            UBloxNavSatMessage uBloxNavSatMsg = (UBloxNavSatMessage) uBloxMsg;
            // Seven slots: slot i belongs to the GNSSSystem with value i + 1, and slot 6 is the
            // total. -1 means no used satellite, which differs from a count of 0.
            int[] arrSatCount = new int[] { -1, -1, -1, -1, -1, -1, -1 };
            foreach (UBloxNavSatMessage.SatelliteInfo sat in uBloxNavSatMsg.lstSatInfo)
            {
                log.Debug(String.Format("UBloxNavSatMessage sat.nFlags: {0} / {1} / {2} {3}", sat.byGnssId, sat.byPrnId, sat.nFlags, sat.IsUsed()));
                if (sat.IsUsed())
                {
                    GNSSSystem eSat = GNSSSystem.None;
                    switch (sat.byGnssId)
                    {
                        case 0: eSat = GNSSSystem.GPS; break;
                        case 1: eSat = GNSSSystem.SBAS; break;
                        case 2: eSat = GNSSSystem.Galileo; break;
                        case 3: eSat = GNSSSystem.Beidou; break;
                        // gnssId 4 and any unlisted ids leave eSat as None. Such satellites raise
                        // only the total, not a system slot.
                        case 5: eSat = GNSSSystem.Irnss; break;
                        case 6: eSat = GNSSSystem.Glonass; break;
                    }
                    if (eSat != GNSSSystem.None) arrSatCount[(int)eSat - 1] = arrSatCount[(int)eSat - 1] == -1 ? 1 : arrSatCount[(int)eSat - 1] + 1;

                    arrSatCount[6] = arrSatCount[6] == -1 ? 1 : arrSatCount[6] + 1;
                }
            }
            for (int i = 0; i < arrSatCount.Length; i++)
            {
                if (arrSatCount[i] != m_arrNumUsedSats[i])
                {
                    m_arrNumUsedSats[i] = arrSatCount[i];
                    FireOnTrackedSatellitesChanged((GNSSSystem)(i + 1), arrSatCount[i]);
                }
            }
        }

        /// <summary>
        /// Returns a copy of the payload of a 0xCC 0x33 frame, using the length at offsets 6–7. Any
        /// other first two bytes give null. A frame that is too short makes the copy throw, which
        /// is logged and also returns null.
        /// </summary>
        private unsafe Byte[] ExtractUBloxMessage(Byte[] arrMsg)
        {
            try
            {
                UInt16 uMsgSize = 0;
                if (arrMsg[0] == 0xCC && arrMsg[1] == 0x33)
                {
                    fixed (Byte* lpMsg = &arrMsg[6])
                    {
                        uMsgSize = *((UInt16*)(lpMsg));
                    }

                    Byte[] arrUBloxMsg = new byte[uMsgSize];
                    Array.Copy(arrMsg, MSG_HEADER_SIZE, arrUBloxMsg, 0, uMsgSize);

                    return arrUBloxMsg;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds start bytes 0xB5 0x62, class, id, a 16-bit length and the payload, followed by
        /// two checksum bytes. Without a payload the result is 8 bytes long; with a 4-byte payload
        /// it is 12.
        /// </summary>
        private Byte[] CreateUBloxMessage(Byte byClassId, Byte byMsgId, Byte[] arrPayload = null)
        {
            UInt16 uMsgSize = arrPayload == null ? (UInt16)0 : (UInt16)arrPayload.Length;

            Byte[] arrUBloxMsg = new byte[MSG_HEADER_SIZE + uMsgSize];
            arrUBloxMsg[0] = 0xB5;
            arrUBloxMsg[1] = 0x62;
            arrUBloxMsg[2] = byClassId;
            arrUBloxMsg[3] = byMsgId;

            Byte[] arrMsgSize = BitConverter.GetBytes(uMsgSize);
            arrUBloxMsg[4] = arrMsgSize[0];
            arrUBloxMsg[5] = arrMsgSize[1];

            if (arrPayload != null)
            {
                Array.Copy(arrPayload, 0, arrUBloxMsg, 6, uMsgSize);
            }

            // The CRC16 covers class, id, length and payload, that is from offset 2 up to the
            // checksum, and is stored in BitConverter byte order.
            Byte[] arrChcksm = BitConverter.GetBytes(CRC16.ComputeCRCValue(arrUBloxMsg, 2, arrUBloxMsg.Length - 4));
            arrUBloxMsg[6 + uMsgSize] = arrChcksm[0];
            arrUBloxMsg[7 + uMsgSize] = arrChcksm[1];

            return arrUBloxMsg;
        }

        /// <summary>
        /// Builds the outer frame: marker at 0–1, id at 4, length at 6–7, payload from 8, then the
        /// CRC32 of the payload alone. The total is nLength + 12 bytes, for example 112 for a
        /// 100-byte payload.
        /// </summary>
        private unsafe Byte[] WrapData(Byte byMsgId, Byte[] arrData, Int32 Index, Int32 nLength, Byte[] arrMsg = null)
        {
            // Uses the caller's buffer when it holds at least nLength + 12 bytes. Otherwise a new
            // array is allocated and the caller's buffer stays untouched.
            Byte[] arrNewData = arrMsg != null && arrMsg.Length >= nLength + 12 ? arrMsg : new byte[nLength + 12];

            arrNewData[0] = 0xCC;
            arrNewData[1] = 0x33;
            arrNewData[4] = byMsgId;

            fixed (Byte* lpData = &arrNewData[6])
            {
                *((UInt16*)lpData) = (UInt16)nLength;
            }

            for (int i = 0; i < nLength; i++)
            {
                arrNewData[MSG_HEADER_SIZE + i] = arrData[i + Index];
            }

            Byte[] arrCRCValue = new byte[4];
            fixed (Byte* lpCRC = &arrCRCValue[0])
            {
                *((UInt32*)lpCRC) = (UInt32)CRC32.ComputeCRCValue(arrData, Index, nLength);
                for (int i = 0; i < 4; i++)
                {
                    arrNewData[MSG_HEADER_SIZE + nLength + i] = lpCRC[i];
                }
            }

            return arrNewData;
        }

        /// <summary>
        /// Writes exactly nLen bytes, because a reused buffer can be longer and hold old data after
        /// the frame. Ids 1–7 are also copied to the raw RTK file when it is open; NMEA (0x15) and
        /// UBlox (0x17) frames are not.
        /// </summary>
        private void SendData(Byte byMsgId, Byte[] arrData, Int32 Index, Int32 nLength, Byte[] arrMsg = null)
        {
            Byte[] arrNewData = WrapData(byMsgId, arrData, Index, nLength, arrMsg);

            Int32 nLen = MSG_HEADER_SIZE + nLength + 4;
            m_Port.WriteBytes(arrNewData, 0, nLen);

            if (m_bw1 != null && byMsgId >= 1 && byMsgId <= 7)
            {
                m_bw1.Write(arrNewData, 0, nLen);
            }
        }

        public Double CutOffAngle { get; set; }
        /// <summary>
        /// Assigning swaps the correction source. Without an RTK port, each assignment closes the
        /// raw RTK file and creates a new one only when a device is set and a log file is
        /// configured. With an RTK port, the port is opened or closed instead. The correction event
        /// moves from the old device to the new one.
        /// </summary>
        public IRealtimeDevice RealtimeDevice
        {
            get => m_RealtimeDevice;
            set
            {
                m_bRTCMMsg2021Received = false;

                IRealtimeDevice device = value;

                // Open a file to stream received GNSS raw data into it
                if (m_rtkPort == null)
                {
                    // m_bw1 is cleared before closing, so that SendData stops writing to it as
                    // soon as possible.
                    BinaryWriter bwOld = m_bw1;
                    m_bw1 = null;
                    try { bwOld?.Close(); } catch { }
                    try { m_fs1?.Close(); } catch { }
                    m_fs1 = null;

                    if (device != null && !String.IsNullOrEmpty(m_strLogfile))
                    {
                        String strRawRTKFile = SystemUtilities.SysUtil.PathCombine(SystemUtilities.SysUtil.LogfilePath, c_strRawRTKFile);
                        try
                        {
                            // Any existing file is deleted first, so each assignment starts an
                            // empty raw file. Failures while deleting or opening leave logging off
                            // without any error.
                            try { File.Delete(strRawRTKFile); }
                            catch { }

                            m_fs1 = new FileStream(strRawRTKFile, FileMode.Create, FileAccess.Write, FileShare.Write);
                            m_bw1 = new BinaryWriter(m_fs1);
                        }
                        catch { }
                    }
                }
                else
                {
                    if (device == null)
                    {
                        if (m_rtkPort.IsOpen)
                        {
                            m_rtkPort.Close();
                            m_rtkPort = null;
                        }
                    }
                    else if (!m_rtkPort.IsOpen)
                    {
                        m_rtkPort.Open();
                    }
                }

                // The handler is removed from the old device before the new one is stored, so
                // corrections from a device no longer in use stop reaching this receiver.
                if (m_RealtimeDevice != null)
                {
                    ((IRealtimeDeviceEvents)m_RealtimeDevice).OnCorrectionDataReceived -= m_evhCorrectionDataReceived;
                }

                m_RealtimeDevice = device;

                if (m_RealtimeDevice != null)
                {
                    ((IRealtimeDeviceEvents)m_RealtimeDevice).OnCorrectionDataReceived += m_evhCorrectionDataReceived;
                }
            }
        }
        public GNSSChannelConfig ChannelConfiguration { get; set; }
        public SkyViewObstruction SkyViewConfiguration { get; set; }
        public Boolean SupportsSBAS()
        {
            return m_bSupportsSBAS;
        }

        public Boolean HasTiltSensor() { return false; }
        public Boolean IsTiltSensorOn() { return false; }
        public void EnableTiltSensor(bool enable) { throw new NotSupportedException(); }

        public string ReferenceStationID { get; set; }
        public RTKNetworkType NetworkType { get; set; }
        public RTKDataFormat RealtimeDataFormat { get; set; }

        public GNSSDeviceOperationMode OperationMode { get; set; }
        public IGNSSPosition ReferenceStationPosition { get; set; }

        public double LoggingRate { get { return m_dObsLoggingRate; } set { m_dObsLoggingRate = value; } }
        public GNSSMessageFormat[] SupportedMessageFormats => s_SupportedMessageFormats;
        /// <summary>
        /// Only UBlox is valid; setting any other format throws ArgumentException.
        /// </summary>
        public GNSSMessageFormat CurrentMessageFormat
        {
            get => GNSSMessageFormat.UBlox;
            set
            {
                if (value != GNSSMessageFormat.UBlox)
                {
                    throw new ArgumentException();
                }
            }
        }
 
        public bool IsLogging()
        {
            return m_bIsLogging;
        }

        /// <summary>
        /// Calling it again while already logging does nothing. Raw data output on PORT2 is
        /// switched on without waiting for a reply, and the flag is set right after that.
        /// </summary>
        public void StartLogging()
        {
            if (IsLogging())
            {
                return;
            }

            if (!IsConnected())
            {
                throw new Exception("Antenna not connected");
            }

            SetValue("PORTS.PORT2.OUTPUT.RAWDATA", "YES", 0);

            m_bIsLogging = true;
        }

        /// <summary>
        /// The flag is cleared even when the command fails, so the state here can differ from the
        /// receiver's.
        /// </summary>
        public void StopLogging()
        {
            if (!IsLogging())
            {
                return;
            }

            try
            {
                SetValue("PORTS.PORT2.OUTPUT.RAWDATA", "NO", 0);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            m_bIsLogging = false;
        }

        /// <summary>
        /// Raised from OnBinaryMessage for every observation epoch that is not dropped there.
        /// </summary>
        public event GNSSDataLoggingSystemEvents.OnNewBinaryMessageEventHandler OnNewBinaryMessage;
    }
}
