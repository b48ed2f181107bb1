/*
 * Manages the receiver's serial link and identity: choosing the port, connecting, disconnecting,
 * and reporting model, firmware and capability facts. The Port setter must run before Connect,
 * because Connect and Disconnect work on m_ComPort1. Connect reads a version record and checks its
 * antenna code against the sensor type, then configures antennas, satellite systems and logs.
 * After that it notifies the messaging, logging, positioning and satellite-info subsystems and
 * starts the periodic system timer. Disconnect undoes these steps in roughly reverse order. The
 * cached m_Version is shared by Name, SerialNumber, FirmwareVersion, SupportedSatelliteSystems and
 * IsSupported, and is cleared on a port change or disconnect so the next read fetches it again.
 */
using System;
using System.Linq;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    internal partial class GNSSNovatelDevice : ALRINOR.Renvirio.ISurveyDevice2,
                                       ALRINOR.Renvirio.ISurveyDevice,
                                       ALRINOR.Renvirio.ISurveyDeviceInfo,
                                       IGNSSDevice2,
                                       IGNSSDevice,
                                       IGNSSDeviceEvents,
                                       IGNSSDeviceStatus,
                                       ALRINOR.Renvirio.IAlrinorLicense,
                                       ALRINOR.Renvirio.GNSS.Devices.INovatelLicense,
                                       IPrecisePointPositioning,
                                       ALRINOR.Renvirio.ICoordinateSystemSupport,
                                       IGNSSDeviceConfiguration,
                                       IGNSSRealtimeConfiguration,
                                       IAlrinorAntennaConfiguration,
                                       ALRINOR.Renvirio.ISurveyDeviceEvents2,
                                       ALRINOR.Renvirio.ISurveyDeviceEvents,
                                       IGNSSDataLoggingSystem,
                                       IGNSSDataLoggingSystemEvents,
                                       IGNSSPositioningSystem,
                                       IGNSSPositioningSystemEvents,
                                       IGNSSSatelliteInfoSystem,
                                       IGNSSSatelliteInfoSystemEvents,
                                       ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystem,
                                       ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystemEvents,
                                       IInspectQualityGates
    {
        // Builds the display name in three parts: a model label from the hardware-version text and
        // m_eSensorType, then a rate suffix, then a Bluetooth tag. For example, OEM7 hardware with
        // GS07, a reported rate of hertz20 and a port named "Dev #1234" gives "GS07 20Hz / #1234".
        public string Name
        {
            get
            {
                string str = "";
                // Version is fetched lazily here and kept. If the lookup still yields null, no
                // model label or rate suffix is added; only the Bluetooth tag can be.
                if (m_Version == null) m_Version = GetVersion();
                Ports.IBluetoothPort port = Port as Ports.IBluetoothPort;
                if (m_Version != null)
                {
                    // Matching is by substring of the hardware version, and the first match wins.
                    // Any hardware string matching none of these leaves the label empty.
                    if (m_Version.strHardwareVersion.IndexOf("GSPE1") >= 0) str = "GS05/06";
                    else if (m_Version.strHardwareVersion.IndexOf("ME4GIS") >= 0) str = "GG02 plus";
                    else if (m_Version.strHardwareVersion.IndexOf("OEM615") >= 0)
                    {
                        // An OEM615 board paired with a sensor type not listed here leaves the
                        // label empty.
                        if (m_eSensorType == GNSSSensorType.GG03) str = "GG03";
                        else if (m_eSensorType == GNSSSensorType.CS25GNSS) str = "CS25";
                        else if (m_eSensorType == GNSSSensorType.Renvirio20) str = "Renvirio 20";
                    }
                    else if (m_Version.strHardwareVersion.IndexOf("OEM7") >= 0)
                    {
                        if (m_eSensorType == GNSSSensorType.GS07) str = "GS07";
                        else if (m_eSensorType == GNSSSensorType.Intelligent_CG30) str = "iCG30";

                        // This test is separate from the GS07/iCG30 chain above, so GG04
                        // overwrites whatever that chain set.
                        if (m_eSensorType == GNSSSensorType.GG04)
                        {
                            // The value -1 stays when the port is not Bluetooth, which gives
                            // "GG04". A channel that parses to a positive number gives "GG04
                            // plus", and so does an unparsable channel, because the catch sets 1.
                            // A channel of "0" gives plain "GG04".
                            int nOption = -1;
                            if (port != null)
                            {
                                try { nOption = Int32.Parse(port.Channel); }
                                catch { nOption = 1; }
                            }
                            str = nOption > 0 ? "GG04 plus" : "GG04";
                        }
                    }
                    else
                        str = "";
                }

                // The rate suffix is added only when a model label was found. Rates other than the
                // five listed add nothing.
                if (!string.IsNullOrEmpty(str))
                {
                    switch (GetSupportedPositionDataRate())
                    {
                        case OutputDataRate.hertz5:
                            str += " 5Hz";
                            break;
                        case OutputDataRate.hertz10:
                            str += " 10Hz";
                            break;
                        case OutputDataRate.hertz20:
                            str += " 20Hz";
                            break;
                        case OutputDataRate.hertz50:
                            str += " 50Hz";
                            break;
                        case OutputDataRate.hertz100:
                            str += " 100Hz";
                            break;
                    }
                }

                // get the first string that starts with '#'
                if (port != null && !string.IsNullOrEmpty(port.Name))
                {
                    // Only the first space-separated token beginning with '#' is used, so "Unit
                    // #12 #34" yields "#12". A name with no such token leaves the result
                    // unchanged.
                    string[] strBT = port.Name.Split(' ');
                    string strBTString = strBT.FirstOrDefault(x => x.StartsWith("#"));
                    if (!string.IsNullOrEmpty(strBTString))
                        str = str + " / " + strBTString;
                }
                return str;
            }
        }

        public ALRINOR.Renvirio.Ports.IVirtualPort Port
        {
            get
            {
                return m_ComPort1;
            }
            // Closes the old port first, then drops the cached version and prompt, because they
            // describe the previous device.
            set
            {
                if (m_ComPort1 != null && m_ComPort1.IsOpen) m_ComPort1.Close();
                m_Version = null;
                m_strNovatelPrompt = "";
                
                SetPort(value);
                if (m_ComPort1 != null)
                {
                    // Commands are line-based ASCII text, so every port gets the same terminator
                    // and encoding before use.
                    m_ComPort1.NewLine = CRLF;
                    m_ComPort1.Encoding = System.Text.Encoding.ASCII;
                    // A per-port log file name is derived only if the port has none yet and a base
                    // log file is configured. This keeps names the port already carries.
                    if (string.IsNullOrEmpty(m_ComPort1.Logfile) && !string.IsNullOrEmpty(m_strLogfile))
                    {
                        string strLogfile = m_strLogfile;
                        // Serial ports report their own PortName; other virtual ports use the base
                        // PortName.
                        string strPort = m_ComPort1 is ALRINOR.Renvirio.Ports.ISerialPort ? (m_ComPort1 as ALRINOR.Renvirio.Ports.ISerialPort).PortName : m_ComPort1.PortName;
                        if (string.IsNullOrEmpty(strPort))
                            strPort = "p1";
                        else
                        {
                            // A trailing colon is removed and the name is lowercased, so "COM3:"
                            // becomes "com3". An empty name becomes "p1".
                            int n = strPort.EndsWith(":") ? 1 : 0;
                            strPort = string.Format("{0}", strPort.Substring(0, strPort.Length - n)).ToLower();
                        }
                        // The port tag goes before the extension: "gnss.log" with "com3" becomes
                        // "gnss.com3.log". With no dot, or a dot only at index 0, ".com3.log" is
                        // appended instead, so "gnss" becomes "gnss.com3.log".
                        int nDot = strLogfile.LastIndexOf('.');
                        if (nDot > 0)
                            m_ComPort1.Logfile = strLogfile.Insert(nDot, string.Format(".{0}", strPort));
                        else
                            m_ComPort1.Logfile = strLogfile + string.Format(".{0}.log", strPort);
                    }
                }
            }
        }

        // Fixed connection sequence: power-up if needed, license check, opening the port, reading
        // the version, checking the antenna, per-sensor setup, logs, subsystem hooks, events,
        // timer. Any exception closes m_ComPort1, clears m_bConnected and is rethrown to the
        // caller.
        public void Connect()
        {
            log.Debug("Connect():");
            try
            {
                try
                {
                    // Exceptions from OnConnect handlers are swallowed so a subscriber cannot stop
                    // the connection.
                    if (OnConnect != null)
                        OnConnect();
                }
                catch { }

                // Renvirio20 may need its power switched on first. After one response timeout, up
                // to 15 open attempts are made, each failure waiting another timeout. If all fail,
                // no error is raised here, but the Open further down will still throw if the port
                // cannot open.
                if (m_eSensorType == GNSSSensorType.Renvirio20 && !IsGpsON())
                {
                    log.Debug(@"Try to switch on Renvirio20 antenna.");
                    if (SetPowerStatus(true))
                    {
                        System.Threading.Thread.Sleep(COMMAND_RESPONSE_TIMEOUT);
                        for (int i = 0; i < 15; i ++)
                        {
                            try
                            {
                                if (m_ComPort1.IsOpen == false) m_ComPort1.Open();
                                ResetAntennaLogs();
                                log.Debug(@"Renvirio20 antenna ready.");
                                break;
                            }
                            catch { System.Threading.Thread.Sleep(COMMAND_RESPONSE_TIMEOUT); }
                        }
                    }
                    else
                        throw new Exception("Failed to switch on Renvirio20 antenna.");
                }

                // The license is checked before the port is reopened. A failure throws, and the
                // catch below closes the port.
                if (!CheckLicense()) throw new Exception("Not Licensed!");

                // The primary port is closed and reopened to start from a fresh state. Any open
                // secondary port is dropped; only GS0506 recreates it below.
                if (m_ComPort1.IsOpen) m_ComPort1.Close();

                if (m_ComPort2 != null && m_ComPort2.IsOpen)
                {
                    m_ComPort2.Close();
                    m_ComPort2 = null;
                }

                m_ComPort1.Open();
                m_bConnected = true;

                ResetAntennaLogs();

                m_Version = GetVersion();
                // The second character of the model string decides single-frequency mode: a model
                // like "G1xx" or "GSxx" sets it. Strings shorter than two characters leave it
                // false.
                m_bSingleFrequencyAntenna = m_Version.strModel.Length > 1 && (m_Version.strModel[1] == '1' || m_Version.strModel[1] == 'S');

                // A version the antenna lookup cannot map aborts the connection before any
                // sensor-specific setup runs.
                GNSSAntennaCode nAntCode = GetAntennaCodeFromVersion(m_Version);
                if (nAntCode == GNSSAntennaCode.none) throw new Exception("Unknown antenna");

                log.Debug(string.Format("Trying to configure the driver: '{0}'", m_eSensorType));
                // Each sensor type accepts only certain antenna codes and throws for any other.
                // All types except GS0506 push the rover antenna to the receiver with
                // SetAntennaModel.
                switch (m_eSensorType)
                {
                    case GNSSSensorType.GS0506:
                        // The secondary USB channel is created here but not opened. The
                        // RealtimeDevice setter opens it when a realtime device is assigned.
                        m_ComPort2 = new Ports.USBPort(new Ports.NovatelUSBAdapter(Ports.USBPort.Channel.Two));
						if (nAntCode != GNSSAntennaCode.GS05_06)
                            throw new Exception(string.Format("Antenna {0} not supported by the GS0506 sensor", nAntCode));
                        // An existing GS05_06 rover antenna is kept, so its settings survive a
                        // reconnect. Otherwise a new one is built from the model string.
                        if (m_RoverAntenna == null || m_RoverAntenna.Code != GNSSAntennaCode.GS05_06)
                            m_RoverAntenna = new GNSSAntenna(GNSSAntennaCode.GS05_06, m_Version.strModel);

                        m_eGSPEAntennaConfiguration = GetGSPEAntennaType();

                        ModifyLogfileNamePort2();
                        break;
                    case GNSSSensorType.GG02:
                        if (nAntCode != GNSSAntennaCode.GG02Plus)
                            throw new Exception(string.Format("Antenna {0} not supported by the GG02plus sensor", nAntCode));
                        if (m_RoverAntenna == null || m_RoverAntenna.Code != GNSSAntennaCode.GG02Plus)
                            m_RoverAntenna = new GNSSAntenna(GNSSAntennaCode.GG02Plus, m_Version.strModel);
                        SetAntennaModel(AntennaModel.RoverAntenna, m_RoverAntenna);

                        // GG02 sets GLONASS explicitly on or off from the option check. The other
                        // types below only switch it on when supported and never turn it off.
                        GNSSSystemFlag nSatSys = SupportedSatelliteSystems;
                        EnableGlonassSatellites((nSatSys & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS);
                        break;
                    case GNSSSensorType.GG03:
                        if (nAntCode != GNSSAntennaCode.Internal)
                            throw new Exception(string.Format("Antenna {0} not supported by the GG03 sensor", nAntCode));
                        m_RoverAntenna = new GNSSAntenna(GNSSAntennaCode.Internal, m_Version.strModel);
                        SetAntennaModel(AntennaModel.RoverAntenna, m_RoverAntenna);

                        if ((SupportedSatelliteSystems & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS) EnableGlonassSatellites(true);
                        break;
                    case GNSSSensorType.GG04:
                    case GNSSSensorType.GS07:
                    case GNSSSensorType.Intelligent_CG30:
                        if (nAntCode != GNSSAntennaCode.GexAntenna &&
                            nAntCode != GNSSAntennaCode.GexAntenna_a &&
                            nAntCode != GNSSAntennaCode.iCG30
                            )
                            throw new Exception(string.Format("Antenna {0} not supported by the {1} sensor", nAntCode, m_eSensorType));
                        m_RoverAntenna = new GNSSAntenna(nAntCode, m_Version.strModel);
                        SetAntennaModel(AntennaModel.RoverAntenna, m_RoverAntenna);

                        if ((SupportedSatelliteSystems & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS) EnableGlonassSatellites(true);
                        break;
                    case GNSSSensorType.Renvirio20:
                        // For Renvirio20, an external antenna chosen earlier (GattiKlein or
                        // Bullet) overrides the code read from the version. The rover antenna is
                        // then rebuilt from that code.
                        if (m_RoverAntenna != null)
                        {
                            if (m_RoverAntenna.Code == GNSSAntennaCode.GattiKleinAnt)
                                nAntCode = GNSSAntennaCode.GattiKleinAnt;
                            else if (m_RoverAntenna.Code == GNSSAntennaCode.BulletAntenna)
                                nAntCode = GNSSAntennaCode.BulletAntenna;
                        }

                        if (nAntCode != GNSSAntennaCode.Renvirio20New &&
                            nAntCode != GNSSAntennaCode.GattiKleinAnt &&
                            nAntCode != GNSSAntennaCode.BulletAntenna)
                            throw new Exception(string.Format("Antenna {0} not supported by the Renvirio20 sensor", nAntCode));

                        m_RoverAntenna = new GNSSAntenna(nAntCode, m_Version.strModel);
                        SetAntennaModel(AntennaModel.RoverAntenna, m_RoverAntenna);

                        if ((SupportedSatelliteSystems & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS) EnableGlonassSatellites(true);
                        break;
                    case GNSSSensorType.CS25GNSS:
                        // CS25GNSS ignores the version's antenna code and uses only the rover
                        // antenna set earlier. With none assigned, the code is none and the
                        // connection fails.
                        nAntCode = m_RoverAntenna == null ? GNSSAntennaCode.none : m_RoverAntenna.Code;
                        if (nAntCode != GNSSAntennaCode.GattiKleinAnt &&
                            nAntCode != GNSSAntennaCode.BulletAntenna &&
                            nAntCode != GNSSAntennaCode.ExternalAsImbedded)
                            throw new Exception(string.Format("Antenna {0} not supported by the CS25GNSS sensor", nAntCode));
                        m_RoverAntenna = new GNSSAntenna(nAntCode, m_Version.strModel);
                        SetAntennaModel(AntennaModel.RoverAntenna, m_RoverAntenna);

                        if ((SupportedSatelliteSystems & GNSSSystemFlag.GLONASS) == GNSSSystemFlag.GLONASS) EnableGlonassSatellites(true);
                        break;
                    default:
                        throw new Exception("Unknown sensor");
                }

                // GS0506 reads its channel configuration and receiver status after setup. If bit
                // 32 of the status word is clear, the rover antenna is swapped through the
                // RoverAntenna property. Because the sensor is GS0506, that setter only raises
                // OnRoverAntennaChanged and does not send SetAntennaModel.
                if (m_eSensorType == GNSSSensorType.GS0506)
                {
                    m_eChannelConfiguration = GetChannelConfiguration();     // need to apply to port1 as well
                    NovatelReceiverStatusMessage rs = GetReceiverStatus();
                    if (rs != null && (rs.ulReceiverStatus & 32) == 0)       // SoftLoadSetGood -> not locked
                        RoverAntenna = new GNSSAntenna(GNSSAntennaCode.GattiKleinAnt);
                }

                // Sky-view setup failures are logged but do not fail the connection.
                try { SetSkyViewConfiguration(); }
                catch (Exception ex) { log.Error(@"SetSkyViewConfiguration() failed. Exception : " + ex.Message + " StackTrace : " + ex.StackTrace + " (" + this.GetType().Name + @"::Connect)"); }
                    
                // Logs are set up before the subsystems are notified and before data-received
                // events are attached. The timer starts last, with no delay and a period of
                // COMMAND_RESPONSE_TIMEOUT.
                SetupDataLogs();

                NMEAMessagingSystem_OnConnect();
                GNSSDataLoggingSystem_OnConnect();
                GNSSPositioningSystem_OnConnect();
                GNSSSatelliteInfoSystem_OnConnect();

                AttachDataReceivedEvents();

                m_SystemTimer = new System.Threading.Timer(new System.Threading.TimerCallback(OnSystemTimer), null, 0, COMMAND_RESPONSE_TIMEOUT);

                try
                {
                    // OnConnected fires only after everything else succeeded. Handler exceptions
                    // are swallowed so they cannot trigger the failure path.
                    if (OnConnected != null)
                        OnConnected();
                }
                catch { }
            }
            catch (Exception e)
            {
                // Failure cleanup closes only the primary port. A secondary port created during
                // this attempt stays assigned.
                try { if (m_ComPort1 != null) m_ComPort1.Close(); }
                catch { }
                m_bConnected = false;
                log.Debug("GNSS device connection failed.", e);
                throw;
            }
        }

        // Tears down in near-reverse order of Connect: timer and events first, then receiver logs,
        // subsystems, ports and raw-data writers. Renvirio20 is powered off last. Unlike Connect,
        // this method does not wrap the port commands in a catch.
        public void Disconnect()
        {
            log.Debug("Disconnect():");
            try
            {
                if (OnDisconnect != null)
                    OnDisconnect();
            }
            catch { }
            
            // The timer is disposed first so OnSystemTimer stops firing while logs and ports are
            // being removed.
            if (m_SystemTimer != null) m_SystemTimer.Dispose();
            m_SystemTimer = null;

            DetachDataReceivedEvents();

            // Receiver logging is stopped on the command port, and also on usb1 for GG04 and
            // iCG30. After a 250 ms pause, saveconfig stores the receiver configuration.
            SendCommand("unlogall thisport");
            if (m_eSensorType == GNSSSensorType.GG04 || m_eSensorType == GNSSSensorType.Intelligent_CG30)
                SendCommand("unlogall usb1");
            System.Threading.Thread.Sleep(250);

            SendCommand("saveconfig");

            GNSSSatelliteInfoSystem_OnDisconnect();
            NMEAMessagingSystem_OnDisconnect();
            GNSSDataLoggingSystem_OnDisconnect();
            GNSSSatelliteInfoSystem_OnDisconnect();
            GNSSPositioningSystem_OnDisconnect();

            // Cached version and realtime flags are reset so a later Connect reads the version
            // again and waits for the reference data again.
            m_Version = null;
            m_strNovatelPrompt = "";
            m_bRTCMMsg2021Received = false;
            m_bReferenceAntennaInitialized = false;

            if (m_ComPort1 != null && m_ComPort1.IsOpen) m_ComPort1.Close();

            if (m_ComPort2 != null && m_ComPort2.IsOpen)
            {
                m_ComPort2.Close();
                m_ComPort2 = null;
            }

            m_bConnected = false;

            // Closes the raw RTK file writers opened by the RealtimeDevice setter. Errors are
            // ignored so disconnect can finish.
            try
            {
                if (m_fs1 != null)
                {
                    m_fs1.Close();
                    m_fs1 = null;
                }
                if (m_bw1 != null)
                {
                    m_bw1.Close();
                    m_bw1 = null;
                }
            }
            catch { }

            try
            {
                if (OnDisconnected != null)
                    OnDisconnected();
            }
            catch { }

            // Power-off runs after OnDisconnected. Its result is only logged.
            if (m_eSensorType == GNSSSensorType.Renvirio20)
            {
                bool bRsp = SetPowerStatus(false);
                log.Debug(string.Format("Power for Renvirio20 switched off: {0}", bRsp));
            }

            log.Debug("::Disconnect \"GNSS device disconnected\"");
        }

        // True only between a successful m_ComPort1.Open in Connect and a failed Connect or a
        // Disconnect.
        public bool IsConnected()
        {
            return m_bConnected;
        }

        // Maps the sensor type to its driver ID. Types not listed return a default-constructed
        // Guid.
        public Guid DriverID
        {
            get
            {
                Guid id = new Guid();
                switch (m_eSensorType)
                {
                    case GNSSSensorType.GS0506:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GS0506;
                        break;
                    case GNSSSensorType.CS25GNSS:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.CS25;
                        break;
                    case GNSSSensorType.GG02:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GG02;
                        break;
                    case GNSSSensorType.GG03:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GG03;
                        break;
                    case GNSSSensorType.GG04:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GG04;
                        break;
                    case GNSSSensorType.GS07:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.GS07;
                        break;
                    case GNSSSensorType.Intelligent_CG30:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.ICG30;
                        break;
                    case GNSSSensorType.Renvirio20:
                        id = ALRINOR.Renvirio.AlrinorSurveyDeviceDriverIDs.GNSS.Renvirio20;
                        break;
                }
                return id;
            }
        }

        // Uses the cached version, fetching it if needed. Returns an empty string when no version
        // is available.
        public string SerialNumber
        {
            get
            {
                if (m_Version == null) m_Version = GetVersion();
                if (m_Version == null)
                    return "";
                else
                    return m_Version.strSerialNumber;
            }
        }

        // Formats a 15-character firmware string as "<major>.<build>[suffix]". For example,
        // "ABCDE0710SXXXXX" on OEM7 hardware gives "7.710S": characters 5–8 ("0710") lose their
        // leading zeros, and character 9 is appended unless it is 'R'. "0000" becomes "0". Other
        // lengths are returned unchanged, and a missing value gives "x.x".
        public string FirmwareVersion
        {
            get
            {
                string strVersion = "x.x";
                if (m_Version == null) m_Version = GetVersion();
                if (m_Version != null && !string.IsNullOrEmpty(m_Version.strFirmwareVersion))
                {
                    if (m_Version.strFirmwareVersion.Length == 15)
                    {
                        if (m_Version.strHardwareVersion.IndexOf("OEM615") >= 0) strVersion = "6.";
                        else if (m_Version.strHardwareVersion.IndexOf("OEM7") >= 0) strVersion = "7.";
                        else strVersion = "x.";

                        string v = m_Version.strFirmwareVersion.Substring(5, 4).TrimStart('0');
                        strVersion += string.IsNullOrEmpty(v) ? "0" : v;
                        if (m_Version.strFirmwareVersion[9] != 'R') strVersion += m_Version.strFirmwareVersion[9].ToString();
                    }
                    else strVersion = m_Version.strFirmwareVersion;
                }
                return strVersion;
            }
        }

        public GNSSSensorType SensorType
        {
            get
            {
                return m_eSensorType;
            }
        }

        // When connected, the new antenna takes the current antenna's Type; this changes the
        // object passed in. It is sent to the receiver for every sensor except GS0506.
        // OnRoverAntennaChanged is raised on every set, and unlike the connection events, its
        // handler exceptions are not caught here.
        public IGNSSAntenna RoverAntenna
        {
            get
            {
                return m_RoverAntenna;
            }
            set
            {
                IGNSSAntenna antenna = value;
                var bConnected = IsConnected();
                if (bConnected && m_RoverAntenna != null) antenna.Type = m_RoverAntenna.Type;
                m_RoverAntenna = antenna;
                if (bConnected && m_eSensorType != GNSSSensorType.GS0506)
                    SetAntennaModel(AntennaModel.RoverAntenna, m_RoverAntenna);
                if (OnRoverAntennaChanged != null)
                    OnRoverAntennaChanged();
            }
        }

        public IGNSSAntenna ReferenceAntenna
        {
            get
            {
                return m_ReferenceAntenna;
            }
            set
            {
                // A null reference antenna clears the initialized flag. Every set also clears the
                // RTCM 2021 flag, so those messages must be received again before they count.
                m_ReferenceAntenna = value;
                if (m_ReferenceAntenna == null) m_bReferenceAntennaInitialized = false;
                if (IsConnected() && m_eSensorType != GNSSSensorType.GS0506)
                    SetAntennaModel(AntennaModel.ReferenceAntenna, m_ReferenceAntenna);
                m_bRTCMMsg2021Received = false;
                if (OnReferenceAntennaChanged != null)
                    OnReferenceAntennaChanged();
            }
        }

        // Derives the satellite systems from sensor type and version. GS0506 uses its antenna
        // configuration, and GG02 uses its GLONASS option. The OEM615/OEM7 sensors use the first
        // character of the model string. 'S', 'E', 'Q' and any other unlisted letter give none, as
        // does a missing version. Connect reads this only after m_Version is set.
        public GNSSSystemFlag SupportedSatelliteSystems
        {
            get
            {
                GNSSSystemFlag nSatSys = GNSSSystemFlag.none;
                switch (m_eSensorType)
                {
                    case GNSSSensorType.GS0506:
                        switch (AlrinorAntennaConfiguration)
                        {
                            case AlrinorAntennaConfigType.GS05:
                                nSatSys = GNSSSystemFlag.GPS;
                                break;
                            case AlrinorAntennaConfigType.GS06:
                                nSatSys = GNSSSystemFlag.GPS_GLONASS;
                                break;
                        }
                        break;
                    case GNSSSensorType.GG02:
                        nSatSys = CheckOption(Options.Glonass) ? GNSSSystemFlag.GPS_GLONASS : GNSSSystemFlag.GPS;
                        break;
                    case GNSSSensorType.GG03:
                    case GNSSSensorType.CS25GNSS:
                    case GNSSSensorType.Renvirio20:
                    case GNSSSensorType.GG04:
                    case GNSSSensorType.GS07:
                    case GNSSSensorType.Intelligent_CG30:
                        if (m_Version != null)
                        {
                            if (m_Version.strHardwareVersion.IndexOf("OEM615") >= 0 || m_Version.strHardwareVersion.IndexOf("OEM7") >= 0)
                            {
                                switch (m_Version.strModel[0])
                                {
                                    case 'S':   // 'S' OEM7S, OEM615
                                    case 'E':   // 'E' OEM7E, OEM615
                                    case 'Q':   // 'Q' OEM615
                                        break;
                                    case 'G':   // 'G' OEM615 GPS
                                        nSatSys = nSatSys = GNSSSystemFlag.GPS;
                                        break;
                                    case 'R':   // 'R' OEM615 GLONASS
                                        nSatSys = nSatSys = GNSSSystemFlag.GLONASS;
                                        break;
                                    case 'D':   // 'D' OEM615 GPS_GLONASS
                                        nSatSys = nSatSys = GNSSSystemFlag.GPS_GLONASS;
                                        break;
                                    case 'W':
                                        nSatSys = nSatSys = GNSSSystemFlag.GPS_GLONASS_GALILEO;
                                        break;
                                    case 'T':
                                        nSatSys = nSatSys = GNSSSystemFlag.GPS_GLONASS_BEIDOU;
                                        break;
                                    case 'P':
                                        nSatSys = nSatSys = GNSSSystemFlag.GPS_LBAND;
                                        break;
                                    case 'C':
                                        nSatSys = nSatSys = GNSSSystemFlag.GPS_GLONASS_LBAND;
                                        break;
                                    case 'F':
                                        nSatSys = nSatSys = GNSSSystemFlag.GPS_GLONASS_BEIDOU_LBAND;
                                        break;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                return nSatSys;
            }
        }

        // Factory-resets the receiver, then rebuilds its state. Input buffered before the reset is
        // discarded. Position loss is announced, and the caller blocks for 15 seconds while the
        // receiver restarts. Logs, subsystems and sky-view settings are then set up again.
        public void Reset()
        {
            SendCommand("freset  standard", COMMAND_RESPONSE_TIMEOUT);
            m_ComPort1.DiscardInBuffer();
            if (OnPositionLost != null)
            {
                try { OnPositionLost(); }
                catch { }
            }
            System.Threading.Thread.Sleep(15000);

            SetupDataLogs();

            NMEAMessagingSystem_Reset();
            GNSSDataLoggingSystem_Reset();
            GNSSPositioningSystem_Reset();
            GNSSSatelliteInfoSystem_Reset();
            ResetSkyViewConfiguration();
        }

        public OutputDataRate SupportedDataRate
        {
            get
            {
                return GetSupportedPositionDataRate();
            }
        }

        // Battery state is not available from this device; reading it always throws.
        public byte BatteryState
        {
            get
            {
                throw new Exception("Not implemented.");
            }
        }

        // The angle is always stored but only sent to the receiver while the port is open.
        public double CutOffAngle
        {
            get
            {
                return m_dCutOffAngle;
            }
            set
            {
                m_dCutOffAngle = value;
                if (IsPortOpen())
                    SetCutOffAngle(value);
            }
        }

        public Realtime.IRealtimeDevice RealtimeDevice
        {
            get
            {
                return m_RealtimeDevice;
            }
            // Behavior depends on whether a secondary port exists. Without one, assigning a device
            // while Logfile is set replaces the raw RTK file under the log path; any error while
            // opening it is ignored, which can leave the writers null. With a secondary port, a
            // null device closes and drops it only if it is open, and a non-null device opens it.
            set
            {
                m_bRTCMMsg2021Received = false;
                Realtime.IRealtimeDevice realtime = value;
                if (m_ComPort2 == null)
                {
                    if (realtime != null && !string.IsNullOrEmpty(Logfile))
                    {
                        string strFile = ALRINOR.SystemUtilities.SysUtil.PathCombine(ALRINOR.SystemUtilities.SysUtil.LogfilePath, c_strRawRTKFile);
                        try
                        {
                            if (m_bw1 != null) { m_bw1.Close(); m_bw1 = null; }
                            if (m_fs1 != null) { m_fs1.Close(); m_fs1 = null; }
                            try { System.IO.File.Delete(strFile); }
                            catch { }
                            m_fs1 = new System.IO.FileStream(strFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write);
                            m_bw1 = new System.IO.BinaryWriter(m_fs1);
                        }
                        catch { }
                    }
                }
                else if (realtime == null)
                {
                    if (m_ComPort2.IsOpen)
                    {
                        m_ComPort2.Close();
                        m_ComPort2 = null;
                    }
                }
                else
                {
                    if (!m_ComPort2.IsOpen)
                        m_ComPort2.Open();
                }

                // The correction-data handler moves from the old device to the new one, so only
                // one device feeds corrections at a time.
                if (m_RealtimeDevice != null) ((ALRINOR.Renvirio.GNSS.Realtime.IRealtimeDeviceEvents)m_RealtimeDevice).OnCorrectionDataReceived -= m_evhCorrectionDataReceived;
                m_RealtimeDevice = realtime;
                if (m_RealtimeDevice != null) ((ALRINOR.Renvirio.GNSS.Realtime.IRealtimeDeviceEvents)m_RealtimeDevice).OnCorrectionDataReceived += m_evhCorrectionDataReceived;
            }
        }

        // The getter returns the value cached during Connect for GS0506. The setter throws
        // NotSupportedException for GG02.
        public GNSSChannelConfig ChannelConfiguration
        {
            get { return m_eChannelConfiguration; }
            set
            {
                if (m_eSensorType == GNSSSensorType.GG02)
                    throw new NotSupportedException();
                SetChannelConfiguration(value);
            }
        }

        public SkyViewObstruction SkyViewConfiguration
        {
            get { return m_eSkyViewObs; }
            // Stored always and applied right away only while the port is open. Connect applies
            // the stored value when a link is made.
            set
            {
                m_eSkyViewObs = value;
                if (IsPortOpen()) SetSkyViewConfiguration();
            }
        }

        // These capability answers are fixed for this driver: SBAS is supported and no tilt sensor
        // exists, so enabling one throws.
        public bool SupportsSBAS()
        {
            return true;
        }

        public bool HasTiltSensor()
        {
            return false;
        }

        public bool IsTiltSensorOn()
        {
            return false;
        }

        public void EnableTiltSensor(bool enable)
        {
            throw new NotSupportedException();
        }

        public string ReferenceStationID
        {
            get
            {
                return m_strReferenceStationID;
            }
            set
            {
                m_strReferenceStationID = value;
            }
        }

        public Realtime.RTKNetworkType NetworkType
        {
            get
            {
                return m_eNetworkType;
            }
            set
            {
                m_eNetworkType = value;
            }
        }

        public Realtime.RTKDataFormat RealtimeDataFormat
        {
            get
            {
                return m_eRealtimeDataFormat;
            }
            set
            {
                // Changing the correction format also resets the RTCM 2021 flag, because earlier
                // messages no longer apply.
                m_eRealtimeDataFormat = value;
                m_bRTCMMsg2021Received = false;
            }
        }

        public GNSSDeviceOperationMode OperationMode
        {
            get
            {
                return m_eOperationMode;
            }
            set
            {
                m_eOperationMode = value;
            }
        }

        public IGNSSPosition ReferenceStationPosition
        {
            get
            {
                return m_ReferenceStationPosition;
            }
            set
            {
                m_ReferenceStationPosition = value;
            }
        }

        // Does nothing unless the port is open. Non-GS0506 sensors get the reference antenna, or a
        // "GPPNULLANTENNA" placeholder when none is set. Phase-center modelling is on for every
        // format except RTCMv2. RTK mode is then set up for all sensors.
        public void ApplyConfiguration()
        {
            if (IsPortOpen())
            {
                if (m_eSensorType != GNSSSensorType.GS0506)
                {
                    SetAntennaModel(AntennaModel.ReferenceAntenna, m_ReferenceAntenna == null ? new GNSSAntenna("GPPNULLANTENNA") : m_ReferenceAntenna);
                    SetupPhaseCenterModelling(m_eRealtimeDataFormat == ALRINOR.Renvirio.GNSS.Realtime.RTKDataFormat.RTCMv2 ? false : true);
                }

                SetupRTKMode();
            }
        }

        // Reads the correction-service info. Type value 100 maps to a far-future placeholder date;
        // any other type uses the reported end date. No info, or any exception, which is logged,
        // gives the minimum DateTime.
        public DateTime ExpiryDate
        {
            get
            {
                DateTime dt = new DateTime(1, 1, 1);
                try
                {
                    NovatelTerraStarInfoMessage ts1 = GetTerraStarInfo();
                    if (ts1 != null)
                    {
                        if (ts1.ulType == 100)
                            dt = new DateTime(9999, 12, 12);
                        else
                            dt = ts1.dtServiceEndDate;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                return dt;
            }
        }

        // Returns none when no service info is available or the query throws.
        public PrecisePointPositioningType Type
        {
            get
            {
                PrecisePointPositioningType nType = PrecisePointPositioningType.none;
                try
                {
                    NovatelTerraStarInfoMessage ts1 = GetTerraStarInfo();
                    if (ts1 != null)
                        nType = ts1.eServiceType;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                return nType;
            }
        }

        // Requires OEM7 hardware and a fourth model character of 'P' or 'R'. A missing version or
        // a model shorter than four characters throws inside the try, which logs the error and
        // returns false.
        public bool IsSupported()
        {
            try
            {
                if (m_Version == null) m_Version = GetVersion();
                return ((m_Version.strHardwareVersion.IndexOf("OEM7") >= 0) && (m_Version.strModel[3] == 'P' || m_Version.strModel[3] == 'R'));
                // R - GG05
                // P - CS35GNSS
                // S - GS05
                // C - GS06
                // D - Renvirio20
                // F - GS06L (Aluminum case)
                // A - GS05L
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return false;
        }

        // Checked only for supported hardware. Valid means the service info exists and its type
        // value is 1 or 100. Errors are logged and count as invalid.
        public bool IsSubscriptionValid()
        {
            try
            {
                if (IsSupported())
                {
                    NovatelTerraStarInfoMessage ts1 = GetTerraStarInfo();
                    return ts1 != null && (ts1.ulType == 1 || ts1.ulType == 100);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return false;
        }


    }
}
