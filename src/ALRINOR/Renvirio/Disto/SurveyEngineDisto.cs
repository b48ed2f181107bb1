/*
 * Runs a handheld laser meter as a survey instrument. A lazily created shared instance owns a UDP
 * broadcast port, a response reader and a table of command subscriptions, and it forwards device,
 * setup and measurement events to its clients. StartSearch starts a background thread that opens
 * the broadcast port, repeatedly broadcasts a who-is-there command and collects the meters that
 * answer until a client stops it or a result is reported. An auto-reset event lets a new search
 * thread start only after the previous one has signalled that it finished. Setting Device moves
 * event subscriptions from the old device to the new one, and station setups are built from a
 * known point or a satellite position, with mounting offsets rotated by the instrument's azimuth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALRINOR.Renvirio.SurveyComputations;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Disto.Devices;

using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using System.Net;

using Java.Net;


namespace ALRINOR.Renvirio.Disto
{
    #region Renvirio SDK Engine Plugin Interfaces

    /// <summary>
    /// Implementation of the Renvirio SDK telemeasurement engine plugin using a Disto::X device.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)] //prevents multipe GUID generation to COM clients
    [ComVisibleAttribute(true)]
    [Guid("95949246-54AF-4235-A5F4-8D3FBDA8D481")]
    [ProgId("ALRINOR.Renvirio.Disto.SurveyEngineDisto")]
    public sealed class SurveyEngineDisto : ISurveyEngine2, ISurveyEngineDisto, ISurveyEngineDistoUI
    {   
        #region Data Member
        /// <summary>
        /// Current station setup, replaced by every CreateSetupOnKnownPoint call and by the Setup
        /// setter, and null until one of them runs.
        /// </summary>
        private ALRINOR.Renvirio.SurveyComputations.ITPSSetup m_tpsSetup;
        /// <summary>
        /// Set only by SetupCompleted and cleared by SetupCreate and by each new setup computation,
        /// so IsSetupCompleted reports whether the last setup was confirmed.
        /// </summary>
        private bool m_bSetupCompleted;
        /// <summary>
        /// Coordinate system and datum transformation used when a satellite position is turned into
        /// a station; both may be null and are assigned together by ChangeSpatialReference.
        /// </summary>
        private ISpatialReference m_spatialRef;
        private IDatumTransformation m_datumTrf; 

        //Singleton...
        private static SurveyEngineDisto m_SurveyEngine; 

        // Offsets for Setup computation
        private const double XOFFSET_DISTO_ON_POLE = 0.15;
        /// <summary>
        /// Together with XOFFSET_DISTO_ON_POLE, the horizontal offset used for pole setups on a
        /// known point; it is rotated by the azimuth before it is applied.
        /// </summary>
        private const double YOFFSET_DISTO_ON_POLE = 0.05;

        /// <summary>
        /// Horizontal antenna offsets for pole setups from a satellite position; the Z constant is
        /// zero, matching the zero hard-coded in the pole branch of CreateSetupOnGPSPosition.
        /// </summary>
        private const double XOFFSET_ANTENNA_ON_POLE = 0.15;
        private const double YOFFSET_ANTENNA_ON_POLE = 0.05;
        private const double ZOFFSET_ANTENNA_ON_POLE = 0.0;
        /// <summary>
        /// Added to the configured instrument height by the public CreateSetupOnKnownPoint, so a
        /// height of 1.500 becomes 1.518.
        /// </summary>
        private const double ZOFFSET_INSTRUMENT_HEIGHT = 0.018;

        /// <summary>
        /// Antenna offsets for tripod setups; the negative Z is subtracted from the position
        /// height, so the station ends up 0.125260 above the projected antenna point.
        /// </summary>
        private const double XOFFSET_ANTENNA_ON_TRIPOD = 0.160686;
        private const double YOFFSET_ANTENNA_ON_TRIPOD = 0.006690;
        private const double ZOFFSET_ANTENNA_ON_TRIPOD = -0.125260;
        //

        const int DISTO_SEARCHING_TIMEOUT = 2000;

        /// <summary>
        /// udp reader
        /// </summary>
        DistoResponseReader m_udpReader;

        /// <summary>
        /// Port for UDP connection
        /// </summary>
        IUdpIpPort m_udpPort;

        ///<summary>
        /// command subscriptions
        /// </summary>
        DistoCommandSubscription m_distoSubscriptions;

        /// <summary>
        /// Flag for thread managing
        /// </summary>
        bool m_bDistoSearchRunning = false;

        /// <summary>
        /// Reset event for terminating distosearch thread
        /// </summary>
        AutoResetEvent m_stopSearchingThreadSyncEvent;

        /// <summary>
        /// One logger for the class, named after the declaring type found through reflection.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        // Time span to wait when there are no network interfaces for broadcasting.
        const int NETWORKINTERFACE_LOADING_TIMEOUT  = 1000;
        // How many times we should try to get the network interface for broadcasting
        const int NETWORKINTERFACE_LOADING_REPEATS = 5;

        #endregion

        #region Construction & Destruction

        /// <summary>
        /// Builds the subscription table and the response reader but opens no port; the port is
        /// created later by ConnectUdp, so both reader callbacks must cope with a null port.
        /// </summary>
        public SurveyEngineDisto()
        {
            m_distoSubscriptions = new DistoCommandSubscription();
            // Created signalled so the first StartSearch passes WaitOne at once; after that, each
            // search thread signals it again in its finally block when it ends.
            m_stopSearchingThreadSyncEvent = new AutoResetEvent(true);

            // The first callback reads one line from the port and returns null to drop it: when
            // the port's address equals one of this host's own addresses, or when the read or the
            // host lookup throws.
            m_udpReader = new DistoResponseReader(() =>
            {
                try
                {
                    // The line is read before the address check, so a dropped line is still
                    // consumed from the port.
                    var response = m_udpPort.ReadLine();
                    
                    // Host addresses are resolved again for every line read.
                    var addresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

                    foreach (IPAddress item in addresses)
                    {
                        if (item.Equals(m_udpPort.IPAddress))
                            return null;
                    }

                    return response;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message, ex);
                }
                return null;
            }, () =>
                {
                    // The second callback tells the reader whether a line is waiting; it is false
                    // while no port exists or the port is closed, and any exception from the port
                    // is logged and treated as no data.
                    try
                    {
                        return m_udpPort != null && m_udpPort.IsOpen && m_udpPort.BytesToRead > 0;
                    }
                    catch (System.Exception ex)
                    {
                        log.Debug(ex.Message, ex);
                        return false;
                    }
                });
            m_udpReader.Name = "Udp Reader";
        }

        /// <summary>
        /// Creates the shared instance on the first call; CreateSetupOnGPSPosition reads its
        /// coordinate settings from the object it runs on.
        /// </summary>
        public static SurveyEngineDisto GetInstance()
        {
            if (m_SurveyEngine == null)
            {
                m_SurveyEngine = new SurveyEngineDisto();
            }

            return m_SurveyEngine;
        }

        #endregion

        #region connection

        /// <summary>
        /// Finds a wireless interface with an IPv4 address, turns that address into a broadcast
        /// address, opens the UDP port on it and starts the reader, then routes received lines to
        /// the command subscriptions.
        /// </summary>
        private void ConnectUdp()
        {

            System.Net.IPAddress netAddr = null;

            //Newtork interface are sometimes not immediately loaded for device broadcasting address.
            //We need to repeat request for network connections several times util we get it or we run out of repeats. 
            for ( int attemptsCount = 0;  attemptsCount < NETWORKINTERFACE_LOADING_REPEATS && netAddr == null; attemptsCount++) 
            {
                // Each pass walks every interface; the loop conditions stop as soon as an address
                // is found, and with NETWORKINTERFACE_LOADING_REPEATS passes and a one-second
                // sleep after each empty pass, the search gives up after about five seconds.
                Java.Util.IEnumeration enumerationInterf = NetworkInterface.NetworkInterfaces;
                while (enumerationInterf.HasMoreElements && netAddr == null)
                {
                    NetworkInterface itrf = (NetworkInterface)enumerationInterf.NextElement();
                    System.Console.WriteLine("Interface: " + itrf);

                    // Only interfaces whose name contains wlan are considered; within one, the
                    // first IPv4 address wins, and other addresses are skipped because the as cast
                    // yields null for them.
                    if (itrf.Name.Contains("wlan"))
                    {
                        Java.Util.IEnumeration enumerationInterf2 = itrf.InetAddresses;
                        while (enumerationInterf2.HasMoreElements)
                        {
                            Java.Net.Inet4Address intAdr = enumerationInterf2.NextElement() as Java.Net.Inet4Address;
                            if (intAdr != null)
                            {
                                log.Debug("found ip4 address" + intAdr);
                                byte[] tempBytes = intAdr.GetAddress();
                                // The last of the four address bytes is set to 255 to form the
                                // broadcast target, so only that last byte is treated as the host
                                // part.
                                tempBytes[3] = 255;
                                netAddr = new System.Net.IPAddress(tempBytes);
                                break;
                            }
                        }
                    }
                }

                // Sleeps only after a pass that found nothing, giving the system time to bring its
                // interfaces up.
                if (netAddr == null)
                {
                    log.Debug("no network interface found waiting for:" + NETWORKINTERFACE_LOADING_TIMEOUT);
                    Thread.Sleep(NETWORKINTERFACE_LOADING_TIMEOUT); 
                }

            }
            // If every pass failed, netAddr is still null when the port is built; any exception
            // from building, opening or starting is logged, everything is torn down through
            // DisconnectUdp, and the exception is passed on to the caller.
            try
            {
                log.Debug("ip for broadcast will be" + netAddr);
                m_udpPort = new UdpIpPort(netAddr, DistoDevice.UDP_BROADCAST_PORT);
                m_udpPort.Open();

                m_udpReader.Start();
                // The handler is attached after each Start and detached in DisconnectUdp, so a
                // connect followed by a disconnect leaves no extra attachment behind.
                m_udpReader.OnDataReceived += m_distoSubscriptions.CommandReaderDataReceived;
            }
            catch (System.Exception ex)
            {
                log.Debug("cannot connect udp: " + ex.Message, ex);
                DisconnectUdp();
                throw;
            }
        }
        
        /// <summary>
        /// Detaches the data handler and stops the reader before closing the port, so no read is
        /// attempted on a closed port; it also runs when no port was opened, because each step
        /// checks for null.
        /// </summary>
        private void DisconnectUdp()
        {
            if (m_udpReader != null)
            {
                m_udpReader.OnDataReceived -= m_distoSubscriptions.CommandReaderDataReceived;
                m_udpReader.Stop();
            }
            
            if (m_udpPort != null)
            {
                m_udpPort.Close();
            }

            // Clearing the field makes the reader's availability check return false and lets the
            // next ConnectUdp build a fresh port.
            m_udpPort = null;
        }
        
        #endregion

        #region Search Thread
        
        /// <summary>
        /// Handles any command answer during a search: only who-is-there answers count, and a
        /// serial number already in the list is ignored, so each meter appears once however many
        /// broadcasts it answers.
        /// </summary>
        private void DeviceFound(DistoCommandEventArgs args, List<IDistoDevice> devices)
        {
            if (!(args is DistoWhoCommandEventArgs))
                return;

            var whoArgs = (DistoWhoCommandEventArgs)args;

            foreach (var item in devices)
            {
                if (item.SerialNumber == whoArgs.SerialNumber)
                    return;
            }

            DistoDevice newDevice = new DistoDevice();
            newDevice.SerialNumber = whoArgs.SerialNumber;
            newDevice.FirmwareVersion = whoArgs.SoftwareVersion;
            // The new device gets a TCP port on the address that answered, using the same port
            // number as the broadcast.
            newDevice.Port = new TcpIpPort(whoArgs.IpAddress, DistoDevice.TCP_COMMUNICATION_PORT);

            devices.Add(newDevice);

            // Clients hear of each new meter only while the search flag is still set, so answers
            // arriving after StopSearch or after completion are added to the list but not
            // announced.
            if (OnNewDeviceFound != null && m_bDistoSearchRunning)
                InvokeOnNewDeviceFound(newDevice);
        }

        /// <summary>
        /// Body of the search thread started by StartSearch: it connects the broadcast port,
        /// subscribes to who-is-there answers, broadcasts every DISTO_SEARCHING_TIMEOUT
        /// milliseconds, and always signals the stop event on exit so that another search can
        /// start.
        /// </summary>
        public void DistoSearchLoop()
        {
            try
            {
                List<IDistoDevice> devices;

                //Connect UDP connection for broadcast
                try
                {
                    ConnectUdp();
                }
                catch (Exception ex)
                {
                    // On a failed connect the flag is cleared and an empty list is reported; the
                    // loop below then does not run, because the flag check comes first and
                    // short-circuits, so the null port is never touched.
                    log.Debug(ex.Message, ex);

                    m_bDistoSearchRunning = false;
                    InvokeOnSearchCompleted(new List<IDistoDevice>());
                }

                devices = new List<IDistoDevice>();

                // The closure shares this list with DeviceFound, so answers handled through the
                // subscription land in the same list the loop checks.
                var searchAction = new Action<DistoCommandEventArgs>
                    (
                    (args) => DeviceFound(args, devices)
                    );

                //Subscribe device found
                m_distoSubscriptions.AddSubscription(DistoCommands.DISTO_WHO, searchAction);

                //Start searching
                while (m_bDistoSearchRunning && m_udpPort.IsOpen)
                {
                    try
                    {
                        //Send brocast
                        DistoDevice.Send(DistoCommands.DISTO_WHO, m_udpPort);
                        // Waits two seconds for answers after each broadcast, so StopSearch takes
                        // effect only after the current wait ends.
                        Thread.Sleep(DISTO_SEARCHING_TIMEOUT);


                        // Completion is reported only when a client has subscribed and at least
                        // one meter answered; with no subscriber or no answers, broadcasting
                        // repeats until StopSearch clears the flag. For example, one meter
                        // answering within the first two-second window ends the search after a
                        // single broadcast.
                        if (m_bDistoSearchRunning && OnSearchCompleted != null && devices.Count > 0)
                        {
                            m_bDistoSearchRunning = false;

                            // The list handed out is the same object DeviceFound keeps filling
                            // until the subscription is removed below.
                            InvokeOnSearchCompleted(devices);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed send or wait is logged, and the loop tries again on its next
                        // pass.
                        log.Error(ex.Message, ex);
                    }
                }
                // Unsubscribes with the same delegate instance that was added, then closes the
                // port, before the finally block releases a waiting StartSearch.
                m_distoSubscriptions.RemoveSubscription(DistoCommands.DISTO_WHO, searchAction);

                DisconnectUdp();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // Always set, even after an exception; otherwise the next StartSearch would block
                // forever in WaitOne.
                m_stopSearchingThreadSyncEvent.Set();
            }
        }

        #endregion

        #region setup wizard

        /// <summary>
        /// Resets the completed flag and builds a fresh setup at the given point and height; only
        /// pole setups receive offsets, and every other setup type gets none.
        /// </summary>
        private void CreateSetupOnKnownPoint(IPoint KnownPoint, double dInstrumentHeight, double dAziOfRenvirio)
        {
            try
            {
                m_bSetupCompleted = false;

                m_tpsSetup = new TPSSetupClass();
                m_tpsSetup.Point = KnownPoint;
                m_tpsSetup.InstrumentHeight = dInstrumentHeight;

                //handle offsets to reduce pole tour and pole rotation errors
                if (SetupType == DistoSetupType.Pole)
                {
                    // dAziOfRenvirio goes through Math.Sin and Math.Cos, so it is in radians. The
                    // fixed offset is rotated by it: at 0 it stays 0.15 and 0.05, while at π/2 it
                    // becomes 0.05 and -0.15.
                    double SinAzi = Math.Sin(dAziOfRenvirio);
                    double CosAzi = Math.Cos(dAziOfRenvirio);

                    // The setup receives the negated rotated offset, with a zero height offset.
                    double dXOffset = XOFFSET_DISTO_ON_POLE * CosAzi + YOFFSET_DISTO_ON_POLE * SinAzi;
                    double dYOffset = (-1) * XOFFSET_DISTO_ON_POLE * SinAzi + YOFFSET_DISTO_ON_POLE * CosAzi;

                    //telescopic poles: always ZERO offsets!
                    ((ITPSSetupOffsets)m_tpsSetup).SetOffsets(-dXOffset, -dYOffset, 0.000);
                }

            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so the setup may be left partly filled,
                // and the completed flag stays false.
                log.Error(ex);
            }
        }

        #endregion

        #region ISurveyDeviceEvents
        /// <summary>
        /// Attaches connection events and point-measured events only for the event interfaces the
        /// device supports; each attachment must be undone by UnRegisterSurveyEvents with the same
        /// handlers, or a replaced device keeps raising events here.
        /// </summary>
        private void RegisterSurveyEvents(ISurveyDevice device)
        {

            //Subscribe ISurveyDevice events
            var surveyDevice = device as ISurveyDeviceEvents;

            if (surveyDevice != null)
            {
                surveyDevice.OnConnected += InvokeOnSurveyDeviceConnected;
                surveyDevice.OnDisconnected += InvokeOnSurveyDeviceDisconnected;
            }

            var distoDevice = device as IDistoDeviceEvents;
            if (distoDevice != null)
            {
                distoDevice.OnPointMeasured += InvokeOnPointMeasured;
            }
        }

        /// <summary>
        /// Mirrors RegisterSurveyEvents handler for handler and is called before a device is
        /// replaced.
        /// </summary>
        private void UnRegisterSurveyEvents(ISurveyDevice device)
        {
            //UnSubscribe ISurveyDevice events
            var surveyDevice = device as ISurveyDeviceEvents;

            if (surveyDevice != null)
            {
                surveyDevice.OnConnected -= InvokeOnSurveyDeviceConnected;
                surveyDevice.OnDisconnected -= InvokeOnSurveyDeviceDisconnected;
            }

            var distoDevice = device as IDistoDeviceEvents;
            if (distoDevice != null)
            {
                distoDevice.OnPointMeasured -= InvokeOnPointMeasured;
            }
        }

        #endregion

        #region ISurveyEngine

        /// <summary>
        /// The device is held by the measurement engine, not by this object.
        /// </summary>
        public ISurveyDevice Device
        {
            get
            {
                return DistoMeasurementEngine.Device;
            }
            set
            {
                // Assigning the current device again does nothing and raises no event. Otherwise
                // the old device loses its handlers before the new one is stored, so events are
                // never wired to two devices at once.
                if (DistoMeasurementEngine.Device != value)
                {
                    if (DistoMeasurementEngine.Device != null)
                        UnRegisterSurveyEvents(DistoMeasurementEngine.Device);

                    // A value that is not an IDistoDevice is stored as null, so no events are
                    // registered for it, while the changed event still receives the value that was
                    // passed in.
                    DistoMeasurementEngine.Device = value as IDistoDevice;

                    if(DistoMeasurementEngine.Device != null)
                        RegisterSurveyEvents(DistoMeasurementEngine.Device);

                    //Inform engine changes
                    InvokeOnSurveyDeviceChanged(value);
                }
            }
        }

        /// <summary>
        /// Starts the underlying native methods of the survey engine.
        /// </summary>
        public void Startup()
        {
            DistoMeasurementEngine.Startup(IntPtr.Zero, 0);
        }

        /// <summary>
        /// Shuts down the underlying native methods of the survey engine
        /// </summary>
        public void Shutdown()
        {
            DistoMeasurementEngine.Shutdown();
        }

        /// <summary>
        /// Renvirio's Spatial reference
        /// </summary>
        public ISpatialReference SpatialReference
        {
            get
            {
                return m_spatialRef;
            }
            // The setter is internal; outside code changes this through ChangeSpatialReference,
            // which assigns the coordinate system and the datum transformation together.
            internal set
            {
                m_spatialRef = value;
            }
        }

        /// <summary>
        /// Datum transformation method
        /// </summary>
        public IDatumTransformation DatumTransformation
        {
            get
            {
                return m_datumTrf;
            }
            internal set
            {
                m_datumTrf = value;
            }
        }

        /// <summary>
        /// Applies a new target spatial reference system and datum transformation method.
        /// </summary>
        /// <param name="spatialRef">The new spatial reference system.</param>
        /// <param name="datumTrf">The new datum transformation method or NULL if no datum transformation is required</param>
        public void ChangeSpatialReference(ISpatialReference spatialRef, IDatumTransformation datumTrf)
        {
            //change spatial reference
            SpatialReference = spatialRef;
            //change datum transformation
            DatumTransformation = datumTrf;
        }


        ///<summary>
        /// Language ID
        ///</summary>
        public int LCID
        {
            // Not supported: any read or write throws NotSupportedException, as does Statusbar
            // below.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        public ISurveyStatusbar Statusbar
        {
            get { throw new NotSupportedException(); }
        }

        ///<summary>
        ///Show the survey engine's about dialog.
        ///</summary>
        ///<param name="hwnd">The window handle to the parent window of the dialog.</param>
        public void ShowAboutDialog(IntPtr hwnd)
        {
            throw new NotSupportedException();
        }

        ///<summary>
        ///Show the survey engine's settings dialog.
        ///</summary>
        ///<param name="hwnd">The window handle to the parent window of the dialog.</param>
        public void ShowSettingsDialog(IntPtr hwnd)
        {
            // The window handle is ignored, and null is passed on instead.
            DistoMeasurementEngine.ShowSettingsDialog(null);
        }
        #endregion

        #region ISurveyEngineDisto

        /// <summary>
        /// Setup of the Disto instrument
        /// </summary>
        public ITPSSetup Setup
        {
            get
            {
                return m_tpsSetup;
            }
            // Replaces the setup object outright and leaves the completed flag as it is.
            set
            {
                //Not used in Disto
                m_tpsSetup = value;
            }
        }

        /// <summary>
        /// Property to store disto setup parameter
        /// </summary>
        public double InstrumentHeight
        {
            get
            {
                // Instrument height, setup type and mounting configuration are read and written
                // straight through to the measurement engine's general settings; this class keeps
                // no copy of them.
                return DistoMeasurementEngine.Settings.General.InstrumentHeight;
            }
            set
            {
                DistoMeasurementEngine.Settings.General.InstrumentHeight = value;
            }
        }

        /// <summary>
        /// Property to store disto setup type
        /// </summary>
        public DistoSetupType SetupType
        {
            get
            {
                return DistoMeasurementEngine.Settings.General.SetupType;
            }
            set
            {
                DistoMeasurementEngine.Settings.General.SetupType = value;
            }
        }

        /// <summary>
        /// Property to store disto setup mounting configuration
        /// </summary>
        public DistoSetupConfig SetupConfiguration
        {
            get
            {
                return DistoMeasurementEngine.Settings.General.SetupConfiguration;
            }
            set
            {
                DistoMeasurementEngine.Settings.General.SetupConfiguration = value;
            }
        }

        /// <summary>
        /// Returns at once if a search is flagged as running. Otherwise WaitOne, which has no
        /// timeout and so always returns true, blocks until any previous search thread has
        /// signalled from its finally block, and only then is a new thread started.
        /// </summary>
        public void StartSearch()
        {
            if (m_bDistoSearchRunning)
                return;


            if (m_stopSearchingThreadSyncEvent.WaitOne())
            {
                m_bDistoSearchRunning = true;

                new Thread(DistoSearchLoop).Start();                
            }
        }

        /// <summary>
        /// Only clears the flag; the search thread notices it within one broadcast wait and then
        /// closes the port itself, and no completion event is raised for a stopped search.
        /// </summary>
        public void StopSearch()
        {
            //If close call is triggered, plugin's client is not interested in handling anymore events
            m_bDistoSearchRunning = false;
        }

        /// <summary>
        /// Informs the survey engine that the interactive disto setup process is completed
        /// </summary>
        public void SetupCompleted()
        {
            // The flag is set before the event is raised, so handlers calling IsSetupCompleted see
            // true.
            m_bSetupCompleted = true;

            //Inform the setup is completed...
            InvokeOnSetupCompleted();
        }

        /// <summary>
        /// Informs the survey engine that a new station setup is being started
        /// </summary>
        public void SetupCreate()
        {
            // The flag is cleared before the event is raised, so handlers see the setup as not
            // completed.
            m_bSetupCompleted = false;

            //Inform setup is going to be created...
            InvokeOnCreatingNewSetup();
        }

        public bool IsSetupCompleted()
        {
            return m_bSetupCompleted;
        }

        /// <summary>
        /// Computes the station coodrdinates by a given known point and an azimuth
        /// </summary>
        public void CreateSetupOnKnownPoint(IPoint KnownPoint, double dAziOfRenvirio)
        {
            // Adds ZOFFSET_INSTRUMENT_HEIGHT to the configured height, so a height of 1.200 is
            // passed on as 1.218.
            CreateSetupOnKnownPoint(KnownPoint, this.InstrumentHeight + ZOFFSET_INSTRUMENT_HEIGHT, dAziOfRenvirio);
        }

        /// <summary>
        /// Computes the station coodrdinates by a given GPS position and an azimuth
        /// </summary>
        public void CreateSetupOnGPSPosition(IGNSSPosition RenvirioPosition, double dAziOfRenvirio)
        {
            // Shifts the satellite position by the antenna's mounting offset, rotated by the
            // azimuth in radians, and uses the result as a known point with zero instrument
            // height, because the height offset has already been applied to Z.
            try
            {
                double dXOffset = 0.0;
                double dYOffset = 0.0;
                double dZOffset = 0.0;

                switch (SetupType)
                {
                    case DistoSetupType.Pole:
                        dZOffset = 0.0;
                        dXOffset = XOFFSET_ANTENNA_ON_POLE * Math.Cos(dAziOfRenvirio) + YOFFSET_ANTENNA_ON_POLE * Math.Sin(dAziOfRenvirio);
                        dYOffset = (-1) * XOFFSET_ANTENNA_ON_POLE * Math.Sin(dAziOfRenvirio) + YOFFSET_ANTENNA_ON_POLE * Math.Cos(dAziOfRenvirio);

                        // With the meter on the right side only the X part changes sign; for
                        // example, at azimuth 0, X goes from 0.15 to -0.15 while Y stays 0.05.
                        if (SetupConfiguration == DistoSetupConfig.DistoOnRightSide)
                        {
                            dXOffset = -dXOffset;
                        }
                        break;
                    case DistoSetupType.Tripod:
                        dZOffset = ZOFFSET_ANTENNA_ON_TRIPOD;
                        // At azimuth 0 the tripod offset is 0.160686, 0.006690 and -0.125260, so
                        // the point moves by -0.160686 in X and -0.006690 in Y and rises by
                        // 0.125260 in Z.
                        dXOffset = XOFFSET_ANTENNA_ON_TRIPOD * Math.Cos(dAziOfRenvirio) + YOFFSET_ANTENNA_ON_TRIPOD * Math.Sin(dAziOfRenvirio);
                        dYOffset = (-1) * XOFFSET_ANTENNA_ON_TRIPOD* Math.Sin(dAziOfRenvirio) + YOFFSET_ANTENNA_ON_TRIPOD * Math.Cos(dAziOfRenvirio);
                        break;
                    default:
                        // Any other setup type throws; the catch below logs it, so no new setup is
                        // created.
                        throw new NotSupportedException();
                }

                IPoint ptKnownPt = RenvirioPosition.ToPoint(null);

                // The working coordinate settings come from this object.
                ISpatialReference workingSpatialRef = this.SpatialReference;
                IDatumTransformation workingDatumTrf = this.DatumTransformation;
                // A geographic system works in degrees, so metre offsets could not be subtracted
                // there; instead a projected system is chosen from WGS84 and the position's
                // longitude and latitude, and no datum transformation is applied for this step.
                if (workingSpatialRef is IGeographicCoordinateSystem)
                {
                    workingDatumTrf = null;
                    workingSpatialRef = Utilities.CoordUtil.GetProjectedCoordinateSystem(Utilities.CoordUtil.GetGeographicCoordinateSystemForWGS84(true), RenvirioPosition.Longitude, RenvirioPosition.Latitude);
                }

                ptKnownPt.Project(alrinorPointType.alrinorPointTypeBase, workingSpatialRef, workingDatumTrf, null);

                ptKnownPt.X = ptKnownPt.X - dXOffset;
                ptKnownPt.Y = ptKnownPt.Y - dYOffset;
                ptKnownPt.Z = ptKnownPt.Z - dZOffset;

                // The point is projected back only when a temporary system was used, which puts it
                // in the engine's own system with its own datum transformation.
                if (workingSpatialRef != this.SpatialReference)
                {
                    ptKnownPt.Project(alrinorPointType.alrinorPointTypeBase, this.SpatialReference, this.DatumTransformation, null);
                }

                CreateSetupOnKnownPoint(ptKnownPt, 0.0, dAziOfRenvirio);
            }
            catch (Exception ex)
            {
                // Errors are logged; if the failure happens before the final call, the previous
                // setup stays in place.
                log.Error(ex);
            }
        }

        /// <summary>
        /// Activate instrument by pressing Power-Button (otherwise stealth mode ignores device buttons)
        /// </summary>
        public void ActivateDevice(IntPtr hwnd)
        {
            DistoMeasurementEngine.ActivateDevice(hwnd);
        }

        /// <summary>
        /// Shows the setup wizard for measuring Distos
        /// </summary>
        public void ShowSetupWizard(IntPtr hwnd)
        {
            DistoMeasurementEngine.ShowSetupWizard(hwnd);
        }
        
        public void ShowSetupInfoDialog(IntPtr hwnd)
        {
            DistoMeasurementEngine.ShowSetupInfoDialog(hwnd);
        }
        /// <summary>
        /// Not supported; it always throws.
        /// </summary>
        public void SetSelectedPoint(double dX, double dY, double dZ)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISurveyEngineEvents
        
        public event SurveyEngineEvents.OnSurveyDeviceConnectedEventHandler OnSurveyDeviceConnected;
        public event SurveyEngineEvents.OnSurveyDeviceDisconnectedEventHandler OnSurveyDeviceDisconnected;
        public event SurveyEngineEvents.OnSurveyDeviceChangedEventHandler OnSurveyDeviceChanged;
        
        /// <summary>
        /// Each invoker runs only when a handler is attached and logs any exception the handler
        /// throws, so a failing client handler never propagates back into the device or reader that
        /// raised the event.
        /// </summary>
        private void InvokeOnSurveyDeviceConnected()
        {
            if (OnSurveyDeviceConnected != null)
            {
                try
                {
                    OnSurveyDeviceConnected();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        private void InvokeOnSurveyDeviceDisconnected()
        {
            if (OnSurveyDeviceDisconnected != null)
            {
                try
                {
                    OnSurveyDeviceDisconnected();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        private void InvokeOnSurveyDeviceChanged(ISurveyDevice NewDevice)
        {
            if (OnSurveyDeviceChanged != null)
            {
                try
                {
                    OnSurveyDeviceChanged(NewDevice);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }
        #endregion

        #region ISurveyEngineDistoEvents

        public event SurveyEngineDistoEvents.OnSearchCompletedEventHandler OnSearchCompleted;
        public event SurveyEngineDistoEvents.OnNewDeviceFoundEventHandler OnNewDeviceFound;
        public event SurveyEngineDistoEvents.OnSetupCompletedEventHandler OnSetupCompleted;
        public event SurveyEngineDistoEvents.OnSetupCreateEventHandler OnCreatingNewSetup;
        public event SurveyEngineDistoEvents.OnPointMeasuredEventHandler OnPointMeasured;

        /// <summary>
        /// Called from the search thread, so OnSearchCompleted handlers run on that thread rather
        /// than on the caller of StartSearch.
        /// </summary>
        private void InvokeOnSearchCompleted(List<IDistoDevice> lstDevices)
        {
            if (OnSearchCompleted != null)
            {
                try
                {
                    OnSearchCompleted(lstDevices);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        private void InvokeOnNewDeviceFound(IDistoDevice device)
        {
            if (OnNewDeviceFound != null)
            {
                try
                {
                    OnNewDeviceFound(device);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        private void InvokeOnSetupCompleted()
        {
            if (OnSetupCompleted != null)
            {
                try
                {
                    OnSetupCompleted();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        private void InvokeOnCreatingNewSetup()
        {
            if (OnCreatingNewSetup != null)
            {
                try
                {
                    OnCreatingNewSetup();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Wraps the raw horizontal angle, vertical angle and distance from the device in a new
        /// measurement marked as measured and transformed, then passes it with the image bytes to
        /// clients; no measurement object is built when nobody is listening.
        /// </summary>
        void InvokeOnPointMeasured(double dHz, double dV, double dDist, byte[] bmpImage)
        {
            if (OnPointMeasured != null)
            {
                try
                {
                    //Create a tpsMeasurement object
                    ITPSMeasurement TpsMeasurement = new TPSMeasurementClass();
                    TpsMeasurement.SetObservations(dHz, dV, dDist, alrinorTPSObservationUsageType.alrinorTPSObservationMeasuredTransformed);
                    OnPointMeasured(TpsMeasurement, bmpImage);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        #endregion
    }

    #endregion
}
