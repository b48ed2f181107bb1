using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Com.Alrinor.Renvirio;
using Com.Alrinor.Renvirio.Gnss;
using ALRINOR;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Ports;
using MvvmCross.Platform.Core;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using Resource = ALRINOR.Renvirio.SurveyEngines.Resource;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// AlrinorLocationService implements <a href="https://developer.android.com/guide/topics/manifest/service-element#bind">bound android service</a>
    /// </summary>
    // exported is set to false as this service should not be exported and only used within the application itself
    [Service(Name = "com.alrinor.renvirio.LocationService", Exported = false)]
    public class AlrinorLocationService : Service
    {
        #region class data members
        /// <summary>Conversion constant from radian to degree</summary>
        private const double m_dRadToDegree = 57.29577951308232;
        /// <summary>
        /// Broadcast action sent by both RTK buttons of the notification view;
        /// NotificationEventHandler receives it and toggles the correction link of the survey
        /// engine.
        /// </summary>
        private const string ActionConnectDisconnectRTK = "alrinor.renvirio.action.CONNECT_DISCONNECT_RTK";
        /// <summary>
        /// Broadcast action sent by the settings button of the notification view;
        /// NotificationEventHandler receives it and starts a settings activity.
        /// </summary>
        private const string ActionShowGNSSAntennaSettings = "alrinor.renvirio.action.SHOW_GNSS_ANTENNA_SETTINGS";

        /// <summary>
        /// Result of the quality-gate check on the latest position, true when the limits failed.
        /// While true, the solution icon and accuracy text are drawn red and positions are not
        /// pushed to the mock location provider.
        /// </summary>
        private bool m_bLimitsExceeded = false;
        /// <summary>
        /// Small-icon resource for the foreground notification. UpdatePositionType swaps it to
        /// match the solution type, and UpdateNotificationView applies it on the next repost.
        /// </summary>
        private int m_nServiceNotificationIcon = SurveyEngines.Resource.Drawable.renvirio_white_small;
        /// <summary>
        /// Next token handed out by AddServiceEventListener. It starts at 1 and grows by one per
        /// registration, so tokens do not repeat until the counter wraps.
        /// </summary>
        private int m_nServiceEventToken = 1;
        /// <summary>
        /// Parallel arrays with m_arrSnr, m_arrAzimuth and m_arrElevation: index i of each
        /// describes the same satellite. They are reused across satellite-info events and
        /// reallocated only when the satellite count changes.
        /// </summary>
        private int[] m_arrPrn = null;
        /// <summary>
        /// Tracked-satellite counts. Slot (int)GNSSSystem - 1 holds one system's count and slot 6
        /// holds the sum. It is null while no device is connected in foreground mode, which
        /// UpdateSatellites draws as dashes.
        /// </summary>
        private int[] m_arrNumSats = null;
        private float[] m_arrSnr = null;
        private float[] m_arrAzimuth = null;
        private float[] m_arrElevation = null;
        /// <summary>
        /// The two RTK button bitmaps carry the same correction-source icon and differ only in the
        /// colour of the status line drawn under it. UpdateRTKConnectionState colours one or both
        /// lines to show link progress.
        /// </summary>
        private Bitmap m_bmpRTK1 = null;
        private Bitmap m_bmpRTK2 = null;
        /// <summary>
        /// The bitmaps for solution type, accuracy and satellites are created on first draw and
        /// bound once into m_ServiceNotificationView. Later draws repaint the same pixels instead
        /// of binding new bitmaps.
        /// </summary>
        private Bitmap m_bmpPosType = null;
        private Bitmap m_bmpAccuracy = null;
        private Bitmap m_bmpSatellites = null;
        /// <summary>
        /// Each paint and canvas is created together with the bitmap it draws on, inside the Update
        /// method that owns that bitmap, so they are null until that method first runs with
        /// location enabled.
        /// </summary>
        private Paint m_paintRTK = null;
        private Paint m_paintPosType = null;
        private Paint m_paintAccuracy = null;
        private Canvas m_canvasRTK1 = null;
        private Canvas m_canvasRTK2 = null;
        private Canvas m_canvasPosType = null;
        private Canvas m_canvasAccuracy = null;
        /// <summary>
        /// Position in m_lstSupportedSatelliteSystems of the system shown on the lower line of the
        /// satellites bitmap. The timer advances it; it is set to -1 on disconnect, which
        /// UpdateSatellites treats as nothing to show.
        /// </summary>
        private int m_nIndexOfSatSysToDisplay = 0;
        /// <summary>
        /// Systems the connected device reports as supported, filled in the fixed order GPS,
        /// GLONASS, Galileo, BeiDou, Japan when a device connects while the service is in the
        /// foreground.
        /// </summary>
        private List<GNSSSystem> m_lstSupportedSatelliteSystems = null;
        /// <summary>
        /// Serial port opened in StartService only when the device-variant check in SystemInfo is
        /// true; every incoming NMEA message is written to it.
        /// </summary>
        private BluetoothPort m_btPort = null;
        /// <summary>
        /// Cache behind the DistanceUnit property; it stays null until the first accuracy text is
        /// drawn.
        /// </summary>
        private UnitSettings m_UnitSettings = null;
        /// <summary>
        /// When true, the next new position queues one background attempt to connect the realtime
        /// corrections and then clears the flag. It is refreshed from the profile's AutoConnect
        /// setting on connect and on profile change.
        /// </summary>
        private bool m_bAutoConnectRTK = false;

        /// <summary>
        /// True between StartForeground and StopForeground. Most notification drawing, the
        /// satellite bookkeeping and the error notifications are skipped while it is false.
        /// </summary>
        private bool m_bStartedInForeground = false;
        /// <summary>
        /// This flag and m_bCorrectionDataLostMsgShown pick the correction-loss message. The first
        /// records whether any correction data arrived since the link came up. The second holds the
        /// loss message to once until data arrives again or the link reconnects or disconnects.
        /// </summary>
        private bool m_bCorrectionDataReceived = false;
        private bool m_bCorrectionDataLostMsgShown = false;
        /// <summary>
        /// Broadcast receivers registered in OnCreate and unregistered in OnDestroy; the power
        /// manager exists only on the device variant.
        /// </summary>
        private RenvirioPowerManager m_RenvirioPowerMgr = null;
        private LocationStateManager m_LocationStateMgr = null;

        //Notification view for Android O
        private RemoteViews m_ServiceNotificationView = null;

        /// <summary>
        /// Five-second timer created with the notification view, started when a device connects in
        /// foreground mode and stopped on disconnect; its Elapsed handler runs on a thread-pool
        /// thread.
        /// </summary>
        private System.Timers.Timer m_ServiceNotificationTimer = null;

        /// <summary>
        /// Current realtime profile. Its Device supplies the correction-source connection used for
        /// display names, and it is the fallback source of realtime events when the survey device
        /// is not itself a realtime device.
        /// </summary>
        private IRealtimeProfile m_rtProfile = null;
        /// <summary>
        /// Object whose realtime connection events are currently subscribed. It is always detached
        /// through DisconnectRealtimeDeviceEvents before it is replaced, so handlers are not
        /// attached twice.
        /// </summary>
        private IRealtimeDeviceEvents m_rtDeviceEvents = null;

        /// <summary>
        /// The enum values double as indices into m_arrEvents, so the index returned by
        /// WaitHandle.WaitAny maps straight back: 0 means stop, 1 means run another connection
        /// pass.
        /// </summary>
        private enum SyncEvent
        {
            StopThread,
            ResumeThread
        }

        /// <summary>
        /// Two auto-reset events created in StartService. The connection thread waits on both; each
        /// Set of ResumeThread releases exactly one loop pass, and several Sets before the wait
        /// collapse into one.
        /// </summary>
        private AutoResetEvent[] m_arrEvents = null;
        private ISurveyEngine m_SurveyEngine = null;
        private ISurveyDevice m_SurveyDevice = null;
        /// <summary>
        /// Thread running AntennaConnectionThread, started once in StartService.
        /// </summary>
        private System.Threading.Thread m_AntennaConnectionThread = null;
        private NotificationEventHandler m_notificationEventHandler = null;
        /// <summary>
        /// Created in StartService only when the device-variant check is false; it receives
        /// positions that pass the quality gates.
        /// </summary>
        private MockLocationProvider m_mockLocationProvider = null;
        /// <summary>
        /// Binder listeners keyed by the token from AddServiceEventListener; the dictionary is
        /// created on first registration.
        /// </summary>
        private Dictionary<int, IAlrinorLocationServiceEvents> m_dicServiceEventHandlers = null;
        /// <summary>
        /// Listener lists for NMEA, position and satellite clients, each created on first add.
        /// Removal matches entries by binder identity, not by proxy object.
        /// </summary>
        private List<INmeaMessageListener> m_lstNmeaMsgListeners = null;
        private List<IAlrinorPositionListener> m_lstPositionListeners = null;
        private List<ISatelliteSystemListener> m_lstSatSystemListeners = null;
        #endregion

        #region class properties and methods

        /// <summary>Building device name from its sensor type and sensor model.</summary>
        public string DeviceName
        {
            // Uses the device's Name and falls back to its sensor type string when Name throws or
            // is empty. It returns "" when no device is set, and also when the fallback cast
            // fails, because that exception is caught and logged.
            get
            {
                var strName = "";
                try
                {
                    if (m_SurveyDevice != null)
                    {
                        try
                        {
                            strName = m_SurveyDevice.Name;
                        }
                        catch { }

                        if (string.IsNullOrEmpty(strName))
                        {
                            strName = ((IGNSSDevice)m_SurveyDevice).SensorType.ToString();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, "AlrinorLocationManager", "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                }
                return strName;
            }
        }

        /// <summary>The SurveyEngine which will be used.</summary>
        public ISurveyEngine SurveyEngine
        {
            get
            {
                return m_SurveyEngine;
            }
        }

        /// <summary>The SurveyDevice which will be used.</summary>
        public ISurveyDevice SurveyDevice
        {
            // The handlers detach from the old device and its realtime events before the field is
            // swapped, then attach to the new one. This keeps a device from running this service's
            // handlers twice and stops the old device calling in. Only connection-state events are
            // handled here; position and satellite events are attached in OnSurveyDeviceConnected.
            private set
            {
                try
                {
                    if (m_SurveyDevice is ISurveyDeviceEvents)
                    {
                        ((ISurveyDeviceEvents)m_SurveyDevice).OnConnected -= ISurveyDeviceEvents_OnSurveyDeviceConnected;
                        ((ISurveyDeviceEvents)m_SurveyDevice).OnDisconnected -= ISurveyDeviceEvents_OnSurveyDeviceDisconnected;
                    }

                    if (m_SurveyDevice is ISurveyDeviceEvents2)
                    {
                        ((ISurveyDeviceEvents2)m_SurveyDevice).OnConnectionLost -= ISurveyDeviceEvents_OnSurveyDeviceConnectionLost;
                    }

                    // The realtime event source may be the survey device itself, so it has to be
                    // released together with the old device.
                    DisconnectRealtimeDeviceEvents();

                    m_SurveyDevice = value;

                    // ConnectRealtimeDeviceEvents reads m_SurveyDevice, so it must run after the
                    // assignment to pick the new device as its source.
                    ConnectRealtimeDeviceEvents();

                    if (m_SurveyDevice is ISurveyDeviceEvents)
                    {
                        ((ISurveyDeviceEvents)m_SurveyDevice).OnConnected += ISurveyDeviceEvents_OnSurveyDeviceConnected;
                        ((ISurveyDeviceEvents)m_SurveyDevice).OnDisconnected += ISurveyDeviceEvents_OnSurveyDeviceDisconnected;
                    }

                    if (m_SurveyDevice is ISurveyDeviceEvents2)
                    {
                        ((ISurveyDeviceEvents2)m_SurveyDevice).OnConnectionLost += ISurveyDeviceEvents_OnSurveyDeviceConnectionLost;
                    }
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                }
            }
            get
            {
                return m_SurveyDevice;
            }
        }

        /// <summary>
        /// Called when the system location setting comes on. If licensed, it puts the service into
        /// the foreground with a freshly drawn notification, and in every case it wakes the
        /// connection thread so the device gets connected.
        /// </summary>
        public void OnLocationProviderEnabled()
        {
            try
            {
                if (IsLicensed(ProductType.Renvirio_AntennaSettings))
                {
                    // The view has to exist before InitializeNotificationControls, because each
                    // Update method binds its bitmap into it on first use.
                    SetupNotificationView();
                    InitializeNotificationControls();

                    // Same builder settings as in StartService: an ongoing, non-cancellable status
                    // notification whose content is the custom view. The small icon starts as the
                    // default and is replaced on later reposts.
                    var builder = new NotificationCompat.Builder(Android.App.Application.Context, "SensorNotificationChannel");
                    builder.SetOngoing(true);
                    builder.SetAutoCancel(false);
                    builder.SetWhen(SysUtil.JavaTimeInMilliseconds(DateTime.UtcNow));
                    builder.SetPriority(1);
                    builder.SetSmallIcon(SurveyEngines.Resource.Drawable.renvirio_white_small);
                    builder.SetContent(m_ServiceNotificationView);
                    builder.SetCategory(NotificationCompat.CategoryStatus);


                    // Shares its id with UpdateNotificationView, so every later Notify replaces
                    // this notification rather than adding a second one.
                    StartForeground(AppCore.AppUtilities.SensorNotificationViewId, builder.Build());
                    m_bStartedInForeground = true;
                }
                // Wakes the connection thread; with location now enabled, its pass connects the
                // device if it is not connected.
                m_arrEvents[(int)SyncEvent.ResumeThread].Set();
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Called when the system location setting goes off. It draws the no-position state, tells
        /// position listeners the position is lost, leaves the foreground, and wakes the thread so
        /// it disconnects the device.
        /// </summary>
        public void OnLocationProviderDisabled()
        {
            try
            {
                // Counts are dropped so any later satellite redraw shows dashes instead of stale
                // numbers.
                m_arrNumSats = null;
                // Reuses the position-lost path so registered position listeners receive
                // OnPositionLost. The drawing steps inside it depend on
                // SystemInfo.IsLocationEnabled().
                IGNSSPositioningSystemEvents_OnPositionLost();
                if (m_bStartedInForeground)
                {
                    // Passing true also removes the ongoing notification from the shade.
                    StopForeground(true);
                    m_bStartedInForeground = false;
                }
                // On this pass the thread sees location disabled and, if the device is connected,
                // stops NMEA logging and disconnects it.
                m_arrEvents[(int)SyncEvent.ResumeThread].Set();
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Builds a display name and a type label for the current profile's correction source. For
        /// internet and radio sources the name is the server name or base station ID, falling back
        /// to the type label when empty. For SBAS both become the PPP type string if the device
        /// offers a valid PPP subscription, otherwise "SBAS". Any other source leaves both empty.
        /// Callers run it inside try blocks because m_rtProfile or its Device may be null.
        /// </summary>
        private void GetNameForCorrectionSource(out string strName, out string strTypeName)
        {
            strName = "";
            strTypeName = "";
            var conn = m_rtProfile.Device.SourceConnection;
            if (conn is InternetConnection)
            {
                strTypeName = Renvirio.SurveyEngines.Strings.NfRTKSourceNetwork;
                strName = ((InternetConnection)conn).Server.Name;
                if (string.IsNullOrEmpty(strName) == true)
                {
                    strName = strTypeName;
                }
            }
            else if (conn is RadioConnection)
            {
                strTypeName = Renvirio.SurveyEngines.Strings.NfRTKSourceSingleBaseStation;
                strName = ((RadioConnection)conn).BaseStationID;
                if (string.IsNullOrEmpty(strName) == true)
                {
                    strName = strTypeName;
                }
            }
            else if (conn is SBASConnection)
            {
                IPrecisePointPositioning ppp = m_SurveyDevice as IPrecisePointPositioning;
                if (ppp != null && ppp.IsSubscriptionValid() == true)
                {
                    strTypeName = strName = BaseUtilities.ConvertPPPTypeToString(ppp.Type);
                }
                else
                {
                    strTypeName = strName = "SBAS";
                }
            }
        }

        /// <summary>
        /// The antenna-settings product counts as licensed without a license query whenever the
        /// device-variant check is false. Every other case needs a license from LicenseManager that
        /// is not expired. A missing license or any exception yields false.
        /// </summary>
        private static bool IsLicensed(ProductType eProduct)
        {
            bool bValid = false;
            try
            {
                if (eProduct == ProductType.Renvirio_AntennaSettings && !SystemInfo.IsRenvirio20())
                {
                    bValid = true;
                }
                else
                {
                    var li = LicenseManager.GetInstance().QueryLicense(eProduct);
                    if (li != null)
                    {
                        bValid = !li.IsExpired();
                    }
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, "AlrinorLocationManager", "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
            return bValid;
        }

        /// <summary>
        /// Pixel to dp conversion using the system display density, truncated toward zero; at
        /// density 2.75, 100 px gives 36 dp.
        /// </summary>
        private int px2dp(int px)
        {
            var dp = (int)(px / Resources.System.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Dp to pixel conversion, truncated toward zero; at density 2.75, 64 dp gives 176 px and
        /// 50 dp gives 137 px (137.5 truncated). All notification bitmaps are sized through this.
        /// </summary>
        private int dp2px(int dp)
        {
            var px = (int)(dp * Resources.System.DisplayMetrics.Density);
            return px;
        }

        /// <summary>Service method to register a listener to ALRINOR location service events.</summary>
        /// <param name="binder">Binder of the listener.</param>
        /// <returns>Returns an valid token if success; else -1.</returns>
        private int AddServiceEventListener(IBinder binder)
        {
            // The token is taken before Add, so the first registration returns 1 and the next
            // returns 2. The binder is wrapped as an event proxy and stored; the -1 named in the
            // summary comes only from the stub class when it holds no service.
            if (m_dicServiceEventHandlers == null)
            {
                m_dicServiceEventHandlers = new Dictionary<int, IAlrinorLocationServiceEvents>();
            }
            var nToken = m_nServiceEventToken++;
            m_dicServiceEventHandlers.Add(nToken, IAlrinorLocationServiceEventsStub.AsInterface(binder));
            return nToken;
        }

        /// <summary>Service method to register a listener for NMEA messages.</summary>
        /// <param name="listener">Listener instance.</param>
        /// <returns>True if success.</returns>
        private bool AddNmeaMessageListener(INmeaMessageListener listener)
        {
            // Duplicates are allowed: the same listener added twice receives each message twice
            // and needs two removals.
            if (m_lstNmeaMsgListeners == null)
            {
                m_lstNmeaMsgListeners = new List<INmeaMessageListener>();
            }
            m_lstNmeaMsgListeners.Add(listener);
            return true;
        }

        /// <summary>Service method to register a listener for position messages.</summary>
        /// <param name="listener">Listener instance.</param>
        /// <returns>True if success.</returns>
        private bool AddPositionListener(IAlrinorPositionListener listener)
        {
            // Same rules as the NMEA list: created on first use, duplicates kept, and true
            // returned unconditionally.
            if (m_lstPositionListeners == null)
            {
                m_lstPositionListeners = new List<IAlrinorPositionListener>();
            }
            m_lstPositionListeners.Add(listener);
            return true;
        }

        /// <summary>Service method to register a listener for satellite system messages.</summary>
        /// <param name="listener">Listener instance.</param>
        /// <returns>True if success.</returns>
        private bool AddSatelliteSystemListener(ISatelliteSystemListener listener)
        {
            // Same rules as the NMEA list: created on first use, duplicates kept, and true
            // returned unconditionally.
            if (m_lstSatSystemListeners == null)
            {
                m_lstSatSystemListeners = new List<ISatelliteSystemListener>();
            }
            m_lstSatSystemListeners.Add(listener);
            return true;
        }

        /// <summary>
        /// Loads the unit settings once from the system settings and subscribes inside the null
        /// check, so the change handler is attached only once. When the unit of length changes, the
        /// accuracy bitmap is redrawn from the device's current StdDevPosition so the text uses the
        /// new unit.
        /// </summary>
        private UnitSettings DistanceUnit
        {
            get
            {
                if (m_UnitSettings == null)
                {
                    m_UnitSettings = (UnitSettings)RenvirioApp.GetInstance().SystemSettings.Get(UnitSettings.Name);
                    m_UnitSettings.OnPropertyChanged += (prop) =>
                    {
                        if (prop.Name == PropertySet.GetPropertyName<UnitSettings>(x => x.UnitOfLength) && prop.Value != null)
                        {
                            var ssdev = SurveyDevice as IGNSSPositioningSystem;
                            if (ssdev != null)
                            {
                                UpdatePositionAccuracy(ssdev.StdDevPosition);
                            }
                        }
                    };
                }
                return m_UnitSettings;
            }
        }

        /// <summary>
        /// Draws a round-capped horizontal line across the lower part of the bitmap, writing
        /// straight into its locked pixel buffer through a SkiaSharp surface. With nSize =
        /// dp2px(50) the line runs at y = 0.825 * nSize from dp2px(15) to nSize - dp2px(15); at
        /// density 2 that is y 82.5 from x 30 to x 70 on a 100 px bitmap. The pixel change lands in
        /// place on bmp, the bitmap bound into the notification view.
        /// </summary>
        private Bitmap DrawLineToRTKBitmap(Bitmap bmp, SKColor color)
        {
            try
            {
                // Must equal the size used to create the RTK bitmaps in UpdateRTKImage, since the
                // surface is given these dimensions and a row stride of nSize * 4 bytes for the
                // 4-byte pixels.
                var nSize = dp2px(50);
                var paint = new SKPaint { Style = SKPaintStyle.Fill, StrokeWidth = 6.5f, IsAntialias = true, StrokeCap = SKStrokeCap.Round, Color = color };
                using (var surface = SKSurface.Create(nSize, nSize, SkiaSharp.SKColorType.Rgba8888, SKAlphaType.Premul, bmp.LockPixels(), nSize * 4))
                {
                    // The canvas is not cleared, so the new line simply paints over the previous
                    // line colour at the same place while the icon above stays intact.
                    surface.Canvas.DrawLine(dp2px(15), nSize * 0.825f, nSize - dp2px(15), nSize * 0.825f, paint);
                }
                // Unlocking after the surface is disposed hands the written pixels back to
                // Android.
                bmp.UnlockPixels();
                bmp = Bitmap.CreateScaledBitmap(bmp, nSize, nSize, true);
                return bmp;
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
            // Reached only after an exception has been logged.
            return null;
        }

        /// <summary>
        /// Does its work only while no engine exists, so repeated OnStartCommand calls do nothing.
        /// The order is: Forms initialisation, engine startup with the device-changed subscription,
        /// profile and realtime events, the optional foreground notification, the wait events and
        /// the thread, and finally the serial port or the mock provider.
        /// </summary>
        private void StartService()
        {
            try
            {
                if (m_SurveyEngine == null)
                {
                    // Forms is initialised with the service's application context only if the
                    // process has not done so already.
                    if (!Xamarin.Forms.Forms.IsInitialized)
                    {
                        Xamarin.Forms.Forms.Init(ApplicationContext, null);
                    }
                    // The device-changed handler is attached before Startup, so a device change
                    // raised during startup is handled as well.
                    m_SurveyEngine = GNSSSurveyEngine.GetInstance();
                    ((ISurveyEngineEvents)m_SurveyEngine).OnSurveyDeviceChanged += ISurveyEngineEvents_OnSurveyDeviceChanged;
                    m_SurveyEngine.Startup();

                    // The profile is read before ConnectRealtimeDeviceEvents because that method
                    // falls back to the profile's device as event source.
                    m_rtProfile = GNSSMeasurementEngine.ProfileManager.CurrentProfile;
                    // Without a current profile, auto-connect stays off until a profile change or
                    // a device connect supplies one.
                    m_bAutoConnectRTK = m_rtProfile != null && m_rtProfile.AutoConnect;
                    ConnectRealtimeDeviceEvents();
                    GNSSMeasurementEngine.ProfileManager.OnCurrentProfileChanged += RealtimeProfileManager_OnCurrentProfileChanged;

                    // The foreground start needs location on as well as the license; otherwise
                    // OnLocationProviderEnabled performs it later.
                    if (SystemInfo.IsLocationEnabled() && 
                            IsLicensed(ProductType.Renvirio_AntennaSettings))
                    {
                        SetupNotificationView();
                        InitializeNotificationControls();

                        var builder = new NotificationCompat.Builder(Android.App.Application.Context, "SensorNotificationChannel");
                        builder.SetOngoing(true);
                        builder.SetAutoCancel(false);
                        builder.SetWhen(SysUtil.JavaTimeInMilliseconds(DateTime.UtcNow));
                        builder.SetPriority(1);
                        builder.SetSmallIcon(SurveyEngines.Resource.Drawable.renvirio_white_small);
                        builder.SetContent(m_ServiceNotificationView);
                        builder.SetCategory(NotificationCompat.CategoryStatus);

                        StartForeground(AppCore.AppUtilities.SensorNotificationViewId, builder.Build());
                        m_bStartedInForeground = true;
                    }

                    // The events must exist before the thread starts, because the thread waits on
                    // them and the location and device handlers Set them. Index 0 is StopThread
                    // and index 1 is ResumeThread, matching the enum.
                    m_arrEvents = new AutoResetEvent[2] { new AutoResetEvent(false), new AutoResetEvent(false) };
                    m_AntennaConnectionThread = new System.Threading.Thread(AntennaConnectionThread);
                    // The thread first takes the engine's current device and makes one connection
                    // pass before its first wait.
                    m_AntennaConnectionThread.Start();

                    if (SystemInfo.IsRenvirio20())
                    {
                        // The port is opened here and closed in StopService under the same variant
                        // check.
                        m_btPort = new BluetoothPort(0, "-1", BluetoothConnectionType.SPP);
                        m_btPort.Open();
                    }
                    else
                    {
                        m_mockLocationProvider = new MockLocationProvider(this);
                    }
                }
                return;
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Reverses StartService. It detaches the device connection, position, satellite and
        /// realtime handlers and the engine and profile subscriptions, then shuts the engine down
        /// and clears the references, so a later StartService builds everything again.
        /// </summary>
        private void StopService()
        {
            try
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "ALRINOR.Renvirio.AlrinorLocationService stopped.");
                if (m_SurveyEngine != null)
                {
                    if (m_SurveyDevice is ISurveyDeviceEvents)
                    {
                        ((ISurveyDeviceEvents)m_SurveyDevice).OnConnected -= ISurveyDeviceEvents_OnSurveyDeviceConnected;
                        ((ISurveyDeviceEvents)m_SurveyDevice).OnDisconnected -= ISurveyDeviceEvents_OnSurveyDeviceDisconnected;
                    }

                    if (m_SurveyDevice is ISurveyDeviceEvents2)
                    {
                        ((ISurveyDeviceEvents2)m_SurveyDevice).OnConnectionLost -= ISurveyDeviceEvents_OnSurveyDeviceConnectionLost;
                    }

                    // Called even if the position and satellite handlers were never attached; for
                    // ordinary C# events, removing a handler that is not attached changes nothing.
                    DisconnectSurveyDeviceEvents(m_SurveyDevice);
                    DisconnectRealtimeDeviceEvents();

                    ((ISurveyEngineEvents)m_SurveyEngine).OnSurveyDeviceChanged -= ISurveyEngineEvents_OnSurveyDeviceChanged;
                    GNSSMeasurementEngine.ProfileManager.OnCurrentProfileChanged -= RealtimeProfileManager_OnCurrentProfileChanged;

                    // Setting the engine to null afterwards makes a second StopService a no-op and
                    // lets StartService run again.
                    m_SurveyEngine.Shutdown();
                    m_SurveyEngine = null;
                    m_SurveyDevice = null;
                    if (SystemInfo.IsRenvirio20())
                    {
                        m_btPort.Close();
                    }
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Posts a separate, dismissable notification under SensorNotificationId that opens the
        /// given intent when tapped, shown only while in the foreground. The flags bring an
        /// existing activity of the task to the front and clear those above it, or start a new task
        /// when none exists.
        /// </summary>
        private void ShowNotification(string strTitle, string strMsg, Intent notificationIntent)
        {
            if (m_bStartedInForeground == true)
            {
                var notification = new NotificationCompat.Builder(Android.App.Application.Context, "SensorNotificationChannel");
                notification.SetAutoCancel(true); // TRUE: Cancel notification after click
                notification.SetSmallIcon(SurveyEngines.Resource.Drawable.renvirio_white_small);
                notificationIntent.SetFlags(ActivityFlags.ReorderToFront | ActivityFlags.ClearTop | ActivityFlags.NewTask);
                notification.SetContentIntent(PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.Mutable));
                notification.SetContentText(strMsg);
                notification.SetContentTitle(strTitle);
                notification.SetTicker(new Java.Lang.StringBuilder(strMsg)); // Message that appears in the notification bar when the notification first appears
                // The timestamp is hidden only on versions that have SetShowWhen, guarded by the
                // JellyBeanMr1 check.
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.JellyBeanMr1)
                {
                    notification.SetShowWhen(false);
                }
                ((Android.App.NotificationManager)Application.Context.GetSystemService(Context.NotificationService)).Notify(AppCore.AppUtilities.SensorNotificationId, notification.Build());
            }
        }

        /// <summary>
        /// Draws the start state of every notification control: no position, empty accuracy,
        /// satellite counts or dashes. The RTK icon is drawn only when the measurement engine
        /// reports ready, since its current profile is read here.
        /// </summary>
        private void InitializeNotificationControls()
        {
            UpdatePositionType(GNSSSolutionType.NoPosition);
            UpdatePositionAccuracy(double.NaN);
            UpdateSatellites();
            if (GNSSMeasurementEngine.IsEngineReady())
            {
                UpdateRTKImage(GNSSMeasurementEngine.ProfileManager.CurrentProfile.Type);
            }
        }

        /// <summary>
        /// Builds the custom view once per service instance. Both RTK buttons send the same
        /// broadcast, while the settings button uses a different action, so its pending intent
        /// stays distinct even though all three use request code 0. The timer is created here but
        /// started only in OnSurveyDeviceConnected.
        /// </summary>
        private void SetupNotificationView()
        {
            if (m_ServiceNotificationView == null)
            {
                m_ServiceNotificationView = new RemoteViews(PackageName, SurveyEngines.Resource.Layout.location_service_notification);
                m_ServiceNotificationView.SetOnClickPendingIntent(SurveyEngines.Resource.Id.btnRTK, PendingIntent.GetBroadcast(this, 0, new Intent(ActionConnectDisconnectRTK), PendingIntentFlags.Mutable));
                m_ServiceNotificationView.SetOnClickPendingIntent(SurveyEngines.Resource.Id.btnRTK2, PendingIntent.GetBroadcast(this, 0, new Intent(ActionConnectDisconnectRTK), PendingIntentFlags.Mutable));
                m_ServiceNotificationView.SetOnClickPendingIntent(SurveyEngines.Resource.Id.btnSettings, PendingIntent.GetBroadcast(this, 0, new Intent(ActionShowGNSSAntennaSettings), PendingIntentFlags.Mutable));
                // 5 * 1000 ms gives a tick every five seconds.
                m_ServiceNotificationTimer = new Timer(5 * 1000);
                m_ServiceNotificationTimer.Elapsed += new ElapsedEventHandler(ServiceNotificationTimerElapsed);
            }
        }

        /// <summary>
        /// Each loop pass brings the device's connection in line with the location setting. With
        /// location on and the device disconnected it connects; with location off and the device
        /// connected it stops NMEA logging and disconnects. The connection handlers are detached
        /// during the pass, so a Connected or Disconnected event raised by the pass's own call does
        /// not run setup a second time; the pass calls OnSurveyDeviceConnected or
        /// OnSurveyDeviceDisconnected itself. The loop ends once StopThread is signalled.
        /// </summary>
        private void AntennaConnectionThread()
        {
            Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "AntennaConnectionThread started.");
            try
            {
                // The property setter attaches the connection handlers and realtime events for the
                // engine's current device.
                SurveyDevice = m_SurveyEngine.Device;
                bool isConnected = false;
                bool isLocationEnabled = false;
                // Limits the connection-error notification to once per failing streak; it is
                // re-armed when a pass ends connected or with location off.
                bool showErrorMsg = true;
                do
                {
                    // With no device the pass does nothing and the thread waits for the next
                    // signal, such as a device change.
                    if (m_SurveyDevice != null)
                    {
                        try
                        {
                            isConnected = m_SurveyDevice.IsConnected();
                            isLocationEnabled = SystemInfo.IsLocationEnabled();
                            if (m_SurveyDevice is ISurveyDeviceEvents)
                            {
                                ((ISurveyDeviceEvents)m_SurveyDevice).OnConnected -= ISurveyDeviceEvents_OnSurveyDeviceConnected;
                                ((ISurveyDeviceEvents)m_SurveyDevice).OnDisconnected -= ISurveyDeviceEvents_OnSurveyDeviceDisconnected;
                            }

                            if (m_SurveyDevice is ISurveyDeviceEvents2)
                            {
                                ((ISurveyDeviceEvents2)m_SurveyDevice).OnConnectionLost -= ISurveyDeviceEvents_OnSurveyDeviceConnectionLost;
                            }

                            if (isLocationEnabled)
                            {
                                if (isConnected == false)
                                {
                                    m_SurveyDevice.Connect();
                                    // Connect may return without a connection; only a confirmed
                                    // IsConnected runs the setup, otherwise the retry below takes
                                    // over.
                                    if (m_SurveyDevice.IsConnected())
                                    {
                                        isConnected = true;
                                        OnSurveyDeviceConnected();
                                    }
                                }
                            }
                            else
                            {
                                if (isConnected == true)
                                {
                                    // Logging is stopped before disconnecting, and any failure
                                    // there is ignored so the disconnect still happens.
                                    if (m_SurveyDevice is INMEAMessagingSystem)
                                    {
                                        try
                                        {
                                            ((INMEAMessagingSystem)m_SurveyDevice).StopLogging();
                                        }
                                        catch { }
                                    }
                                    m_SurveyDevice.Disconnect();
                                    if (!m_SurveyDevice.IsConnected())
                                    {
                                        isConnected = false;
                                        OnSurveyDeviceDisconnected();
                                    }
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                            // On the first failure of a streak the message goes to the tray, but
                            // only while in the foreground. The in-app notification is added on
                            // that first failure either way.
                            if (showErrorMsg == true)
                            {
                                if (m_bStartedInForeground == true)
                                {
                                    var strMsg = string.Format(Renvirio.SurveyEngines.Strings.NfAntennaConnectionErrorMsg, DeviceName);
                                    var notificationIntent = new Intent();
                                    notificationIntent.SetAction(Intent.ActionView);
                                    notificationIntent.PutExtra("Activity", "AntennaSettingsActivity");
                                    // Targets the main activity by package and class name, with an
                                    // Activity extra naming the screen to show.
                                    notificationIntent.SetComponent(new ComponentName(Android.App.Application.Context.PackageName, "alrinor.renvirio.zenoconnect.MainActivity"));

                                    ShowNotification(Renvirio.SurveyEngines.Strings.NfAntennaConnectionErrorTitle, strMsg, notificationIntent);
                                }
                                showErrorMsg = false;

                                Renvirio.Framework.NotificationManager.GetInstance().Add(new AntennaConnectionFailedNotification(m_SurveyEngine));
                            }
                        }
                        finally
                        {
                            // Reattaching in finally restores the handlers even when Connect or
                            // Disconnect threw.
                            if (m_SurveyDevice is ISurveyDeviceEvents)
                            {
                                ((ISurveyDeviceEvents)m_SurveyDevice).OnConnected += ISurveyDeviceEvents_OnSurveyDeviceConnected;
                                ((ISurveyDeviceEvents)m_SurveyDevice).OnDisconnected += ISurveyDeviceEvents_OnSurveyDeviceDisconnected;
                            }

                            if (m_SurveyDevice is ISurveyDeviceEvents2)
                            {
                                ((ISurveyDeviceEvents2)m_SurveyDevice).OnConnectionLost += ISurveyDeviceEvents_OnSurveyDeviceConnectionLost;
                            }
                        }

                        // While location is on and the device stays disconnected, the pass sleeps
                        // two seconds and signals itself, so WaitAny returns at once. If Connect
                        // keeps failing, the error appears once and a retry follows about every
                        // two seconds until it succeeds.
                        if (isLocationEnabled == true && isConnected == false)
                        {
                            System.Threading.Thread.Sleep(2000);
                            m_arrEvents[(int)SyncEvent.ResumeThread].Set();
                        }
                        else
                        {
                            // A connected device or disabled location ends the failing streak, so
                            // a later failure reports again.
                            showErrorMsg = true;
                        }
                    }
                } while (WaitHandle.WaitAny(m_arrEvents) != (int)SyncEvent.StopThread);
                // Reached only after StopThread was signalled; an exception instead ends the
                // thread through the outer catch.
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "AntennaConnectionThread finished.");
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>Service method to remove the registered listener for AlrinorLocationService events.</summary>
        /// <param name="token">Token identifying the registered listener.</param>
        /// <returns>True if success.</returns>
        private bool RemoveServiceEventListener(int token, IBinder binder)
        {
            // Removal goes by token. Dictionary.Remove does not throw for an unknown token, so
            // true comes back whenever the dictionary exists; false means nothing was ever
            // registered or an exception was caught.
            Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "RemoveServiceEventListener called.");
            if (m_dicServiceEventHandlers != null)
            {
                try
                {
                    m_dicServiceEventHandlers.Remove(token);
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "ServiceEventListener removed.");
                    return true;
                }
                catch(System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                }
            }
            Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "Failed to remove ServiceEventListener");
            return false;
        }

        /// <summary>Service method to remove the registered NMEA messages listener.</summary>
        /// <param name="listener">Listener instance.</param>
        /// <returns>True if success.</returns>
        private bool RemoveNmeaMessageListener(INmeaMessageListener listener)
        {
            // Finds the first listener whose binder equals the given one's, so a new proxy for the
            // same remote object still matches; only one of several duplicates is removed per
            // call. A miss gives index -1 and RemoveAt throws, and a list never created throws
            // too; both are caught and return false.
            try
            {
                m_lstNmeaMsgListeners.RemoveAt(m_lstNmeaMsgListeners.FindIndex(x => x.AsBinder().Equals(listener.AsBinder())));
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "NmeaMessageListener removed");
                return true;
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "Failed to remove NmeaMessageListener Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
            return false;
        }

        /// <summary>Service method to remove the registered position messages listener.</summary>
        /// <param name="listener">Listener instance.</param>
        /// <returns>True if success.</returns>
        private bool RemovePositionListener(IAlrinorPositionListener listener)
        {
            try
            {
                // Same binder matching and failure path as RemoveNmeaMessageListener, applied to
                // the position listener list.
                m_lstPositionListeners.RemoveAt(m_lstPositionListeners.FindIndex(x => x.AsBinder().Equals(listener.AsBinder())));
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "PositionListener removed");
                return true;
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "Failed to remove PositionMessageListener Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
            return false;
        }

        /// <summary>Service method to remove the registered satellite system messages listener.</summary>
        /// <param name="listener">Listener instance.</param>
        /// <returns>True if success.</returns>
        private bool RemoveSatelliteSystemListener(ISatelliteSystemListener listener)
        {
            try
            {
                // Same binder matching and failure path as RemoveNmeaMessageListener, applied to
                // the satellite listener list.
                m_lstSatSystemListeners.RemoveAt(m_lstSatSystemListeners.FindIndex(x => x.AsBinder().Equals(listener.AsBinder())));
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "SatelliteSystemListener removed");
                return true;
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "Failed to remove SatelliteSystemListener Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Redraws the satellites bitmap in two lines: the upper line is "Σ:" plus the total, the
        /// lower line is the displayed system's letter plus its count. With counts
        /// {8,5,0,0,0,0,13}, list [GPS, Glonass] and index 1, the upper line is "Σ:13" and the
        /// lower is the GLONASS letter, a colon and " 5". Nothing is drawn while location is
        /// disabled.
        /// </summary>
        private void UpdateSatellites()
        {
            try
            {
                if (SystemInfo.IsLocationEnabled())
                {
                    var nSize = dp2px(64);
                    var strTotal = "- ";
                    var strNum = "";
                    var strChar = "";
                    // Null counts leave the upper line as "Σ:- " and the lower line empty; a known
                    // system with zero satellites shows "- ".
                    if (m_arrNumSats != null)
                    {
                        strNum = "- ";
                        if (m_arrNumSats[6] > 0)
                        {
                            // The {0,2} format right-aligns in two characters: 7 becomes " 7" and
                            // 13 stays "13".
                            strTotal = string.Format("{0,2}", m_arrNumSats[6]);
                        }

                        // The range check covers -1 after a disconnect and a stale index after the
                        // list changed size.
                        if (m_lstSupportedSatelliteSystems != null && m_nIndexOfSatSysToDisplay >= 0 && m_nIndexOfSatSysToDisplay < m_lstSupportedSatelliteSystems.Count)
                        {
                            var type = m_lstSupportedSatelliteSystems[m_nIndexOfSatSysToDisplay];
                            strChar = string.Format("{0}:", AppUtilities.GetSatelliteSystemCharacter(type));
                            // Counts are stored at (int)GNSSSystem - 1, the same slot used in
                            // OnSurveyDeviceConnected and in the tracked-satellites handler.
                            if (m_arrNumSats[(int)type - 1] > 0)
                            {
                                strNum = string.Format("{0,2}", m_arrNumSats[(int)type - 1]);
                            }
                        }
                    }

                    // Created once and bound into the view; later draws repaint these pixels, and
                    // the shade shows them after UpdateNotificationView reposts the notification.
                    if (m_bmpSatellites == null)
                    {
                        m_bmpSatellites = Bitmap.CreateBitmap(nSize, nSize, Bitmap.Config.Argb8888);
                        m_ServiceNotificationView.SetImageViewBitmap(SurveyEngines.Resource.Id.ivSatellites, m_bmpSatellites);
                    }
                    // The surface writes into the locked pixel buffer of the bitmap, with a row
                    // stride of nSize * 4 for 4-byte pixels.
                    using (var surface = SKSurface.Create(nSize, nSize, SkiaSharp.SKColorType.Rgba8888, SKAlphaType.Premul, m_bmpSatellites.LockPixels(), nSize * 4))
                    {
                        var canvas = surface.Canvas;
                        // Clears to transparent so text from the previous draw does not show
                        // through.
                        canvas.Clear();
                        var bgPaint = new SKPaint { Style = SKPaintStyle.Fill, Color = SKColors.Transparent, IsAntialias = true };

                        var strUpperLine = "Σ:" + strTotal;
                        var strLowerLine = strChar + strNum;
                        var fontPaintUpper = new SKPaint { Color = SKColors.Black, IsAntialias = true, TextAlign = SKTextAlign.Left, Typeface = SKTypeface.FromFamilyName("Arial", SKTypefaceStyle.Bold) };
                        fontPaintUpper.TextSize = dp2px(24);
                        var boundsUpper = new SKRect();
                        fontPaintUpper.MeasureText(strUpperLine, ref boundsUpper);
                        // Subtracting the text bounds' MidY, which is negative above the baseline,
                        // centres the upper line around a quarter of the height. With nSize 176
                        // and MidY -9 the baseline is 44 + 9 = 53, and it is drawn 2 px lower.
                        var ptUpperLeft = new SKPoint(10, nSize / 4 - boundsUpper.MidY);
                        var fontPaintLower = new SKPaint { Color = SKColors.Black, IsAntialias = true, TextAlign = SKTextAlign.Left, Typeface = SKTypeface.FromFamilyName("Arial", SKTypefaceStyle.Bold) };
                        fontPaintLower.TextSize = fontPaintUpper.TextSize;
                        var boundsLower = new SKRect();
                        fontPaintLower.MeasureText(strLowerLine, ref boundsLower);
                        // The lower line's baseline sits at 87.5 percent of the height, 154 px for
                        // a 176 px bitmap.
                        var ptLowerLeft = new SKPoint(10, nSize * 0.875f);

                        canvas.DrawText(strUpperLine, ptUpperLeft.X, ptUpperLeft.Y + 2, fontPaintUpper);
                        canvas.DrawText(strLowerLine, ptLowerLeft.X, ptLowerLeft.Y, fontPaintLower);
                    }
                    // The pixels are handed back only after the surface is disposed.
                    m_bmpSatellites.UnlockPixels();
                }
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the ongoing notification with the current small icon and the shared custom view
        /// and posts it under the foreground id, replacing the shown one; it does nothing outside
        /// the foreground. Every Update method needs a later call to this before its change becomes
        /// visible.
        /// </summary>
        private void UpdateNotificationView()
        {
            if (m_bStartedInForeground)
            {
                var builder = new NotificationCompat.Builder(Android.App.Application.Context, "SensorNotificationChannel");
                builder.SetOngoing(true);
                builder.SetAutoCancel(false);
                builder.SetWhen(SysUtil.JavaTimeInMilliseconds(DateTime.UtcNow));
                builder.SetPriority(1);
                builder.SetSmallIcon(m_nServiceNotificationIcon);
                builder.SetContent(m_ServiceNotificationView);
                builder.SetCategory(NotificationCompat.CategoryStatus);

                Android.App.NotificationManager.FromContext(Application.Context).Notify(AppCore.AppUtilities.SensorNotificationViewId, builder.Build());
            }
        }

        /// <summary>
        /// Draws the accuracy text as large as fits the width. TextSize grows from 1 until the
        /// measured width reaches nSize, then steps back one; if "0.02 m" first measures 176 px or
        /// more at size 31, the final size is 30. NaN leaves the bitmap cleared, and nothing is
        /// drawn while location is disabled.
        /// </summary>
        private void UpdatePositionAccuracy(double dPosAccuracy)
        {
            try
            {
                if (SystemInfo.IsLocationEnabled())
                {
                    var nSize = dp2px(64);
                    if (m_bmpAccuracy == null)
                    {
                        m_bmpAccuracy = Bitmap.CreateBitmap(nSize, nSize, Bitmap.Config.Argb8888);
                        m_canvasAccuracy = new Canvas(m_bmpAccuracy);
                        m_paintAccuracy = new Paint();
                        m_paintAccuracy.AntiAlias = true;
                        m_paintAccuracy.SetTypeface(Typeface.DefaultBold);
                        m_ServiceNotificationView.SetImageViewBitmap(SurveyEngines.Resource.Id.ivAccuracy, m_bmpAccuracy);
                    }
                    // Clear mode wipes the previous text to fully transparent before anything new
                    // is drawn.
                    m_canvasAccuracy.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
                    if (double.IsNaN(dPosAccuracy) == false)
                    {
                        // Values under 0.01 are shown as 0.01, so 0.003 is displayed as 0.01 in
                        // the current unit from DistanceUnit.
                        var strAccuracy = DistanceUnit.ConvertDistanceToString(dPosAccuracy < 0.01 ? 0.01 : dPosAccuracy, true);
                        // Red marks a position that failed the quality gates, matching the red
                        // solution icon.
                        m_paintAccuracy.Color = m_bLimitsExceeded ? Color.Red : Color.Black;
                        int i = 0;
                        do
                        {
                            m_paintAccuracy.TextSize = (float)++i;
                        } while (m_paintAccuracy.MeasureText(strAccuracy) < nSize);
                        m_paintAccuracy.TextSize = (float)(i - 1);

                        var bounds = new Rect();
                        m_paintAccuracy.GetTextBounds(strAccuracy, 0, strAccuracy.Length, bounds);
                        // Centres by the measured bounds: x = (nSize - w) / 2 and baseline =
                        // (nSize - h) / 2 + h. With nSize 176, w 170 and h 30 that gives x 3 and
                        // baseline 103.
                        m_canvasAccuracy.DrawText(strAccuracy, (nSize - bounds.Width()) / 2f, (nSize - bounds.Height()) / 2f + bounds.Height(), m_paintAccuracy);
                    }
                }
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Redraws the solution-type icon and picks the matching small notification icon. It then
        /// sets the RTK status lines from the solution type and from whether the profile's
        /// correction device is connected.
        /// </summary>
        private void UpdatePositionType(GNSSSolutionType eSolType)
        {
            try
            {
                if (SystemInfo.IsLocationEnabled())
                {
                    var nSize = dp2px(64);
                    if (m_bmpPosType == null)
                    {
                        m_paintPosType = new Paint();
                        m_bmpPosType = Bitmap.CreateBitmap(nSize, nSize, Bitmap.Config.Argb8888);
                        m_canvasPosType = new Canvas(m_bmpPosType);
                        m_ServiceNotificationView.SetImageViewBitmap(SurveyEngines.Resource.Id.ivSolutionType, m_bmpPosType);
                    }
                    m_canvasPosType.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
                    var nSolTypeBmpId = 0;
                    switch (eSolType)
                    {
                        case GNSSSolutionType.NoPosition:
                            // A NoPosition state draws an icon only while the device is connected;
                            // otherwise the bitmap stays cleared and the small icon keeps its last
                            // value.
                            if (m_SurveyDevice != null && m_SurveyDevice.IsConnected())
                            {
                                nSolTypeBmpId = SurveyEngines.Resource.Drawable.gnss_solution_type_nopos_black;
                                m_nServiceNotificationIcon = SurveyEngines.Resource.Drawable.gnss_solution_type_nopos_s;
                            }
                            break;
                        case GNSSSolutionType.Navigated:
                            nSolTypeBmpId = SurveyEngines.Resource.Drawable.gnss_solution_type_navigated_black;
                            m_nServiceNotificationIcon = SurveyEngines.Resource.Drawable.gnss_solution_type_navigated_s;
                            break;
                        case GNSSSolutionType.Code:
                            nSolTypeBmpId = SurveyEngines.Resource.Drawable.gnss_solution_type_code_black;
                            m_nServiceNotificationIcon = SurveyEngines.Resource.Drawable.gnss_solution_type_code_s;
                            break;
                        // Float and Fixed share the phase icon.
                        case GNSSSolutionType.Float:
                        case GNSSSolutionType.Fixed:
                            nSolTypeBmpId = SurveyEngines.Resource.Drawable.gnss_solution_type_phase_black;
                            m_nServiceNotificationIcon = SurveyEngines.Resource.Drawable.gnss_solution_type_phase_s;
                            break;
                        default:
                            // An unlisted type returns with the bitmap cleared and the RTK lines
                            // untouched.
                            return;
                    }
                    if (nSolTypeBmpId != 0)
                    {
                        var bmpSource = Bitmap.CreateBitmap(BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, nSolTypeBmpId));
                        // SrcIn with red recolours every opaque pixel red while keeping its alpha,
                        // so the icon shape stays and only its colour changes.
                        if (m_bLimitsExceeded)
                        {
                            Paint p = new Paint();
                            ColorFilter filter = new PorterDuffColorFilter(Color.Red, PorterDuff.Mode.SrcIn);
                            p.SetColorFilter(filter);
                            m_canvasPosType.DrawBitmap(bmpSource, 0f, 0, p);
                        }
                        else
                        {
                            m_canvasPosType.DrawBitmap(bmpSource, 0f, 0f, m_paintPosType);
                        }
                    }

                    // With the correction device connected, NoPosition or Navigated gives 50
                    // (second line coloured) and the other listed types give 100 (both lines
                    // coloured); with it disconnected both lines go white. The icon is already
                    // drawn before this lookup, so an exception here only skips the lines.
                    if (GNSSMeasurementEngine.ProfileManager.CurrentProfile.Device.IsConnected())
                    {
                        if (eSolType == GNSSSolutionType.NoPosition ||
                            eSolType == GNSSSolutionType.Navigated)
                        {
                            UpdateRTKConnectionState(50);
                        }
                        else
                        {
                            UpdateRTKConnectionState(100);
                        }
                    }
                    else
                    {
                        UpdateRTKConnectionState(0);
                    }
                }
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Colours the status line under both RTK icons: 0 makes both white, 50 colours only the
        /// second, and 100 colours both and also sends a corrections-used analytics event carrying
        /// the source type label. Other values do nothing, and nothing happens until UpdateRTKImage
        /// has created the bitmaps.
        /// </summary>
        private void UpdateRTKConnectionState(ushort unState)
        {
            try
            {
                if (m_bmpRTK1 == null)
                {
                    return;
                }
                // Only the RGB parts go into SKColor, whose alpha defaults to opaque.
                var colorConn = Color.ParseColor("#ff40e0e0");
                switch (unState)
                {
                    case 0:
                        DrawLineToRTKBitmap(m_bmpRTK1, SKColors.White);
                        DrawLineToRTKBitmap(m_bmpRTK2, SKColors.White);
                        break;
                    case 50:
                        DrawLineToRTKBitmap(m_bmpRTK1, SKColors.White);
                        DrawLineToRTKBitmap(m_bmpRTK2, new SKColor(colorConn.R, colorConn.G, colorConn.B));
                        break;
                    case 100:
                        DrawLineToRTKBitmap(m_bmpRTK1, new SKColor(colorConn.R, colorConn.G, colorConn.B));
                        DrawLineToRTKBitmap(m_bmpRTK2, new SKColor(colorConn.R, colorConn.G, colorConn.B));
                        string strName;
                        string strTypeName;
                        // Each call with 100 sends another analytics event, for example on every
                        // switch into Float or Fixed while the link is up.
                        GetNameForCorrectionSource(out strName, out strTypeName);
                        var strEvent = Renvirio.Framework.AnalyticsDataModel.CorrectionsUsedEvent;
                        var strTypeDict = new System.Collections.Generic.Dictionary<string, string>();
                        strTypeDict.Add(Renvirio.Framework.AnalyticsDataModel.CorrectionsTypeKey, strTypeName);
                        Renvirio.Framework.AnalyticsDataModel.TrackEvent(strEvent, strTypeDict);
                        break;
                }
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Creates the two RTK bitmaps once and clears both. It draws the profile's icon at 70
        /// percent size, centred horizontally and 7 px from the top, on each, then redraws the
        /// status lines. With nSize 137 the icon is 95 px at x 21. An unknown profile type returns
        /// with both bitmaps cleared.
        /// </summary>
        private void UpdateRTKImage(RealtimeProfileType eProfileType)
        {
            try
            {
                var nSize = dp2px(50);
                if (m_bmpRTK1 == null)
                {
                    m_paintRTK = new Paint();
                    m_paintRTK.StrokeWidth = 5f;
                    m_paintRTK.SetStyle(Paint.Style.Stroke);
                    m_bmpRTK1 = Bitmap.CreateBitmap(nSize, nSize, Bitmap.Config.Argb8888);
                    m_bmpRTK2 = Bitmap.CreateBitmap(nSize, nSize, Bitmap.Config.Argb8888);
                    m_canvasRTK1 = new Canvas(m_bmpRTK1);
                    m_canvasRTK2 = new Canvas(m_bmpRTK2);
                    m_ServiceNotificationView.SetImageViewBitmap(SurveyEngines.Resource.Id.btnRTK, m_bmpRTK1);
                    m_ServiceNotificationView.SetImageViewBitmap(SurveyEngines.Resource.Id.btnRTK2, m_bmpRTK2);
                }

                // Clearing wipes the old status lines as well, which is why the lines are redrawn
                // at the end.
                m_canvasRTK1.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
                m_canvasRTK2.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
                var nBmpRTK1Id = 0;
                switch (eProfileType)
                {
                    case RealtimeProfileType.SBAS:
                        nBmpRTK1Id = SurveyEngines.Resource.Drawable.gnss_rtk_sbas;
                        break;
                    case RealtimeProfileType.Radio:
                        nBmpRTK1Id = SurveyEngines.Resource.Drawable.gnss_rtk_radio;
                        break;
                    case RealtimeProfileType.DialUp:
                        nBmpRTK1Id = SurveyEngines.Resource.Drawable.gnss_rtk_dialup;
                        break;
                    case RealtimeProfileType.Network:
                        nBmpRTK1Id = SurveyEngines.Resource.Drawable.gnss_rtk_internet;
                        break;
                    default:
                        return;
                }

                // draw RTK icon
                var size = (int)(nSize * 0.7);
                var bmpSource = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, nBmpRTK1Id), size, size, true);
                m_canvasRTK1.DrawBitmap(bmpSource, (nSize - size) / 2, 0x07, m_paintRTK);
                m_canvasRTK2.DrawBitmap(bmpSource, (nSize - size) / 2, 0x07, m_paintRTK);

                if (m_SurveyEngine != null)
                {
                    // Only 100 or 0 can result here; the 50 state comes from the connecting and
                    // connected events.
                    UpdateRTKConnectionState(((IGNSSRealtimeCorrections)m_SurveyEngine).IsConnected() ? (ushort)100 : (ushort)0);
                }
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Shared setup after a device is confirmed connected, called from the thread, the
        /// Connected event and the device-change handler. It attaches position and satellite
        /// events, posts the in-app notice, starts NMEA logging and forwarding, and in the
        /// foreground seeds the satellite counts, starts the timer and redraws every control.
        /// Finally it re-reads the auto-connect setting.
        /// </summary>
        private void OnSurveyDeviceConnected()
        {
            // Paired with DisconnectSurveyDeviceEvents in OnSurveyDeviceDisconnected.
            ConnectSurveyDeviceEvents(m_SurveyDevice);

            if (IsLicensed(ProductType.Renvirio_RealtimeSettings))
            {
                var strMsg = String.Format(Renvirio.SurveyEngines.Strings.NfAntennaConnectMsg, DeviceName);
                Renvirio.Framework.NotificationManager.GetInstance().Add(new Renvirio.Framework.Notification(Renvirio.SurveyEngines.Strings.NfAntennaConnectTitle, strMsg));
            }

            if (IsLicensed(ProductType.Renvirio_AntennaSettings))
            {
                IGNSSPositioningSystem ssdev;

                // NMEA logging and forwarding run only under the antenna-settings license.
                if (m_SurveyDevice is INMEAMessagingSystem)
                {
                    ((INMEAMessagingSystem)m_SurveyDevice).StartLogging();
                    ((INMEAMessagingSystemEvents)m_SurveyDevice).OnNewNMEAMessage += INMEAMessagingSystemEvents_OnNewNMEAMessage;
                }

                if (m_bStartedInForeground)
                {
                    // Seven slots: 0 to 5 hold the per-system counts and 6 the total. Slots not
                    // filled below stay 0 until a tracked-satellites event sets them.
                    m_arrNumSats = new int[7];
                    // The display restarts at the first supported system.
                    m_nIndexOfSatSysToDisplay = 0;
                    m_lstSupportedSatelliteSystems = new List<GNSSSystem>();
                    var ssdev2 = m_SurveyDevice as IGNSSSatelliteInfoSystem;
                    var supportedSystems = ((IGNSSDevice)m_SurveyDevice).SupportedSatelliteSystems;
                    if ((supportedSystems & GNSSSystemFlag.GNSSSystemFlag_GPS) == GNSSSystemFlag.GNSSSystemFlag_GPS)
                    {
                        m_lstSupportedSatelliteSystems.Add(GNSSSystem.GPS);
                        m_arrNumSats[(int)GNSSSystem.GPS - 1] = ssdev2.QueryNumTrackedSatellites(GNSSSystem.GPS);
                    }
                    if ((supportedSystems & GNSSSystemFlag.GNSSSystemFlag_GLONASS) == GNSSSystemFlag.GNSSSystemFlag_GLONASS)
                    {
                        m_lstSupportedSatelliteSystems.Add(GNSSSystem.Glonass);
                        m_arrNumSats[(int)GNSSSystem.Glonass - 1] = ssdev2.QueryNumTrackedSatellites(GNSSSystem.Glonass);
                    }
                    if ((supportedSystems & GNSSSystemFlag.GNSSSystemFlag_GALILEO) == GNSSSystemFlag.GNSSSystemFlag_GALILEO)
                    {
                        m_lstSupportedSatelliteSystems.Add(GNSSSystem.Galileo);
                        m_arrNumSats[(int)GNSSSystem.Galileo - 1] = ssdev2.QueryNumTrackedSatellites(GNSSSystem.Galileo);
                    }
                    if ((supportedSystems & GNSSSystemFlag.GNSSSystemFlag_BeiDou) == GNSSSystemFlag.GNSSSystemFlag_BeiDou)
                    {
                        m_lstSupportedSatelliteSystems.Add(GNSSSystem.Beidou);
                        m_arrNumSats[(int)GNSSSystem.Beidou - 1] = ssdev2.QueryNumTrackedSatellites(GNSSSystem.Beidou);
                    }
                    if ((supportedSystems & GNSSSystemFlag.GNSSSystemFlag_Japan) == GNSSSystemFlag.GNSSSystemFlag_Japan)
                    {
                        m_lstSupportedSatelliteSystems.Add(GNSSSystem.Japan);
                        m_arrNumSats[(int)GNSSSystem.Japan - 1] = ssdev2.QueryNumTrackedSatellites(GNSSSystem.Japan);
                    }

                    // Sums slots 0 to 5 into slot 6, which starts at 0, so GPS 9 and Galileo 4
                    // give a total of 13.
                    for (int i = 0; i < m_arrNumSats.Length - 1; i++)
                    {
                        m_arrNumSats[6] += m_arrNumSats[i];
                    }
                    // From here the timer rotates the displayed system every five seconds.
                    m_ServiceNotificationTimer.Start();

                    // Removes the connection-error notification that ShowNotification posts under
                    // this id.
                    Android.App.NotificationManager.FromContext(Application.Context).Cancel(AppCore.AppUtilities.SensorNotificationId);
                    ssdev = (IGNSSPositioningSystem)m_SurveyDevice;
                    // The drawing is seeded from the device's present state, because change events
                    // report only later changes.
                    UpdatePositionType(ssdev.PositionType);
                    UpdatePositionAccuracy(ssdev.StdDevPosition);
                    UpdateSatellites();
                    UpdateNotificationView();
                }
            }

            // Re-reading AutoConnect means each reconnect triggers one more auto-connect attempt
            // on the next position.
            var profile = GNSSMeasurementEngine.ProfileManager.CurrentProfile;
            if (profile != null)
            {
                m_bAutoConnectRTK = profile.AutoConnect;
            }
        }

        /// <summary>
        /// Reverses OnSurveyDeviceConnected: it detaches the position and satellite handlers, posts
        /// the in-app notice, stops NMEA forwarding and the timer, and in the foreground drops the
        /// satellite bookkeeping. The -1 index hides the lower satellite line until the next
        /// connect.
        /// </summary>
        private void OnSurveyDeviceDisconnected()
        {
            DisconnectSurveyDeviceEvents(m_SurveyDevice);

            if (IsLicensed(ProductType.Renvirio_RealtimeSettings))
            {
                var strMsg = String.Format(Renvirio.SurveyEngines.Strings.NfAntennaDisconnectMsg, DeviceName);
                Renvirio.Framework.NotificationManager.GetInstance().Add(new Renvirio.Framework.Notification(Renvirio.SurveyEngines.Strings.NfAntennaDisconnectTitle, strMsg));
            }

            if (IsLicensed(ProductType.Renvirio_AntennaSettings))
            {
                if (m_SurveyDevice is ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystemEvents)
                {
                    ((ALRINOR.Renvirio.GNSS.NMEA.INMEAMessagingSystemEvents)m_SurveyDevice).OnNewNMEAMessage -= INMEAMessagingSystemEvents_OnNewNMEAMessage;
                }

                if (m_ServiceNotificationTimer != null)
                {
                    m_ServiceNotificationTimer.Stop();
                }

                if (m_bStartedInForeground)
                {
                    m_arrNumSats = null;
                    m_nIndexOfSatSysToDisplay = -1;
                    m_lstSupportedSatelliteSystems = null;
                }
            }
        }

        /// <summary>
        /// Attaches position and satellite handlers to m_SurveyDevice when the argument is not
        /// null. The casts require the device to implement both event interfaces; otherwise the
        /// cast exception reaches the caller's catch.
        /// </summary>
        private void ConnectSurveyDeviceEvents(ISurveyDevice SurveyDevice)
        {
            if (SurveyDevice != null)
            {
                var psdev = ((IGNSSPositioningSystemEvents)m_SurveyDevice);
                psdev.OnNewPosition += IGNSSPositioningSystemEvents_OnNewPosition;
                psdev.OnPositionLost += IGNSSPositioningSystemEvents_OnPositionLost;
                psdev.OnPositionTypeChanged += IGNSSPositioningSystemEvents_OnPositionTypeChanged;
                psdev.OnPositionAccuracyChanged += IGNSSPositioningSystemEvents_OnPositionAccuracyChanged;

                var ssdev = ((IGNSSSatelliteInfoSystemEvents)m_SurveyDevice);
                ssdev.OnSatellitesInfoChanged += IGNSSSatelliteInfoSystemEvents_OnSatellitesInfoChanged;
                ssdev.OnTrackedSatellitesChanged += IGNSSSatelliteInfoSystemEvents_OnTrackedSatellitesChanged;
            }
        }

        /// <summary>
        /// Mirror of ConnectSurveyDeviceEvents, removing the same six handlers from m_SurveyDevice.
        /// </summary>
        private void DisconnectSurveyDeviceEvents(ISurveyDevice SurveyDevice)
        {
            if (SurveyDevice != null)
            {
                var psdev = ((IGNSSPositioningSystemEvents)m_SurveyDevice);
                psdev.OnNewPosition -= IGNSSPositioningSystemEvents_OnNewPosition;
                psdev.OnPositionLost -= IGNSSPositioningSystemEvents_OnPositionLost;
                psdev.OnPositionTypeChanged -= IGNSSPositioningSystemEvents_OnPositionTypeChanged;
                psdev.OnPositionAccuracyChanged -= IGNSSPositioningSystemEvents_OnPositionAccuracyChanged;

                var ssdev = ((IGNSSSatelliteInfoSystemEvents)m_SurveyDevice);
                ssdev.OnSatellitesInfoChanged -= IGNSSSatelliteInfoSystemEvents_OnSatellitesInfoChanged;
                ssdev.OnTrackedSatellitesChanged -= IGNSSSatelliteInfoSystemEvents_OnTrackedSatellitesChanged;

            }
        }

        /// <summary>
        /// Picks the source of realtime events: the survey device if it is an IRealtimeDevice,
        /// otherwise the current profile's device. The previous source is detached first, so
        /// repeated calls never stack handlers. The correction-data handlers are attached only
        /// under the realtime-settings license, the same check DisconnectRealtimeDeviceEvents uses
        /// for removal.
        /// </summary>
        private void ConnectRealtimeDeviceEvents()
        {
            this.DisconnectRealtimeDeviceEvents();
            if (m_SurveyDevice is IRealtimeDevice)
            {
                this.m_rtDeviceEvents = (IRealtimeDeviceEvents)m_SurveyDevice;
            }
            else if (m_rtProfile != null && m_rtProfile.Device != null)
            {
                this.m_rtDeviceEvents = (IRealtimeDeviceEvents)m_rtProfile.Device;
            }
            if (this.m_rtDeviceEvents != null)
            {
                this.m_rtDeviceEvents.OnConnected += this.IRealtimeDeviceEvents_OnConnected;
                this.m_rtDeviceEvents.OnConnecting += this.IRealTimeDeviceEvents_OnConnecting;
                this.m_rtDeviceEvents.OnDisconnected += this.IRealtimeDeviceEvents_OnDisconnected;
                this.m_rtDeviceEvents.OnConnectionError += this.IRealtimeDeviceEvents_OnConnectionError;
                if (IsLicensed(ProductType.Renvirio_RealtimeSettings))
                {
                    this.m_rtDeviceEvents.OnCorrectionDataLost += this.IRealtimeDeviceEvents_OnCorrectionDataLost;
                    this.m_rtDeviceEvents.OnCorrectionDataReceived += this.IRealtimeDeviceEvents_OnCorrectionDataReceived;
                }
            }
        }

        /// <summary>
        /// Detaches every realtime handler from the current source and clears it, so calling this
        /// again or before any connect is harmless.
        /// </summary>
        private void DisconnectRealtimeDeviceEvents()
        {
            if (this.m_rtDeviceEvents != null)
            {
                this.m_rtDeviceEvents.OnConnected -= this.IRealtimeDeviceEvents_OnConnected;
                this.m_rtDeviceEvents.OnConnecting -= this.IRealTimeDeviceEvents_OnConnecting;
                this.m_rtDeviceEvents.OnDisconnected -= this.IRealtimeDeviceEvents_OnDisconnected;
                this.m_rtDeviceEvents.OnConnectionError -= this.IRealtimeDeviceEvents_OnConnectionError;
                if (IsLicensed(ProductType.Renvirio_RealtimeSettings))
                {
                    this.m_rtDeviceEvents.OnCorrectionDataLost -= this.IRealtimeDeviceEvents_OnCorrectionDataLost;
                    this.m_rtDeviceEvents.OnCorrectionDataReceived -= this.IRealtimeDeviceEvents_OnCorrectionDataReceived;
                }
            }
            this.m_rtDeviceEvents = null;
        }

        // called every 5s, cycles the displayed satellite system and refreshes the notification when running in foreground
        private void ServiceNotificationTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Rotation needs at least two systems; with three the index runs 0, 1, 2, 0. The
                // notification is reposted on every tick either way.
                if (m_bStartedInForeground && m_lstSupportedSatelliteSystems != null && m_lstSupportedSatelliteSystems.Count > 1)
                {
                    m_nIndexOfSatSysToDisplay++;
                    if (m_nIndexOfSatSysToDisplay >= m_lstSupportedSatelliteSystems.Count)
                    {
                        m_nIndexOfSatSysToDisplay = 0;
                    }
                    UpdateSatellites();
                }
                UpdateNotificationView();
            }
            catch(System.Exception ex)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", ex.Message, ex.StackTrace);
            }
        }

        #endregion class properties and methods

        #region android methods

        public override void OnTaskRemoved(Intent rootIntent)
        {
            try
            {
                // StopSelf only requests the stop; OnDestroy, and through it StopService, performs
                // the cleanup once Android destroys the service.
                base.StopSelf();
                //send intent so that the DataExchangeManager could be requested to dispose
                SendBroadcast(new Intent("alrinor.renvirio.action.APPLICATION_REMOVED"));
                base.OnTaskRemoved(rootIntent);
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }


        /// <summary>
        /// Registers the receivers for the notification buttons, for location provider changes and,
        /// on the device variant, for screen on and off. OnDestroy unregisters them under the same
        /// conditions.
        /// </summary>
        public override void OnCreate()
        {
            try
            {
                base.OnCreate();
                var filter = new IntentFilter();

                m_notificationEventHandler = new NotificationEventHandler(this);
                filter.AddAction(ActionConnectDisconnectRTK);
                filter.AddAction(ActionShowGNSSAntennaSettings);
                // Only the app's own notification buttons send these actions; the overload with flags exists from API 26.
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.O)
                    Application.Context.RegisterReceiver(m_notificationEventHandler, filter, ReceiverFlags.NotExported);
                else
                    Application.Context.RegisterReceiver(m_notificationEventHandler, filter);

                filter = new IntentFilter();
                // LocationManager.ProvidersChangedAction is broadcast when location providers are
                // switched; the receiver is given this service.
                filter.AddAction(LocationManager.ProvidersChangedAction);
                m_LocationStateMgr = new LocationStateManager(this);
                Application.Context.RegisterReceiver(m_LocationStateMgr, filter);

                if (SystemInfo.IsRenvirio20())
                {
                    filter = new IntentFilter();
                    filter.AddAction(Intent.ActionScreenOn);
                    filter.AddAction(Intent.ActionScreenOff);
                    m_RenvirioPowerMgr = new RenvirioPowerManager();
                    Application.Context.RegisterReceiver(m_RenvirioPowerMgr, filter);
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }

        }

        /// <summary>Call by <a href="https://developer.android.com/reference/android/app/Service#onDestroy()">Android System on destruction of the service to do a final clean-up.</a></summary>
        public override void OnDestroy()
        {
            // Calls StopService and then unregisters each receiver that was registered and shuts
            // down the mock provider. The finally block resets the auto-connect and foreground
            // flags even if a step throws.
            try
            {
                base.OnDestroy();

                StopService();

                if (m_notificationEventHandler != null)
                {
                    Application.Context.UnregisterReceiver(m_notificationEventHandler);
                }
                if (m_LocationStateMgr != null)
                {
                    Application.Context.UnregisterReceiver(m_LocationStateMgr);
                }
                // Same variant check as in OnCreate, so only a receiver that was registered is
                // unregistered.
                if (SystemInfo.IsRenvirio20() && m_RenvirioPowerMgr != null)
                {
                    Application.Context.UnregisterReceiver(m_RenvirioPowerMgr);
                }
                if (m_mockLocationProvider != null)
                {
                    m_mockLocationProvider.Shutdown();
                }
                return;
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
            finally
            {
                m_bAutoConnectRTK = false;
                m_bStartedInForeground = false;
            }
        }

        /// <summary>
        /// Each bind returns a new stub that forwards to this service; null means creating it
        /// failed.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            try
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "AlrinorLocationService::OnBind");
                return new AlrinorLocationServiceStub(this);
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
            return null;
        }

        /// <remarks><a href="https://developer.android.com/reference/android/app/Service.html#onStart%28android.content.Intent,%20int%29">Android.App.Service.OnStart(Android.Content.Intent, int)</a></remarks>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, GetType().Name, "ALRINOR.Renvirio.AlrinorLocationService started.");
            // Safe to call on every start command, since StartService does nothing once the engine
            // exists.
            StartService();
            // Sticky makes Android recreate the service after killing it, with a null intent;
            // StartService ignores the intent, so this restart works.
            return StartCommandResult.Sticky;
        }

        #endregion android methods

        #region interface event handler

        /// <summary>
        /// Runs when the device reports a connection the thread did not make itself, since the
        /// thread detaches this handler during its own pass. If location is off, the connection is
        /// undone right away.
        /// </summary>
        private void ISurveyDeviceEvents_OnSurveyDeviceConnected()
        {
            try
            {
                if (SystemInfo.IsLocationEnabled())
                {
                    OnSurveyDeviceConnected();
                }
                else
                {
                    m_SurveyDevice.Disconnect();
                }
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        private void ISurveyDeviceEvents_OnSurveyDeviceDisconnected()
        {
            try
            {
                // Reached from the device's own Disconnected event; the thread calls
                // OnSurveyDeviceDisconnected directly for disconnects it makes.
                OnSurveyDeviceDisconnected();
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Drops the counts, redraws the satellites as dashes, reposts the notification and wakes
        /// the thread to reconnect.
        /// </summary>
        private void ISurveyDeviceEvents_OnSurveyDeviceConnectionLost()
        {
            try
            {
                m_arrNumSats = null;
                UpdateSatellites();
                UpdateNotificationView();
                m_arrEvents[(int)SyncEvent.ResumeThread].Set();
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// The setter rebinds the connection and realtime handlers. If the new device is already
        /// connected, no Connected event will follow, so setup runs here; the thread is woken to
        /// handle the remaining cases.
        /// </summary>
        private void ISurveyEngineEvents_OnSurveyDeviceChanged(ISurveyDevice NewDevice)
        {
            try
            {
                SurveyDevice = NewDevice;
                if (SurveyDevice != null && SurveyDevice.IsConnected())
                {
                    OnSurveyDeviceConnected();
                }

                m_arrEvents[(int)SyncEvent.ResumeThread].Set();
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Forwards each NMEA message three ways: to the service-event listeners (with the talker
        /// rewrite), to the NMEA listeners, and to the serial port on the device variant. Each
        /// target has its own try block, so one failing listener or step does not stop the others.
        /// </summary>
        private void INMEAMessagingSystemEvents_OnNewNMEAMessage(INMEAMessage NMEA)
        {
            try
            {
                if (m_dicServiceEventHandlers != null)
                {
                    foreach (KeyValuePair<int, IAlrinorLocationServiceEvents> pair in m_dicServiceEventHandlers)
                    {
                        try
                        {
                            var strMsg = NMEA.Message;
                            // A message starting "$GN" gets its TalkerID set to "GP" and is then
                            // re-read, so "$GNGGA,..." goes out as "$GPGGA,...". Because the
                            // message object itself is changed, later reads of NMEA.Message in
                            // this handler see the "$GP" form too.
                            if (strMsg.StartsWith("$GN"))
                            {
                                // replace "$GN" with "$GP"
                                ((NMEAMessage)NMEA).TalkerID = "GP";
                                strMsg = NMEA.Message;
                            }
                            pair.Value.OnNMEAMessage(strMsg);
                        }
                        catch (System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                        }
                    }
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }

            try
            {
                if (m_lstNmeaMsgListeners != null)
                {
                    // The text is read once here, after any rewrite done in the loop above.
                    var strMsg = NMEA.Message;
                    foreach (INmeaMessageListener listener in m_lstNmeaMsgListeners)
                    {
                        try
                        {
                            listener.OnNMEAMessage(strMsg);
                        }
                        catch (System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                        }
                    }
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }

            if (SystemInfo.IsRenvirio20())
            {
                try
                {
                    m_btPort.WriteText(NMEA.Message);
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Checks the position against the quality gates and redraws only when the pass or fail
        /// state flips. It then forwards the position to service-event listeners, runs a pending
        /// auto-connect, pushes passing positions to the mock provider, and finally notifies
        /// position listeners in a separate try block, so they are served even if an earlier step
        /// throws.
        /// </summary>
        private void IGNSSPositioningSystemEvents_OnNewPosition(IGNSSPosition pos)
        {
            try
            {
                // CheckLimits returning false means the limits are exceeded.
                var bLimitsExceeded = !(m_SurveyEngine as IInspectQualityGates).QualityGatesInspector.CheckLimits(pos);
                if (m_bLimitsExceeded != bLimitsExceeded)
                {
                    m_bLimitsExceeded = bLimitsExceeded;
                    UpdatePositionType(pos.Type);
                    UpdatePositionAccuracy(((IGNSSPositioningSystem)m_SurveyDevice).StdDevPosition);
                }

                if (m_dicServiceEventHandlers != null)
                {
                    // The antenna height is added to the reported height, so 412.30 plus 1.80 goes
                    // out as 414.10.
                    var dHeight = pos.Height + ((IGNSSPositioningSystem)m_SurveyDevice).AntennaHeight;
                    foreach (KeyValuePair<int, IAlrinorLocationServiceEvents> pair in m_dicServiceEventHandlers)
                    {
                        try
                        {
                            // Latitude and longitude arrive in radians and are converted here, so
                            // 0.8 rad becomes about 45.84 degrees; the two middle floats are 0 and
                            // the last is the 2D standard deviation.
                            pair.Value.OnPositionChanged(pos.Latitude * m_dRadToDegree, pos.Longitude * m_dRadToDegree, dHeight, 0.0f, 0.0f, (float)((IGNSSPositionQuality)pos).StdDevPos2D);
                        }
                        catch (System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                        }
                    }
                }

                if (m_bAutoConnectRTK)
                {
                    // The connect runs on a pool task so a slow Connect does not hold up the
                    // position event.
                    new Task(() =>
                    {
                        try
                        {
                            var connManager = (IGNSSRealtimeCorrections)m_SurveyEngine;
                            if (connManager.IsConnected() == false)
                            {
                                connManager.Connect();
                            }
                        }
                        catch(System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                        }
                    }).Start();
                    // Cleared right after queuing, so only the first position after the flag was
                    // set triggers an attempt.
                    m_bAutoConnectRTK = false;
                }
                if (m_bLimitsExceeded == false)
                {
                    // The mock location is pushed only when the gates pass, the mock provider
                    // exists, the system mock-location setting is on and the sensor type is not
                    // TPSCS20.
                    if (m_mockLocationProvider != null && MockLocationProvider.IsMockLocationSettingEnabled(this) && ((IGNSSDevice)m_SurveyDevice).SensorType != GNSSSensorType.TPSCS20)
                    {
                        var sup = SurveyEngine.Device as ICoordinateSystemSupport;
                        // Devices without coordinate-system support pass null for the spatial
                        // reference and datum transformation.
                        m_mockLocationProvider.PushLocation(pos, sup?.SpatialReference, sup?.DatumTransformation);
                    }
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }

            try
            {
                if (m_lstPositionListeners != null)
                {
                    foreach (IAlrinorPositionListener listener in m_lstPositionListeners)
                    {
                        try
                        {
                            // Each listener gets a new position stub in degrees with the
                            // geographic-ellipsoidal type; its height does not include the antenna
                            // height added above.
                            listener.OnPositionChanged(new AlrinorPositionStub(pos));
                        }
                        catch (System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                        }
                    }
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Draws the no-position state in the foreground, with the RTK lines white, and then tells
        /// every position listener. The two parts have separate try blocks, so listeners are
        /// notified even if the drawing throws.
        /// </summary>
        private void IGNSSPositioningSystemEvents_OnPositionLost()
        {
            try
            {
                if (m_bStartedInForeground)
                {
                    UpdatePositionType(GNSSSolutionType.NoPosition);
                    UpdatePositionAccuracy(double.NaN);
                    UpdateSatellites();
                    UpdateRTKConnectionState(0);
                    UpdateNotificationView();
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }

            try
            {
                if (m_lstPositionListeners != null)
                {
                    foreach (IAlrinorPositionListener listener in m_lstPositionListeners)
                    {
                        try
                        {
                            listener.OnPositionLost();
                        }
                        catch (System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                        }
                    }
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        private void IGNSSPositioningSystemEvents_OnPositionTypeChanged(GNSSSolutionType PositionType)
        {
            try
            {
                if (m_bStartedInForeground)
                {
                    // Redrawn only in the foreground, where the notification view and its bitmaps
                    // exist.
                    UpdatePositionType(PositionType);
                    UpdateNotificationView();
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        private void IGNSSPositioningSystemEvents_OnPositionAccuracyChanged(double PositionAccuracy)
        {
            try
            {
                if (m_bStartedInForeground)
                {
                    // Redrawn only in the foreground; NaN clears the accuracy text.
                    UpdatePositionAccuracy(PositionAccuracy);
                    UpdateNotificationView();
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Copies the satellite list into the parallel arrays and hands them to the service-event
        /// listeners and the satellite listeners; with 12 satellites every array has length 12.
        /// Work is skipped when no one is registered, and any exception outside the per-listener
        /// blocks is swallowed without a log.
        /// </summary>
        private void IGNSSSatelliteInfoSystemEvents_OnSatellitesInfoChanged(IEnumerable<IGNSSSatelliteInfo> Satellites)
        {
            try
            {
                if (m_dicServiceEventHandlers != null || m_lstSatSystemListeners != null)
                {
                    var i = 0;
                    var nSatCnt = Satellites.Count();
                    // The arrays are reallocated only when the count changes; otherwise the loop
                    // overwrites all nSatCnt slots, so no stale entries remain.
                    if (m_arrPrn == null || m_arrPrn.Count() != nSatCnt)
                    {
                        m_arrPrn = new int[nSatCnt];
                        m_arrSnr = new float[nSatCnt];
                        m_arrAzimuth = new float[nSatCnt];
                        m_arrElevation = new float[nSatCnt];
                    }

                    foreach (var sat in Satellites)
                    {
                        m_arrPrn[i] = sat.SatelliteNr;
                        m_arrSnr[i] = (float)sat.SignalNoiseRatio;
                        m_arrAzimuth[i] = (float)sat.Azimuth;
                        m_arrElevation[i] = (float)sat.Elevation;
                        i++;
                    }

                    if (m_dicServiceEventHandlers != null)
                    {
                        foreach (KeyValuePair<int, IAlrinorLocationServiceEvents> pair in m_dicServiceEventHandlers)
                        {
                            try
                            {
                                pair.Value.OnSatellitesChanged(nSatCnt, m_arrPrn, m_arrSnr, m_arrElevation, m_arrAzimuth, int.MaxValue, int.MaxValue, int.MaxValue);
                            }
                            catch (System.Exception e)
                            {
                                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                            }
                        }
                    }

                    if (m_lstSatSystemListeners != null)
                    {
                        try
                        {
                            foreach (ISatelliteSystemListener listener in m_lstSatSystemListeners)
                            {
                                try
                                {
                                    listener.OnSatellitesChanged(nSatCnt, m_arrPrn, m_arrSnr, m_arrElevation, m_arrAzimuth);
                                }
                                catch (System.Exception e)
                                {
                                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                                }
                            }
                        }
                        catch(System.Exception e)
                        {
                            Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Updates one system's count and recomputes the total from the positive slots 0 to 5. With
        /// slots {8,5,0,3,0,0}, an event for the system with value 2 and 7 satellites gives
        /// {8,7,0,3,0,0} and a total of 18. It runs only in the foreground after a connect has
        /// created the counts.
        /// </summary>
        private void IGNSSSatelliteInfoSystemEvents_OnTrackedSatellitesChanged(GNSSSystem System, int nNumSatellites)
        {
            try
            {
                if (m_bStartedInForeground && m_arrNumSats != null)
                {
                    var nIndex = (int)System;
                    // Values 1 to 6 map to slots 0 to 5; anything else would land in the total
                    // slot or outside the array and is ignored.
                    if (nIndex > 0 && nIndex <= 6)
                    {
                        m_arrNumSats[nIndex - 1] = nNumSatellites;
                        // Only positive counts enter the total, so a negative value reported by a
                        // device does not lower it.
                        m_arrNumSats[6] = m_arrNumSats.Take(m_arrNumSats.Length - 1).Where(x => x > 0).Sum();
                        UpdateSatellites();
                        UpdateNotificationView();
                    }
                }
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// In the foreground it redraws the RTK icon for the new profile type and resets the lines
        /// to white. It then adopts the profile's AutoConnect flag and the profile itself, and
        /// rebinds the realtime events, since the fallback source may now be the new profile's
        /// device.
        /// </summary>
        private void RealtimeProfileManager_OnCurrentProfileChanged(IRealtimeProfile Profile)
        {
            try
            {
                if (m_bStartedInForeground)
                {
                    UpdateRTKImage(Profile.Type);
                    // Overrides whatever line state UpdateRTKImage drew, so a freshly chosen
                    // profile starts out shown as not connected.
                    UpdateRTKConnectionState(0);
                    UpdateNotificationView();
                }

                m_bAutoConnectRTK = Profile.AutoConnect;
                // Must be assigned before ConnectRealtimeDeviceEvents, which reads m_rtProfile to
                // choose its event source.
                m_rtProfile = Profile;
                this.ConnectRealtimeDeviceEvents();
            }
            catch (System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// A connected link shows the half state (second line only) until a position type using
        /// corrections moves it to 100 in UpdatePositionType. Both correction flags are reset, so
        /// the loss message can fire again for this connection.
        /// </summary>
        private void IRealtimeDeviceEvents_OnConnected()
        {
            try
            {
                if (m_bStartedInForeground)
                {
                    UpdateRTKConnectionState(50);
                    UpdateNotificationView();
                }

                m_bCorrectionDataReceived = false;
                m_bCorrectionDataLostMsgShown = false;

                if (IsLicensed(ProductType.Renvirio_RealtimeSettings))
                {
                    string strName;
                    string strTypeName;
                    GetNameForCorrectionSource(out strName, out strTypeName);
                    var strTitle = string.Format(Renvirio.SurveyEngines.Strings.NfRTKConnectTitle, strTypeName);
                    var strMsg = string.Format(Renvirio.SurveyEngines.Strings.NfRTKConnectMsg, strName);
                    Renvirio.Framework.NotificationManager.GetInstance().Add(new Renvirio.Framework.Notification(strTitle, strMsg));
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Also called by the notification's RTK button for immediate feedback before the toggle.
        /// It has no foreground check and posts no repost; UpdateRTKConnectionState itself returns
        /// while the bitmaps do not exist.
        /// </summary>
        private void IRealTimeDeviceEvents_OnConnecting()
        {
            UpdateRTKConnectionState(50);
        }

        private void IRealtimeDeviceEvents_OnConnectionError(string strMsg)
        {
            try
            {
                if (IsLicensed(ProductType.Renvirio_RealtimeSettings))
                {
                    string strName;
                    string strTypeName;
                    GetNameForCorrectionSource(out strName, out strTypeName);
                    var strTitle = string.Format(Renvirio.SurveyEngines.Strings.NfRTKConnectionErrorTitle, strTypeName);
                    // The source's own error text is used when given; otherwise a default message
                    // is formatted with the source name.
                    var strMsg2 = string.IsNullOrEmpty(strMsg) ? string.Format(Renvirio.SurveyEngines.Strings.NfRTKConnectionErrorMsg, strName) : strMsg;
                    Renvirio.Framework.NotificationManager.GetInstance().Add(new Renvirio.Framework.Notification(strTitle, strMsg2));
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Shows both lines white, resets both correction flags, and, when licensed, posts a
        /// disconnect notice naming the source.
        /// </summary>
        private void IRealtimeDeviceEvents_OnDisconnected()
        {
            try
            {
                if (m_bStartedInForeground)
                {
                    UpdateRTKConnectionState(0);
                    UpdateNotificationView();
                }

                m_bCorrectionDataReceived = false;
                m_bCorrectionDataLostMsgShown = false;

                if (IsLicensed(ProductType.Renvirio_RealtimeSettings))
                {
                    string strName;
                    string strTypeName;
                    GetNameForCorrectionSource(out strName, out strTypeName);
                    var strTitle = string.Format(Renvirio.SurveyEngines.Strings.NfRTKDisconnectTitle, strTypeName);
                    var strMsg = string.Format(Renvirio.SurveyEngines.Strings.NfRTKDisconnectMsg, strName);
                    Renvirio.Framework.NotificationManager.GetInstance().Add(new Renvirio.Framework.Notification(strTitle, strMsg));
                }
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Posts the loss message once per loss, worded by whether data had arrived. If the link
        /// connects and nothing ever arrives, the no-corrections text is used; if data arrives and
        /// then stops, the stopped-receiving text is used. Further losses stay silent until data
        /// arrives again. The lines always drop to the half state.
        /// </summary>
        private void IRealtimeDeviceEvents_OnCorrectionDataLost()
        {
            try
            {
                if (!m_bCorrectionDataLostMsgShown)
                {
                    m_bCorrectionDataLostMsgShown = true;
                    var strMsg = m_bCorrectionDataReceived ? Renvirio.SurveyEngines.Strings.NfRTKStoppedReceivingCorrectionsMsg : Renvirio.SurveyEngines.Strings.NfRTKNoCorrectionsReceivedMsg;
                    Renvirio.Framework.NotificationManager.GetInstance().Add(new Renvirio.Framework.Notification(Renvirio.SurveyEngines.Strings.NfRTKGPSCorrectionsTitle, strMsg));
                }
                UpdateRTKConnectionState(50);
            }
            catch(System.Exception e)
            {
                Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
            }
        }

        private void IRealtimeDeviceEvents_OnCorrectionDataReceived(byte[] Data, int DataLength)
        {
            // Each received chunk re-arms the loss message, so the next loss is reported again.
            m_bCorrectionDataReceived = true;
            m_bCorrectionDataLostMsgShown = false;
        }

        #endregion interface event handler

        #region helper classes

        /// <summary>Class as implementation of IAlrinorResult AIDL interface.</summary>
        public class AlrinorResultStub : IAlrinorResultStub
        {
            private int m_nErrorCode;
            private string m_strErrorMsg;

            /// <summary>
            /// Error code 0 means success and any other value means failure; the default arguments
            /// give a success result with an empty message.
            /// </summary>
            public AlrinorResultStub(int nErrorCode = 0, string strMsg = "")
            {
                m_nErrorCode = nErrorCode;
                m_strErrorMsg = strMsg;
            }

            /// <summary>True if the operation did fail.</summary>
            /// <returns>True/false.</returns>
            public override bool HasFailed()
            {
                return m_nErrorCode != 0;
            }

            /// <summary>True if the operation succeeded (/notHasFailed).</summary>
            /// <returns>True/false.</returns>
            public override bool HasSucceeded()
            {
                return m_nErrorCode == 0;
            }

            /// <summary>Return the error code.</summary>
            /// <returns>Error code.</returns>
            public override int GetErrorCode()
            {
                return m_nErrorCode;
            }

            /// <summary>Return the error message.</summary>
            /// <returns>Error message.</returns>
            public override string GetErrorMessage()
            {
                return m_strErrorMsg;
            }
        }

        /// <summary>Class as implementation of IAlrinorPosition AIDL interface.</summary>
        public class AlrinorPositionStub : IAlrinorPositionStub
        {
            /// <summary>
            /// Position-type bit flags: a coordinate kind (4 geographic, 8 cartesian, 16 projected)
            /// OR-ed with a height kind (1 orthometric, 2 ellipsoidal), so GeographicEllipsoidal is
            /// 4 | 2 = 6. This class itself assigns only Unknown and GeographicEllipsoidal.
            /// </summary>
            private static int Unknown = 0x0;
            private static int OrthometricHeight = 0x1;
            private static int EllipsoidalHeight = 0x2;
            private static int Geographic = 0x4;
            private static int Cartesian = 0x8;
            private static int Projected = 0x10;
            private static int CartesianEllipsoidal = Cartesian | EllipsoidalHeight;
            private static int CartesianOrthometric = Cartesian | OrthometricHeight;
            private static int GeographicEllipsoidal = Geographic | EllipsoidalHeight;
            private static int GeographicOrthometric = Geographic | OrthometricHeight;
            private static int ProjectedEllipsoidal = Projected | EllipsoidalHeight;
            private static int ProjectedOrthometric = Projected | OrthometricHeight;
            /// <summary>
            /// 180 / π, the same radians-to-degrees factor as the service's constant.
            /// </summary>
            private static double g_dRad2Degree = 180.0 / System.Math.PI;

            /// <summary>Geographic longitude in degree.</summary>
            private double m_dX = double.NaN;
            /// <summary>Geographic latitude in degree.</summary>
            private double m_dY = double.NaN;
            /// <summary>Ellipsoidal height.</summary>
            private double m_dZ = double.NaN;
            /// <summary>Geographic type also containing height type.</summary>
            private int m_nPosType = Unknown;
            /// <summary>Standard deviation 2D position from GNSS solution.</summary>
            private double m_dPosAccuracy = double.NaN;
            /// <summary>Standard deviation height from GNSS solution.</summary>
            private double m_dHeightAccuracy = double.NaN;

            /// <summary>
            /// A null position leaves every value NaN with type Unknown, so clients can tell there
            /// is no fix. Otherwise X is longitude and Y latitude in degrees, for example 0.2 rad
            /// giving about 11.459 degrees. Z is pos.Height unchanged, and the accuracies come from
            /// the position's quality interface.
            /// </summary>
            public AlrinorPositionStub(IGNSSPosition pos)
            {
                if(pos == null)
                {
                    m_dX = double.NaN;
                    m_dY = double.NaN;
                    m_dZ = double.NaN;
                    m_nPosType = Unknown;
                    m_dPosAccuracy = double.NaN;
                    m_dHeightAccuracy = double.NaN;
                }
                else
                {
                    m_dX = g_dRad2Degree * pos.Longitude;
                    m_dY = g_dRad2Degree * pos.Latitude;
                    m_dZ = pos.Height;
                    m_nPosType = GeographicEllipsoidal;
                    m_dPosAccuracy = ((IGNSSPositionQuality)pos).StdDevPos2D;
                    m_dHeightAccuracy = ((IGNSSPositionQuality)pos).StdDevHeight;
                }
            }

            /// <summary>Getter.</summary>
            /// <returns>X coordinate.</returns>
            public override double GetX()
            {
                return m_dX;
            }

            /// <summary>Setter.</summary>
            /// <param name="dX">X coordinate.</param>
            public override void SetX(double dX)
            {
                m_dX = dX;
            }

            /// <summary>Getter.</summary>
            /// <returns>Y coordinate.</returns>
            public override double GetY()
            {
                return m_dY;
            }

            /// <summary>Setter.</summary>
            /// <param name="dY">Y coordinate.</param>
            public override void SetY(double dY)
            {
                m_dY = dY;
            }

            /// <summary>Getter.</summary>
            /// <returns>Z coordinate.</returns>
            public override double GetZ()
            {
                return m_dZ;
            }

            /// <summary>Setter.</summary>
            /// <param name="dZ">Z coordinate.</param>
            public override void SetZ(double dZ)
            {
                m_dZ = dZ;
            }

            /// <summary>Getter.</summary>
            /// <returns>Position type.</returns>
            public override int GetPositionType()
            {
                return m_nPosType;
            }

            /// <summary>Setter.</summary>
            /// <param name="nPosType">Position type.</param>
            public override void SetPositionType(int nPosType)
            {
                m_nPosType = nPosType;
            }

            /// <summary>Getter.</summary>
            /// <returns>Position accuracy.</returns>
            public override double GetPositionAccuracy()
            {
                return m_dPosAccuracy;
            }

            /// <summary>Setter.</summary>
            /// <param name="dAccuracy">Position accuracy.</param>
            public override void SetPositionAccuracy(double dAccuracy)
            {
                m_dPosAccuracy = dAccuracy;
            }

            /// <summary>Getter.</summary>
            /// <returns>Height accuracy.</returns>
            public override double GetHeightAccuracy()
            {
                return m_dHeightAccuracy;
            }

            /// <summary>Setter.</summary>
            /// <param name="dAccuracy">Height accuracy.</param>
            public override void SetHeightAccuracy(double dAccuracy)
            {
                m_dHeightAccuracy = dAccuracy;
            }

            /// <summary>Setter.</summary>
            /// <param name="dX">X coordinate.</param>
            /// <param name="dY">Y coordinate.</param>
            /// <param name="dZ">Z coordinate.</param>
            public override void SetCoordinates(double dX, double dY, double dZ)
            {
                // Sets only the coordinates; the position type and accuracies keep their values.
                m_dX = dX;
                m_dY = dY;
                m_dZ = dZ;
            }
        }

        /// <summary>Class as implementation of IAlrinorRawDataLogger AIDL interface.</summary>
        public class AlrinorRawDataLoggerStub : IAlrinorRawDataLoggerStub
        {
            /// <summary>
            /// Each GetNewRawDataLogger call creates a new stub with its own data logger, so
            /// clients holding two stubs drive two separate loggers.
            /// </summary>
            private GNSSDataLogger m_gnssDataLogger = null;
            private AlrinorLocationService m_service = null;

            public AlrinorRawDataLoggerStub(AlrinorLocationService service)
            {
                m_service = service;
                // The device is captured at creation; StartLogging takes it again, so a device
                // change between creation and start is picked up.
                m_gnssDataLogger = new GNSSDataLogger
                {
                    ApplicationType = (ProductType)RenvirioApp.GetInstance().Product,
                    Device = (IGNSSDevice)m_service.SurveyDevice,
                };

            }

            /// <summary>Getter for the logging storage name</summary>
            /// <returns>The storage name found under /sdcard/LOGGING/ .</returns>
            public override string GetStorageName()
            {
                return m_gnssDataLogger.StorageName;
            }

            /// <summary>Setter for the logging storage name</summary>
            /// <param name="strStorage">The storage name to be used under /sdcard/LOGGING/ .</param>
            /// <returns>As AlrinorResult, where !HasFailed() indicates success.</returns>
            public override IAlrinorResult SetStorageName(string strStorage)
            {
                try
                {
                    // Any exception from the logger is turned into a result with code -1 and the
                    // exception message, as in the other methods of this class.
                    m_gnssDataLogger.StorageName = strStorage;
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "SetStorageName: Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                    return new AlrinorResultStub(-1, e.Message);
                }
                return new AlrinorResultStub();
            }

            /// <summary>Indication if data have been logged since start of logging.</summary>
            /// <returns>Returns true if data have been logged since start.</returns>
            public override bool IsLogging()
            {
                return m_gnssDataLogger.IsLogging();
            }

            /// <summary>Start logging of raw data (and meta data). </summary>
            /// <returns>As AlrinorResult, where !HasFailed() indicates success.</returns>
            public override IAlrinorResult StartLogging()
            {
                try
                {
                    // Refreshes the device just before logging starts, in case the survey device
                    // has changed since this stub was created.
                    m_gnssDataLogger.Device = (IGNSSDevice)m_service.SurveyDevice;
                    m_gnssDataLogger.StartLogging();
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "StopLogging: Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                    return new AlrinorResultStub(-1, e.Message);
                }
                return new AlrinorResultStub();
            }

            /// <summary>Stop logging of raw data. </summary>
            /// <returns>As AlrinorResult, where !HasFailed() indicates success.</returns>
            public override IAlrinorResult StopLogging()
            {
                try
                {
                    m_gnssDataLogger.StopLogging();
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "StopLogging: Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                    return new AlrinorResultStub(-1, e.Message);
                }
                return new AlrinorResultStub();
            }

            /// <summary>Start logging of a point occupation. </summary>
            /// <returns>As AlrinorResult, where !HasFailed() indicates success.</returns>
            public override IAlrinorResult StartPointOccupation()
            {
                try
                {
                    m_gnssDataLogger.StartPointOccupation();
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "StartPointOccupation: Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                    return new AlrinorResultStub(-1, e.Message);
                }
                return new AlrinorResultStub();
            }

            /// <summary>Abort an ongoing point occupation. </summary>
            /// <returns>As AlrinorResult, where !HasFailed() indicates success.</returns>
            public override IAlrinorResult AbortPointOccupation()
            {
                try
                {
                    m_gnssDataLogger.AbortPointOccupation();
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "AbortPointOccupation: Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                    return new AlrinorResultStub(-1, e.Message);
                }
                return new AlrinorResultStub();
            }

            /// <summary>Stop logging of a point occupation. </summary>
            /// <param name="strPointID">The point identifier.</param>
            /// <returns>As AlrinorResult, where !HasFailed() indicates success.</returns>
            public override IAlrinorResult StopPointOccupation(string strPointID)
            {
                try
                {
                    // Passes 0 and the point ID; the resulting position and observation are not
                    // returned to the client, only success or failure.
                    m_gnssDataLogger.StopPointOccupation(0, strPointID, out IGNSSPosition pos, out IGNSSObservation obssrvtn);
                }
                catch (System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "StopPointOccupation: Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                    return new AlrinorResultStub(-1, e.Message);
                }
                return new AlrinorResultStub();
            }
        }

        /// <summary>Class as implementation of IAlrinorLocationService AIDL interface.</summary>
        public class AlrinorLocationServiceStub : IAlrinorLocationServiceStub
        {
            /// <summary>
            /// Each binder stub forwards to the service it was created with; the add and remove
            /// calls for NMEA, position and satellite listeners pass straight through.
            /// </summary>
            private AlrinorLocationService m_service = null;

            public AlrinorLocationServiceStub(AlrinorLocationService service)
            {
                m_service = service;
            }

            public override bool IsLicensed()
            {
                return true;
            }

            public override int AddServiceEventListener(IBinder binder)
            {
                if (m_service == null)
                {
                    return -1;
                }
                // Returns -1 when the stub holds no service, otherwise the fresh token.
                return m_service.AddServiceEventListener(binder);
            }

            public override bool RemoveServiceEventListener(int token, IBinder binder)
            {
                if (m_service == null)
                {
                    return false;
                }
                return m_service.RemoveServiceEventListener(token, binder);
            }

            public override IAlrinorPosition GetCurrentPosition()
            {
                // Reads the device's current position directly; a null position yields the all-NaN
                // stub with type Unknown.
                return new AlrinorPositionStub(((IGNSSPositioningSystem)m_service.SurveyDevice).Position);
            }

            public override IAlrinorRawDataLogger GetNewRawDataLogger()
            {
                return new AlrinorRawDataLoggerStub(m_service);
            }

            public override bool RemoveNmeaMessageListener(INmeaMessageListener listener)
            {
                return m_service.RemoveNmeaMessageListener(listener);
            }

            public override bool RemovePositionListener(IAlrinorPositionListener listener)
            {
                return m_service.RemovePositionListener(listener);
            }

            public override bool RemoveSatelliteSystemListener(ISatelliteSystemListener listener)
            {
                return m_service.RemoveSatelliteSystemListener(listener);
            }

            public override bool AddNmeaMessageListener(INmeaMessageListener listener)
            {
                return m_service.AddNmeaMessageListener(listener);
            }

            public override bool AddPositionListener(IAlrinorPositionListener listener)
            {
                return m_service.AddPositionListener(listener);
            }

            public override bool AddSatelliteSystemListener(ISatelliteSystemListener listener)
            {
                return m_service.AddSatelliteSystemListener(listener);
            }
        }

        /// <summary>Class as notification event handler to call ALRINOR.Renvirio.SettingsActivity</summary>
        private class NotificationEventHandler : BroadcastReceiver
        {
            AlrinorLocationService m_service;

            public NotificationEventHandler(AlrinorLocationService service)
            {
                m_service = service;
            }

            /// <summary>
            /// Handles the two button actions from the notification view: settings opens an
            /// activity chosen by the app's product, and RTK toggles the correction link. Both are
            /// wrapped so a failure is only logged.
            /// </summary>
            public override void OnReceive(Context context, Intent intent)
            {
                try
                {
                    var strAction = intent.Action;
                    if (strAction == ActionShowGNSSAntennaSettings)
                    {
                        // Android O restricts implicit broadcast receivers,
                        // maybe this is not necessary here for Android 8
                        if((int)Build.VERSION.SdkInt <= 30)
                        {
                            // Asks the system to close the notification shade so the opened screen
                            // is visible; this is sent only up to API 30.
                            m_service.SendBroadcast(new Intent(Intent.ActionCloseSystemDialogs));
                        }

                        var notificationIntent = new Intent();
                        // The app's product decides the target: the main activity with an Activity
                        // extra naming the settings screen, or a settings activity started
                        // directly.
                        if (RenvirioApp.GetInstance().Product == ProductType.Renvirio_AntennaSettings)
                        {
                            // Renvirio Connect
                            notificationIntent.SetAction(Intent.ActionView);
                            notificationIntent.PutExtra("Activity", "SettingsActivity");
                            notificationIntent.SetComponent(new ComponentName(context.PackageName, "alrinor.renvirio.zenoconnect.MainActivity"));
                        }
                        else
                        {
                            // Renvirio Mobile 
                            notificationIntent.SetComponent(new ComponentName(context.PackageName, "alrinor.renvirio.zenomobile.SettingsActivity"));
                        }
                        // NewTask is needed because the activity is started from a service
                        // context, not from an activity.
                        notificationIntent.SetFlags(ActivityFlags.NewTask);
                        m_service.StartActivity(notificationIntent);
                    }
                    else if (strAction == ActionConnectDisconnectRTK)
                    {
                        // The button acts only while the survey device is connected; otherwise the
                        // tap is ignored.
                        if (m_service.SurveyEngine.Device.IsConnected())
                        {
                            if (m_service.SurveyEngine.Device is IGNSSRealtimeConfiguration)
                            {
                                // The connecting state is drawn first for immediate feedback, then
                                // the link is toggled: a connected link is disconnected, otherwise
                                // Connect is called.
                                m_service.IRealTimeDeviceEvents_OnConnecting();
                                var connManager = (IGNSSRealtimeCorrections)m_service.SurveyEngine;
                                if (connManager.IsConnected())
                                {
                                    connManager.Disconnect();
                                }
                                else
                                {
                                    connManager.Connect();
                                }
                            }
                            else
                            {
                                // A toast must be shown on the main thread, so it is dispatched
                                // through the MvvmCross main-thread dispatcher.
                                MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
                                {
                                    Toast.MakeText(context, Renvirio.SurveyEngines.Strings.RealtimeCorrectionsNotSupportedMsg, ToastLength.Short).Show();
                                });
                            }
                        }
                    }
                }
                catch(System.Exception e)
                {
                    Android.Util.Log.WriteLine(Android.Util.LogPriority.Error, GetType().Name, "Msg: {0} Stack: {1}", e.Message, e.StackTrace);
                }
            }
        }

        #endregion helper classes

    }
}
