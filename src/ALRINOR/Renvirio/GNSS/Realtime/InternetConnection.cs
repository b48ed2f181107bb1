/*
 * Holds the settings of an internet link to a real-time correction source: login, mountpoint,
 * coordinate reference system, optional static address, data server and correction format. Runtime
 * state such as the worker thread, timer, handle and flags is marked XmlIgnore, so it is not part
 * of the stored settings. The connect and disconnect methods do nothing here and are virtual for
 * subclasses. Subclasses report results through the protected raise helpers, which shield callers
 * from exceptions thrown by subscribers.
 */
using System;
using System.Xml.Serialization;
using log4net;

namespace ALRINOR.Renvirio.GNSS.Realtime {
  [Serializable]
  [XmlTypeAttribute(TypeName = "InternetConnection", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
  internal class InternetConnection : IRealtimeSourceConnection {
    [XmlIgnore]
    private static log4net.ILog log =log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    [XmlIgnore]
    protected const string c_strModemType = "modem";
    [XmlIgnore]
    protected const string c_strDeviceConfig = "30000000780000001001000000C201000000080000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";

    [XmlElementAttribute(ElementName = "UserID")]
    private string m_strUserID;
    [XmlElementAttribute(ElementName = "Password")]
    private string m_strPassword;
    [XmlElementAttribute(ElementName = "MountpointID")]
    private string m_strMountpointId;
    [XmlElementAttribute(ElementName = "CoordinateReferenceSystem")]
    private string m_strCoordinateReferenceSystem;
    [XmlElementAttribute(ElementName = "StaticIPAddress")]
    private string m_strStaticIPAddress;
    [XmlElementAttribute(ElementName = "UseAuthentication")]
    private bool m_bUseAuthentication;
    [XmlElementAttribute(ElementName = "UseStaticIPAddress")]
    private bool m_bUseStaticIPAddress;
    [XmlElementAttribute(ElementName = "RealtimeDataServer")]
    private IRealtimeDataServer m_RealtimeDataServer;
    [XmlElementAttribute(ElementName = "CorrectionSettings")]
    private IRealtimeCorrectionSettings m_CorrectionSettings;
    [XmlIgnore]
    protected bool m_bRasDialReturned = false;
    [XmlIgnore]
    protected bool m_bBtDeviceConnected =false;
    [XmlIgnore]
    protected System.Threading.Thread m_thrdWorkerThread;
    [XmlIgnore]
    protected int m_nDialTimeout = 30 * 1000; // RAS dial timeout
    [XmlIgnore]
    protected bool m_bInternalGSMConnected = false;

    [XmlIgnore]
    protected RealtimeDeviceType m_eRtDeviceType;
    [XmlIgnore]
    protected System.Threading.Timer m_thrdTimer;
    /// <summary>
    /// IntPtr.Zero means no connection handle is held.
    /// </summary>
    [XmlIgnore]
    protected IntPtr m_hConnectionHandle = IntPtr.Zero;

    [XmlIgnore]
    protected ALRINOR.Renvirio.Devices.InternetConnectionType m_eConnectionType;

    public delegate void OnConnectionEstablishedEventHandler(bool Success);
    public event OnConnectionEstablishedEventHandler OnConnectionEstablished;
    public event DeviceConnectionEvents.OnDeviceConnectedEventHandler OnRealtimeDeviceConnected;

    public InternetConnection() {

    }
    #region "properties"

    public string UserID {
      get { return (m_strUserID); }
      set { m_strUserID = value; }
    }

    public string Password {
      get { return (m_strPassword); }
      set { m_strPassword = value; }
    }

    public string StaticIPAddress {
      get { return (m_strStaticIPAddress); }
      set { m_strStaticIPAddress = value; }
    }

    public bool UseAuthentication {
      get { return (m_bUseAuthentication); }
      set { m_bUseAuthentication = value; }
    }

    public bool UseStaticIPAddress {
      get { return (m_bUseStaticIPAddress); }
      set { m_bUseStaticIPAddress = value; }
    }

    public IRealtimeDataServer Server {
      get {
        return m_RealtimeDataServer;
      }
      set {
        m_RealtimeDataServer = value;
      }
    }

    public string MountpointID {
      get {
        return m_strMountpointId;
      }
      set {
        m_strMountpointId = value;
      }
    }

    public string CoordinateReferenceSystem {
      get {
        return m_strCoordinateReferenceSystem;
      }
      set {
        m_strCoordinateReferenceSystem = value;
      }
    }

    /// <summary>
    /// Read-only; this base class never assigns the field, so it keeps the enum's default unless a
    /// subclass constructor sets it, as the active variant does.
    /// </summary>
    public ALRINOR.Renvirio.Devices.InternetConnectionType ConnectionType {
      get {
        return (m_eConnectionType);
      }
    }

    public RealtimeDeviceType DeviceType {
      get {
        return m_eRtDeviceType;
      }
      set {
        m_eRtDeviceType = value;
      }
    }
    /// <summary>
    /// The getter never returns null: on first read, or after null was assigned, it builds default
    /// settings with RTCM3 format and VRS network type and keeps them.
    /// </summary>
    public IRealtimeCorrectionSettings RealtimeCorrectionSettings {
      get {
        if (m_CorrectionSettings == null) {
          m_CorrectionSettings = new RealtimeCorrectionSettings();
          m_CorrectionSettings.DataFormat = RTKDataFormat.RTCM3;
          m_CorrectionSettings.NetworkType = RTKNetworkType.VRS;
        }
        return (m_CorrectionSettings);
      }
      set {
        m_CorrectionSettings = value;
      }
    }
    #endregion

    #region "members"
    /// <summary>
    /// The base implementation does nothing; a subclass must override it to connect.
    /// </summary>
    public virtual void ActivateConnectionViaBluetooth(IRealtimeDeviceConnection btConnection) {

    }

    public virtual void ActivateConnectionViaInternalModem(IRealtimeDeviceConnection internalGSMConnection) {

    }

    /// <summary>
    /// The base implementation does nothing, so calling it on this class leaves any link untouched.
    /// </summary>
    public virtual void Disconnect() {

    }

    #endregion



    #region "protected helpers"

    /// <summary>
    /// The null check skips the call when nobody has subscribed. Any exception thrown by a handler
    /// is caught and discarded, so a failing subscriber cannot abort the code that reports the
    /// result.
    /// </summary>
    protected void RaiseEventOnConnectionEstablished(bool Success) {
      try {
        if (this.OnConnectionEstablished != null) {
          this.OnConnectionEstablished(Success);
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Same pattern as the connection event: no subscribers means no call, and handler exceptions
    /// are swallowed.
    /// </summary>
    protected void RaiseEventOnRealtimeDeviceConnected(bool Success) {
      try {
        if (this.OnRealtimeDeviceConnected != null) {
          this.OnRealtimeDeviceConnected(Success);
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Drops every subscriber of both events, so later raise calls do nothing until handlers are
    /// added again.
    /// </summary>
    protected void UnregisterEvents() {
      OnConnectionEstablished = null;
      OnRealtimeDeviceConnected = null;
    }
    /// <summary>
    /// Always INTERNET, whatever the subclass.
    /// </summary>
    public RealtimeSourceConnectionType Type {
      get { return RealtimeSourceConnectionType.INTERNET; }
    }
    #endregion
  }
}
