/*
 * Connects to a Bluetooth device named by the device connection, reads correction data from it on
 * a background thread and reports progress through two sets of events: connection events and
 * task-tracker events. Connect opens the Bluetooth adapter, sets the flag that keeps the reader
 * loop running, reports progress, and only then starts the reader thread. The reader loop raises
 * OnFinished on the first data it receives, forwards every chunk it reads, and raises a data-lost
 * event after ten seconds without data. Disconnect clears the loop flag, closes the adapter and
 * removes subscribers, so handlers must be attached again before the next Connect. Start and Stop
 * are ordered through an auto-reset wait handle.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using Android.Bluetooth;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SurveyEngines;
using log4net;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    [Serializable]
    [XmlTypeAttribute(TypeName="Radio", Namespace="ALRINOR.Devices.GNSS.Realtime")]
    public class Radio : IRealtimeDevice, IRealtimeDeviceEvents, IRadio, ITaskTracker, ITaskTrackerEvents
    {
        [XmlIgnore]
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private const byte c_btPreamble = (byte) 'f'; // 102
        private const String c_strCOM1 = "COM1";

        [XmlElement(ElementName="CanDelete")]
        private bool m_bCanDelete = false;
        [XmlElement(ElementName="DeviceConnection")]
        protected IRealtimeDeviceConnection m_rtDeviceConnection;
        [XmlElement(ElementName="SourceConnection")]
        private IRealtimeSourceConnection m_rtSourceConnection;

        [XmlIgnore]
        private bool m_bCOM1Active = false;
        /// <summary>
        /// Loop condition for the reader thread. It is set only after the adapter opens, and
        /// Disconnect clears it before closing the adapter so the reader's catch block does not
        /// report a loss for a deliberate disconnect.
        /// </summary>
        [XmlIgnore]
        private bool m_bStayConnected = false;
        [XmlIgnore]
        private bool m_bConnected = false;
        [XmlIgnore]
        private String m_strDescription;
        /// <summary>
        /// Makes OnFinished fire at most once per connection. Both Connect and Disconnect reset it.
        /// </summary>
        [XmlIgnore]
        private bool m_bFinishEventFired = false;
        [XmlIgnore]
        private String m_strMsg;
        [XmlIgnore]
        private TaskState m_State;
        [XmlIgnore]
        byte[] m_byBuffer = new byte[1024];
        /// <summary>
        /// Starts signalled, so the first Start connects at once. A successful wait resets it
        /// automatically. A second Start without a Stop in between waits the full 10 seconds, then
        /// connects anyway.
        /// </summary>
        [XmlIgnore]
        AutoResetEvent m_waitHandleStop = new AutoResetEvent(true);
        [XmlIgnore]
        private System.IO.Ports.SerialDataReceivedEventHandler m_evhSerialDataReceived;

        [XmlIgnore]
        private BluetoothDataAdapter m_btDataAdapter;

        [XmlIgnore]
        private Thread m_threadSerialPort;
        public delegate void OnConnectedToDeviceEventHandler(bool Success);
        public event OnConnectedToDeviceEventHandler OnConnectedToDevice;
        
        /// <summary>
        /// A fixed value, so every Radio instance reports the same ID.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        private Guid m_ID = new Guid("{ED68A02A-9496-433C-864D-EADA299DF499}");

        [XmlElement(ElementName="IsReadOnly")]
        private bool m_bIsReadOnly = true;

        [XmlIgnore]
        private String m_strName = "Radio";

        public Radio()
        {
        }
        /// <summary>
        /// Drops all handlers cleared by UnregisterEvents, so subscribers no longer hold references
        /// through this object's events.
        /// </summary>
        ~Radio()
        {
            UnregisterEvents();
        }
        public virtual void ConfigureDevice()
        {
        }
        /// <summary>
        /// Runs on its own thread until m_bStayConnected is false. Each pass reads up to 1024
        /// bytes. A zero-byte read counts toward a silence timer; a non-zero read restarts the
        /// timer and forwards the data.
        /// </summary>
        void ReceiveDataViaBluetooth()
        {
            int nRead = 0;
            byte[] Buffer;
            DateTime dtLast = DateTime.Now;   // last successfully read correction data
            try
            {
                while (m_bStayConnected)
                {
                    // A new array each pass means a handler that keeps the array is not
                    // overwritten by the next read.
                    Buffer = new byte[1024];
                    nRead = m_btDataAdapter.Read(Buffer, 0, Buffer.Length);

                    if (nRead == 0)
                    {
                        TimeSpan ts = DateTime.Now - dtLast;
                        // Example: with no data since the last report, the loss event fires once
                        // at about 10 s. The timer is then restarted, so the next loss event comes
                        // roughly 10 s later, not on every empty read.
                        if (ts.TotalSeconds >= 10)
                        {
                            InvokeOnCorrectionDataLost();
                            dtLast = DateTime.Now;

                        }
                    }
                    else
                    {
                        if (m_bFinishEventFired == false)
                        {
                            m_bFinishEventFired = true;

                            InvokeOnFinished(true, Strings.RTKCorrectionReceived);
                        }
                        dtLast = DateTime.Now;
                        // Only the first nRead bytes of the 1024-byte array are valid, which is
                        // why the length is passed along.
                        InvokeOnCorrectionDataReceived(Buffer, nRead);
                    }

                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                // A read failure while still meant to be connected becomes a loss event plus a
                // full Disconnect. After a deliberate Disconnect the flag is already false and the
                // exception is only logged.
                log.Debug("Exception in ReceiveDataViaBluetooth: " + ex.Message);
                if (m_bStayConnected)
                {
                    InvokeOnCorrectionDataLost();
                    Disconnect();
                }
            }
        }
        /// <summary>
        /// Clears the task-tracker events, OnConnectedToDevice and OnCorrectionDataReceived.
        /// OnConnecting, OnConnected, OnDisconnecting, OnDisconnected, OnCorrectionDataLost and
        /// OnConnectionError keep their subscribers.
        /// </summary>
        void UnregisterEvents()
        {
            OnStarted = null;
            OnStopped = null;
            OnAborted = null;
            OnResumed = null;
            OnFinished = null;
            OnProgress = null;
            OnConnectedToDevice = null;
            OnCorrectionDataReceived = null;
        }
        /// <summary>
        /// The task-tracker helpers first update Message and State, so a handler reading them sees
        /// the new values. Exceptions from handlers are logged and not passed back to the connect
        /// or reader code.
        /// </summary>
        void InvokeOnStarted(String strMsg)
        {
            Message = strMsg;
            State = TaskState.Started;
            if (OnStarted != null)
            {
                try
                {
                    OnStarted();
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }
        void InvokeOnAborted(String strMsg)
        {
            Message = strMsg;
            State = TaskState.Aborted;
            if (OnAborted != null)
            {
                try
                {
                    OnAborted();
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }
        void InvokeOnFinished(Boolean bSucceeded, String strMsg)
        {
            Message = strMsg;
            State = TaskState.Finished;
            if (OnFinished != null)
            {
                try
                {
                    OnFinished(bSucceeded);
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }
        void InvokeOnProgress(String strMsg)
        {
            Message = strMsg;
            State = TaskState.InProgress;
            if (OnProgress != null)
            {
                try
                {
                    // Progress is always reported as 0; only the message text carries information.
                    OnProgress(0, strMsg);
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }
        /// <summary>
        /// The connection-event helpers leave State and Message unchanged and only shield the
        /// caller from handler exceptions.
        /// </summary>
        void InvokeOnConnecting()
        {
            try
            {
                if (OnConnecting != null)
                    OnConnecting();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        void InvokeOnConnected()
        {
            try
            {
                if (OnConnected != null)
                    OnConnected();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        void InvokeOnDisconnecting()
        {
            try
            {
                if (OnDisconnecting != null)
                    OnDisconnecting();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        void InvokeOnDisconnected()
        {
            try
            {
                if (OnDisconnected != null)
                    OnDisconnected();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        void InvokeOnCorrectionDataReceived(byte[] Data, int DataLength)
        {
            try
            {
                if (OnCorrectionDataReceived != null)
                    OnCorrectionDataReceived(Data, DataLength);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        void InvokeOnCorrectionDataLost()
        {
            try
            {
                if (OnCorrectionDataLost != null)
                    OnCorrectionDataLost();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        /// <summary>
        /// On success it raises two progress reports, which leave Message at the
        /// waiting-for-corrections text until the reader thread finishes the task. On failure the
        /// task ends in the Aborted state.
        /// </summary>
        void FireDeviceConnectedEvent(bool bSuccess)
        {
            try
            {
                if (OnConnectedToDevice != null)
                    OnConnectedToDevice(bSuccess);
                String strState = bSuccess ? Strings.ConnectedRadio : Strings.ConnectRadioFailed;

                if (bSuccess)
                {
                    InvokeOnProgress(strState);
                    InvokeOnProgress(Strings.RTKCorrectionWaiting);
                }
                else
                {
                    InvokeOnAborted(strState);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #region IRealtimeDevice Members

        public String Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public String Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public virtual IRealtimeDeviceConnection DeviceConnection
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
        /// A connection that is not a BluetoothConnection leaves m_bConnected false, so the finally
        /// block reports failure and aborts the task. Because finally runs after either return, the
        /// device-connected result is reported exactly once per call.
        /// </summary>
        public virtual void Connect()
        {
            m_bConnected = false;
            m_bFinishEventFired = false;
            try
            {
                InvokeOnConnecting();
                log.Debug("Trying to connect the Radio.");
                
                InvokeOnStarted(Strings.ConnectingRadio);
                
                IRealtimeDeviceConnection deviceConnection = this.DeviceConnection;
                if (deviceConnection is BluetoothConnection)
                {
                    BluetoothDevice Device = ((BluetoothConnection)deviceConnection).Device;
                    try
                    {
                        m_btDataAdapter = new BluetoothDataAdapter(Device.Address, "-1", BluetoothConnectionType.Insecure);
                        m_btDataAdapter.Open();
                        m_bConnected = true;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        m_bConnected = false;
                        // Closes a partly opened adapter so a failed attempt does not leave the
                        // link open.
                        m_btDataAdapter.Close();
                    }
                    if (m_bConnected == true)
                        m_bStayConnected = true;
                }
                if (m_bConnected)
                    InvokeOnConnected();
                return;
            }
            catch (Exception e)
            {
                log.Error(e);
                m_bConnected = false;
                return;
            }
            finally
            {
                // The progress and abort reports happen here, before the reader thread exists, so
                // the first received data always moves State from InProgress to Finished.
                FireDeviceConnectedEvent(m_bConnected);
                if (m_bConnected)
                    new Thread(ReceiveDataViaBluetooth).Start();   // after "waiting for corrections": the first data finishes the task
            }
        }

        /// <summary>
        /// Does nothing unless a Connect succeeded, so repeated calls are harmless. Disconnected is
        /// raised before the subscribers are cleared, so current handlers still receive it.
        /// </summary>
        public virtual void Disconnect()
        {
            if (!m_bConnected)
                return;

            m_bFinishEventFired = false;

            try
            {
                InvokeOnDisconnecting();
                if(m_rtDeviceConnection is BluetoothConnection)
                {
                    // Cleared before Close so the reader loop exits and its catch block sees the
                    // disconnect as intended.
                    m_bStayConnected = false;
                    m_btDataAdapter.Close();
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                try
                {
                    m_bConnected = false;
                    InvokeOnDisconnected();
                    UnregisterEvents();
                    m_btDataAdapter = null;
                }
                catch
                {
                }
            }
        }

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public virtual Guid ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// A plain radio has no channel setting: the getter returns 0 and the setter throws.
        /// Derived classes can override both.
        /// </summary>
        public virtual int RadioChannel
        {
            get { return 0; }
            set { throw new Exception("Value cannot be set"); }
        }

        /// <summary>
        /// No frequency is known, so the getter returns NaN and the setter throws unless a derived
        /// class overrides it.
        /// </summary>
        public virtual double Frequency
        {
            get { return double.NaN; }
            set { throw new Exception("Value cannot be set"); }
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

        public event RealtimeDeviceEvents.OnConnectingEventHandler OnConnecting;
        public event RealtimeDeviceEvents.OnConnectedEventHandler OnConnected;
        public event RealtimeDeviceEvents.OnConnectionErrorEventHandler OnConnectionError;
        public event RealtimeDeviceEvents.OnDisconnectingEventHandler OnDisconnecting;
        public event RealtimeDeviceEvents.OnDisconnectedEventHandler OnDisconnected;
        public event RealtimeDeviceEvents.OnCorrectionDataLostEventHandler OnCorrectionDataLost;
        public event RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler OnCorrectionDataReceived;

        #endregion

        #region IRealtimeTask Members

        public void Scan()
        {
        }

        #endregion

        #region ITaskTracker Members

        /// <summary>
        /// The task name shown to trackers is fixed and separate from the editable device Name.
        /// </summary>
        string ITaskTracker.Name
        {
            get
            {
                return Strings.RTKConnectionTask;
            }
        }

        public TaskState State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public String Message
        {
            get { return m_strMsg; }
            internal set { m_strMsg = value; }
        }

        /// <summary>
        /// The argument is ignored. The wait lets a Stop that is still running finish before
        /// reconnecting.
        /// </summary>
        public void Start(object obj)
        {
            m_waitHandleStop.WaitOne(10000, false);
            Connect();
        }

        /// <summary>
        /// Unsignalling the handle around Disconnect makes a concurrent Start wait until
        /// disconnection is finished.
        /// </summary>
        public void Stop(object obj)
        {
            m_waitHandleStop.Reset();
            Disconnect();
            m_waitHandleStop.Set();
        }

        /// <summary>
        /// Only Start and Stop are supported as task controls.
        /// </summary>
        public void Abort(object obj)
        {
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
