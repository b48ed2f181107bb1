/*
 * Sends configuration commands to the receiver over the first serial port, reads back its replies,
 * and routes messages streamed from it to the class's subsystems. Most command and query methods
 * follow one pattern: detach the data-received handler if it is attached, discard stale input, and
 * write a command line. They then check the ASCII reply with CheckResponse, or read a binary log
 * with ReceiveBinaryMessage and decode it with NovatelBinaryMsgFormat.Read, and finally reattach
 * the handler. The setters throw NovatelDeviceException when a reply is rejected, while the
 * getters log failures and return a fallback such as NaN, UNKNOWN, UNSPECIFIED, null or an empty
 * array. OnNMEAMessage and OnBinaryMessage pass streamed data on to the messaging, positioning,
 * logging and satellite-info handlers, and Init records the sensor type and prepares the message
 * buffer, the correction-data delegate and, where available, the device service that
 * SetAntennaModel uses.
 */
using ALRINOR.Renvirio.Ports;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;


using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.NMEA;


namespace ALRINOR.Renvirio.GNSS.Devices
{
    internal partial class GNSSNovatelDevice : ISurveyDevice2, IGNSSDevice2, IGNSSRealtimeConfiguration, IGNSSDataLoggingSystem, IGNSSPositioningSystem, IGNSSSatelliteInfoSystem, INMEAMessagingSystem , IInspectQualityGates
    {
        #region HELPER METHODS

        /// <summary>
        /// Sets the antenna model in the novatel device
        /// </summary>
        /// <exception cref="NovatelDeviceException"></exception>
        private void SetAntennaModel(AntennaModel eAntModel, IGNSSAntenna Antenna)
        {
            // Records whether the data-received handler is attached on entry, so the finally block
            // reattaches it only in that case and the handler state after the call matches the
            // state before it, even when a command fails and the method throws.
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            try
            {
                if (bIsHandlerAttached)
                    DetachDataReceivedEvents();

                // remove old data before sending command
                m_ComPort1.DiscardInBuffer();


                // Branches on the hardware version string. The first family takes one combined
                // antenna-model command, and the second family takes a sequence of separate
                // commands. Any other hardware gets no command at all, so the method then returns
                // without error.
                if (m_Version.strHardwareVersion.IndexOf("OEM615") >= 0) // GS18T and GPZ1
                {
                    //send the first command message to set the antenna model
                    string strSetAntModelCmd;
                    // Rover antennas use the antennamodel command, and every other AntennaModel
                    // value uses the baseantennamodel command. The same choice of name prefixes
                    // the none and the full command below.
                    string strAntType = (eAntModel == AntennaModel.Rover) ? "antennamodel" : "baseantennamodel";

                    if (Antenna == null)
                    {
                        // With no antenna the command clears the model. For a rover it reads
                        // "antennamodel none none 0 none", and no offsets or corrections are sent.
                        strSetAntModelCmd = string.Format("{0} none none 0 none", strAntType);
                    }
                    else
                    {
                        // iToken first holds the position of the first space in the name, and is
                        // later reused as the loop counter for the correction values.
                        int iToken = -1;

                        // when devices has a license for a certain type of an antenna, the Code descripiton
                        // is already e.g. "LEIAR20 NONE", Because of this the first token in the string only var
                        // be taken. The SetAntennaModel does not allow antenna names, they should be max. 15 chars
                        // and contain no spaces.
                        string strAntennaName = Antenna.IGSName;

                        // The name falls back from IGSName to Name and then to the literal none. A
                        // name made only of spaces passes both checks and ends up empty after
                        // TrimStart.
                        if (string.IsNullOrEmpty(strAntennaName))
                            strAntennaName = Antenna.Name;

                        if(string.IsNullOrEmpty(strAntennaName))
                            strAntennaName = "none";

                        // Remove spaces at the beginning of string (e.g. Northern Div Superlock)
                        strAntennaName = strAntennaName.TrimStart(' ');

                        // Keeps only the first token. After TrimStart no leading space remains, so
                        // a found space always has an index above zero. For example, "  ABC XYZ"
                        // becomes "ABC XYZ", the space is at index 3, and the name sent is "ABC".
                        if ((iToken = strAntennaName.IndexOf(' ')) > 0)
                        {
                            strAntennaName = strAntennaName.Substring(0, iToken);
                        }

                        IGNSSAntennaOffsets offsets;
                        double dEccN1, dEccE1, dEccU1, dEccN2, dEccE2, dEccU2;
                        // Offsets come back as north, east and up in metres, first for L1 and then
                        // for L2. The out variable offsets is reused for both reads.
                        Antenna.GetOffsets(GNSSAntennaType.L1Offsets, out offsets);
                        offsets.GetOffsets(out dEccN1, out dEccE1, out dEccU1); // Antenna offsets [m]
                        Antenna.GetOffsets(GNSSAntennaType.L2Offsets, out offsets);
                        offsets.GetOffsets(out dEccN2, out dEccE2, out dEccU2); // Antenna offsets [m]

                        List<double> dblCorrectionL1 = null;
                        List<double> dblCorrectionL2 = null;
                        // The cast requires the antenna to implement IGNSSAntenna2. Otherwise an
                        // InvalidCastException reaches the outer catch, which logs and rethrows
                        // it.
                        IGNSSPhaseCenterVariations phaseCenterModel = ((IGNSSAntenna2)Antenna).PhaseCenterVariations;

                        // if the antenna has pcv correction, get the noval atel standard correction values
                        // that is required for the antennamodel command
                        if (phaseCenterModel != null && phaseCenterModel.Type == GNSSPhaseCenterVariationType.AzimuthElevationDependentPCV)
                        {
                            // Only an azimuth-elevation dependent model supplies correction lists.
                            // For any other type, or no model at all, both lists stay null and
                            // zeros are sent in their place.
                            IGNSSAzimuthElevationDependentPCV pcv = (IGNSSAzimuthElevationDependentPCV)phaseCenterModel;
                            pcv.GetNGSStandardCorrections(GNSSAntennaType.L1Offsets, out dblCorrectionL1);
                            pcv.GetNGSStandardCorrections(GNSSAntennaType.L2Offsets, out dblCorrectionL2);
                        }

                        // Fill in the set antennamodel
                        strSetAntModelCmd = string.Format(
                            new System.Globalization.NumberFormatInfo(),
                            "{0} {1} none 0 user {2:0.0} {3:0.0} {4:0.0}",
                            strAntType,
                            strAntennaName,
                            dEccE1 * 1000d, dEccN1 * 1000d, dEccU1 * 1000d);

                        // Add the correction data (noval atel standard)
                        if (dblCorrectionL1 == null)
                        {
                            // The command so far holds the type, the name, the fixed tokens none 0
                            // user, and the L1 offsets in millimetres in east, north, up order. A
                            // fresh NumberFormatInfo keeps the decimal separator a point whatever
                            // the current culture, so an east offset of 0.0012 m is written as
                            // 1.2. Exactly 19 L1 correction values follow, and they are zeros when
                            // no list exists.
                            for (iToken = 0; iToken < 19; iToken++)
                                strSetAntModelCmd += " 0.0";
                        }
                        else
                        {
                            // The list must hold at least 19 entries, or the indexer throws
                            // ArgumentOutOfRangeException. Entries beyond the nineteenth are
                            // ignored.
                            for (iToken = 0; iToken < 19; iToken++)
                                strSetAntModelCmd += string.Format(new System.Globalization.NumberFormatInfo(), " {0:0.0}", dblCorrectionL1[iToken]);
                        }

                        // The L2 offsets follow the L1 block in the same east, north, up
                        // millimetre order. The finished command thus carries 3 + 19 + 3 + 19 = 44
                        // numeric values after the fixed tokens.
                        strSetAntModelCmd += string.Format(
                            new System.Globalization.NumberFormatInfo(),
                            " {0:0.0} {1:0.0} {2:0.0}",
                            dEccE2 * 1000d, dEccN2 * 1000d, dEccU2 * 1000d);

                        // Add the correction data (noval atel standard)
                        if (dblCorrectionL2 == null)
                        {
                            for (iToken = 0; iToken < 19; iToken++)
                                strSetAntModelCmd += " 0.0";
                        }
                        else
                        {
                            // The same rule of at least 19 entries applies to the L2 list.
                            for (iToken = 0; iToken < 19; iToken++)
                                strSetAntModelCmd += string.Format(new System.Globalization.NumberFormatInfo(), " {0:0.0}", dblCorrectionL2[iToken]);
                        }
                    }

                    //send the command to the receiver and validate the response
                    m_ComPort1.WriteLine(strSetAntModelCmd);
                    // The command is logged only after it has been written to the port. A write
                    // failure is therefore never logged as sent.
                    log.Debug("SendCommand: " + strSetAntModelCmd);

                    string strResponse = "";
                    // One reply is awaited within COMMAND_RESPONSE_TIMEOUT. A rejected or missing
                    // reply throws with both the command text and the reply text, so the caller
                    // can see which command failed.
                    if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                    {
                        throw new NovatelDeviceException(NovatelDeviceException.Commands.SetAntennaModel, strSetAntModelCmd, strResponse);
                    }

                    // The GPS only antenna is handled by a gating function via the motionsensor
                    if (m_eSensorType == GNSSSensorType.GS16IALTI && eAntModel == AntennaModel.Rover && m_deviceService != null)
                    {
                        // This step runs only for GS16IALTI rovers when Init obtained the device
                        // service. Errors here are logged and swallowed, so the method still
                        // returns normally once the antenna command itself succeeded. A null
                        // Antenna, whose Code access throws, also ends in this catch.
                        try
                        {
                            // Antenna codes are compared as integers. Codes other than the three
                            // listed leave GpsAntennaOperation unchanged.
                            if ((int)Antenna.Code == (int)GNSSAntennaCode.LEIAS10)
                            {
                                m_deviceService.GpsAntennaOperation = 1; // antenna uncovered
                            }
                            else if (((int)Antenna.Code == (int)GNSSAntennaCode.LEIAR10) || ((int)Antenna.Code == (int)GNSSAntennaCode.LEIAX1200))
                            {
                                m_deviceService.GpsAntennaOperation = 2; // antenna protected
                            }
                        }
                        catch (Exception eAnt)
                        {
                            log.Error(eAnt);
                        }
                    }
                }
                // For OEM7 related software models, use the thisantenntatype command
                else if (m_Version.strHardwareVersion.IndexOf("OEM7") >= 0) 
                {
                    //send the first command message to set the antenna model
                    string strSetAntModelCmd;
                    
                    // Send the Auto mode command if possible
                    if (IsSupported())
                    {
                        // When IsSupported returns true, assignlbandbeam auto is sent first and
                        // must be accepted. A rejection aborts the method before any antenna
                        // command is sent.
                        strSetAntModelCmd = "assignlbandbeam auto";
                        m_ComPort1.WriteLine(strSetAntModelCmd);
                        log.Debug("SendCommand: " + strSetAntModelCmd);

                        // Check the command reception is OK
                        string strResponse = "";
                        if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                        {
                            throw new NovatelDeviceException(NovatelDeviceException.Commands.SetAntennaModel, 
                                strSetAntModelCmd, strResponse);
                        }
                    }

                    // Set none antenna type
                    if (Antenna == null)
                    {
                        // With no antenna only the type is reset to none. No offset or correction
                        // commands follow in that case.
                        strSetAntModelCmd = (eAntModel == AntennaModel.Rover) ? "thisantennatype none" : "baseantennatype none";
                        m_ComPort1.WriteLine(strSetAntModelCmd);
                        log.Debug("SendCommand: " + strSetAntModelCmd);

                        // Check the command reception is OK
                        string strResponse = "";
                        if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                        {
                            throw new NovatelDeviceException(NovatelDeviceException.Commands.SetAntennaModel,
                                strSetAntModelCmd, strResponse);
                        }
                    }
                    // Or set a provided antenna
                    else
                    {
                        // Get the antenna Eccentricities
                        IGNSSAntennaOffsets offsets;
                        double dEccN1, dEccE1, dEccU1, dEccN2, dEccE2, dEccU2;
                        // Offsets are read in metres and sent in millimetres, in east, north, up
                        // order, with one pco command per frequency.
                        Antenna.GetOffsets(GNSSAntennaType.L1Offsets, out offsets);
                        offsets.GetOffsets(out dEccN1, out dEccE1, out dEccU1); // Antenna offsets [m]
                        Antenna.GetOffsets(GNSSAntennaType.L2Offsets, out offsets);
                        offsets.GetOffsets(out dEccN2, out dEccE2, out dEccU2); // Antenna offsets [m]
                        
                        // Send the PCO L1                       
                        strSetAntModelCmd = (eAntModel == AntennaModel.Rover) ? "thisantennapco" : "baseantennapco";
                        // For example, a rover with L1 offsets of north 0.0005 m, east 0.0012 m
                        // and up 0.0623 m yields "thisantennapco gpsl1 1.2 0.5 62.3".
                        strSetAntModelCmd += string.Format(
                            new System.Globalization.NumberFormatInfo(),
                            " gpsl1 {0:0.0} {1:0.0} {2:0.0}",
                            dEccE1 * 1000d, dEccN1 * 1000d, dEccU1 * 1000d);
                        m_ComPort1.WriteLine(strSetAntModelCmd);
                        log.Debug("SendCommand: " + strSetAntModelCmd);

                        // Check the command reception is OK
                        string strResponse = "";
                        // Every command in this branch waits for its own reply. A rejection
                        // part-way through throws while the commands accepted before it stay
                        // applied on the receiver.
                        if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                        {
                            throw new NovatelDeviceException(NovatelDeviceException.Commands.SetAntennaModel,
                                strSetAntModelCmd, strResponse);
                        }

                        // Send the PCO L2
                        strSetAntModelCmd = (eAntModel == AntennaModel.Rover) ? "thisantennapco" : "baseantennapco";
                        strSetAntModelCmd += string.Format(
                            new System.Globalization.NumberFormatInfo(),
                            " gpsl2 {0:0.0} {1:0.0} {2:0.0}",
                            dEccE2 * 1000d, dEccN2 * 1000d, dEccU2 * 1000d);
                        // L2 uses the same command name with the gpsl2 token. strResponse from the
                        // L1 exchange is reused and overwritten by this reply.
                        m_ComPort1.WriteLine(strSetAntModelCmd);
                        log.Debug("SendCommand: " + strSetAntModelCmd);

                        // Check the command reception is OK
                        if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                        {
                            throw new NovatelDeviceException(NovatelDeviceException.Commands.SetAntennaModel,
                                strSetAntModelCmd, strResponse);
                        }

                        // Get the pco if any
                        List<double> dblCorrectionL1 = null;
                        List<double> dblCorrectionL2 = null;
                        // In this branch, an antenna without an azimuth-elevation dependent model
                        // gets no pcv commands at all. The L2 list is fetched only after the L1
                        // pcv command has been accepted.
                        IGNSSPhaseCenterVariations phaseCenterModel = ((IGNSSAntenna2)Antenna).PhaseCenterVariations;

                        // Send the PCO (if any), and the values are in mm
                        if (phaseCenterModel != null && phaseCenterModel.Type == GNSSPhaseCenterVariationType.AzimuthElevationDependentPCV)
                        {
                            IGNSSAzimuthElevationDependentPCV pcv = (IGNSSAzimuthElevationDependentPCV)phaseCenterModel;
                            pcv.GetNGSStandardCorrections(GNSSAntennaType.L1Offsets, out dblCorrectionL1);
                            
                            // Preps
                            strSetAntModelCmd = (eAntModel == AntennaModel.Rover) ? "thisantennapcv" : "baseantennapcv";
                            strSetAntModelCmd += " gpsl1";

                            // Add the correction data (noval atel standard)
                            if (dblCorrectionL1 == null)
                            {
                                // A null list still yields a complete pcv command of 19 zeros.
                                for (int i = 0; i < 19; i++)
                                    strSetAntModelCmd += " 0.0";
                            }
                            else
                            {
                                // At least 19 entries are required here as well, as in the
                                // single-command branch.
                                for (int i = 0; i < 19; i++)
                                    strSetAntModelCmd += string.Format(new System.Globalization.NumberFormatInfo(), " {0:0.0}", dblCorrectionL1[i]);
                            }

                            // Send the pcv
                            m_ComPort1.WriteLine(strSetAntModelCmd);
                            log.Debug("SendCommand: " + strSetAntModelCmd);

                            // Check the command reception is OK
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                            {
                                throw new NovatelDeviceException(NovatelDeviceException.Commands.SetAntennaModel,
                                    strSetAntModelCmd, strResponse);
                            }

                            // Get the pcv
                            pcv.GetNGSStandardCorrections(GNSSAntennaType.L2Offsets, out dblCorrectionL2);
                            
                            // Preps
                            strSetAntModelCmd = (eAntModel == AntennaModel.Rover) ? "thisantennapcv" : "baseantennapcv";
                            strSetAntModelCmd += " gpsl2";

                            // Add the correction data (noval atel standard)
                            if (dblCorrectionL2 == null)
                            {
                                for (int i = 0; i < 19; i++)
                                    strSetAntModelCmd += " 0.0";
                            }
                            else
                            {
                                for (int i = 0; i < 19; i++)
                                    strSetAntModelCmd += string.Format(new System.Globalization.NumberFormatInfo(), " {0:0.0}", dblCorrectionL2[i]);
                            }

                            // Send the pcv
                            m_ComPort1.WriteLine(strSetAntModelCmd);
                            log.Debug("SendCommand: " + strSetAntModelCmd);

                            // Check the command reception is OK
                            if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                            {
                                throw new NovatelDeviceException(NovatelDeviceException.Commands.SetAntennaModel,
                                    strSetAntModelCmd, strResponse);
                            }                
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is logged and rethrown unchanged, including NovatelDeviceException
                // and cast or index errors. The bare throw keeps the original stack trace, and the
                // finally block then restores the handler.
                log.Debug("Failed to set antenna model.", e);
                throw;
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }
        }

        /// <summary>
        /// Enables or disables the phase center model
        /// </summary>
        /// <exception cref="NovatelDeviceException"></exception>
        private void SetupPhaseCenterModelling(bool bEnable)
        {
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            try
            {
                if (bIsHandlerAttached)
                    DetachDataReceivedEvents();

                // remove old data before sending command
                m_ComPort1.DiscardInBuffer();

                //create and send the command
                string strRtkFormatCmd;
                // Enabling sends "rtkantenna arp enable" and disabling sends "rtkantenna unknown
                // disable". No other variant exists.
                if (bEnable)
                {
                    strRtkFormatCmd = "rtkantenna arp enable";
                }
                else
                {
                    strRtkFormatCmd = "rtkantenna unknown disable";
                }
                m_ComPort1.WriteLine(strRtkFormatCmd);
                log.Debug("SendCommand: " + strRtkFormatCmd);

                //validate the answer
                string strResponse = "";
                if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                {
                    // A rejected reply is reported as SetPhaseCenterModel. The catch below logs
                    // only the message text before rethrowing.
                    throw new NovatelDeviceException(NovatelDeviceException.Commands.SetPhaseCenterModel, strRtkFormatCmd, strResponse);
                }
            }
            catch (Exception e)
            {
                log.Debug("SetupPhaseCenterModelling Exception:" + e.Message);
                throw;
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }
        }

        private void SetChannelConfiguration(GNSSChannelConfig eChannelConfig)
        {
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            try
            {
                if (bIsHandlerAttached)
                    DetachDataReceivedEvents();

                // remove old data before sending command
                m_ComPort1.DiscardInBuffer();

                //create and send the command
                string strSetChanConfigCmd = string.Format("selectchanconfig {0}", (uint)eChannelConfig);
                // The numeric value of the enum member is written as the argument, so a member
                // with value 4 gives "selectchanconfig 4", and renumbering the enum changes the
                // command sent.
                m_ComPort1.WriteLine(strSetChanConfigCmd);
                log.Debug("SendCommand: " + strSetChanConfigCmd);

                //validate the answer
                bool bSetChanOk = false;
                string strResponse = "";

                // A missing or empty reply does not count as failure. Instead the configuration is
                // read back with GetChannelConfiguration, and the set succeeds when the result
                // equals the requested value. On that path strResponse stays empty in the
                // exception.
                string strRecVal = ReceiveResponse(COMMAND_RESPONSE_TIMEOUT);
                if (strRecVal == null || strRecVal.Length == 0)
                {
                    bSetChanOk = (eChannelConfig == GetChannelConfiguration());
                }
                else
                {
                    bSetChanOk = CheckResponse(strRecVal, out strResponse);
                }

                if (!bSetChanOk)
                {
                    throw new NovatelDeviceException(NovatelDeviceException.Commands.SetChannelConfig, strSetChanConfigCmd, strResponse);
                }

                // The cached configuration changes only after the receiver accepted the command or
                // the read-back matched, so a failed set leaves it untouched.
                m_eChannelConfiguration = eChannelConfig;
            }
            catch (Exception e)
            {
                log.Debug("SetChannelConfiguration Exception:" + e.Message);
                throw;
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }
        }

        private void EnableGlonassSatellites(bool bEnable)
        {
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            try
            {
                if (bIsHandlerAttached)
                    DetachDataReceivedEvents();

                // remove old data before sending command
                m_ComPort1.DiscardInBuffer();

                //create and send the command
                string strSetGlonassSatConfigCmd = string.Format("assignall glonass {0}", (bEnable == true) ? "auto" : "idle");
                // true sends "assignall glonass auto" and false sends "assignall glonass idle". A
                // rejected reply is reported as ConfigureSatSystem.
                m_ComPort1.WriteLine(strSetGlonassSatConfigCmd);
                log.Debug("SendCommand: " + strSetGlonassSatConfigCmd);

                //validate the answer
                string strResponse = "";
                if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                {
                    throw new NovatelDeviceException(NovatelDeviceException.Commands.ConfigureSatSystem, strSetGlonassSatConfigCmd, strResponse);
                }
            }
            catch (Exception e)
            {
                log.Debug("EnableGlonassSatellites Exception:" + e.Message);
                throw;
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }
        }

        private double GetCutOffAngle(GNSSSystem eSystem)
        {
            // NaN is the result when the port is closed, when the system is neither GPS nor
            // GLONASS, or when any send, read, decode or cast step fails. Failures are logged at
            // debug level and never rethrown.
            double dblCutOffAngle = double.NaN;
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            try
            {
                if (IsPortOpen())
                {
                    if (bIsHandlerAttached == true)
                        DetachDataReceivedEvents();

                    // remove old data before sending command
                    m_ComPort1.DiscardInBuffer();

                    //create and send the command
                    string strLogType;

                    // Get the satellite cut off angle correct message name
                    if (eSystem == GNSSSystem.GPS)
                    {
                        strLogType = "ecutoffb";
                    }
                    else if (eSystem == GNSSSystem.GLONASS)
                    {
                        strLogType = "gloecutoffb";
                    }
                    else
                    {
                        // The NotSupportedException is caught below, so callers see NaN rather
                        // than an exception for an unsupported system.
                        throw new System.NotSupportedException();
                    }


                    // Only the binary cutoff log is requested. Unlike the other binary queries
                    // here, no ASCII acknowledgement is read before the binary message.
                    m_ComPort1.WriteLine("log " + strLogType + " once");
                    log.Debug("SendCommand: log " + strLogType);

                    //get the binary response and unpack the cutoff angle information
                    byte[] byMsgBuffer;
                    ReceiveBinaryMessage(m_ComPort1, 50, 8000, out byMsgBuffer);

                    NovatelMessage Message;
                    NovatelBinaryMsgFormat.Read(byMsgBuffer, out Message);

                    // The cast assumes the decoded message is a cutoff-angle message. Any other
                    // type throws InvalidCastException, which also ends in NaN.
                    dblCutOffAngle = ((NovatelCutOffAngleMessage)Message).fCutOffAngle;
                }
            }
            catch (Exception e)
            {
                log.Debug("GetCutoffAngle Exception:" + e.Message);
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }

            return dblCutOffAngle;
        }
        
        private NovatelTerraStarInfoMessage GetTerraStarInfo()
        {
            // Null is returned when the port is closed, or when sending, receiving, decoding or
            // the cast fails. Errors are logged at error level, and the handler is restored either
            // way.
            NovatelTerraStarInfoMessage receivedMessageInfo = null;
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            
            try
            {
                if (IsPortOpen())
                {
                    if (bIsHandlerAttached == true)
                        DetachDataReceivedEvents();

                    // remove old data before sending command
                    m_ComPort1.DiscardInBuffer();

                    //send the command
                    m_ComPort1.WriteLine("log terrastarinfob once");

                    //get the binary response and unpack the TerraStar information
                    byte[] messageBuffer;
                    // The reply is matched by its message type id and read within
                    // COMMAND_RESPONSE_TIMEOUT, without checking an ASCII acknowledgement first.
                    ReceiveBinaryMessage(m_ComPort1, (UInt16)NovatelMessageType.TerraStarInfo, COMMAND_RESPONSE_TIMEOUT, out messageBuffer);

                    NovatelMessage messageInfo;
                    NovatelBinaryMsgFormat.Read(messageBuffer, out messageInfo);

                    receivedMessageInfo = (NovatelTerraStarInfoMessage)messageInfo;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                receivedMessageInfo = null;
            }
            finally
            {
                if (bIsHandlerAttached)
                {
                    AttachDataReceivedEvents();
                }
            }

            return receivedMessageInfo;
        }

        private GNSSChannelConfig GetChannelConfiguration()
        {
            // UNKNOWN is returned for a closed port, a rejected acknowledgement or any failure.
            // The early return inside try still runs the finally block, so the handler is
            // reattached.
            GNSSChannelConfig eGNSSChannelConfig = GNSSChannelConfig.UNKNOWN;
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            try
            {
                if (IsPortOpen())
                {
                    if (bIsHandlerAttached == true)
                        DetachDataReceivedEvents();

                    // remove old data before sending command
                    m_ComPort1.DiscardInBuffer();


                    m_ComPort1.WriteLine("log chanconfiglistb once");
                    log.Debug("SendCommand: chanconfiglistb");

                    //also check for the ASCII response
                    string strResponse;
                    // The ASCII reply to the log command is checked before the binary log is read.
                    // If it is rejected, no binary read is attempted.
                    if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                    {
                        return eGNSSChannelConfig;
                    }

                    byte[] byMsgBuffer;
                    ReceiveBinaryMessage(m_ComPort1, (UInt16)NovatelMessageType.ChannelConfiguration, COMMAND_RESPONSE_TIMEOUT, out byMsgBuffer);

                    NovatelMessage NovatelMessage;
                    NovatelBinaryMsgFormat.Read(byMsgBuffer, out NovatelMessage);
                    // The configuration byte is cast straight to GNSSChannelConfig. A byte with no
                    // matching member therefore yields an unnamed enum value rather than UNKNOWN.
                    eGNSSChannelConfig = (GNSSChannelConfig)((NovatelChannelConfigMessage)NovatelMessage).byConfigurationType;
                }
            }
            catch (Exception e)
            {
                log.Debug("GetChannelConfiguration Exception:" + e.Message);
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }

            return eGNSSChannelConfig;
        }

        private AlrinorAntennaConfigType GetGSPEAntennaType()
        {
            // UNSPECIFIED is returned for a closed port, a rejected acknowledgement, any failure,
            // or an unrecognised type byte.
            AlrinorAntennaConfigType eAntConfig = AlrinorAntennaConfigType.UNSPECIFIED;
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            try
            {
                if (IsPortOpen())
                {
                    if (bIsHandlerAttached == true)
                        DetachDataReceivedEvents();

                    // remove old data before sending command
                    m_ComPort1.DiscardInBuffer();


                    m_ComPort1.WriteLine("log atxtypeb once");
                    log.Debug("SendCommand: atxtypeb");

                    //also check for the ASCII response
                    string strResponse;
                    if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                    {
                        return eAntConfig;
                    }

                    //read the binary message
                    byte[] MsgBuffer;
                    ReceiveBinaryMessage(m_ComPort1, (UInt16)NovatelMessageType.AntennaType, COMMAND_RESPONSE_TIMEOUT, out MsgBuffer);

                    NovatelMessage NovatelMessage;
                    NovatelBinaryMsgFormat.Read(MsgBuffer, out NovatelMessage);

                    // The stored type value 100 maps to GS10_GS14 and 101 maps to GS14. Every
                    // other value maps to UNSPECIFIED.
                    int iAntTypeStore = ((NovatelAntennaTypeMessage)NovatelMessage).byAntennaType;
                    switch (iAntTypeStore)
                    {
                        case 100:
                            eAntConfig = AlrinorAntennaConfigType.GS10_GS14;
                            break;
                        case 101:
                            eAntConfig = AlrinorAntennaConfigType.GS14;
                            break;

                        default:
                            eAntConfig = AlrinorAntennaConfigType.UNSPECIFIED;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                log.Debug("GetAntennaType Exception:" + e.Message);
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }

            return eAntConfig;
        }

        private double ConvertDataRateToHz(OutputDataRate eDataRate)
        {
            // Members ending in _DR map to their number in Hz. Members ending in _IR map to the
            // reciprocal of their number, so Hz20_IR gives 1/20 = 0.05 Hz. Any member not listed
            // keeps the 1.0 default.
            double dblDataRateInHz = 1.0;
            switch (eDataRate)
            {
                case OutputDataRate.Hz10_DR:
                    {
                        dblDataRateInHz = 10.0;
                        break;
                    }
                case OutputDataRate.Hz5_DR:
                    {
                        dblDataRateInHz = 5.0;
                        break;
                    }
                case OutputDataRate.Hz2_DR:
                    {
                        dblDataRateInHz = 2.0;
                        break;
                    }
                case OutputDataRate.Hz1_DR:
                    {
                        dblDataRateInHz = 1.0;
                        break;
                    }
                case OutputDataRate.Hz5_IR:
                    {
                        dblDataRateInHz = 0.2;
                        break;
                    }
                case OutputDataRate.Hz10_IR:
                    {
                        dblDataRateInHz = 0.1;
                        break;
                    }
                case OutputDataRate.Hz20_IR:
                    {
                        dblDataRateInHz = 0.05;
                        break;
                    }
                case OutputDataRate.Hz50_IR:
                    {
                        dblDataRateInHz = 0.02;
                        break;
                    }
                case OutputDataRate.Hz100_IR:
                    {
                        dblDataRateInHz = 0.01;
                        break;
                    }

            }
            return dblDataRateInHz;
        }


        /// <summary>
        /// Checks the device type and returns the supported data rate
        /// </summary>
        private OutputDataRate GetSupportedPositionDataRate()
        {
            // Position data: fix it to 4 Hz if the default value is not overided from firmware
            if (m_eSensorType == GNSSSensorType.GNET1)
                return OutputDataRate.Hz5_IR;

            // use 1HZ as default data rate
            OutputDataRate eDataRate = OutputDataRate.Hz1_DR;

            // map the output data rate according the information from the device model
            if (m_Version != null && m_Version.strModel.Length >= 7)
            {
                // The seventh character of the model string selects the rate. For example, a model
                // whose index 6 is '5' gives Hz5_IR, which ConvertDataRateToHz turns into 0.2 Hz.
                // A null m_Version, a model shorter than 7 characters, or an unknown character
                // gives Hz1_DR, and GNET1 always gets Hz5_IR before the model is looked at.
                switch (m_Version.strModel[6])
                {
                    case '1':
                        {
                            eDataRate = OutputDataRate.Hz1_DR;
                            break;
                        }
                    case '5':
                        {
                            eDataRate = OutputDataRate.Hz5_IR;
                            break;
                        }
                    case 'X':
                        {
                            eDataRate = OutputDataRate.Hz10_IR;
                            break;
                        }
                    case 'T':
                        {
                            eDataRate = OutputDataRate.Hz20_IR;
                            break;
                        }
                    case 'F':
                        {
                            eDataRate = OutputDataRate.Hz50_IR;
                            break;
                        }
                    case 'C':
                        {
                            eDataRate = OutputDataRate.Hz100_IR;
                            break;
                        }
                    default:
                        {
                            eDataRate = OutputDataRate.Hz1_DR;
                            break;
                        }
                }
            }

            return eDataRate;
        }

        /// <summary>
        /// Returns the version information of the attached GNSS device
        /// </summary>
        internal NovatelVersionMessage GetVersion()
        {
            // Null comes back for a closed port, a rejected acknowledgement or any failure. It
            // also comes back when the decoded message is not a version message, because the as
            // cast yields null then, so callers must check the result.
            NovatelVersionMessage versionMessage = null;
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);

            try
            {
                if (IsPortOpen())
                {
                    if (bIsHandlerAttached)
                        DetachDataReceivedEvents();

                    // remove old data before sending command
                    m_ComPort1.DiscardInBuffer();

                    //create and send the command
                    m_ComPort1.WriteLine("log versionb once");
                    log.Debug("SendCommand: versionb");

                    //also check for the ASCII response
                    string strResponse;
                    if (!CheckResponse(ReceiveResponse(COMMAND_RESPONSE_TIMEOUT), out strResponse))
                    {
                        return null;
                    }
                    byte[] byMsgBuffer;
                    ReceiveBinaryMessage(m_ComPort1, (UInt16)NovatelMessageType.Version, COMMAND_RESPONSE_TIMEOUT, out byMsgBuffer);

                    NovatelMessage NovatelMessage;
                    NovatelBinaryMsgFormat.Read(byMsgBuffer, out NovatelMessage);
                    versionMessage = NovatelMessage as NovatelVersionMessage;
                }
            }
            catch (Exception e)
            {
                log.Debug("GetVersion Exception:" + e.Message);
            }
            finally
            {
                if (bIsHandlerAttached)
                    AttachDataReceivedEvents();
            }

            return versionMessage;
        }

        /// <summary>
        /// Get all available authcodes on receiver
        /// </summary>
        /// <returns>array of all available authcodes</returns>
        private string[] GetAllAuthCodes()
        {
            // This query goes through SendCommand instead of writing to the port directly, and it
            // does not discard the input buffer first.
            bool bIsHandlerAttached = (m_evhSerialDataReceived != null);
            if (bIsHandlerAttached)
                DetachDataReceivedEvents();

            // reset all logs
            SendCommand("unlogall thisport", COMMAND_RESPONSE_TIMEOUT);

            // "unlogall thisport" is sent before the query, so logs streamed on this port are
            // stopped while the codes are read.
            string strResponse = "";
            try
            {
                // The SendCommand reply is logged, and then one more line is read within
                // COMMAND_RESPONSE_TIMEOUT and used for the search. If that read fails, the error
                // is logged and the regex runs on whatever strResponse held last, which is the
                // SendCommand reply or an empty string.
                strResponse = SendCommand("log authcodesa", COMMAND_RESPONSE_TIMEOUT);
                log.Debug(strResponse);
                // As the GSP1900 doesn't support the authcodesb command, this commands anwers with an error message only
                m_ComPort1.ReadTimeout = COMMAND_RESPONSE_TIMEOUT;
                strResponse = m_ComPort1.ReadLine();
                log.Debug(strResponse);
            }
            catch (System.Exception e)
            {
                log.Error(e);
            }


            List<string> lstAvailableKeys = new List<string>();

            // regular exfpression to identify licence code is a 44 bit long string
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("\"([A-Z0-9,]*)\"", System.Text.RegularExpressions.RegexOptions.ECMAScript);

            // The pattern matches double-quoted runs of capital letters, digits and commas.
            // m.Value includes both quotes, so the length test of 44 keeps codes of at least 42
            // characters. For example, a quoted 42-character code has a Value length of 44 and is
            // stored without its quotes.
            log.Debug("#########  MATCHES #######");
            //find authcodes in response string
            foreach (Match m in r.Matches(strResponse))
            {
                // take only key. length is 44
                if (m.Value.Length >= 44)
                {
                    lstAvailableKeys.Add(m.Value.Trim('"'));
                }
                log.Debug("authkey: " + m.Value);
            }

            if (bIsHandlerAttached)
                AttachDataReceivedEvents();

            // An empty array results when nothing matched, which includes the case where every
            // read failed.
            return lstAvailableKeys.ToArray();
        }

        /// <summary>
        /// maps the antennatype from the novatel to the local values
        /// </summary>
        private GNSSAntennaCode GetAntennaCodeFromVersion(NovatelVersionMessage Version)
        {
            // LEIUNSPEC is the result for a null version, for an unrecognised hardware string, and
            // for any sensor type not listed within a matched family.
            GNSSAntennaCode eGNSSAntennaCode = GNSSAntennaCode.LEIUNSPEC;
            // The smart antennas (GS05/06, GG02 plus, GG03, GG04, GS07, iCG30, Renvirio 20) get the code their
            // Connect case and driver check, per hardware family as the Name property decodes it.

            // handle the case that we are not sure about the correct antenna types
            if (Version != null)
            {
                // RTK mode
                if (Version.strModel.IndexOf("GSPE") >= 0)
                {
                    // The model string is checked before the hardware strings, so a GSPE model
                    // wins even if its hardware string would match a later branch. Within it only
                    // GS0506 gets its own code, and every other sensor type gets LEIANTADAPT.
                    eGNSSAntennaCode = m_eSensorType == GNSSSensorType.GS0506 ? GNSSAntennaCode.GS05_06 : GNSSAntennaCode.LEIANTADAPT;
                }
                // Navigation mode
                else if (Version.strHardwareVersion.IndexOf("ME4GIS") >= 0)
                {
                    // Within this family only GG02 gets its own code, and every other sensor type
                    // gets LEIANTADAPTNO.
                    eGNSSAntennaCode = m_eSensorType == GNSSSensorType.GG02 ? GNSSAntennaCode.GG02Plus : GNSSAntennaCode.LEIANTADAPTNO;
                }
                // OEM615 related values
                else if (Version.strHardwareVersion.IndexOf("OEM615") >= 0)
                {
                    if (m_eSensorType == GNSSSensorType.GGD1)
                    {
                        eGNSSAntennaCode = GNSSAntennaCode.LEIANTGPZ1;
                    }
                    else if (m_eSensorType == GNSSSensorType.GGX1)
                    {
                        eGNSSAntennaCode = GNSSAntennaCode.LEIANTGPZ1NOPHASEOFFSET;
                    }
                    else if (m_eSensorType == GNSSSensorType.GS16IALTI) // GS16
                    {
                        eGNSSAntennaCode = GNSSAntennaCode.LEIAS10;  // as for the moment, better don't know which one
                    }
                    else if (m_eSensorType == GNSSSensorType.GG03) eGNSSAntennaCode = GNSSAntennaCode.Internal;
                    else if (m_eSensorType == GNSSSensorType.Renvirio20) eGNSSAntennaCode = GNSSAntennaCode.Renvirio20New;
                    
                }
                // OEM7 related values
                else if (Version.strHardwareVersion.IndexOf("OEM7") >= 0)
                {
                    // Sensor types are tested in order, and one test compares the raw enum value
                    // 131 instead of a named member.
                    if (m_eSensorType == GNSSSensorType.GS16IBASE) // GS16 Base
                    {
                        eGNSSAntennaCode = GNSSAntennaCode.LEIAR20;
                    }
                    else if (m_eSensorType == GNSSSensorType.GS16IRAND) // GS18
                    {
                        eGNSSAntennaCode = GNSSAntennaCode.LEIAR25;
                    }
                    else if ((int)(m_eSensorType) == 131)       // GS18 LTE
                    {
                        eGNSSAntennaCode = GNSSAntennaCode.LEIAR30;
                    }
                    else if (m_eSensorType == GNSSSensorType.GG04) eGNSSAntennaCode = GNSSAntennaCode.GexAntenna;
                    else if (m_eSensorType == GNSSSensorType.GS07) eGNSSAntennaCode = GNSSAntennaCode.GexAntenna_a;
                    else if (m_eSensorType == GNSSSensorType.Intelligent_CG30) eGNSSAntennaCode = GNSSAntennaCode.iCG30;
                }
                else
                {
                    eGNSSAntennaCode = GNSSAntennaCode.LEIUNSPEC;
                }
            }

            return eGNSSAntennaCode;
        }

        /// <summary>
        /// Every NMEA line is dropped while m_bBetaLicenseExpired is set. Otherwise the line is
        /// parsed once by the NMEA messaging handler, and its out message is passed to the
        /// satellite-info handler. Any exception is logged and swallowed, so none escapes to the
        /// caller.
        /// </summary>
        private void OnNMEAMessage(string strMsg)
        {
            // attention: in NMEA format the receiver status (NTR) is transmitted after the position information (GSA, RMC, ...) !!!

            try
            {
                // else, the ?beta expired alert is still working
                if (m_bBetaLicenseExpired)
                {
                    return;
                }

                INMEAMessage oMsg;

                //in case of NMEA message, no further processing for streamed data, no parsing called here, everything handled in the event handlers
                NMEAMessagingSystem_OnNMEAMessage(strMsg, out oMsg);

                // attention: in NMEA format the receiver status (NTR) is transmitted after the position information (GSA, RMC, ...) !!!
                GNSSSatelliteInfoSystem_OnNMEAMessage(oMsg);
            }
            catch (Exception e)
            {
                log.DebugFormat("OnNMEAMessage exception: {0}\r\nStackTrace: {1}", e.Message, e.StackTrace);
            }
        }

        private void OnBinaryMessage(byte[] byMsgBuffer)
        {
            // handle possible exceptions within the OnBinaryMessage to avoid crashes that are unable to cover in the UI thread
            try
            {
                // else, the ?beta expired alert is still working
                if (m_bBetaLicenseExpired)
                {
                    return;
                }

                NovatelMessage Msg;
                // The buffer is decoded once and a buffer that fails to decode is dropped
                // silently. The same decoded message is then shared by all three handlers below.
                if (!NovatelBinaryMsgFormat.Read(byMsgBuffer, out Msg))
                {
                    return;
                }

                // Check the receiver status events for antenna open/close events
                if (Msg.Type == NovatelMessageType.ReceiverStatusEvent && m_eSensorType == GNSSSensorType.GNET1)
                {
                    NovatelReceiverStatusEventMessage ReceiverStatusEvt = (NovatelReceiverStatusEventMessage)Msg;
                    // Only status word 1, bit 5 on a GNET1 is handled here. Event type 0 sets the
                    // rover antenna to LEIAR10, and any other event type sets it to LEIANTADAPT.
                    // This happens before the positioning, logging and satellite-info handlers see
                    // the message.
                    if (ReceiverStatusEvt.ulStatusWord == 1 && ReceiverStatusEvt.ulBitPosition == 5)
                    {
                        // ulEventType -> 0 = Exit
                        // antenna is covered
                        if (ReceiverStatusEvt.ulEventType == 0)
                        {
                            RoverAntenna = new GNSSAntenna(GNSSAntennaCode.LEIAR10);
                        }
                        // antenna is uncovered
                        else
                        {
                            RoverAntenna = new GNSSAntenna(GNSSAntennaCode.LEIANTADAPT);
                        }
                    }
                }

                //in case of binary message, no further processing for streamed data, no parsing called here, everything handled in the event handlers
                GNSSPositioningSystem_OnBinaryMessage(Msg);

                // The handlers run in a fixed order: positioning, then data logging, then
                // satellite info. An exception in one skips the later ones and is only logged.
                GNSSDataLoggingSystem_OnBinaryMessage(Msg);

                GNSSSatelliteInfoSystem_OnBinaryMessage(Msg);
            }
            catch (Exception e)
            {
                log.DebugFormat("OnBinaryMessage exception: {0}\r\nStackTrace: {1}", e.Message, e.StackTrace);
            }

        }

        /// <summary>
        /// Initializes the Neovatel receiver by sending commands to the device.
        /// </summary>
        private void Init(ALRINOR.Renvirio.GNSS.GNSSSensorType eSensorToBeConnected, string strLogFile)
        {
            // The sensor type is stored first because other methods read m_eSensorType to choose
            // antenna codes, data rates and the antenna operation step.
            m_eSensorType = eSensorToBeConnected;
            Logfile = strLogFile;

            //initialize
            InitNMEAMessagingSystem();

            // The binary header template is copied to the start of the RTK message buffer, and
            // then index 3 is set to MSG_HEADER_SIZE and index 7 to 64. The template must fit into
            // m_byNovatelRTKMsg, or CopyTo throws.
            s_byHeaderBin.CopyTo(m_byNovatelRTKMsg, 0);
            m_byNovatelRTKMsg[3] = MSG_HEADER_SIZE;	//HeaderLength LSB
            m_byNovatelRTKMsg[7] = 64;				//MessageType msb

            m_evhCorrectionDataReceived = new ALRINOR.Renvirio.GNSS.Realtime.RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler(OnCorrectionDataReceived);
            
            #region GS16
            // get a mangage interface to communicate with the service provided by littleDaemon
            try
            {
                // is renvirio
                if (ALRINOR.Renvirio.SystemInfo.IsRenvirio20())
                {
                    // On Renvirio20 systems the Android ServiceManager is asked for DeviceService.
                    // If the service is missing, m_deviceService is not assigned, and
                    // SetAntennaModel skips its antenna operation step because it checks
                    // m_deviceService for null.
                    Android.OS.IBinder device = Android.OS.ServiceManager
		                .GetService("DeviceService");
                    if (device != null)
                    {
                        m_deviceService = Device.Service.DeviceServiceStub.AsInterface(device);
                    }
                    else
                    {
                        log.Debug("Device is not a Renvirio20.");
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed service lookup is logged and does not stop Init, so the device is set
                // up without the service.
                log.Error(null, ex);
            }


            #endregion
        }
        #endregion
    }
}
