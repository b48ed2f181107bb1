/*
 * Configures the antenna type, installs auth codes, logs raw binary data and reports positions for
 * a receiver driven over a serial port, as one part of a partial device class. Commands go
 * straight to m_ComPort1 or through SendCommand. Methods that read replies themselves first detach
 * the data-received handlers and reattach them in a finally block. m_bIsLogging decides both which
 * log commands are sent and which incoming messages mark the start and end of a static occupation.
 * A point occupation begins with StartPointOccupation, is read through the Position getter as a
 * weighted mean of m_lstCoordinates, and ends with StopPointOccupation; connect, disconnect and
 * the system timer reset or drop the current position.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.SurveyDevices;
using System.IO.Ports;
using System.Linq;
using ALRINOR.SystemUtilities;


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
                                               ALRINOR.Renvirio.IInspectQualityGates
    {
        #region IGNSSDevice2 Members

        // True only when the antenna code taken from the receiver version is ALRINOR_GG05. The
        // version is queried once and cached in m_Version, so later reads cost no serial round
        // trip.
        public bool CanConfigureAntennaType
        {
            get
            {
                if (m_Version == null)
                    m_Version = GetVersion();

                ALRINOR.Renvirio.GNSS.GNSSAntennaCode code = this.GetAntennaCodeFromVersion(m_Version);
                return code == GNSSAntennaCode.ALRINOR_GG05;
            }
        }
        // AlrinorAntennaConfigTypeUnknown works as the "not yet read" marker. If the receiver
        // itself reports Unknown, every later read queries it again.
        public  AlrinorAntennaConfigType AlrinorAntennaConfiguration
        {
            get 
            {
                if (m_eGSPEAntennaConfiguration == AlrinorAntennaConfigType.AlrinorAntennaConfigTypeUnknown)
                    m_eGSPEAntennaConfiguration = GetGSPEAntennaType();
                return m_eGSPEAntennaConfiguration; 
            }
        }
        


        // Sends setatxtype with the two keys and the type's byte value, then checks the result. If
        // the device does not support antenna configuration, the method returns without sending
        // anything. A mismatch between the requested and confirmed type throws
        // NovatelDeviceException. On success the confirmed type replaces the cached value.
        public void ConfigureAlrinorAntenna(AlrinorAntennaConfigType eType, uint ulKey1, uint ulKey2)
        {
            if (!CanConfigureAntennaType)
                return;

            AlrinorAntennaConfigType eCheckAtkType=AlrinorAntennaConfigType.AlrinorAntennaConfigTypeUnknown ;
            // Handlers are reattached in finally only if they were attached on entry, so a caller
            // without handlers does not gain any.
            bool bReattachEvent = (m_evhSerialDataReceived != null);
            try
            {
                if (bReattachEvent)
                    DetachDataReceivedEvents();
                // Stale bytes are dropped first so that ReceiveResponse reads only the reply to
                // this command.
                m_ComPort1.DiscardInBuffer();
                string l_strCommand = string.Format("setatxtype {0} {1} {2} 1",ulKey1,ulKey2,(byte)eType);
                m_ComPort1.WriteLine(l_strCommand);
                log.Debug("SendCommand: setatxtype");
                // A fixed 5 second wait comes before the reply is read, so every call takes at
                // least that long.
                Thread.Sleep(5000);
                string l_strResponse = "";
                eCheckAtkType = eType;
                string l_strResult = ReceiveResponse(COMMAND_RESPONSE_TIMEOUT);
                // An empty reply does not count as failure: the receiver is asked for its actual
                // type instead. A reply that CheckResponse rejects forces Unknown, which then
                // fails the comparison below.
                if ((l_strResult==null) || (l_strResult.Length==0))
                    eCheckAtkType = GetGSPEAntennaType();
                else if (CheckResponse(l_strResult, out l_strResponse) == false)
                    eCheckAtkType = AlrinorAntennaConfigType.AlrinorAntennaConfigTypeUnknown;


                // Example: requesting a type while the re-query still returns the old type throws
                // here, and the cached value is left unchanged.
                if (eCheckAtkType != eType)
                    throw new ALRINOR.Renvirio.GNSS.NovatelDeviceException(ALRINOR.Renvirio.GNSS.NovatelDeviceException.Commands.SetAntennaType, l_strCommand, l_strResponse);

                m_eGSPEAntennaConfiguration = eCheckAtkType;
            }
            catch (Exception exc)
            {
                log.Debug("SetGSPEAntennaType Exception:" + exc.Message);
                throw;
            }
            finally
            {
                // Runs on success and on the rethrow path alike, so the event wiring is restored
                // in both cases.
                if (bReattachEvent)
                    AttachDataReceivedEvents();
            }
        }

        // Every assignment pushes the geoid setting to the device through SetGeoidModelType, even
        // when the value is unchanged.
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

        public ALRINOR.Renvirio.SpatialReferences.ISpatialReference SpatialReference
        {
            get
            {
                return m_SpatialReference;
            }

            // The WGS 1984 geographic system and its default geoid are rebuilt on each assignment,
            // after the geoid model type has been updated from the new reference.
            set
            {
                m_SpatialReference = value;

                SetGeoidModelType();

                SpatialReferenceFactoryClass factory = new SpatialReferenceFactoryClass();
                m_CrdSysWGS84 = factory.CreateGeographicCoordinateSystem("WGS 1984", factory.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));
                ((ALRINOR.Renvirio.SpatialReferences.IVerticalDatum)m_CrdSysWGS84.Datum).Geoid = Renvirio.Utilities.CoordUtil.GetDefaultGeoid(m_CrdSysWGS84);
            }
        }

        public ALRINOR.Renvirio.SpatialReferences.IDatumTransformation DatumTransformation
        {
            get
            {
                return m_DatumTransformation;
            }

            set
            {
                m_DatumTransformation = value;
                SetGeoidModelType();
                // A null transformation means ellipsoidal heights. Otherwise an ellipsoidal
                // transformation keeps ellipsoidal heights, and any other height kind is treated
                // as MSL.
                m_eTrfHeightKind = m_DatumTransformation == null ? alrinorHeightKind.alrinorEllipsoidal : (m_DatumTransformation.HeightKind == alrinorHeightKind.alrinorEllipsoidal ? alrinorHeightKind.alrinorEllipsoidal : alrinorHeightKind.alrinorMsl);
            }
        }



        #endregion

        #region IGNSSDeviceEvents Members

        public event GNSSDeviceEvents.OnRoverAntennaChangedEventHandler OnRoverAntennaChanged;

        public event GNSSDeviceEvents.OnReferenceAntennaChangedEventHandler OnReferenceAntennaChanged;

        public event SurveyDeviceEvents.OnConnectEventHandler OnConnect;

        public event SurveyDeviceEvents.OnConnectedEventHandler OnConnected;

        public event SurveyDeviceEvents.OnDisconnectEventHandler OnDisconnect;

        public event SurveyDeviceEvents.OnDisconnectedEventHandler OnDisconnected;

        public event SurveyDeviceEvents.OnConnectionLostEventHandler OnConnectionLost;

        #endregion

        // Installs an auth code and reconnects so the receiver loads it, then checks the model
        // string. If the receiver reports an invalid auth code, it restores the previous model and
        // throws NovatelDeviceInvalidAuthKeyException. Any reply without the OK tag throws
        // NovatelDeviceException. Progress goes to progressToken, or to a local
        // ProgressCancellationToken when null is passed.
        public void AddAuthCode(string authCode, ALRINOR.SystemUtilities.IProgressTransaction progressToken)
        {
            // The existing codes are captured before anything changes, so a fallback code for the
            // previous model can be found later.
            var allAuthCodes= GetAllAuthCodes();
            bool bReattachEvent = (m_evhSerialDataReceived != null);

            if (bReattachEvent)
                DetachDataReceivedEvents();

            IProgressTransaction progressHandler = progressToken;
            if (progressHandler == null)
                progressHandler = new SystemUtilities.ProgressCancellationToken();


            progressToken = progressHandler;
            progressToken.Report(0);


            // Reports 0 to 99 at 200 ms steps, about 20 seconds in all, then -1. This runs on a
            // background task and is not tied to how far the command has actually got.
            Action reportTimerAction = () =>
                {
                    Task.Run(() =>
                    {
                        for (int i = 0; i < 100; i++)
                        {
                            progressToken.Report(i);
                            Task.Delay(200).Wait();
                        }

                        progressToken.Report(-1);
                    });
                };

            reportTimerAction();

            // This check sits outside the try/finally, so the handlers are reattached explicitly
            // before throwing.
            if (!IsConnected())
            {
                if (bReattachEvent)
                    AttachDataReceivedEvents();
                throw new ALRINOR.Renvirio.GNSS.NovatelDeviceException(ALRINOR.Renvirio.GNSS.NovatelDeviceException.Commands.AddAuthCode,"","");
            }


            // A failure to reset the antenna logs is only logged and does not stop the auth-code
            // command.
            try
            {
                ResetAntennaLogs();
            }
            catch (Exception anyE)
            {
                log.Debug("error unlogging antenna " + anyE.Message);
            }

            var response = "";


            progressToken.Description = Strings.AddAuthCodeProgressSettingKey;

            string cmd = "AUTH ADD " + authCode;


            try
            {
                // The model before the change is kept as the fallback target if the new code
                // proves invalid.
                var currentModel = this.GetVersion();
                response = SendCommand(cmd, COMMAND_RESPONSE_TIMEOUT);
                if (string.IsNullOrEmpty(response))
                    throw new ALRINOR.Renvirio.GNSS.NovatelDeviceException(ALRINOR.Renvirio.GNSS.NovatelDeviceException.Commands.AddAuthCode,cmd,response);

                // The OK tag is matched case-insensitively anywhere in the reply. Every reply
                // without it ends in a NovatelDeviceException below.
                if (response.IndexOf(c_strOkTag, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    try
                    {
                        progressToken.Description = Strings.AddAuthCodeProgressLoadConfig;
                        // The disconnect, 10 s wait, connect and 10 s wait let the receiver
                        // restart with the new code before its version is read again.
                        this.Disconnect();
                        Thread.Sleep(10000);
                        this.Connect();
                        System.Threading.Thread.Sleep(10000);
                    }
                    catch (Exception reconnectE)
                    {
                        log.Debug("error while reconnect to receiver " + reconnectE.Message);
                        throw;
                    }

                    log.Debug("reconnected sending online");
                    log.Debug(" is connected:" + (this.IsConnected() && this.IsPortOpen()).ToString());
                    log.Debug("checking new version");
                    progressToken.Description = Strings.AddAuthCodeProgressValidateCode;
                    
                    
                    var version = this.GetVersion();
                    if (version == null)
                        throw new Exception("no response");

                    // The new code is rejected when the reported model text contains "Invalid
                    // authcode". A new progress run is started for the fallback work.
                    if (version.strModel.IndexOf("Invalid authcode", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        log.Debug("new model contains invalid authcode fallback to last model:");
                        log.Debug(currentModel.strModel);
                        progressToken.Description = Strings.AddAuthCodeProgressLoadingFallback;
                        reportTimerAction();

                        var currentCodes = GetAllAuthCodes();
                        // Picks the first previously installed code whose text contains the old
                        // model name.
                        var fallbackAuthCode =
                            allAuthCodes.FirstOrDefault(item => item.IndexOf(currentModel.strModel,StringComparison.OrdinalIgnoreCase) >= 0);
                        // If the receiver still holds that code, only the antenna model is
                        // switched back. Otherwise the old code is sent again with AUTH ADD.
                        if (currentCodes.Contains(fallbackAuthCode))
	                    {
	                        SetAntennaModel(currentModel.strModel);
	                    }
                        else
                        {
                            cmd = "AUTH ADD " + fallbackAuthCode;
                            response = SendCommand(cmd, COMMAND_RESPONSE_TIMEOUT);
                            log.Debug(response);
                        }
                        // Reconnects so the fallback takes effect, then always throws, so the
                        // caller sees the rejection even after recovery.
                        this.Disconnect();
                        System.Threading.Thread.Sleep(10000);
                        this.Connect();
                        throw new ALRINOR.Renvirio.GNSS.NovatelDeviceInvalidAuthKeyException();
                    }
                }


                else if (response.IndexOf("<ERROR:Invalid", StringComparison.OrdinalIgnoreCase) >= 0 || response.IndexOf("<ERROR:Message missing field", StringComparison.OrdinalIgnoreCase) >= 0)
                    throw new ALRINOR.Renvirio.GNSS.NovatelDeviceException(ALRINOR.Renvirio.GNSS.NovatelDeviceException.Commands.AddAuthCode,cmd,response);
                else
                    throw new ALRINOR.Renvirio.GNSS.NovatelDeviceException(ALRINOR.Renvirio.GNSS.NovatelDeviceException.Commands.AddAuthCode, cmd, response);

            }
            catch (Exception anyBaseE)
            {
                // Every failure in the command phase is logged with its exception and rethrown
                // unchanged.
                log.Debug(anyBaseE.Message,anyBaseE);

                throw;
            }

            finally
            {
                // The handlers are restored before any exception leaves the method.
                if (bReattachEvent)
                    AttachDataReceivedEvents();
            }

            // Reached only when the OK tag was found and the new model is valid.
            progressToken.Report(100);
        }

        #region IGNSSDataLoggingSystem Members

        public event GNSSDataLoggingSystemEvents.OnNewBinaryMessageEventHandler OnNewBinaryMessage;

        double IGNSSDataLoggingSystem.LoggingRate
        {
            get
            {
                return m_dObsLoggingRate;
            }
            set
            {
                m_dObsLoggingRate = value;
            }
        }

        // Returns the shared static array itself, not a copy.
        public GNSSMessageFormat[] SupportedMessageFormats
        {
            get{return s_SupportedMessageFormats;}
        }

        // Only BINARY is supported. Reading always gives BINARY, and setting any other format
        // throws ArgumentException.
        public GNSSMessageFormat CurrentMessageFormat
        {
            get
            {
                return GNSSMessageFormat.BINARY;
            }
            set
            {
                if (value != GNSSMessageFormat.BINARY)
                    throw new ArgumentException();
            }
        }

        bool IGNSSDataLoggingSystem.IsLogging()
        {
            return m_bIsLogging;
        }

        // Does nothing if logging is already on, and throws if the receiver is not connected. For
        // each satellite system in SupportedSatelliteSystems it requests the ephemeris or almanac
        // logs once and then on change, so current data arrives at once and updates follow.
        void IGNSSDataLoggingSystem.StartLogging()
        {
            if (((IGNSSDataLoggingSystem)this).IsLogging())
                return;

            if (!IsConnected())
                throw new System.Exception("Antenna not connected");


            if ((SupportedSatelliteSystems & GNSSSystemFlag.GlONASS) == GNSSSystemFlag.GlONASS)
            {
                this.SendCommand("log gloalmanacb once", 25);
                this.SendCommand("log gloalmanacb onchanged", 25);

                this.SendCommand("log gloephemerisb once", 25);
                this.SendCommand("log gloephemerisb onchanged", 25);
            }
            if ((this.SupportedSatelliteSystems & GNSSSystemFlag.GALILEO) == GNSSSystemFlag.GALILEO)
            {
                this.SendCommand("log galfnavephemerisb once", 25);
                this.SendCommand("log galinavephemerisb once", 25);
                this.SendCommand("log galfnavephemerisb onchanged", 25);
                this.SendCommand("log galinavephemerisb onchanged", 25);
            }
            if ((this.SupportedSatelliteSystems & GNSSSystemFlag.BDS) == GNSSSystemFlag.BDS)
            {
                this.SendCommand("log bdsephemerisb once", 25);
                this.SendCommand("log bdsephemerisb onchanged", 25);
            }

            // Ionosphere/UTC and GPS ephemeris logs are requested whatever systems are supported.
            this.SendCommand("log ionutcb once", 25);
            this.SendCommand("log ionutcb onchanged", 25);
            this.SendCommand("log gpsephemb once", 25);
            this.SendCommand("log gpsephemb onchanged", 25);
            // The rate is formatted with the invariant culture, so 0.5 is sent as "0.5" and not
            // "0,5" under a comma-decimal locale.
            this.SendCommand("log rangeb ontime " + m_dObsLoggingRate.ToString(CultureInfo.InvariantCulture), 25);
            // saveconfig stores the log setup in the receiver's configuration.
            this.SendCommand("saveconfig");

            m_bIsLogging = true;
        }

        // The mirror of StartLogging: it does nothing when logging is off, unlogs the same set of
        // messages for the supported systems, and saves the configuration.
        void IGNSSDataLoggingSystem.StopLogging()
        {
            if (!((IGNSSDataLoggingSystem)this).IsLogging())
                return;

            this.SendCommand("unlog ionutcb", 25);
            this.SendCommand("unlog gpsephemb", 25);
            if ((this.SupportedSatelliteSystems & GNSSSystemFlag.GlONASS) == GNSSSystemFlag.GlONASS)
            {
                this.SendCommand("unlog gloalmanacb", 25);
                this.SendCommand("unlog gloephemerisb", 25);
            }
            if ((SupportedSatelliteSystems & GNSSSystemFlag.GALILEO) == GNSSSystemFlag.GALILEO)
            {
                this.SendCommand("unlog galfnavephemerisb", 25);
                this.SendCommand("unlog galinavephemerisb", 25);
            }
            if ((this.SupportedSatelliteSystems & GNSSSystemFlag.BDS) == GNSSSystemFlag.BDS)
            {
                this.SendCommand("unlog bdsephemerisb", 25);
            }
            this.SendCommand("unlog rangeb", 25);
            this.SendCommand("saveconfig");

            m_bIsLogging = false;
        }



        // Restarts active logging so that the commands match the current settings, for example a
        // changed logging rate or system set. Any failure is swallowed and leaves m_bIsLogging as
        // it stood at that point.
        private void GNSSDataLoggingSystem_Reset()
        {
            try
            {
                if (((IGNSSDataLoggingSystem)this).IsLogging())
                {
                    ((IGNSSDataLoggingSystem)this).StopLogging();
                    ((IGNSSDataLoggingSystem)this).StartLogging();
                }
            }
            catch
            {
            }
        }

        private void GNSSDataLoggingSystem_OnConnect()
        {
        }

        private void GNSSDataLoggingSystem_OnDisconnect()
        {
        }

        // Passes a binary message on to subscribers. Exceptions thrown by handlers are logged and
        // do not reach the caller.
        private void GNSSDataLoggingSystem_OnBinaryMessage(ALRINOR.Renvirio.GNSS.NovatelMessage Msg)
        {
            try
            {
                if (OnNewBinaryMessage != null)
                    OnNewBinaryMessage(Msg);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        #endregion

        #region IGNSSPositioningSystem Members
        public event GNSSPositioningSystemEvents.OnNewPositionEventHandler OnNewPosition;

        public event GNSSPositioningSystemEvents.OnPositionLostEventHandler OnPositionLost;

        public event GNSSPositioningSystemEvents.OnDOPValuesChangedEventHandler OnDOPValuesChanged;

        public event GNSSPositioningSystemEvents.OnPositionTypeChangedEventHandler OnPositionTypeChanged;

        public event GNSSPositioningSystemEvents.OnAntennaHeightChangedEventHandler OnAntennaHeightChanged;

        public event GNSSPositioningSystemEvents.OnPositionAccuracyChangedEventHandler OnPositionAccuracyChanged;


        // No event is raised here. StdDevPosition drives the accuracy notifications.
        public double StdDevHeight
        {
            get { return m_dStdDevHeight; }
            set
            {
                m_dStdDevHeight = value;
            }
        }

        // The accuracy notification uses m_dEstimatedPositionAccuracy with 0 while logging, and
        // the new value with the stored height deviation otherwise. OnPositionAccuracyChanged
        // fires only on a real change.
        public double StdDevPosition
        {
            get { return m_dStdDevPosition; }

            set
            {
                double newValue = value;

                if (((IGNSSDataLoggingSystem)this).IsLogging())
                {
                    NMEAMessagingSystem_OnPositionAccuracyChanged(m_dEstimatedPositionAccuracy, 0);
                }
                else
                {
                    NMEAMessagingSystem_OnPositionAccuracyChanged(newValue, m_dStdDevHeight);
                }

                // A change is a switch between NaN and a number, or a difference above 0.005.
                // Example: from 0.010, a value of 0.014 is ignored and keeps the stored 0.010,
                // while 0.016 is stored and raised. NaN to NaN counts as no change, because the
                // NaN difference fails the comparison.
                if ((double.IsNaN(newValue) && !double.IsNaN(m_dStdDevPosition)) || (!double.IsNaN(newValue) && double.IsNaN(m_dStdDevPosition)) || Math.Abs(m_dStdDevPosition - newValue) > 0.005)
                {
                    m_dStdDevPosition = newValue;

                    if (OnPositionAccuracyChanged != null)
                        OnPositionAccuracyChanged(newValue);
                }
            }
        }

        // Returns a clone, so callers cannot alter m_CurrentPosition, or null when there is no
        // current position. On an exception it logs and returns whatever newPosition held by then.
        public IGNSSPosition Position
        {
            get
            {
                IGNSSPosition newPosition = null;
                try
                {
                    if (m_CurrentPosition != null)
                    {
                        // The lock on m_lstCoordinates keeps the averaging consistent with
                        // StartPointOccupation, AbortPointOccupation and StopPointOccupation,
                        // which clear the same list.
                        newPosition = (IGNSSPosition)((ICloneable)m_CurrentPosition).Clone();
                        lock (m_lstCoordinates)
                        {
                            if (m_bStartOccupyPoint)
                            {
                                if (m_lstCoordinates.Count > 0)
                                {
                                    // During an occupation, coordinates and standard deviations
                                    // are replaced by weighted means. Example: weights 1 and 3
                                    // with latitudes 10 and 20 give (1·10 + 3·20) / 4 = 17.5.
                                    GEOCOORD geoCoordAverage = new GEOCOORD();
                                    foreach (GEOCOORD geoCoord in m_lstCoordinates)
                                    {
                                        geoCoordAverage.nWeight += geoCoord.nWeight;
                                        geoCoordAverage.dLatitude += geoCoord.nWeight * geoCoord.dLatitude;
                                        geoCoordAverage.dLongitude += geoCoord.nWeight * geoCoord.dLongitude;
                                        geoCoordAverage.dHeight += geoCoord.nWeight * geoCoord.dHeight;

                                        geoCoordAverage.dStdDevLatitude += geoCoord.nWeight * geoCoord.dStdDevLatitude;
                                        geoCoordAverage.dStdDevLongitude += geoCoord.nWeight * geoCoord.dStdDevLongitude;
                                        geoCoordAverage.dStdDevHeight += geoCoord.nWeight * geoCoord.dStdDevHeight;
                                    }

                                    newPosition.Latitude = geoCoordAverage.dLatitude / geoCoordAverage.nWeight;
                                    newPosition.Longitude = geoCoordAverage.dLongitude / geoCoordAverage.nWeight;
                                    newPosition.Height = geoCoordAverage.dHeight / geoCoordAverage.nWeight;
                                    newPosition.StdDevLatitude = geoCoordAverage.dStdDevLatitude / geoCoordAverage.nWeight;
                                    newPosition.StdDevLongitude = geoCoordAverage.dStdDevLongitude / geoCoordAverage.nWeight;
                                    newPosition.StdDevHeight = geoCoordAverage.dStdDevHeight / geoCoordAverage.nWeight;
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    log.Debug(exc);
                }


                return newPosition;
            }
        }

        // OnPositionTypeChanged fires only when the value actually differs.
        public GNSSSolutionType PositionType
        {
            get
            {
                return m_ePositionType;
            }
            set
            {
                GNSSSolutionType newPositionType = value;
                if (newPositionType != m_ePositionType)
                {
                    m_ePositionType = newPositionType;
                    if (OnPositionTypeChanged != null)
                        OnPositionTypeChanged(m_ePositionType);
                }
            }
        }

        // Unlike PositionType, this raises OnAntennaHeightChanged on every assignment, even when
        // the value is the same.
        public double AntennaHeight
        {
            get
            {
                return m_dAntennaHeight;
            }

            set
            {
                m_dAntennaHeight = value;
                if (OnAntennaHeightChanged != null)
                    OnAntennaHeightChanged(m_dAntennaHeight);
            }
        }

        // m_bSetStartTime makes the next qualifying message in ManageStaticIntervalTime record the
        // start time. The averaged coordinates start from an empty list.
        public void StartPointOccupation()
        {
            m_bSetStartTime = true;
            m_bStartOccupyPoint = true;
            lock (m_lstCoordinates)
            {
                m_lstCoordinates.Clear();
            }
        }

        // Drops the collected coordinates without building a result.
        public void AbortPointOccupation()
        {
            m_bStartOccupyPoint = false;
            lock (m_lstCoordinates)
            {
                m_lstCoordinates.Clear();
            }
        }

        // Produces results only while an occupation is active; otherwise both outputs stay null.
        // It ends the occupation and clears the collected coordinates.
        public void StopPointOccupation(out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            Pos = null;
            Obs = null;
            if (m_bStartOccupyPoint)
            {
                DateTime endTime, startTime;
                // Start and end come from GPS week and milliseconds as recorded by
                // ManageStaticIntervalTime.
                GNSSTime.Convert(m_EndTime.unGPSweek, m_EndTime.ulGPSMilliSeconds, out endTime);
                GNSSTime.Convert(m_StartTime.unGPSweek, m_StartTime.ulGPSMilliSeconds, out startTime);

                Pos = this.Position;
                if (Pos != null)
                {
                    Pos.Time = endTime;
                    Pos.Type = this.PositionType;
                }

                Obs = new GNSSObservation();
                Obs.Solution = this.PositionType;
                Obs.AntennaHeight = this.AntennaHeight;
                Obs.Antenna = this.RoverAntenna;

                Obs.ObsStartTime = startTime;
                Obs.ObsTimeStatic = m_StartTime.TimeSpan(m_EndTime);

                

                // Only GPS and GLONASS counts are queried, so other systems add nothing to the
                // totals.
                int nNumGPS = QueryNumTrackedSatellites(GNSSSystem.GPS);
                int nNumGloNass = QueryNumTrackedSatellites(GNSSSystem.GLONASS);
                int nNumSatellites = nNumGPS + nNumGloNass;

                // Packs the counts into bytes: total in bits 24–31, GPS in bits 16–23, GLONASS in
                // bits 8–15. Example: 8 GPS and 5 GLONASS give (13<<24)|(8<<16)|(5<<8).
                Obs.NumUsedSatellites = (nNumSatellites << 24) | (nNumGPS << 16) | (nNumGloNass << 8);


                // The visible count occupies the top byte only.
                Obs.NumVisibleSatellites = QueryNumVisibleSatellites(GNSSSystem.COUNT_VIS_SAT) << 24;

                // The system flag is GPS alone unless at least one GLONASS satellite is tracked.
                if (nNumGloNass == 0)
                    Obs.System = GNSSSystemFlag.GPS;
                else
                    Obs.System = GNSSSystemFlag.GPS | GNSSSystemFlag.GlONASS;

                if (m_CurrentPosition != null && Pos != null)
                {
                    IGNSSPositionDOP pdop1 = Pos as IGNSSPositionDOP;
                    IGNSSPositionDOP pdop2 = (IGNSSPositionDOP)Obs;
                    // The chained assignments copy each DOP from the live position into both the
                    // returned position and the observation.
                    pdop1.HDOP = pdop2.HDOP = m_CurrentPosition.HDOP;
                    pdop1.TDOP = pdop2.TDOP = m_CurrentPosition.TDOP;
                    pdop1.VDOP = pdop2.VDOP = m_CurrentPosition.VDOP;
                    pdop1.PDOP = pdop2.PDOP = m_CurrentPosition.PDOP;
                    pdop1.GDOP = pdop2.GDOP = m_CurrentPosition.GDOP;
                }
                lock (m_lstCoordinates)
                {
                    m_lstCoordinates.Clear();
                }

                m_bStartOccupyPoint = false;
            }
        }

        public void MeasurePoint(int lNumObsToAverage, out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double EstimatedPositionAccuracy
        {
            set
            {
                m_dEstimatedPositionAccuracy = value;
            }
        }
        #endregion

        #region Init/Reset
        // Clears the occupation timing, the current position and the flags. Deviations and type
        // are set through their properties, so their change events can fire. Exceptions are
        // swallowed.
        private void GNSSPositioningSystem_Reset()
        {
            try
            {
                m_EndTime.Reset();
                m_StartTime.Reset();
                m_CurrentPosition = null;

                m_bCheckSystemTime = true;
                m_bStartOccupyPoint = false;
                m_bSetApproximateTime = true;
                m_bPositionLost = false;
                m_bSetStartTime = false;
                lock (m_lstCoordinates)
                {
                    m_lstCoordinates.Clear();
                }
                // Going through StdDevPosition also sends an accuracy notification with NaN.
                this.StdDevHeight = double.NaN;
                this.StdDevPosition = double.NaN;
                this.PositionType = GNSSSolutionType.None;


                // Raised on every reset, unlike the timer path, which raises it only once per
                // loss.
                if (OnPositionLost != null)
                    OnPositionLost();
            }
            catch
            {
            }
        }

        // Both connect and disconnect start from a cleared positioning state.
        private void GNSSPositioningSystem_OnConnect()
        {
            try
            {
                GNSSPositioningSystem_Reset();
            }
            catch
            {
            }
        }

        private void GNSSPositioningSystem_OnDisconnect()
        {
            try
            {
                GNSSPositioningSystem_Reset();
            }
            catch
            {
            }
        }
        #endregion

        #region GNSSPositioningSystem Misc
        // Ignores messages whose time status is Unknown. An Approximate status sets
        // m_bSetApproximateTime. Exceptions are swallowed.
        private void CheckSystemTime(ALRINOR.Renvirio.GNSS.NovatelMessage Msg)
        {
            try
            {
                if (Msg.MsgHdr.byTimeStatus != (byte)ALRINOR.Renvirio.GNSS.NovatelHeader.NovatelTimeStatus.Unknown)
                {
                    if (Msg.MsgHdr.byTimeStatus == (byte)ALRINOR.Renvirio.GNSS.NovatelHeader.NovatelTimeStatus.Approximate)
                    {
                        m_bSetApproximateTime = true;
                        if (m_bCheckSystemTime)
                        {
                            DateTime dtTime;
                            ALRINOR.Renvirio.GNSS.GNSSTime.Convert(Msg.MsgHdr.MsgTime.unGPSweek, Msg.MsgHdr.MsgTime.ulGPSMilliSeconds, out dtTime);
                        }
                    }
                }
            }
            catch
            {
            }
        }


        // Tracks the static interval only while an occupation is active.
        private void ManageStaticIntervalTime(ALRINOR.Renvirio.GNSS.NovatelMessage Msg)
        {
            if (m_bStartOccupyPoint)
            {
                // While logging, observation and range-compact messages set the interval.
                // Otherwise best-position messages set it.
                if ((m_bIsLogging && (Msg.Type == ALRINOR.Renvirio.GNSS.NovatelMessageType.Observation || Msg.Type == NovatelMessageType.RangeCompact4)) || (!m_bIsLogging && Msg.Type == ALRINOR.Renvirio.GNSS.NovatelMessageType.BestPosition))
                {
                    // The first qualifying message sets the start. Every qualifying message moves
                    // the end, so the interval runs from the first to the latest.
                    if (m_bSetStartTime)
                        m_StartTime = Msg.MsgHdr.MsgTime;

                    m_bSetStartTime = false;

                    m_EndTime = Msg.MsgHdr.MsgTime;
                }
            }
        }

        // Treats the position as lost when a current position exists and no position message has
        // arrived for more than 2 seconds of the timer's clock. Exceptions are logged at info
        // level.
        private void GNSSPositioningSystem_OnSystemTimer(DateTime dt)
        {
            try
            {

                if ((m_CurrentPosition != null) && (m_dtLastPositionMsg.HasValue))
                {
                    if ((dt - m_dtLastPositionMsg.Value).TotalSeconds > 2)
                    {
                        m_CurrentPosition = null;
                        this.StdDevHeight = double.NaN;
                        this.StdDevPosition = double.NaN;
                        this.PositionType = GNSSSolutionType.None;

                        // m_bPositionLost holds back repeated OnPositionLost events on later
                        // ticks. GNSSPositioningSystem_Reset sets it back to false.
                        if ((OnPositionLost != null) && (m_bPositionLost == false))
                            OnPositionLost();

                        m_bPositionLost = true;
                    }
                }
            }
            catch (Exception exc)
            {
                log.Info("Exception in GNSSPositioningSystem_OnSystemTimer: " + exc.Message);
            }
        }

        #endregion

    }
}
