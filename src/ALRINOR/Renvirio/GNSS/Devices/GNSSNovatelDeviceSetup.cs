/*
 * Configures a GNSS receiver by writing text commands to the primary virtual port and reading its
 * replies. It covers RTK correction input or output, elevation cut-off angles, the PDP filter, a
 * receiver status query, swapping the port and choosing the geoid model. Each method that talks to
 * the receiver uses the same sequence: it records whether a serial data handler is attached,
 * detaches it, drops stale input, sends commands and reads replies synchronously, then reattaches
 * in a finally block so normal streaming resumes after success or failure. Replies are judged with
 * CheckResponse, and a failed check throws only when its result text is non-empty.
 * SetGeoidModelType and SetPort only change fields and send nothing to the receiver.
 */
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.SpatialReferences;
using System;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS;
using System.Globalization;

namespace ALRINOR.Renvirio.GNSS.Devices 
{
    internal partial class GNSSNovatelDevice : 
        ISurveyDevice2, 
        IGNSSDevice2, 
        IAlrinorLicense, 
        INovatelLicense, 
        IPrecisePointPositioning,
        ICoordinateSystemSupport,
        IGNSSDeviceConfiguration,
        IGNSSRealtimeConfiguration,
        IAlrinorAntennaConfiguration,
        ISurveyDeviceEvents2,
        IGNSSDataLoggingSystem,
        IGNSSDataLoggingSystemEvents,
        IGNSSPositioningSystem,
        IGNSSPositioningSystemEvents,
        IGNSSSatelliteInfoSystem,
        IGNSSSatelliteInfoSystemEvents,
        INMEAMessagingSystem,
        INMEAMessagingSystemEvents,
        IInspectQualityGates
    {
        #region methods...        
        /// <summary>
        /// Setups the RTK mode.
        /// </summary>
        private void SetupRTKMode()
        {
            // Whether a data-received handler is attached is captured before anything is detached,
            // so the finally block restores exactly the state found on entry; if none was
            // attached, none is attached afterwards.
            Boolean bIsAttached = (m_evhSerialDataReceived != null);
            // Upper bound for a numeric reference station ID, set per correction format in the
            // switch below; it stays 0 for Auto, SBAS and binary streaming, and 0 makes the rover
            // skip the ID range check.
            Int32 iMaxReferenceStationID = 0;
            // Format keyword used later in the interfacemode and rtksource commands; binary
            // streaming leaves it at "none".
            String strNovatelRTKFormat = "none";            
            try
            {
                // check param...
                if ((m_eOperationMode == GNSSDeviceOperationMode.ReferenceStation && this.m_ReferenceStationPosition == null) ||
                           (m_strReferenceStationID != null && m_strReferenceStationID.Length > 5))
                {
                    // Rejected before any port traffic: reference station mode without a stored
                    // position, or any station ID longer than five characters. Five characters is
                    // enough for the largest ID bound used below, 4095.
                    throw new Exception("Invalid argument");
                }
                // try to detach...
                if (bIsAttached)
                {
                    // Detaching stops the normal handler from consuming bytes while this method
                    // reads command replies synchronously.
                    this.DetachDataReceivedEvents();
                }
                // Stale input is dropped so that the first ReceiveResponse sees the reply to a
                // command sent here rather than earlier streamed data.
                m_ComPort1.DiscardInBuffer();
                // set realtime format...
                switch (m_eRealtimeDataFormat)
                {
                    // Maps the configured correction format to a keyword and an ID limit. For
                    // example, RTCM3_2 gives "rtcmv3" with IDs 0 to 4095, while RTCM2 gives "rtcm"
                    // with IDs 0 to 1023.
                    case RTKDataFormat.Auto:
                        strNovatelRTKFormat = "auto";
                        break;
                    case RTKDataFormat.SBAS:
                        strNovatelRTKFormat = "sbas";
                        break;
                    // These three enum values share one handling: keyword "cmr" and an ID limit of
                    // 31.
                    case RTKDataFormat.Novatel:
                    case RTKDataFormat.NovatelCDGPS:
                    case RTKDataFormat.CMR:
                        iMaxReferenceStationID = 31;
                        strNovatelRTKFormat = "cmr";
                        break;
                    case RTKDataFormat.RTCM2:
                    case RTKDataFormat.RTCM2_3:
                    case RTKDataFormat.RTCM3:
                    case RTKDataFormat.RTCM3_1:
                        iMaxReferenceStationID = 1023;
                        strNovatelRTKFormat = "rtcm";
                        break;
                    case RTKDataFormat.RTCM3_2:
                        iMaxReferenceStationID = 4095;
                        strNovatelRTKFormat = "rtcmv3";
                        break;
                    // Binary streaming keeps the keyword "none" and the limit 0; later branches
                    // send explicit off or none commands for it instead of using the keyword.
                    case RTKDataFormat.NovatelBinaryStreaming:
                        break;
                    default:
                        // An unlisted format fails here, inside the try, so it is logged and
                        // rethrown, and the handler is still reattached.
                        throw new Exception("RTKDataFormat not supported!");
                }
                switch (m_eOperationMode)
                {
                    // Rover setup. The SmartAntenna sensor type gets interfacemode, rtksource and
                    // psrdiffsource. Every other sensor type gets rtknetwork, rtksource and, only
                    // when an ID is set with RTCM3 or RTCM2, psrdiffsource. Both paths then share
                    // the SBAS or PPP step and the timeout step.
                    case GNSSDeviceOperationMode.Rover:
                        String strResult = "";
                        Boolean bLicenseValid;
                        if (this.m_eSensorType == GNSSSensorType.SmartAntenna)
                        {
                            // Reference ID sent to the receiver when no station is set or the
                            // format has no ID limit.
                            String strRefId = "any";
                            // check ID if not set to a specific station...
                            if (iMaxReferenceStationID > 0 && !String.IsNullOrEmpty(m_strReferenceStationID))
                            {
                                // Every parse failure or out-of-range value ends in the same
                                // message. Example with CMR (limit 31): "12" passes; "40" throws
                                // inside the try and is rewrapped; "ab" fails in Convert.ToInt32
                                // and is rewrapped too.
                                try
                                {
                                    // Convert.ToInt32 parses the string with the current culture
                                    // and throws on non-numeric text, which the catch below turns
                                    // into the range message.
                                    Int32 iTemp = Convert.ToInt32(m_strReferenceStationID);
                                    if (iTemp < 0 || iTemp > iMaxReferenceStationID)
                                    {
                                        throw new Exception();
                                    }
                                }
                                catch
                                {
                                    throw new Exception(String.Format("Invalid reference id 0 <= ID <= {0}", iMaxReferenceStationID));
                                }
                                // valid id set...
                                strRefId = m_strReferenceStationID;
                            }
                            // set realtime input mode...
                            if (this.m_eRealtimeDataFormat == RTKDataFormat.NovatelBinaryStreaming ||
                                   this.m_eRealtimeDataFormat == RTKDataFormat.SBAS)
                            {
                                // turn off realtime mode...
                                m_ComPort1.WriteLine(String.Format("interfacemode {0} none none off", m_strNovatelRealtimePort));
                            }
                            else
                            {
                                // turn on realtime mode...
                                m_ComPort1.WriteLine(String.Format("interfacemode {0} {1} none on", m_strNovatelRealtimePort, strNovatelRTKFormat));
                            }
                            // CheckResponse fills strResult. A failed check throws only when that
                            // text is non-empty, so a failed check with empty text lets setup
                            // continue to the next command.
                            if (!CheckResponse(this.ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                            {
                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    throw new Exception("Could not set interfacemode: " + strResult);
                                }
                            }
                            // set the source of the RTK corrections: none, auto, or format with station ID...
                            if (this.m_eRealtimeDataFormat == RTKDataFormat.SBAS ||
                                this.m_eRealtimeDataFormat == RTKDataFormat.NovatelBinaryStreaming)
                            {
                                // With SBAS or binary streaming, the SmartAntenna rover takes no
                                // RTK correction source at all.
                                m_ComPort1.WriteLine("rtksource none");
                            }
                            else if (String.IsNullOrEmpty(m_strReferenceStationID))
                            {
                                // With no station ID, any station is accepted automatically,
                                // whatever the configured format.
                                m_ComPort1.WriteLine("rtksource auto any");
                            }
                            else
                            {
                                // Reached only with a non-empty ID. strRefId holds the checked ID
                                // when the format has a limit and stays "any" otherwise. Example:
                                // RTCM3 with ID "100" sends "rtksource rtcm 100"; Auto with ID "7"
                                // sends "rtksource auto any".
                                m_ComPort1.WriteLine(String.Format("rtksource {0} {1}", strNovatelRTKFormat, strRefId));
                            }
                            if (!CheckResponse(this.ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                            {
                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    throw new Exception("Could not set rtksource: " + strResult);
                                }
                            }
                            // select source for differential code receiver corrections...
                            if (this.m_eRealtimeDataFormat == RTKDataFormat.NovatelBinaryStreaming)
                            {
                                // Binary streaming takes no code-differential corrections either.
                                m_ComPort1.WriteLine("psrdiffsource none");
                            }
                            else if (this.m_eRealtimeDataFormat == RTKDataFormat.SBAS)
                            {
                                m_ComPort1.WriteLine("psrdiffsource sbas");
                            }
                            else if (this.m_eRealtimeDataFormat == RTKDataFormat.RTCM3 ||
                                     this.m_eRealtimeDataFormat == RTKDataFormat.RTCM2)
                            {
                                m_ComPort1.WriteLine(String.Format("psrdiffsource rtcm {0}", strRefId));
                            }
                            else
                            {
                                // Every format not handled above ends here, for example CMR, Auto,
                                // RTCM2_3, RTCM3_1 and RTCM3_2, and uses the "rtk" keyword with
                                // the same reference ID as rtksource.
                                m_ComPort1.WriteLine(String.Format("psrdiffsource rtk {0}", strRefId));
                            }
                            // check response...
                            if (!CheckResponse(this.ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                            {
                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    throw new Exception("Could not set psrdiffsource: " + strResult);
                                }
                            }
                        }
                        else
                        {
                            // set rtknetwork to auto for device type MAX...
                            String strNetworkType = "auto";
                            // Sensor types other than SmartAntenna choose a network correction
                            // scheme; a network type not listed here keeps "auto".
                            switch (m_eNetworkType)
                            {
                                case RTKNetworkType.FlatNetworkCorrections:
                                    strNetworkType = "fkp";
                                    break;
                                case RTKNetworkType.InterpolatedMaster:
                                    strNetworkType = "imax";
                                    break;
                                case RTKNetworkType.Master:
                                    strNetworkType = "max";
                                    break;
                                case RTKNetworkType.VirtualReferenceStationNetwork:
                                    strNetworkType = "vrs";
                                    break;
                            }
                            m_ComPort1.WriteLine("rtknetwork " + strNetworkType);
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                            {
                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    throw new Exception("Could not set rtknetwork type: " + strResult);
                                }
                            }
                            // set the source of the RTK corrections: none, auto, or format with station ID...
                            if (this.m_eRealtimeDataFormat == RTKDataFormat.SBAS ||
                                this.m_eRealtimeDataFormat == RTKDataFormat.NovatelBinaryStreaming)
                            {
                                // Unlike the SmartAntenna branch, SBAS and binary streaming
                                // request an automatic RTK source here rather than none.
                                m_ComPort1.WriteLine("rtksource auto any");
                            }
                            else if (String.IsNullOrEmpty(m_strReferenceStationID))
                            {
                                m_ComPort1.WriteLine("rtksource auto any");
                            }
                            else
                            {
                                // This path uses m_strReferenceStationID as given, because
                                // strRefId and the range check exist only in the SmartAntenna
                                // branch. Example: CMR with ID "40" sends "rtksource cmr 40".
                                m_ComPort1.WriteLine(String.Format("rtksource {0} {1}", strNovatelRTKFormat, m_strReferenceStationID));
                            }
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                            {
                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    throw new Exception("Could not set rtksource: " + strResult);
                                }
                            }
                            // on multi station networks there is n ID of the target base station type required...
                            if (!String.IsNullOrEmpty(m_strReferenceStationID))
                            {
                                // psrdiffsource is sent only for an ID with RTCM3 or RTCM2; with
                                // other formats this method leaves the receiver's setting as it
                                // was.
                                if (this.m_eRealtimeDataFormat == RTKDataFormat.RTCM3 || 
                                    this.m_eRealtimeDataFormat == RTKDataFormat.RTCM2)
                                {
                                    m_ComPort1.WriteLine(String.Format("psrdiffsource rtcm {0}", m_strReferenceStationID));
                                    // check response...
                                    if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                                    {
                                        if (!String.IsNullOrEmpty(strResult))
                                        {
                                            throw new Exception("Could not set psrdiffsource: " + strResult);
                                        }
                                    }
                                }
                            }
                        }
                        // set rover operation mode...      
                        bLicenseValid = this.IsSubscriptionValid();
                        // SBAS or PPP is enabled only for the SBAS and Auto formats.
                        // IsSubscriptionValid picks the branch: without a valid subscription, SBAS
                        // control is enabled; with one, the PPP source is set to auto instead.
                        if (this.m_eRealtimeDataFormat == RTKDataFormat.SBAS || this.m_eRealtimeDataFormat == RTKDataFormat.Auto)
                        {
                            // enable sbas mode if takeoption is available...
                            if (!bLicenseValid)
                            {
                                // default novatel setting: L1 only, get best solution (ionosphere free combination, if not receiver will fall back to L1 only)
                                m_ComPort1.WriteLine("sbascontrol enable auto 0 zerototwo");
                            }
                            else
                            {
                                m_ComPort1.WriteLine("pppsource auto");
                                // Sets the PPP convergence threshold from the PPP type: _3H gives
                                // a horizontal standard deviation of 0.15 and _1H gives 0.60. Any
                                // other type leaves the receiver's threshold as it was.
                                switch(this.Type)
                                {
                                    case PrecisePointPositioningType._3H:
                                        m_ComPort1.WriteLine("pppconvergedcriteria horizontal_stddev 0.15");
                                        break;
                                    case PrecisePointPositioningType._1H:
                                        m_ComPort1.WriteLine("pppconvergedcriteria horizontal_stddev 0.60"); 
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // All other formats disable SBAS; the PPP source is turned off only
                            // when the subscription is valid.
                            m_ComPort1.WriteLine("sbascontrol disable auto 0 none");
                            if (bLicenseValid)
                            {
                                m_ComPort1.WriteLine("pppsource none");
                            }
                        }
                        // check response...
                        if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                        {
                            if (!String.IsNullOrEmpty(strResult))
                            {
                                throw new Exception("Could not set sbascontrol: " + strResult);
                            }
                        }
                        // Binary streaming skips both timeouts. Every other format gets a
                        // differential timeout of 60 and an RTK timeout of 15.
                        if (this.m_eRealtimeDataFormat != RTKDataFormat.NovatelBinaryStreaming)
                        {
                            m_ComPort1.WriteLine("dgpstimeout 60");
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                            {
                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    throw new Exception("Could not set dgpstimeout: " + strResult);
                                }
                            }
                            // add an extra timeout since a station signal can drop out from time to time
                            m_ComPort1.WriteLine("rtktimeout 15");
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResult))
                            {
                                if (!String.IsNullOrEmpty(strResult))
                                {
                                    throw new Exception("Could not set rtktimeout: " + strResult);
                                }
                            }
                        }
                        break;
                    // Reference station setup. m_ReferenceStationPosition is known to be non-null
                    // here because of the argument check at the top.
                    case GNSSDeviceOperationMode.ReferenceStation:
                        String strResponseResult = "";
                        String strCommand = "";
                        // Auto and SBAS are accepted only for a rover, so in this mode they are
                        // rejected before any command is sent.
                        if (this.m_eRealtimeDataFormat == RTKDataFormat.Auto ||
                            this.m_eRealtimeDataFormat == RTKDataFormat.SBAS)
                        {
                            throw new Exception("RTK format not supported to be transmitted from a reference station");
                        }
                        // For binary streaming, the base turns off the realtime port and clears
                        // the RTK, code-differential and SBAS inputs. It sets no fixed position
                        // and starts no correction log.
                        if (this.m_eRealtimeDataFormat == RTKDataFormat.NovatelBinaryStreaming)
                        {
                            // turn off realtime modei 
                            this.m_ComPort1.WriteLine(String.Format("interfacemode {0} none none off", m_strNovatelRealtimePort));
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponseResult))
                            {
                                if (!String.IsNullOrEmpty(strResponseResult))
                                {
                                    throw new Exception("Could not set interfacemode: " + strResponseResult);
                                }
                            }
                            // set the source of the RTK corrections: none, auto, or format with station ID...
                            m_ComPort1.WriteLine("rtksource none");
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponseResult))
                            {
                                if (!String.IsNullOrEmpty(strResponseResult))
                                {
                                    throw new Exception("Could not set rtksource: " + strResponseResult);
                                }
                            }
                            // selects source of the differential code receiver corrections:
                            m_ComPort1.WriteLine("psrdiffsource none");
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponseResult))
                            {
                                if (!String.IsNullOrEmpty(strResponseResult))
                                {
                                    throw new Exception("Could not set psrdiffsource: " + strResponseResult);
                                }
                            }
                            // checks for incoming SBAS signals
                            m_ComPort1.WriteLine("sbascontrol disable auto 0 none");
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponseResult))
                            {
                                if (!String.IsNullOrEmpty(strResponseResult))
                                {
                                    throw new Exception("Could not set sbascontrol: " + strResponseResult);
                                }
                            }
                        }
                        else
                        {
                            // turn on realtime modei 
                            this.m_ComPort1.WriteLine(String.Format("interfacemode {0} {1} none on", m_strNovatelRealtimePort, strNovatelRTKFormat));
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponseResult))
                            {
                                if (!String.IsNullOrEmpty(strResponseResult))
                                {
                                    throw new Exception("Could not set interfacemode: " + strResponseResult);
                                }
                            }
                            // set fixed position to send RTK message from
                            strCommand = String.Format(new NumberFormatInfo(), "fix position {0} {1} {2}",
                               this.m_ReferenceStationPosition.Latitude, this.m_ReferenceStationPosition.Longitude, this.m_ReferenceStationPosition.Height);
                            // A new NumberFormatInfo uses culture-independent defaults, so
                            // coordinates are written with "." as the decimal separator on any
                            // system culture; 47.5 is sent as "47.5" and never as "47,5".
                            m_ComPort1.WriteLine(strCommand);
                            // check response...
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponseResult))
                            {
                                if (!String.IsNullOrEmpty(strResponseResult))
                                {
                                    throw new Exception("Could not set fix position: " + strResponseResult);
                                }
                            }
                            // set the rtk stream, now that the device is setup ready to send corrections
                            String strModule = null;
                            // Picks the log message for the correction format. Formats with no
                            // entry here, such as CMR, throw at this point, after interfacemode
                            // and the fixed position have already been sent.
                            switch (m_eRealtimeDataFormat)
                            {
                                case RTKDataFormat.RTCM3:
                                    strModule = "rtcm1";
                                    break;
                                case RTKDataFormat.RTCM3_1:
                                    strModule = "rtcm1819";
                                    break;
                                case RTKDataFormat.RTCM2_3:
                                    strModule = "rtcm2021";
                                    break;
                                case RTKDataFormat.RTCM2:
                                    strModule = "rtcm9";
                                    break;
                                case RTKDataFormat.RTCM3_2:
                                    strModule = "rtcm3";
                                    break;
                                default:
                                    throw new Exception("RTKDataFormat not supported!");
                            }
                            if (null != strModule)
                            {
                                // Example: RTCM3_2 with realtime port P sends "log P rtcm3 ontime
                                // 1", which schedules that message on the port with an interval of
                                // 1.
                                strCommand = String.Format("log {0} {1} ontime 1", m_strNovatelRealtimePort, strModule);
                                m_ComPort1.WriteLine(strCommand);
                                // check response...
                                if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponseResult))
                                {
                                    if (!String.IsNullOrEmpty(strResponseResult))
                                    {
                                        throw new Exception("Could not set rtk stream: " + strResponseResult);
                                    }
                                }
                                // send save config...
                                m_ComPort1.WriteLine("saveconfig");
                            }
                        }
                        break;
                    default:
                        // Any other operation mode throws inside the try, so it is logged and the
                        // handler is still reattached.
                        throw new Exception("Device operation mode not supported!");
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged; the bare throw rethrows with the original
                // stack, so the caller handles the failure.
                log.Debug("SetupRTKMode Exception:" + ex.Message);
                throw;
            }
            finally
            {
                // restore attachment...
                if (bIsAttached)
                {
                    // Runs on success and on failure, so the normal receive handler is attached
                    // again whenever it was attached on entry.
                    this.AttachDataReceivedEvents();
                }
            }
        }

        /// <summary>
        /// Sets the port.
        /// </summary>
        /// <param name="vp">The vp.</param>
        private void SetPort(IVirtualPort vp)
        {
            // The connection-lost handler is removed from the old port before the field is
            // replaced, so a discarded Bluetooth port no longer calls back into this device and
            // repeated calls do not subscribe twice. A null port fails the is test and is skipped.
            if (this.m_ComPort1 is IBluetoothPortEvents)
            {
                ((IBluetoothPortEvents)this.m_ComPort1).OnConnectionLost -= new BluetoothPortEvents.OnConnectionLostEventHandler(this.OnBluetoothConnectionLost);
            }
            this.m_ComPort1 = vp;
            // The new port is subscribed only when it raises Bluetooth events; other port types
            // just replace the field.
            if (this.m_ComPort1 is IBluetoothPortEvents)
            {
                ((IBluetoothPortEvents)this.m_ComPort1).OnConnectionLost += new BluetoothPortEvents.OnConnectionLostEventHandler(this.OnBluetoothConnectionLost);
            }
        }
        /// <summary>
        /// Sets the type of the geoid model.
        /// </summary>
        private void SetGeoidModelType()
        {
            // When the sensor's own geoid model is selected, it wins over any geoid in the spatial
            // reference.
            if (this.m_bUseSensorGeoidModel)
            {
                m_eGeoidModelType = GeoidModelType.GeoidModelSensor;
            }
            else
            {
                // Starts at None. Only an hgt-file geoid or a custom geoid on the datum changes
                // it, so a missing spatial reference, a missing geoid or any other geoid type
                // keeps None.
                m_eGeoidModelType = GeoidModelType.GeoidModelNone;
                if (this.m_SpatialReference != null && this.m_SpatialReference.Datum.Geoid != null)
                {
                    if (this.m_SpatialReference.Datum.Geoid.Type == alrinorGeoidModelType.alrinorHgtFile)
                    {
                        m_eGeoidModelType = GeoidModelType.GeoidModelFile;
                    }
                    else if (this.m_SpatialReference.Datum.Geoid.Type == alrinorGeoidModelType.alrinorCustomGeoidModel)
                    {
                        m_eGeoidModelType = GeoidModelType.GeoidModelCustom;
                    }
                }
            }
        }
        /// <summary>
        /// Gets status information about the GNSS receiver.
        /// </summary>
        /// <returns></returns>
        private NovatelReceiverStatusMessage GetReceiverStatus()
        {
            // Stays null when the port is closed, when the command is not acknowledged, or when
            // any step throws, so callers must handle a null result.
            NovatelReceiverStatusMessage novatelReceiverStatusMsg = null;
            Boolean bIsAttached = (this.m_evhSerialDataReceived != null);
            try
            {
                if (this.IsPortOpen())
                {
                    // try to detach...
                    if (bIsAttached)
                    {
                        this.DetachDataReceivedEvents();
                    }
                    // clear input buffer before doing anything...
                    m_ComPort1.DiscardInBuffer();
                    // get receiver status...
                    m_ComPort1.WriteLine("log rxstatusb once");
                    log.Debug("SendCommand: log rxstatusb once");
                    String strResponse;
                    // The binary status message is read only after a positive acknowledgement.
                    // ReceiveBinaryMessage waits for a message with the ReceiverStatus id, and
                    // Read decodes it. If decoding yields another message type, the cast throws
                    // and the catch below leaves the result null.
                    if (CheckResponse(this.ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                    {
                        byte[] byReceiveData;
                        ReceiveBinaryMessage(this.m_ComPort1, (UInt16)NovatelMessageType.ReceiverStatus, COMMAND_RESPONSE_TIMEOUT, out byReceiveData);
                        NovatelMessage receiverResponseMsg;
                        NovatelBinaryMsgFormat.Read(byReceiveData, out receiverResponseMsg);
                        novatelReceiverStatusMsg = (NovatelReceiverStatusMessage)receiverResponseMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the setup methods, this method logs the exception and swallows it, so a
                // failure gives null instead of an error.
                log.Debug("GetReceiverStatus Exception:" + ex.Message);
            }
            finally
            {
                // restore attachment...
                if (bIsAttached)
                {
                    this.AttachDataReceivedEvents();
                }
            }
            return novatelReceiverStatusMsg;
        }

        /// <summary>
        /// Sets the cut off angle.
        /// </summary>
        /// <param name="dCutOffAngle">The d cut off angle.</param>
        private void SetCutOffAngle(Double dCutOffAngle)
        {
            // Same detach, discard, command and reattach sequence as SetupRTKMode.
            Boolean bIsAttached = (this.m_evhSerialDataReceived != null);
            try
            {
                // try to detach...
                if (bIsAttached)
                {
                    this.DetachDataReceivedEvents();
                }
                // clear input buffer before doing anything...
                m_ComPort1.DiscardInBuffer();
                // check device type...
                if (this.m_eSensorType == GNSSSensorType.SmartAntenna ||
                    this.m_eSensorType == GNSSSensorType.MX9xx ||
                    this.m_eSensorType == GNSSSensorType.SmartAntennaTx12 ||
                    this.m_eSensorType == GNSSSensorType.SmartAntennaAs01 ||
                    this.m_eSensorType == GNSSSensorType.SmartAntennaAs02)
                {
                    // These sensor types use ecutoff and gloecutoff; all other types take a single
                    // elevationcutoff for every system. ecutoff is sent only when the angle
                    // differs from GetCutOffAngle for GPS. The format keeps one decimal: 15
                    // becomes "ecutoff 15.0" and 12.34 is sent as "12.3", although the full 12.34
                    // is stored.
                    if (dCutOffAngle != this.GetCutOffAngle(GNSSSystem.GPS))
                    {
                        String strCommand = String.Format(new NumberFormatInfo(), "ecutoff {0:0.0}", dCutOffAngle);
                        m_ComPort1.WriteLine(strCommand);
                        log.Debug("SendCommand: " + strCommand);
                        // The reply is read and discarded without a CheckResponse test, so a
                        // rejected command raises no error here.
                        ReceiveResponse(10000);
                    }
                    // set the glonass cut off angle if glonass is supported...
                    if (this.m_eSensorType != GNSSSensorType.SmartAntenna && (this.SupportedSatelliteSystems & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS)
                    {
                        // The GLONASS angle is sent for the listed types other than SmartAntenna
                        // when the supported systems include GLONASS. It is sent without comparing
                        // it to the current value.
                        String strCommand = String.Format(new NumberFormatInfo(), "gloecutoff {0:0.0}", dCutOffAngle);
                        m_ComPort1.WriteLine(strCommand);
                        log.Debug("SendCommand: " + strCommand);
                        ReceiveResponse(COMMAND_RESPONSE_TIMEOUT);
                    }
                }
                else
                {
                    // send ecutoff command...
                    String strCommand = String.Format(new NumberFormatInfo(), "elevationcutoff all {0:0.0}", dCutOffAngle);
                    // Example: 5 sends "elevationcutoff all 5.0". As above, the reply is read
                    // without being checked.
                    m_ComPort1.WriteLine(strCommand);
                    log.Debug("SendCommand: " + strCommand);
                    ReceiveResponse(COMMAND_RESPONSE_TIMEOUT);
                }
                // store value...
                this.m_dCutOffAngle = dCutOffAngle;
            }
            catch (Exception ex)
            {
                // m_dCutOffAngle is updated only after every command was written, so after an
                // exception the previously stored angle remains.
                log.Debug("SetCutOffAngle Exception:" + ex.Message);
                throw;
            }
            finally
            {
                // restore attachment...
                if (bIsAttached)
                {
                    this.AttachDataReceivedEvents();
                }
            }
        }

        /// <summary>
        /// Sets the PDP filter.
        /// </summary>
        /// <param name="bEnable">if set to <c>true</c> [b enable].</param>
        private void SetPDPFilter(Boolean bEnable)
        {
            // Same detach and reattach sequence as the other methods; the finally restores the
            // handler whether or not a command fails.
            Boolean bIsAttached = (this.m_evhSerialDataReceived != null);
            try
            {
                // try to detach...
                if (bIsAttached)
                {
                    this.DetachDataReceivedEvents();
                }
                // clear input buffer before doing anything...
                m_ComPort1.DiscardInBuffer();
                // send command...
                String strCommand = bEnable == true ? "pdpfilter enable" : "pdpfilter disable";
                // Both commands are sent on every call, so pdpmode becomes "normal auto" whether
                // the filter is being enabled or disabled. Each reply is read only to consume it
                // and is not checked.
                m_ComPort1.WriteLine(strCommand);
                log.Debug("SendCommand: " + strCommand);
                // check response...
                ReceiveResponse(COMMAND_RESPONSE_TIMEOUT);
                // send command...
                strCommand = "pdpmode normal auto";
                m_ComPort1.WriteLine(strCommand);
                log.Debug("SendCommand: " + strCommand);
                // check response...
                ReceiveResponse(COMMAND_RESPONSE_TIMEOUT);
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown; the finally still reattaches the handler.
                log.Debug("SetPDPFilter Exception:" + ex.Message);
                throw;
            }
            finally
            {
                // restore attachment...
                if (bIsAttached)
                {
                    this.AttachDataReceivedEvents();
                }
            }
        }
        #endregion
    }

}
