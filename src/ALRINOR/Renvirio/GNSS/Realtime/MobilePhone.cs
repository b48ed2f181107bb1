/*
 * Links a survey receiver to a correction source and reports the connection as a tracked task.
 * Connect picks the path from the device link (Bluetooth, internal GSM or none) and the source
 * connection (internet or dial-up). Internet sources use either an NTRIP mountpoint or a raw
 * socket login on a worker thread. Every path feeds corrections into
 * FireOnCorrectionDataReceivedEvent, which forwards them and finishes the task once per
 * connection. Disconnect sets the flag the socket loop polls, closes the link and clears the task
 * subscribers. Start and Stop share a wait handle, so Start waits for a running Stop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using log4net;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.SystemUtilities;

[assembly: Xamarin.Forms.Dependency(typeof(ALRINOR.Renvirio.GNSS.Realtime.MobilePhone))] // the wizard and server pages take new instances from DependencyService
namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Implements both the realtime device contracts and the task tracker contracts, so one
    /// instance is both the correction link and the task whose State, Message and events report its
    /// progress.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "MobilePhone", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
    class MobilePhone : IRealtimeDevice, IRealtimeDeviceEvents, IMobilePhone, ITaskTracker, ITaskTrackerEvents
    {
        /// <summary>
        /// Receives whether the connection to the correction source itself (socket or mountpoint)
        /// succeeded, as distinct from the device link.
        /// </summary>
        public delegate void OnConnectedToRTKSourceEventHandler(bool Success);
        [XmlIgnore]
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public event DeviceConnectionEvents.OnDeviceConnectedEventHandler OnDeviceConnected;
        /// <summary>
        /// Raised by FireOnConnectedToRTK and by the dial-up relay; UnregisterEvents clears it on
        /// disconnect.
        /// </summary>
        public event OnConnectedToRTKSourceEventHandler OnConnectedToRTKSource;

        [XmlIgnore]
        private const int c_nGGAMsgInterval = 10000;

        [XmlIgnore]
        private string m_strName = "GSM";

        [XmlIgnore]
        private string m_strDescription;

        [XmlIgnore]
        private NTRIPClient m_ntripClient = null;

        /// <summary>
        /// Set true only by the mountpoint result, the socket connect or the dial-up device result;
        /// Disconnect does nothing while it is false.
        /// </summary>
        [XmlIgnore]
        private bool m_bConnected = false;

        /// <summary>
        /// Polled by the socket receive loop; Connect clears it before starting that loop and
        /// Disconnect sets it to end the loop.
        /// </summary>
        [XmlIgnore]
        private bool m_bDisconnect;

        [XmlIgnore]
        private IRealtimeDataServer m_rtServer;

        [XmlIgnore]
        private string m_strMsg;

        /// <summary>
        /// Starts true so the first valid fix is sent at once; the timer sets it and the receive
        /// loop clears it after each send.
        /// </summary>
        [XmlIgnore]
        private bool m_bSendGGAMsg = true;

        [XmlIgnore]
        private TaskState m_State;

        /// <summary>
        /// Taken from the measurement engine on Connect and cleared on Disconnect; while null the
        /// receive loop treats the fix as invalid and sends no GGA.
        /// </summary>
        [XmlIgnore]
        private IGNSSPositioningSystem m_gnssPosSystem = null;

        /// <summary>
        /// Starts signalled so the first Start does not wait; as an AutoResetEvent, each successful
        /// WaitOne consumes the signal.
        /// </summary>
        [XmlIgnore]
        private AutoResetEvent m_waitHandleStop = new AutoResetEvent(true);

        /// <summary>
        /// Created by the socket thread after login and disposed in that thread's finally block.
        /// </summary>
        [XmlIgnore]
        private Timer m_thrdTimer = null;

        /// <summary>
        /// Makes OnFinished fire only for the first correction chunk; Connect and Disconnect reset
        /// it.
        /// </summary>
        [XmlIgnore]
        bool m_bFinishEventFired = false;

        #region Serialized members
        [XmlElement(ElementName = "PIN")]
        private string m_strPIN;
        [XmlElement(ElementName = "PUK")]
        private string m_strPUK;
        [XmlElement(ElementName = "ID")]
        private Guid m_ID = Guid.NewGuid();
        [XmlElement(ElementName = "IsReadOnly")]
        private bool m_bIsReadOnly = true;
        [XmlElement(ElementName = "CanDelete")]
        private bool m_bCanDelete = false;
        [XmlElement(ElementName = "CanProcess")]
        private bool m_bCanProcess = false;
        [XmlElement(ElementName = "ATCommands")]
        private ATCommands m_atCommands = new ATCommands();
        [XmlElement(ElementName = "CommunicationSettings")]
        private ISerialPort m_comPortConnection = new ComPortConnection();
        [XmlElement(ElementName = "DeviceConnection")]
        private IRealtimeDeviceConnection m_rtDeviceConnection;
        [XmlElement(ElementName = "SourceConnection")]
        private IRealtimeSourceConnection m_rtSourceConnection;
        [XmlElement(ElementName = "DeviceType")]
        private RealtimeDeviceType m_eDeviceType;
        #endregion

        public IRealtimeDataServer Server
        {
            get { return m_rtServer; }
            // Requires a non-null value, since its address, port, user and password are read at
            // once to build a new NTRIP client.
            set
            {
                m_rtServer = value;
                m_ntripClient = new NTRIPClient(m_rtServer.Address, m_rtServer.PortNumber, m_rtServer.UserID, m_rtServer.Password);
            }
        }

        /// <summary>
        /// Delegates to the client built by the Server setter, so Server must be assigned first.
        /// </summary>
        public IEnumerable<IMountpoint> GetMountpoints()
        {
            return m_ntripClient.GetMountpoints();
        }

        /// <summary>
        /// Attaches the mountpoint result handler before the thread starts, so the result cannot
        /// arrive unhandled; the handler detaches itself after its first call.
        /// </summary>
        void ConnectToMountpoint()
        {
            if (m_ntripClient != null)
            {
                m_ntripClient.OnConnectedToMountpoint += new DeviceConnectionEvents.OnConnectedToMountpointEventHandler(m_ntripClient_OnConnectedToMountpoint);
            }
            new Thread(new ThreadStart(this.NtripConnectToMountpoint)).Start();
        }
        // GPID Connections
        void ConnectUsingGPUID(string strUserName, string strPassword)
        {
            // Runs the socket session on its own thread so Connect returns at once; the thread
            // reads its credentials from m_rtServer.
            new Thread(new ThreadStart(ConnectWithGPUID)).Start();
        }
        // GPID Connections
        void ConnectWithGPUID()
        {
            // Assumed true and cleared only if resolving the host or connecting throws.
            bool bSocketConnected = true;
            Socket clientSocket = null;

            try
            {
                try
                {
                    clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    IPAddress ipAddress = null;
                    //Attempt a direct connection with the Ip Address if the Address is numeric
                    try
                    {
                        // A numeric address is used directly; if parsing throws, the host is
                        // resolved by DNS and the first address returned is taken.
                        ipAddress = IPAddress.Parse(m_rtServer.Address);
                    }
                    catch
                    {
                        //Use DNS to get the Ip Address of the requested host
                        ipAddress = Dns.GetHostEntry(m_rtServer.Address).AddressList[0];
                    }
                    clientSocket.Connect(new IPEndPoint(ipAddress, m_rtServer.PortNumber));
                    m_bConnected = true;
                }
                catch
                {
                    bSocketConnected = false;
                }
                // The connection result is reported before any login data is sent.
                FireOnConnectedToRTK(bSocketConnected);

                // Send GPID message
                string strUserName = "";
                string strPassword = "";

                if (m_rtServer != null)
                {
                    strUserName = m_rtServer.UserID;
                    strPassword = m_rtServer.Password;
                }

                // With user "u" and password "p" this yields "$GPUID,u,p\r\n", sent as ASCII
                // bytes.
                string strGPIDMsg = "$GPUID," + strUserName + "," + strPassword + "\r\n";

                byte[] byteData = Encoding.ASCII.GetBytes(strGPIDMsg);

                clientSocket.Send(byteData);
                Thread.Sleep(3000);

                TimerCallback tcb = SendGGAMessage;
                // A due time of 0 fires the callback at once and then every 10 s; the callback
                // only raises a flag, so all socket sends stay on this thread.
                m_thrdTimer = new Timer(tcb, null, 0, c_nGGAMsgInterval);

                while (true)
                {
                    if (m_bDisconnect)
                        break;

                    GNSSSolutionType eSolutionType = m_gnssPosSystem != null ? m_gnssPosSystem.PositionType : GNSSSolutionType.Invalid;
                    if (m_bSendGGAMsg && eSolutionType != GNSSSolutionType.Invalid)
                    {
                        // Converts the receiver's current position into a GGA NMEA sentence and
                        // sends its text.
                        byte[] ggaData = Encoding.ASCII.GetBytes(GNSSPosition.ToGGAMessage(m_gnssPosSystem.Position).Message);
                        clientSocket.Send(ggaData);
                        m_bSendGGAMsg = false;
                    }

                    int available;
                    int count = 0;
                    // Polls every 10 ms; the post-increment allows 1000 sleeps (count 0 to 999),
                    // about 10 s, before giving up. A disconnect during the wait returns at once,
                    // and the outer finally still closes the socket.
                    while ((available = clientSocket.Available) <= 0 && count++ < 1000)
                    {
                        Thread.Sleep(10);
                        if (m_bDisconnect)
                            return;
                    }
                    // A whole window with no bytes counts as lost corrections and ends the
                    // session.
                    if (available <= 0)
                    {
                        InvokeOnCorrectionDataLost();
                        break;
                    }

                    // The buffer is sized to the bytes reported as available, and only the count
                    // actually received is forwarded.
                    byte[] oBuffer = new byte[available];
                    int nReceived = clientSocket.Receive(oBuffer, available, SocketFlags.None);
                    FireOnCorrectionDataReceivedEvent(oBuffer, nReceived);
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in MobilePhone.ConnectWithGPUID: " + ex.Message);
            }
            finally
            {
                if (m_thrdTimer != null)
                    m_thrdTimer.Dispose();
                m_thrdTimer = null;

                if (clientSocket != null)
                {
                    try
                    {
                        // Shutdown can throw on a socket that never connected; the error is
                        // swallowed so Close still runs.
                        clientSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        clientSocket.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Raises OnConnectedToRTKSource, then builds a label of the server name followed by its
        /// address in parentheses. On success it posts two progress messages (state Running); on
        /// failure it aborts the task. Handler exceptions are logged, not rethrown.
        /// </summary>
        void FireOnConnectedToRTK(bool bSuccess)
        {
            try
            {
                if (OnConnectedToRTKSource != null)
                    OnConnectedToRTKSource(bSuccess);

                string strRTKName = m_rtServer == null ? "" : m_rtServer.Name + " (" + m_rtServer.Address + ")";
                string strRTKMsg = bSuccess ? string.Format(ALRINOR.Renvirio.SurveyEngines.Strings.NfAntennaConnectMsg, strRTKName)
                    : string.Format(ALRINOR.Renvirio.SurveyEngines.Strings.NfRTKConnectionErrorMsg, strRTKName);

                if (bSuccess)
                {
                    InvokeOnProgress(strRTKMsg);
                    InvokeOnProgress(ALRINOR.Renvirio.SurveyEngines.Strings.RTKCorrectionWaiting);
                }
                else
                    InvokeOnAborted(strRTKMsg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Attaches the error, data and lost handlers before connecting so no early event is
        /// missed. The connection's own MountpointID wins, and the server's is used only when that
        /// is empty. Any exception closes the internet link, because nothing else on this thread
        /// would.
        /// </summary>
        void NtripConnectToMountpoint()
        {
            try
            {
                if (m_ntripClient != null)
                {
                    m_ntripClient.OnConnectionError += new RealtimeDeviceEvents.OnConnectionErrorEventHandler(m_ntripClient_OnConnectionError);
                    m_ntripClient.OnCorrectionDataReceived += new RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler(m_ntripClient_OnCorrectionDataReceived);
                    m_ntripClient.OnCorrectionDataLost += new RealtimeDeviceEvents.OnCorrectionDataLostEventHandler(m_ntripClient_OnCorrectionDataLost);

                    // Only reached from the internet branch of Connect, where the source
                    // connection is an InternetConnection.
                    InternetConnection iNet = (InternetConnection)m_rtSourceConnection;
                    string strID = !string.IsNullOrEmpty(iNet.MountpointID) ? iNet.MountpointID : m_rtServer.MountpointID;
                    m_ntripClient.ConnectToMountpoint(strID);
                }
            }
            catch (Exception ex)
            {
                CloseInternetConnection();
                log.Error("Exception in MobilePhone.NtripConnectToMountpoint: " + ex.Message);
            }
        }
        /// <summary>
        /// Closes with the given timeout, then detaches the three handlers so the client no longer
        /// calls into this instance.
        /// </summary>
        void CloseConnectionToNtripClient(int nTimeOutInMilliSeconds)
        {
            if (m_ntripClient != null)
            {
                m_ntripClient.CloseConnection(nTimeOutInMilliSeconds);
                m_ntripClient.OnConnectionError -= m_ntripClient_OnConnectionError;
                m_ntripClient.OnCorrectionDataReceived -= m_ntripClient_OnCorrectionDataReceived;
                m_ntripClient.OnCorrectionDataLost -= m_ntripClient_OnCorrectionDataLost;
            }
        }
        /// <summary>
        /// Errors are swallowed, since this runs on a worker thread's failure path with no caller
        /// to report to.
        /// </summary>
        private void CloseInternetConnection()
        {
            try
            {
                if (m_rtSourceConnection is InternetConnection)
                {
                    InternetConnection connInternet = (InternetConnection)m_rtSourceConnection;
                    connInternet.Disconnect();
                }
            }
            catch
            {
            }
        }

        #region IRealtimeDevice Members

        public event RealtimeDeviceEvents.OnConnectingEventHandler OnConnecting;
        public event RealtimeDeviceEvents.OnConnectedEventHandler OnConnected;
        public event RealtimeDeviceEvents.OnConnectionErrorEventHandler OnConnectionError;
        public event RealtimeDeviceEvents.OnDisconnectingEventHandler OnDisconnecting;
        public event RealtimeDeviceEvents.OnDisconnectedEventHandler OnDisconnected;
        public event RealtimeDeviceEvents.OnCorrectionDataLostEventHandler OnCorrectionDataLost;
        public event RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        public IRealtimeDeviceConnection DeviceConnection
        {
            get { return m_rtDeviceConnection; }
            set { m_rtDeviceConnection = value; }
        }

        public IRealtimeSourceConnection SourceConnection
        {
            get { return m_rtSourceConnection; }
            set { m_rtSourceConnection = value; }
        }

        /// <summary>
        /// Raises Connecting, resets the finish flag and marks the task Starting before any link
        /// work. Only Bluetooth, internal GSM or no device link is handled. Internet sources check
        /// the network, activate the link unless it is Wi-Fi, set Server (which rebuilds the NTRIP
        /// client) and branch to NTRIP or socket login. Dial-up sources wire their events and
        /// activate the link. Exceptions abort the task with RTKFailed.
        /// </summary>
        public virtual void Connect()
        {
            try
            {
                InvokeOnConnecting();

                m_bFinishEventFired = false;
                InvokeOnStarted(ALRINOR.Renvirio.SurveyEngines.Strings.ConnectingRTK);

                // Null when the engine's device is not a positioning system; the socket loop then
                // sends no GGA.
                m_gnssPosSystem = GNSSMeasurementEngine.Device as IGNSSPositioningSystem;

                if ((m_rtDeviceConnection is BluetoothConnection)
                || (m_rtDeviceConnection is InternalGSMConnection)
                || (m_rtDeviceConnection is null))
                {
                    if (this.SourceConnection is InternetConnection)
                    {
                        // With no network the task is aborted and a connection error is raised
                        // before any handler is attached.
                        if (!SysUtil.IsNetworkAvailable())
                        {
                            InvokeOnConnectionError(AppCore.Strings.MsgNoNetworkConnection);
                            return;
                        }

                        InternetConnection connInternet = (InternetConnection)this.SourceConnection;
                        connInternet.DeviceType = this.DeviceType;
                        connInternet.OnRealtimeDeviceConnected -= internetConnection_OnDeviceConnected;
                        connInternet.OnRealtimeDeviceConnected += new DeviceConnectionEvents.OnDeviceConnectedEventHandler(internetConnection_OnDeviceConnected);
                        // Wi-Fi needs no activation through the Bluetooth or internal modem link.
                        if (connInternet.ConnectionType != InternetConnectionType.Wifi)
                        {
                            if (m_rtDeviceConnection is BluetoothConnection)
                            {
                                connInternet.ActivateConnectionViaBluetooth((BluetoothConnection)m_rtDeviceConnection);
                            }
                            else if (m_rtDeviceConnection is InternalGSMConnection)
                            {
                                connInternet.ActivateConnectionViaInternalModem((InternalGSMConnection)m_rtDeviceConnection);
                            }
                        }
                        // Assigned through the property so the NTRIP client is rebuilt for this
                        // connection's server.
                        this.Server = (RealtimeDataServer)connInternet.Server;

                        InvokeOnProgress(ALRINOR.Renvirio.SurveyEngines.Strings.ConnectMountPt);

                        if (this.Server.UseNTRIP)
                        {
                            ConnectToMountpoint();
                        }
                        else
                        {
                            // Cleared before the thread starts so a flag left set by an earlier
                            // Disconnect does not end the new loop at once.
                            m_bDisconnect = false;

                            IRealtimeCorrectionSettings iRTSettings = connInternet.RealtimeCorrectionSettings;
                            ConnectUsingGPUID(iRTSettings.UserID, iRTSettings.Password);
                        }
                    }
                    else if (m_rtSourceConnection is DialUpConnection)
                    {
                        DialUpConnection dialUpConnection = (DialUpConnection)this.SourceConnection;
                        // Dial-up reports device, correction and source results through its own
                        // events, so no NTRIP client or socket is used here.
                        dialUpConnection.OnRealtimeDeviceConnected -= dialUpConnection_OnDeviceConnected;
                        dialUpConnection.OnCorrectionDataReceived -= dialUpConnection_OnCorrectionDataReceived;
                        dialUpConnection.OnConnectedToRTKSource -= dialUpConnection_OnConnectedToRTKSource;
                        dialUpConnection.OnRealtimeDeviceConnected += new DeviceConnectionEvents.OnDeviceConnectedEventHandler(dialUpConnection_OnDeviceConnected);
                        dialUpConnection.OnCorrectionDataReceived += new RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler(dialUpConnection_OnCorrectionDataReceived);
                        dialUpConnection.OnConnectedToRTKSource += dialUpConnection_OnConnectedToRTKSource;
                        if (m_rtDeviceConnection is BluetoothConnection)
                        {
                            dialUpConnection.ActivateConnectionViaBluetooth((BluetoothConnection)m_rtDeviceConnection);
                        }
                        else if (m_rtDeviceConnection is InternalGSMConnection)
                        {
                            dialUpConnection.ActivateConnectionViaInternalGSM((InternalGSMConnection)m_rtDeviceConnection);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures in the synchronous part land here; worker threads report through
                // their own paths.
                m_bConnected = false;
                InvokeOnAborted(ALRINOR.Renvirio.SurveyEngines.Strings.RTKFailed);
                log.Debug("Exception in MobilePhone.Connect: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the disconnect flag first so the socket loop stops, then tears down by source type.
        /// The finally block always marks the device disconnected, raises Disconnected and clears
        /// the task subscribers, even if closing failed.
        /// </summary>
        public virtual void Disconnect()
        {
            if (!m_bConnected)
                return;

            m_bDisconnect = true;
            m_gnssPosSystem = null;
            m_bFinishEventFired = false;

            try
            {
                InvokeOnDisconnecting();
                if (m_rtSourceConnection is InternetConnection)
                {
                    // The NTRIP client is closed, with a 10 s timeout, before the internet link it
                    // runs over.
                    CloseConnectionToNtripClient(c_nGGAMsgInterval * 1);
                    InternetConnection connInternet = (InternetConnection)m_rtSourceConnection;
                    connInternet.Disconnect();
                }
                else if (m_rtSourceConnection is DialUpConnection)
                {
                    DialUpConnection dialUpConnection = (DialUpConnection)m_rtSourceConnection;
                    dialUpConnection.Disconnect();
                }
            }
            catch (Exception ex)
            {
                BaseUtilities.LogError(log, ex);
            }
            finally
            {
                try
                {
                    m_bConnected = false;

                    InvokeOnDisconnected();
                    UnregisterEvents();
                }
                catch (Exception ex)
                {
                    BaseUtilities.LogError(log, ex);
                }
            }
        }

        /// <summary>
        /// Clears only the task tracker events and the two connection-result events; the realtime
        /// device events such as OnConnected and OnCorrectionDataReceived keep their subscribers.
        /// </summary>
        private void UnregisterEvents()
        {
            OnStarted = null;
            OnStopped = null;
            OnAborted = null;
            OnResumed = null;
            OnFinished = null;
            OnProgress = null;
            OnDeviceConnected = null;
            OnConnectedToRTKSource = null;
        }
        /// <summary>
        /// Each task helper sets Message and State before raising its event, so handlers read the
        /// new values; handler exceptions are logged and swallowed.
        /// </summary>
        void InvokeOnStarted(string strMsg)
        {
            this.Message = strMsg;
            this.State = TaskState.Starting;

            if (OnStarted != null)
            {
                try
                {
                    OnStarted();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }
        void InvokeOnAborted(string strMsg)
        {
            this.Message = strMsg;
            this.State = TaskState.Aborting;

            if (OnAborted != null)
            {
                try
                {
                    OnAborted();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }
        void InvokeOnFinished(bool bSucceeded, string strMsg)
        {
            this.Message = strMsg;
            this.State = TaskState.Finishing;

            if (OnFinished != null)
            {
                try
                {
                    OnFinished(bSucceeded);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }
        void InvokeOnProgress(string strMsg)
        {
            this.Message = strMsg;
            // Progress is always reported as 0 percent; only the message changes.
            this.State = TaskState.Running;

            if (OnProgress != null)
            {
                try
                {
                    OnProgress(0, strMsg);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        void InvokeOnConnecting()
        {
            try { if (OnConnecting != null) OnConnecting(); }
            catch (Exception oEx) { log.Error(oEx); }
        }
        void InvokeOnConnected()
        {
            try { if (OnConnected != null) OnConnected(); }
            catch (Exception oEx) { log.Error(oEx); }
        }
        /// <summary>
        /// Aborts the task first, so State is already Aborting when OnConnectionError handlers run.
        /// </summary>
        void InvokeOnConnectionError(string strMsg)
        {
            try
            {
                InvokeOnAborted(strMsg);
                if (OnConnectionError != null) OnConnectionError(strMsg);
            }
            catch (Exception oEx) { log.Error(oEx); }
        }
        void InvokeOnDisconnecting()
        {
            try { if (OnDisconnecting != null) OnDisconnecting(); }
            catch (Exception oEx) { log.Error(oEx); }
        }
        void InvokeOnDisconnected()
        {
            try { if (OnDisconnected != null) OnDisconnected(); }
            catch (Exception oEx) { log.Error(oEx); }
        }
        void InvokeOnCorrectionDataReceived(byte[] Data, int DataLength)
        {
            try { if (OnCorrectionDataReceived != null) OnCorrectionDataReceived(Data, DataLength); }
            catch (Exception oEx) { log.Error(oEx); }
        }
        void InvokeOnCorrectionDataLost()
        {
            try { if (OnCorrectionDataLost != null) OnCorrectionDataLost(); }
            catch (Exception oEx) { log.Error(oEx); }
        }

        /// <summary>
        /// The mountpoint result decides m_bConnected and is then reported through
        /// FireOnConnectedToRTK. The handler detaches itself, so each ConnectToMountpoint call is
        /// handled once; removing a new delegate works because delegate equality compares target
        /// and method.
        /// </summary>
        void m_ntripClient_OnConnectedToMountpoint(bool Success, string strMsg)
        {
            m_bConnected = Success;
            if (m_bConnected)
                InvokeOnConnected();
            else
                InvokeOnConnectionError(strMsg);

            FireOnConnectedToRTK(Success);
            if (m_ntripClient != null)
                m_ntripClient.OnConnectedToMountpoint -= new DeviceConnectionEvents.OnConnectedToMountpointEventHandler(m_ntripClient_OnConnectedToMountpoint);
        }

        /// <summary>
        /// Any exception from forwarding is swallowed so the client's receive path keeps running.
        /// </summary>
        void m_ntripClient_OnCorrectionDataReceived(byte[] Data, int DataLength)
        {
            try
            {
                FireOnCorrectionDataReceivedEvent(Data, DataLength);
            }
            catch { } //ignore invalid data
        }

        void m_ntripClient_OnCorrectionDataLost()
        {
            InvokeOnCorrectionDataLost();
        }

        void m_ntripClient_OnConnectionError(string strMsg)
        {
            InvokeOnConnectionError(strMsg);
        }

        /// <summary>
        /// Null data or a non-positive length is dropped. Each valid chunk is forwarded, and the
        /// first one after Connect also finishes the task with success: three chunks give three
        /// OnCorrectionDataReceived calls and one OnFinished.
        /// </summary>
        void FireOnCorrectionDataReceivedEvent(byte[] Data, int DataLength)
        {
            if (Data == null || DataLength <= 0)
                return;

            InvokeOnCorrectionDataReceived(Data, DataLength);

            if (!m_bFinishEventFired)
            {
                m_bFinishEventFired = true;
                InvokeOnFinished(true, ALRINOR.Renvirio.SurveyEngines.Strings.RTKCorrectionReceived);
            }
        }
        /// <summary>
        /// Runs on a timer thread and only raises the flag; the socket thread does the sending.
        /// </summary>
        void SendGGAMessage(Object objStateInfo)
        {
            m_bSendGGAMsg = true;
        }

        /// <summary>
        /// For internet sources the device link result only reports progress; m_bConnected waits
        /// for the mountpoint or socket result.
        /// </summary>
        void internetConnection_OnDeviceConnected(bool Success)
        {
            FireOnDeviceConnectedEvent(Success);
        }
        /// <summary>
        /// For dial-up the device link result is the connection result; failure raises a connection
        /// error with an empty message.
        /// </summary>
        void dialUpConnection_OnDeviceConnected(bool Success)
        {
            m_bConnected = Success;
            if (m_bConnected)
                InvokeOnConnected();
            else
                InvokeOnConnectionError("");

            FireOnDeviceConnectedEvent(Success);
        }

        /// <summary>
        /// Raises OnDeviceConnected, then moves the task to Running on success or Aborting on
        /// failure.
        /// </summary>
        void FireOnDeviceConnectedEvent(bool Success)
        {
            if (OnDeviceConnected != null)
                OnDeviceConnected(Success);

            if (Success)
                InvokeOnProgress(ALRINOR.Renvirio.SurveyEngines.Strings.RTKDeviceConnected);
            else
                InvokeOnAborted(ALRINOR.Renvirio.SurveyEngines.Strings.RTKDeviceConnectFailed);
        }
        /// <summary>
        /// Forwards the dial-up source result without changing task state.
        /// </summary>
        void dialUpConnection_OnConnectedToRTKSource(bool Success)
        {
            if (OnConnectedToRTKSource != null)
                OnConnectedToRTKSource(Success);
        }
        void dialUpConnection_OnCorrectionDataReceived(byte[] Data, int DataLength)
        {
            FireOnCorrectionDataReceivedEvent(Data, DataLength);
        }

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public string PIN
        {
            get { return m_strPIN; }
            set { m_strPIN = value; }
        }

        public string PUK
        {
            get { return m_strPUK; }
            set { m_strPUK = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
        }

        public bool CanDelete
        {
            get { return m_bCanDelete; }
            set { m_bCanDelete = value; }
        }

        public bool IsReadOnly
        {
            get { return m_bIsReadOnly; }
            set { m_bIsReadOnly = value; }
        }

        public ATCommands Commands
        {
            get { return m_atCommands; }
            set { m_atCommands = value; }
        }

        public ISerialPort CommunicationSettings
        {
            get { return m_comPortConnection; }
            set { m_comPortConnection = value; }
        }

        public RealtimeDeviceType DeviceType
        {
            get { return m_eDeviceType; }
            set { m_eDeviceType = value; }
        }

        /// <summary>
        /// The tracker name is a fixed resource string, separate from the device Name property.
        /// </summary>
        string ITaskTracker.Name
        {
            get { return ALRINOR.Renvirio.SurveyEngines.Strings.RTKConnectionTask; }
        }

        public TaskState State
        {
            get
            {
                return m_State;
            }
            set
            {
                m_State = value;
            }
        }

        public string Message
        {
            get
            {
                return m_strMsg;
            }
            // Set only by the task helpers, so Message always holds the text of the last reported
            // step.
            internal set
            {
                m_strMsg = value;
            }
        }

        /// <summary>
        /// Waits up to 10 s for the stop handle, which Stop holds reset while disconnecting, then
        /// connects even if the wait timed out. Since the handle auto-resets, a second Start with
        /// no Stop in between waits the full 10 s.
        /// </summary>
        public void Start(object obj)
        {
            m_waitHandleStop.WaitOne(c_nGGAMsgInterval);
            Connect();
        }

        /// <summary>
        /// Resets the handle so a concurrent Start waits until Disconnect has finished, then
        /// signals it.
        /// </summary>
        public void Stop(object obj)
        {
            m_waitHandleStop.Reset();
            Disconnect();
            m_waitHandleStop.Set();
        }

        public void Abort(object obj)
        {
            // The task cannot be aborted; callers always get NotSupportedException.
            throw new NotSupportedException();
        }

        public event TaskTrackerEvents.OnStartedEventHandler OnStarted;

        public event TaskTrackerEvents.OnStoppedEventHandler OnStopped;

        public event TaskTrackerEvents.OnAbortedEventHandler OnAborted;

        public event TaskTrackerEvents.OnResumedEventHandler OnResumed;

        public event TaskTrackerEvents.OnFinishedEventHandler OnFinished;

        public event TaskTrackerEvents.OnProgressEventHandler OnProgress;
        #endregion
    }
}
