/*
 * Controls NMEA output for the Novatel receiver: it turns logging of each NMEA type on and off,
 * and rewrites incoming sentences before they reach the logging ports and OnNewNMEAMessage
 * subscribers. Each GGA is the source for the GGQ, LLQ and LLK messages. Its WGS84 position is
 * projected through m_SpatialReference and m_DatumTransformation, and its height and undulation
 * are adjusted to the selected geoid model. The m_bLog*Msg flags decide which derived messages are
 * built; StopLoggingEx and the disconnect handler clear them. m_bLimitsExceeded invalidates
 * positions. For Vexxis_GPS and Orion_GSF sensors, output is also echoed back to the receiver with
 * "send usb1" commands. Reset must stop logging, reopen the ports and then restart, in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using System.Globalization;

using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    internal partial class GNSSNovatelDevice : ALRINOR.Renvirio.ISurveyDevice2
                                             , ALRINOR.Renvirio.ISurveyDevice
                                             , ALRINOR.Renvirio.ISurveyDeviceInfo
                                             , IGNSSDevice2
                                             , IGNSSDevice
                                             , IGNSSDeviceEvents
                                             , IGNSSDeviceStatus
                                             , ALRINOR.Renvirio.IAlrinorLicense
                                             , ALRINOR.Renvirio.GNSS.Devices.INovatelLicense
                                             , IPrecisePointPositioning
                                             , ALRINOR.Renvirio.ICoordinateSystemSupport
                                             , IGNSSDeviceConfiguration
                                             , IGNSSRealtimeConfiguration
                                             , IAlrinorAntennaConfiguration
                                             , ALRINOR.Renvirio.ISurveyDeviceEvents2
                                             , ALRINOR.Renvirio.ISurveyDeviceEvents
                                             , IGNSSDataLoggingSystem
                                             , IGNSSDataLoggingSystemEvents
                                             , IGNSSPositioningSystem
                                             , IGNSSPositioningSystemEvents
                                             , IGNSSSatelliteInfoSystem
                                             , IGNSSSatelliteInfoSystemEvents
                                             , ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem
                                             , ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystemEvents
                                             , ALRINOR.Renvirio.IInspectQualityGates
    {
        #region constants, enums and structs

        private static char[] s_arrNewLine = { '\r', '\n' };
        private static string s_strHeaderNMEA = "$G";
        private static string s_strHeaderNMEA2 = "$B";
        private static byte[] s_byHeaderBin = { 0xAA, 0x44, 0x12 };
        private static readonly Guid s_guidSerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
        
        // Rover and Base are aliases of RoverAntenna and ReferenceAntenna and share the values 0
        // and 1, so either name selects the same antenna.
        public enum AntennaModel
        {
            RoverAntenna = 0,
            ReferenceAntenna = 1,
            Rover = RoverAntenna,
            Base = ReferenceAntenna,
        }

        // Selects how GGA heights are treated in NMEAMessagingSystem_OnNMEAMessage. Custom and
        // File replace the GGA height with the projected height and recompute the undulation.
        // Sensor keeps the receiver's GGA height in LLQ and LLK. None reports the projected or
        // ellipsoidal height with zero undulation.
        private enum GeoidModelType
        {
            GeoidModelNone = 0,
            GeoidModelSensor = 1,
            GeoidModelCustom = 2,
            GeoidModelFile = 3,
        }

        // A geographic position with a standard deviation per axis and an integer weight. The
        // constructor takes the weight last and chains to this() so every field is definitely
        // assigned before the body runs.
        private struct GEOCOORD
        {
            public int nWeight;
            public double dLatitude;
            public double dLongitude;
            public double dHeight;
            public double dStdDevLatitude;
            public double dStdDevLongitude;
            public double dStdDevHeight;

            public GEOCOORD(double dLat, double dLong, double dHgt, double dStdDevLat,
                                 double dStdDevLong, double dStdDevHgt, int nW)
                : this()
            {
                this.nWeight = nW;
                this.dLatitude = dLat;
                this.dLongitude = dLong;
                this.dHeight = dHgt;
                this.dStdDevLatitude = dStdDevLat;
                this.dStdDevLongitude = dStdDevLong;
                this.dStdDevHeight = dStdDevHgt;
            }
        }
        #endregion constants, enums and structs

        #region members, properties and event handlers

        // Exceptions caught by the handlers below are written here at Debug level and not
        // rethrown; the accuracy handler swallows its exceptions without logging.
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Serial NMEA is the only message format listed as supported.
        private static ALRINOR.Renvirio.GNSS.GNSSMessageFormat[] s_SupportedMessageFormats = { ALRINOR.Renvirio.GNSS.GNSSMessageFormat.SERIAL_NMEA};
        #endregion members, properties and event handlers

        #region interface member functions
        // Stops logging for one type, or for every entry when NMEA_MSG_TYPE_ALL is passed. It
        // clears the entry's Logging flag and its m_bLog*Msg mirror, then picks which receiver log
        // to unlog. RME produces nothing to unlog. GGQ, LLQ and LLK are built on the host from
        // GGA, so stopping one of them unlogs the receiver's GGA only if IsLogging reports none of
        // the other three. For example, stopping GGQ while GGA is still logged sends no unlog.
        // Stopping GGA likewise keeps the receiver's GGA while any derived message is still
        // logged.
        private void StopLoggingEx(NMEAMessageType eMsgType)
        {
            foreach (NMEALoggingInfo li in m_lstMsgLogInfo)
            {
                if (eMsgType == NMEAMessageType.NMEA_MSG_TYPE_ALL ||
                    eMsgType == li.MessageType)
                {
                    li.Logging = false;

                    // By default the entry unlogs itself, which covers plain types such as GLL,
                    // GSA, GSV, RMC, VTG and GST. A null here means no command is sent.
                    NMEALoggingInfo loggingInfo = li;

                    switch (li.MessageType)
                    {
                        case NMEAMessageType.NMEA_MSG_TYPE_RME:
                            loggingInfo = null;
                            m_bLogRMEMsg = false;
                            break;

                        case NMEAMessageType.NMEA_MSG_TYPE_GGA:
                            m_bLogGGAMsg = false;
                            NMEAMessageType[] arrLLMessages =
                                { NMEAMessageType.NMEA_MSG_TYPE_GGQ,
                                  NMEAMessageType.NMEA_MSG_TYPE_LLK,
                                  NMEAMessageType.NMEA_MSG_TYPE_LLQ};

                            if (IsLogging(arrLLMessages))
                            {
                                loggingInfo = null;
                            }
                            break;

                        case NMEAMessageType.NMEA_MSG_TYPE_GGQ:
                            m_bLogGGQMsg = false;
                            NMEAMessageType[] arrOtherMessages =
                                { NMEAMessageType.NMEA_MSG_TYPE_GGA,
                                  NMEAMessageType.NMEA_MSG_TYPE_LLK,
                                  NMEAMessageType.NMEA_MSG_TYPE_LLQ};

                            // A fresh GGA info is created only to carry the message type into
                            // GetNMEALoggingCommand. GetNMEALoggingCommand has no command name for
                            // GGQ, LLK or LLQ, so the GGQ entry could not be used for the unlog.
                            loggingInfo = IsLogging(arrOtherMessages) ? null : new NMEALoggingInfo(NMEAMessageType.NMEA_MSG_TYPE_GGA);
                            break;

                        case NMEAMessageType.NMEA_MSG_TYPE_LLK:
                            m_bLogLLKMsg = false;
                            NMEAMessageType[] arrOtherMessages2 =
                                { NMEAMessageType.NMEA_MSG_TYPE_GGA,
                                  NMEAMessageType.NMEA_MSG_TYPE_GGQ,
                                  NMEAMessageType.NMEA_MSG_TYPE_LLQ};

                            loggingInfo = IsLogging(arrOtherMessages2) ? null : new NMEALoggingInfo(NMEAMessageType.NMEA_MSG_TYPE_GGA);
                            break;

                        case NMEAMessageType.NMEA_MSG_TYPE_LLQ:
                            m_bLogLLQMsg = false;
                            NMEAMessageType[] arrOtherMessages3 =
                                { NMEAMessageType.NMEA_MSG_TYPE_GGA,
                                  NMEAMessageType.NMEA_MSG_TYPE_LLK,
                                  NMEAMessageType.NMEA_MSG_TYPE_GGQ};

                            loggingInfo = IsLogging(arrOtherMessages3) ? null : new NMEALoggingInfo(NMEAMessageType.NMEA_MSG_TYPE_GGA);
                            break;
                    }

                    if (loggingInfo != null)
                    {
                        // m_Version is passed on because the GGA command name depends on the
                        // receiver model and hardware version.
                        SendCommand(
                            String.Format("unlog {0}", GetNMEALoggingCommand(loggingInfo.MessageType, m_Version)),
                            COMMAND_RESPONSE_TIMEOUT);

                        if ((m_eSensorType == GNSSSensorType.Vexxis_GPS) ||
                            (m_eSensorType == GNSSSensorType.Orion_GSF))
                        {
                            // GST and GGA are not unlogged from usb1. They reach usb1 through the
                            // "send usb1" commands in NMEAMessagingSystem_OnNMEAMessage.
                            if ((loggingInfo.MessageType != NMEAMessageType.NMEA_MSG_TYPE_GST) &&
                                (loggingInfo.MessageType != NMEAMessageType.NMEA_MSG_TYPE_GGA))
                            {
                                SendCommand(
                                    String.Format(CultureInfo.InvariantCulture, "unlog usb1 {0}", GetNMEALoggingCommand(loggingInfo.MessageType, m_Version)),
                                    COMMAND_RESPONSE_TIMEOUT);
                            }
                        }
                    }

                    // For a single type, the loop ends at the first matching entry, so any later
                    // entry with the same type is left as it was.
                    if (NMEAMessageType.NMEA_MSG_TYPE_ALL != eMsgType)
                    {
                        break;
                    }
                }
            }

            // saveconfig is sent even when no entry matched, so the receiver's stored
            // configuration follows whatever unlogs were issued.
            SendCommand("saveconfig", COMMAND_RESPONSE_TIMEOUT);

            // Only a full stop closes the logging ports; stopping one type keeps the ports open
            // for the others.
            if (NMEAMessageType.NMEA_MSG_TYPE_ALL == eMsgType)
            {
                CloseNMEALoggingPorts();
            }
        }

        // Runs only while something is logging. StopLogging() uses NMEA_MSG_TYPE_ALL and so closes
        // the ports, which is why OpenNMEALoggingPorts must come before StartLogging. An exception
        // at any step is logged and not rethrown, so logging can be left stopped.
        private void NMEAMessagingSystem_Reset()
        {
            try
            {
                // The logging members are explicit interface implementations, so they can only be
                // reached through an INMEAMessagingSystem reference.
                INMEAMessagingSystem nmeaMessagingSystem = this;
                if (nmeaMessagingSystem.IsLogging())
                {
                    nmeaMessagingSystem.StopLogging();
                    OpenNMEALoggingPorts();
                    nmeaMessagingSystem.StartLogging();
                }
            }
            catch (Exception ex)
            {
                log.DebugFormat("Exception Msg: {0} Stack: {1}", ex.Message, ex.StackTrace);
            }
        }

        private void NMEAMessagingSystem_OnConnect()
        {
        }

        // Clears the local logging state only. Unlike StopLoggingEx, it sends no unlog or
        // saveconfig commands to the receiver.
        private void NMEAMessagingSystem_OnDisconnect()
        {
            try
            {
                foreach (NMEALoggingInfo li in m_lstMsgLogInfo)
                {
                    li.Logging = false;
                }
                m_bLogGGAMsg = m_bLogLLKMsg = m_bLogLLQMsg = m_bLogGGQMsg = m_bLogRMEMsg = false;

                // close all Logging Ports
                CloseNMEALoggingPorts();
            }
            catch (Exception ex)
            {
                log.DebugFormat("Exception Msg: {0} Stack: {1}", ex.Message, ex.StackTrace);
            }
        }

        // Builds a $PGRME sentence, but only while RME logging is on and the horizontal deviation
        // is a number. A NaN height deviation becomes 0. The third field is the combined
        // deviation. Example: 0.030 and 0.040 give sqrt(0.0009+0.0016)=0.050, so the sentence is
        // "$PGRME,0.030,M,0.040,M,0.050,M" plus its checksum. A new NumberFormatInfo is
        // culture-independent, so the decimal separator is a point.
        private void NMEAMessagingSystem_OnPositionAccuracyChanged(double dStdDevPos, double dStdDevHeight)
        {
            try
            {
                if ((false == m_bLogRMEMsg) ||
                    Double.IsNaN(dStdDevPos))
                {
                    return;
                }

                if (Double.IsNaN(dStdDevHeight))
                {
                    dStdDevHeight = 0;
                }

                string strRME = String.Format(new NumberFormatInfo(),
                                              "$PGRME,{0:0.000},M,{1:0.000},M,{2:0.000},M",
                                              dStdDevPos,
                                              dStdDevHeight,
                                              Math.Sqrt(dStdDevPos * dStdDevPos + dStdDevHeight * dStdDevHeight));
                // AddChecksum rewrites strRME in place, so the ports and the usb1 echo get the
                // checksummed sentence.
                NMEAMessage.AddChecksum(ref strRME);

                foreach (ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort port in m_nmeaLoggingPorts)
                {
                    port.WriteLine(strRME);
                }

                // Any CRLF is stripped before the sentence goes inside the quoted "send usb1"
                // command, so the receiver gets it as one command line.
                if ((m_eSensorType == GNSSSensorType.Vexxis_GPS) ||
                    (m_eSensorType == GNSSSensorType.Orion_GSF))
                {
                    // tell the device to write this message out
                    SendCommand(String.Format("send usb1 \"{0}\"", strRME.Replace("\r\n", "")));
                }
            }
            catch (Exception)
            {
            }
        }

        // Parses one raw sentence and hands the parsed object back through msgNMEA. It may rewrite
        // strMsg, writes the result to every logging port and raises OnNewNMEAMessage. If the text
        // does not parse, msgNMEA stays null and nothing is written. GGA also yields GGQ, LLQ and
        // LLK, which are written after the GGA.
        private void NMEAMessagingSystem_OnNMEAMessage(string strMsg, out INMEAMessage msgNMEA)
        {
            msgNMEA = null;

            try
            {
                msgNMEA = NMEAMessage.CreateObject(strMsg);
                if (msgNMEA == null)
                {
                    return;
                }

                // With limits exceeded, every parsed message is invalidated. Only the GGA and GSA
                // branches regenerate strMsg from the object, so for other types the port text is
                // still the original sentence.
                if (true == m_bLimitsExceeded)
                {
                    // invalidate position only if...
                    ((NMEAMessage)msgNMEA).InvalidatePosition();
                }

                // msgChanged decides whether strMsg is rebuilt from the edited object. dWGS84Hgt
                // stays NaN for all but the non-limit GGA path.
                bool msgChanged = false;
                LLKMessage msgLLK = null;
                LLQMessage msgLLQ = null;
                double dWGS84Hgt = Double.NaN;

                switch (msgNMEA.MessageType)
                {
                    case NMEAMessageType.NMEA_MSG_TYPE_GGA:
                        {
                            GGAMessage GGAMsgObj = msgNMEA as GGAMessage;

                            // The LLQ and LLK messages are built from the already invalidated GGA,
                            // and no projection is attempted.
                            if (true == m_bLimitsExceeded)
                            {
                                msgChanged = true;

                                GGAMsgObj.InvalidatePosition();
                                if (true == m_bLogLLQMsg)
                                {
                                    msgLLQ = new LLQMessage(GGAMsgObj);
                                }

                                if (true == m_bLogLLKMsg)
                                {
                                    msgLLK = new LLKMessage(GGAMsgObj);
                                }
                            }
                            else
                            {
                                try
                                {
                                    // The ellipsoidal height is the GGA height plus the geoid
                                    // undulation. Example: a height of 400.0 and an undulation of
                                    // 47.5 give 447.5. If the undulation is NaN, the GGA height is
                                    // used unchanged.
                                    dWGS84Hgt = Double.IsNaN(GGAMsgObj.GeoidUndulation) ? GGAMsgObj.Height : GGAMsgObj.Height + GGAMsgObj.GeoidUndulation;

                                    // OmnistarHpXp solutions force the sentence to be rebuilt from
                                    // the object even if nothing else is edited.
                                    if (GGAMsgObj.PositionSolution == NMEAPosSolutionType.OmnistarHpXp)
                                    {
                                        msgChanged = true;
                                    }

                                    // A projection is needed when LLK or LLQ is logged, or when
                                    // GGA or GGQ is logged together with a custom or file geoid or
                                    // a datum transformation.
                                    if ((m_bLogLLKMsg == true) ||
                                        (m_bLogLLQMsg == true) ||
                                        ((m_bLogGGAMsg == true) &&
                                         ((m_eGeoidModelType == GeoidModelType.GeoidModelCustom) ||
                                          (m_eGeoidModelType == GeoidModelType.GeoidModelFile) ||
                                           m_DatumTransformation != null)) ||
                                        ((m_bLogGGQMsg == true) &&
                                         ((m_eGeoidModelType == GeoidModelType.GeoidModelCustom) ||
                                          (m_eGeoidModelType == GeoidModelType.GeoidModelFile) ||
                                           m_DatumTransformation != null)))
                                    {
                                        // With no spatial reference, nothing is projected and the
                                        // GGA passes through unchanged. The debug note is
                                        // suppressed for GGQ under GeoidModelNone.
                                        if (m_SpatialReference == null)
                                        {
                                            // GGQ messages without transformation will be logged BUT GeoidModelType::
                                            // GeoidModelNone will adapt the Height for no undulation, therfore we need to make sure
                                            // we don't overrite message to console
                                            if ((m_bLogGGQMsg == false) ||
                                                (m_eGeoidModelType != GeoidModelType.GeoidModelNone))
                                            {
                                                log.Debug("GGA/GGQ or LLQ message could not be modified because there is no SpatialReference set.");
                                            }
                                        }
                                        else
                                        {
                                            if ((m_bLogLLKMsg == true) || 
                                                (m_bLogLLQMsg == true))
                                            {
                                                // When this check fails, LLK and LLQ are created and
                                                // invalidated. The jump to SkipLLTransformation then
                                                // skips the projection and every GGA height edit for
                                                // this sentence.
                                                if (false == trycast<IProjectedCoordinateSystem>.obj(m_SpatialReference))
                                                {
                                                    // this is a geographic system -> LLK messages are invalid -> send invalid LLK
                                                    // out, send LLQ, but without coordinate transformation
                                                    if (m_bLogLLKMsg)
                                                    {
                                                        msgLLK = new LLKMessage((GGAMessage)msgNMEA);
                                                        msgLLK.InvalidatePosition();  // make message invalid!
                                                    }

                                                    if (m_bLogLLQMsg)
                                                    {
                                                        msgLLQ = new LLQMessage((GGAMessage)msgNMEA);
                                                        msgLLQ.InvalidatePosition();  // make message invalid!
                                                    }

                                                    goto SkipLLTransformation;
                                                }
                                            }

                                            double[] dCoord = new double[3];
                                            // The coordinate order is longitude, latitude, height.
                                            // A NaN longitude or latitude throws, and the catch
                                            // below invalidates the GGA and every derived message.
                                            double[] dPos = { GGAMsgObj.Longitude, GGAMsgObj.Latitude, dWGS84Hgt };

                                            if (Double.IsNaN(dPos[0]) || Double.IsNaN(dPos[1]))
                                            {
                                                throw new Exception("no position");
                                            }
                                             
                                            // The target is projected when LLK or LLQ is logged,
                                            // otherwise geographic. It carries height for
                                            // orthometric output or a custom or file geoid.
                                            // Example: only GGA logged with a file geoid gives
                                            // geographic with height, so dCoord[2] supplies the
                                            // new height.
                                            alrinorPointType pointtypes = ((m_bLogLLKMsg == true) || (m_bLogLLQMsg == true)) ? alrinorPointType.alrinorProjectedPointType : alrinorPointType.alrinorGeographicPointType;
                                            pointtypes |= ((m_eTrfHeightKind == ALRINOR.Renvirio.SpatialReferences.alrinorHeightKind.alrinorOrthometricHeightKind) ||
                                                           (m_eGeoidModelType == GeoidModelType.GeoidModelCustom) ||
                                                           (m_eGeoidModelType == GeoidModelType.GeoidModelFile)) ? alrinorPointType.alrinorWithHeightPointType : alrinorPointType.alrinorWithoutHeightPointType;

                                            m_CrdSysWGS84.Project(
                                                alrinorPointType.alrinorGeographicPointType |
                                                alrinorPointType.alrinorWithoutHeightPointType,
                                                pointtypes,
                                                m_SpatialReference,
                                                m_DatumTransformation,
                                                dPos,
                                                dCoord);

                                            if ((m_bLogLLKMsg == true) || 
                                                (m_bLogLLQMsg == true))
                                            {
                                                if (m_bLogLLQMsg)
                                                {
                                                    msgLLQ = new LLQMessage((GGAMessage)msgNMEA);
                                                }
                                                if (m_bLogLLKMsg)
                                                {
                                                    msgLLK = new LLKMessage((GGAMessage)msgNMEA);
                                                }

                                                // If we have done a plane coodinate transformation
                                                // we have to check for the used units
                                                IScalarReference UnitZ = m_SpatialReference.ZUnit;
                                                IScalarReference UnitXY = m_SpatialReference.XYUnit;
                                                // A unit Code other than 101 is converted to
                                                // m_UnitMeter. The XY and Z axes are checked
                                                // separately, and m_UnitMeter is created on first
                                                // use and then kept.
                                                if ((UnitXY.Code != 101) ||
                                                    (UnitZ.Code != 101))
                                                {
                                                    if (m_UnitMeter == null)
                                                    {
                                                        ALRINOR.Renvirio.SpatialReferences.IScalarReferenceFactory unitFactory = new ALRINOR.Renvirio.SpatialReferences.ScalarReferenceFactoryClass();
                                                        m_UnitMeter = unitFactory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
                                                    }
                                                    // the NMEA message has to be in meters by definition
                                                    // so we have to convert back from e.g. US Feed
                                                    if (UnitXY.Code != 101)
                                                    {
                                                        dCoord[0] = UnitXY.Convert(dCoord[0], m_UnitMeter);
                                                        dCoord[1] = UnitXY.Convert(dCoord[1], m_UnitMeter);
                                                    }
                                                    if (UnitZ.Code != 101)
                                                    {
                                                        dCoord[2] = UnitZ.Convert(dCoord[2], m_UnitMeter);
                                                    }
                                                }

                                                // With the sensor geoid, LLQ and LLK take the
                                                // receiver's own GGA height instead of the projected
                                                // one.
                                                if (m_eGeoidModelType == GeoidModelType.GeoidModelSensor)
                                                {
                                                    dCoord[2] = GGAMsgObj.Height;
                                                }

                                                //write Alrinor coordinates in message
                                                if (m_bLogLLQMsg)
                                                {
                                                    msgLLQ.SetCoordinates(ref dCoord);
                                                }
                                                if (m_bLogLLKMsg)
                                                {
                                                    msgLLK.SetCoordinates(ref dCoord);
                                                }

                                            }

                                            // The GGA height becomes the projected height. The
                                            // undulation is the custom geoid's average separation,
                                            // or otherwise the ellipsoidal minus the new height.
                                            // Example: 447.5 and 400.2 give 47.3. On OEM7 hardware
                                            // this value is sent as "undulation user" with three
                                            // invariant decimals on every GGA that takes this
                                            // path.
                                            if ((m_eTrfHeightKind == ALRINOR.Renvirio.SpatialReferences.alrinorHeightKind.alrinorOrthometricHeightKind) ||
                                                (m_eGeoidModelType == GeoidModelType.GeoidModelCustom) ||
                                                (m_eGeoidModelType == GeoidModelType.GeoidModelFile))
                                            {
                                                msgChanged = true;

                                                GGAMsgObj.Height = dCoord[2];
                                                GGAMsgObj.GeoidUndulation = m_eGeoidModelType == GeoidModelType.GeoidModelCustom ?
                                                                            m_SpatialReference.Datum.Geoid.AverageGeoidSeparation : // average undultation of geoid model in CS
                                                                            dWGS84Hgt - dCoord[2];   // undulation [m] of Geoid-WGS84

                                                if (m_Version != null &&
                                                    m_Version.strHardwareVersion.IndexOf("OEM7") >= 0)
                                                {
                                                    // tell the device the geoid model undulation to output in GGA Strings, NovAtel gives hardware models in Version message starting with OEM7... in case of OEMV it's e.g. "OEMV2-1GE"
                                                    SendCommand(String.Format(CultureInfo.InvariantCulture, "undulation user {0:0.000}", GGAMsgObj.GeoidUndulation));
                                                }
                                            }
                                            else
                                            {
                                                // take sensor height
                                                if (m_eGeoidModelType == GeoidModelType.GeoidModelNone)
                                                {
                                                    msgChanged = true;

                                                    // dWGS84Hgt is overwritten as well, so GGQ under
                                                    // GeoidModelNone later reports the projected height.
                                                    GGAMsgObj.Height = dWGS84Hgt = dCoord[2];
                                                    GGAMsgObj.GeoidUndulation = 0;
                                                }
                                            }
                                        }
                                    }
                                    else if (m_SpatialReference != null && m_eGeoidModelType == GeoidModelType.GeoidModelNone)
                                    {
                                        // No projection is needed, but a spatial reference is set
                                        // and the geoid model is None. The GGA therefore reports
                                        // the ellipsoidal height with zero undulation, and OEM7
                                        // hardware is told "undulation egm96 0.0000" on each such
                                        // GGA.
                                        msgChanged = true;

                                        GGAMsgObj.Height = dWGS84Hgt;
                                        GGAMsgObj.GeoidUndulation = 0;

                                        if (m_Version != null &&
                                            m_Version.strHardwareVersion.IndexOf("OEM7") >= 0)
                                        {
                                            // tell the device the geoid model undulation to output in GGA Strings, NovAtel gives hardware models in Version message starting with OEM7... in case of OEMV it's e.g. "OEMV2-1GE"
                                            SendCommand("undulation egm96 0.0000");
                                        }
                                    }

                                SkipLLTransformation:
                                    ;
                                }
                                catch (Exception)
                                {
                                    // Any failure in projection or unit conversion leaves every
                                    // GGA-derived output invalid instead of partly transformed.
                                    if (true == m_bLogLLQMsg)
                                    {
                                        msgLLQ = new LLQMessage(GGAMsgObj);
                                        msgLLQ.InvalidatePosition();
                                    }

                                    if (true == m_bLogLLKMsg)
                                    {
                                        msgLLK = new LLKMessage(GGAMsgObj);
                                        msgLLK.InvalidatePosition();
                                    }

                                    msgChanged = true;

                                    GGAMsgObj.InvalidatePosition();

                                    log.Debug("Failed to project the WGS84 coordinates. " +
                                              "Possible reason: interpolation on geoid model and/or CSCS model failed.");
                                }
                            }

                            // Only an edited GGA is rebuilt as text. Otherwise the original
                            // string, with its formatting and checksum, is passed on.
                            if (msgChanged)
                            {
                                strMsg = msgNMEA.Message;
                            }

                            // The GGA is echoed to usb1 only while GGA logging is on, even though
                            // the other derived messages still depend on it.
                            if (m_bLogGGAMsg == true)
                            {
                                if ((m_eSensorType == GNSSSensorType.Vexxis_GPS) ||
                                    (m_eSensorType == GNSSSensorType.Orion_GSF))
                                {
                                    // tell the device to write this message out
                                    SendCommand(String.Format("send usb1 \"{0}\"", strMsg.Replace("\r\n", "")));
                                }
                            }
                        }
                        break;

                    case NMEAMessageType.NMEA_MSG_TYPE_GSA:
                        {
                            if (true == m_bLimitsExceeded)
                            {
                                GSAMessage GSAMsgObj = msgNMEA as GSAMessage;
                                if (GSAMsgObj != null)
                                {
                                    // Setting the fix type to Undefined marks the GSA as having no
                                    // fix while limits are exceeded.
                                    GSAMsgObj.PosFixType = NMEAPosFixType.Undefined;

                                    strMsg = msgNMEA.Message;
                                }
                            }
                        }
                        break;

                    case NMEAMessageType.NMEA_MSG_TYPE_GST:
                        {
                            GSTMessage GSTMsgObj = msgNMEA as GSTMessage;
                            if ((GSTMsgObj != null) &&
                                (m_CurrentPosition != null))
                            {
                                // The GST deviations are replaced with those of m_CurrentPosition.
                                // The rebuilt GST is echoed to usb1 on Vexxis and Orion sensors
                                // whatever the GST logging flag says.
                                GSTMsgObj.StdDevLat = m_CurrentPosition.StdDevLatitude;
                                GSTMsgObj.StdDevLon = m_CurrentPosition.StdDevLongitude;
                                GSTMsgObj.StdDevHeight = m_CurrentPosition.StdDevHeight;
                           
                                strMsg = msgNMEA.Message;
                                if ((m_eSensorType == GNSSSensorType.Vexxis_GPS) ||
                                    (m_eSensorType == GNSSSensorType.Orion_GSF))
                                {
                                    // tell the device to write this message out
                                    SendCommand(String.Format("send usb1 \"{0}\"", strMsg.Replace("\r\n", "")));
                                }
                            }
                        }
                        break;
                }

                // write out raw GGAs based on settings and not take into account if we log other 
                // messages to other ports!
                if ((m_bLogGGAMsg == true) ||
                    (msgNMEA.MessageType != Renvirio.GNSS.NMEA.NMEAMessageType.NMEA_MSG_TYPE_GGA))
                {
                    foreach (ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort port in m_nmeaLoggingPorts)
                    {
                        port.WriteLine(strMsg);
                    }

                    if (OnNewNMEAMessage != null)
                    {
                        OnNewNMEAMessage(msgNMEA);
                    }
                }

                // write out enabled messages GGQ, LLQ, LLK
                if (msgNMEA.MessageType == Renvirio.GNSS.NMEA.NMEAMessageType.NMEA_MSG_TYPE_GGA)
                {
                    // The GGQ is built from the GGA after any edits above. Within limits, it gets
                    // the 3D deviation and, under GeoidModelNone, the height in dWGS84Hgt.
                    ALRINOR.Renvirio.GNSS.NMEA.GGQMessage msgGGQ = null;

                    if (m_bLogGGQMsg == true)
                    {
                        msgGGQ = new ALRINOR.Renvirio.GNSS.NMEA.GGQMessage((GGAMessage)msgNMEA);

						if (false == m_bLimitsExceeded)
						{
							if (m_CurrentPosition != null)
							{
								msgGGQ.StdDev3D = m_CurrentPosition.StdDevPos3D;
							}
							if (m_eGeoidModelType == GeoidModelType.GeoidModelNone)
							{
								msgGGQ.Height = dWGS84Hgt;
							}
						}
                    }

                    if ((msgLLQ != null) &&
                        (m_CurrentPosition != null))
                    {
                        msgLLQ.StdDev3D = m_CurrentPosition.StdDevPos3D;
                    }

                    if ((msgLLK != null) &&
                        (m_CurrentPosition != null))
                    {
                        msgLLK.GDOP = m_CurrentPosition.GDOP;
                    }

                    // Output order is ports first, then the usb1 echo, then events. Each step goes
                    // in GGQ, LLQ, LLK order, and null messages are skipped.
                    foreach (ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort port in m_nmeaLoggingPorts)
                    {
                        if (msgGGQ != null)
                        {
                            port.WriteLine(msgGGQ.Message);
                        }
                        if (msgLLQ != null)
                        {
                            port.WriteLine(msgLLQ.Message);
                        }
                        if (msgLLK != null)
                        {
                            port.WriteLine(msgLLK.Message);
                        }
                    }

                    if ((m_eSensorType == GNSSSensorType.Vexxis_GPS) ||
                        (m_eSensorType == GNSSSensorType.Orion_GSF))
                    {
                        if (msgGGQ != null)
                        {
                            // tell the device to write this message out
                            String strMessage = msgGGQ.Message.Replace("\r\n", "");
                            SendCommand(String.Format("send usb1 \"{0}\"", strMessage));
                        }
                        if (msgLLQ != null)
                        {
                            // tell the device to write this message out
                            String strMessage = msgLLQ.Message.Replace("\r\n", "");
                            SendCommand(String.Format("send usb1 \"{0}\"", strMessage));
                        }
                        if (msgLLK != null)
                        {
                            // tell the device to write this message out
                            String strMessage = msgLLK.Message.Replace("\r\n", "");
                            SendCommand(String.Format("send usb1 \"{0}\"", strMessage));
                        }
                    }

                    if (OnNewNMEAMessage != null)
                    {
                        if (msgGGQ != null)
                        {
                            OnNewNMEAMessage(msgGGQ);
                        }
                        if (msgLLQ != null)
                        {
                            OnNewNMEAMessage(msgLLQ);
                        }
                        if (msgLLK != null)
                        {
                            OnNewNMEAMessage(msgLLK);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.DebugFormat("Exception Msg: {0} Stack: {1}", ex.Message, ex.StackTrace);
            }
        }

        // An identity upcast, used as the Converter for List.ConvertAll.
        private INMEALoggingInfo ConvertToINMEALoggingInfo(NMEALoggingInfo li)
        {
            return li;
        }

        // Maps a message type to the receiver's log name. GGA uses "gpggalong" when the model
        // contains "GSPE" or the hardware version contains "ME4GIS" or "OEM615", and "gpgga"
        // otherwise. For example, hardware "OEM615" gives gpggalong. Types not listed, such as
        // GGQ, LLQ, LLK and RME, give an empty string.
        private string GetNMEALoggingCommand(NMEAMessageType eMsgType, NovatelVersionMessage msgVersion)
        {
            string commandName = "";
            switch (eMsgType)
            {
                case NMEAMessageType.NMEA_MSG_TYPE_GGA:
                    // GSPE does have a CMR+ high res output by default hence the GGALONG message
                    // need this as well for ME4GIS until CSCS and hires cmrplus is setup correctly due to assigning channel ranges to CMR+ bases
                    commandName = msgVersion.strModel.IndexOf("GSPE") < 0 &&
                                  msgVersion.strHardwareVersion.IndexOf("ME4GIS") < 0 &&
                                  msgVersion.strHardwareVersion.IndexOf("OEM615") < 0 ? "gpgga" : "gpggalong";
                    break;
                case NMEAMessageType.NMEA_MSG_TYPE_GLL: commandName = "gpgll"; break;
                case NMEAMessageType.NMEA_MSG_TYPE_GSA: commandName = "gpgsa"; break;
                case NMEAMessageType.NMEA_MSG_TYPE_GSV: commandName = "gpgsv"; break;
                case NMEAMessageType.NMEA_MSG_TYPE_RMC: commandName = "gprmc"; break;
                case NMEAMessageType.NMEA_MSG_TYPE_VTG: commandName = "gpvtg"; break;
                case NMEAMessageType.NMEA_MSG_TYPE_GST: commandName = "gpgst"; break;
            }
            return commandName;
        }
        #endregion interface member functions

        #region ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem Members

        public event NMEAMessagingSystemEvents.OnNewNMEAMessageEventHandler OnNewNMEAMessage;

        // The getter returns a fresh array copy, or null rather than an empty array when no ports
        // exist. The setter replaces the list with a copy of the given array. The array must not
        // be null, and an empty array leaves no ports.
        ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort[] ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.LoggingPorts
        {
            get
            {
                ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort[] aPorts = null;
                int Count = (null == m_nmeaLoggingPorts ? 0 : m_nmeaLoggingPorts.Count);

                if (0 < Count)
                {
                    aPorts = new ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort[Count];
                    for (int i = 0; i < Count; ++i)
                    {
                        aPorts[i] = m_nmeaLoggingPorts[i];
                    }
                }

                return aPorts;
            }

            set
            {
                ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort[] aPorts = value;
                m_nmeaLoggingPorts = new List<ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingPort>();

                for (int i = 0; i < aPorts.Length; ++i)
                {
                    m_nmeaLoggingPorts.Add(aPorts[i]);
                }
            }
        }

        bool ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.IsLogging()
        {
            return IsLogging(null);
        }

        bool ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.IsLogging(NMEAMessageType eMsgType)
        {
            NMEAMessageType[] arrMsgType = { eMsgType };
            return IsLogging(arrMsgType);
        }

        void ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.StopLogging()
        {
            StopLoggingEx(NMEAMessageType.NMEA_MSG_TYPE_ALL);
        }

        void ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.StopLogging(NMEAMessageType eMsgType)
        {
            StopLoggingEx(eMsgType);
        }

        void ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.StartLogging()
        {
            StartLoggingEx(NMEAMessageType.NMEA_MSG_TYPE_ALL);
        }

        void ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.StartLogging(NMEAMessageType eMsgType)
        {
            StartLoggingEx(eMsgType);
        }

        // Acts only on the first entry of that type, and only if the rate differs. A logging entry
        // is stopped, which also sends saveconfig, before the rate changes. It is restarted only
        // if the new rate is not NaN, so setting NaN leaves that type stopped.
        void ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.SetLoggingRate(NMEAMessageType MsgType, double Rate)
        {
            foreach (NMEALoggingInfo li in m_lstMsgLogInfo)
            {
                if ((MsgType == li.MessageType) && (li.LoggingRate != Rate))
                {
                    bool bLogging = li.IsLogging();
                    if (bLogging != false)
                    {
                        ((ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem)this).StopLogging(MsgType);
                    }

                    li.LoggingRate = Rate;
                    if ((bLogging != false) &&
                        (!Double.IsNaN(Rate)))
                    {
                        ((ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem)this).StartLogging(MsgType);
                    }
                    return;
                }
            }
        }

        // Returns the first entry of that type, or null if none exists.
        ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingInfo ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.GetLoggingInfo(NMEAMessageType MsgType)
        {
            NMEALoggingInfo liInfo = null;

            foreach (NMEALoggingInfo li in m_lstMsgLogInfo)
            {
                if (MsgType == li.MessageType)
                {
                    liInfo = li;
                    break;
                }
            }

            return liInfo;
        }

        IEnumerable<ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingInfo> ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem.GetLoggingInfo()
        {
            // ConvertAll builds a new list, but it holds the same NMEALoggingInfo objects, so
            // changes made through them reach this device's state.
            return m_lstMsgLogInfo.ConvertAll<ALRINOR.Renvirio.GNSS.NMEA.INMEALoggingInfo>(ConvertToINMEALoggingInfo);
        }
        #endregion ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem Members

        #region implements IInspectQualityGates
        public IQualityGatesInspector QualityGatesInspector
        {
            get
            {
                return m_QualityGatesInspector;
            }
            set
            {
                m_QualityGatesInspector = value;
            }
        }
        #endregion implements IInspectQualityGates
    }
}
