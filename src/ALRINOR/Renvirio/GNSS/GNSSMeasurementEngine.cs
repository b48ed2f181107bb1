/*
 * Runs the GNSS side of the survey application as a single static engine. It picks and configures
 * the active GNSS receiver, loads persisted settings and realtime managers, and drives the RTK
 * correction link. Startup must run first: it checks the license, loads settings and managers,
 * reconciles profiles with stored stations and servers, and only then marks the engine ready. A
 * device chosen through the Device property passes through SetDevice and SetupDevice, which rewire
 * event handlers and push settings onto the receiver. ConnectRTK, DisconnectRTK and the timer
 * callback share the connection flags, the current profile and a watchdog timer that reconnects
 * when corrections stop arriving.
 */
using Android.Content;
using Android.OS;
using Android.App;

using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Security.Principal;

using log4net;

using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.SurveyDevices;
using ALRINOR.Renvirio.SurveyDeviceDrivers;
using ALRINOR.Renvirio.SurveyEngines;
using Strings = ALRINOR.Renvirio.SurveyEngines.Strings;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.GNSS
{
    /// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Class[@name="GNSSMeasurementEngine"]/summary/*'/>
    internal static class GNSSMeasurementEngine
    {
		/// <summary>
		/// Period of the watchdog timer in milliseconds once it is armed after a realtime
		/// connection attempt.
		/// </summary>
		private const int c_nTimerInterval = 5000;
		/// <summary>
		/// Milliseconds without correction data before TimerTick treats the link as lost; also the
		/// first due time of the timer.
		/// </summary>
		private const int c_nReconnectTimeOut = 30000;

		#region /* Private member variables */

		private static IntPtr m_hwndParent = IntPtr.Zero;

		private static Options m_eOptions = Options.OptionNone;

		private static ProductType m_eProductType = 0;

		private static DateTime m_dtExpirationDate;

		private static LicenseType m_eLicenseType = 0;

		/// <summary>
		/// Set while a realtime connection is being made; ConnectRTKSource, ConnectRTK and
		/// TimerTick all skip their work while it is true.
		/// </summary>
		private static bool m_bConnecting;

		private static bool m_bCfgFileExists;

		/// <summary>
		/// True only inside DisconnectRTK; it keeps DisconnectRTKSource and TimerTick from starting
		/// a second disconnect.
		/// </summary>
		private static bool m_bDisconnecting;

		/// <summary>
		/// True once a realtime connection call returned without an exception; cleared by
		/// DisconnectRTK and by the realtime device's disconnected event.
		/// </summary>
		private static bool m_bIsRTKConnected;

		private static bool m_bShowConnStatusForm = false;

		/// <summary>
		/// Set by each correction packet and cleared by the next timer tick, so one tick after
		/// fresh data is always skipped.
		/// </summary>
		private static bool m_bReceivingCorrections;

		private static bool m_bEngineReady = false;

		/// <summary>
		/// False means the Device getter must still load the device from settings; ResetDevice and
		/// DisconnectDevices clear it.
		/// </summary>
		private static bool m_bGNSSDeviceSet = false;

		/// <summary>
		/// When false, DisconnectRTK and RealtimeDevice_OnDisconnected do not raise
		/// OnRTKDisconnected; DisconnectRTKAsThread clears it so DisconnectRTKSource raises the
		/// event itself, once.
		/// </summary>
		private static bool m_bInformRTKDisconnected = true;

		private static string m_strSettingsPath;

		private static string m_strDirSep = Path.DirectorySeparatorChar.ToString();

		private const string c_strSBASProfileName = "SBAS";

		private const string c_strSmartNetProfileName = "SmartNet";

		private const String c_strDriverLogFile = "GNSSDriverCom.log";

		private const int CSIDL_COMMON_DOCUMENTS = 46; // Publicly shared Documents folder

		// CreateMutex Flags
		private const int SYNCHRONIZE = 0x00100000;

		private const int MUTANT_QUERY_STATE = 0x00000001;
		private const int STANDARD_RIGHTS_REQUIRED = 0x000f0000;
		/// <summary>
		/// Worked value: 0x000f0000 | 0x00100000 | 0x00000001 gives 0x001f0001.
		/// </summary>
		private const int MUTEX_ALL_ACCESS = STANDARD_RIGHTS_REQUIRED | SYNCHRONIZE | MUTANT_QUERY_STATE;

		private static ALRINOR.Renvirio.GNSS.Devices.IGNSSDevice m_GNSSDevice;

		private static ISurveyEngineSettings m_GNSSSettings;

		private static GNSSStatusBar m_StatusBar;

		private static ISurveyDeviceDriverFactory m_surveyDeviceDriverFactory;

		private static IQualityGatesInspector m_QualityGatesInspector;

		private static GNSSDataLogger m_GNSSDataLogger;

		private static VersionInfo m_VersionInfo = new VersionInfo();

		private static ProductType m_eApplicationType = ProductType.ManualGNSS;

		private static List<LicenseInfo> m_lstLicenseInfo = new List<LicenseInfo>();

		private static List<LicenseInfo> m_lstMaintenanceInfo = new List<LicenseInfo>();

		private static IRealtimeProfile m_rtProfile;

		private static IRealtimeDeviceEvents m_rtDeviceEvents;

		private static IRealtimeProfileManager m_ProfileManager;

		private static DialUpStationManager m_DialUpStationManager;

		private static RealtimeDeviceManager m_RealtimeDeviceManager;

		private static NMEAOutputPortManager m_nmeaOutputPortManager;

		private static IRealtimeDataServerManager m_RealtimeDataServerManager;

		private static PairedBluetoothDevicesManager m_PairedBTDevicesManager;

		/// <summary>
		/// Time the last RTK disconnect finished; ConnectRTK waits until 8 seconds after it before
		/// reconnecting a non-internal profile.
		/// </summary>
		private static DateTime m_dtDisconnectTime = DateTime.Now;

		/// <summary>
		/// Time the last correction packet arrived; TimerTick compares it against
		/// c_nReconnectTimeOut.
		/// </summary>
		private static DateTime m_dtRTKReceivedTime = DateTime.Now;

		/// <summary>
		/// Watchdog timer; created disabled and armed only by ConnectRealtimeDevice through
		/// ResetTimer.
		/// </summary>
		private static System.Threading.Timer m_thrdTimer;

		/// <summary>
		/// Handlers are kept in fields so the same delegate instances can later be removed with -=.
		/// </summary>
		private static RealtimeDeviceEvents.OnDisconnectedEventHandler m_evhOnRTKDeviceDisconnected;

		private static RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler m_evhOnCorrectionDataReceived;

		/// <summary>
		/// One logger for the whole engine, named after the declaring type.
		/// </summary>
		private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private static SurveyDeviceEvents.OnConnectedEventHandler m_evhOnDeviceConnected;

		private static SurveyDeviceEvents.OnDisconnectEventHandler m_evhOnDeviceDisconnect;

		private static SurveyDeviceEvents.OnDisconnectedEventHandler m_evhOnDeviceDisconnected;

		#endregion

		#region Constructor

		/// <summary>
		/// Construct and initialize the GNSS measurement engine
		/// </summary>
		static GNSSMeasurementEngine()
		{
			// Path lookups run in their own try so a failure leaves the paths unset but still
			// creates the timer and handlers below.
			try
			{
				m_bCfgFileExists = File.Exists(
					SysUtil.PathCombine(new string[]{
						SysUtil.ApplicationDataFolder,
						"Alrinor Valleren", "Renvirio", "Logging", "NovatelDataLogs.config"}));

				m_strSettingsPath = SysUtil.PathCombine(new string[]{
					SysUtil.ApplicationDataFolder,
					"Alrinor Valleren", "Renvirio", "Settings"});
			}
			catch (Exception e)
			{
				log.Error("Failed to initialize MeasurementEngine.", e);
			}

			// Both due time and period are Infinite, so the timer does not fire until ResetTimer
			// arms it.
			m_thrdTimer = new System.Threading.Timer(
					new System.Threading.TimerCallback(TimerTick), null, Timeout.Infinite, Timeout.Infinite);

			m_evhOnRTKDeviceDisconnected = new RealtimeDeviceEvents.OnDisconnectedEventHandler(RealtimeDevice_OnDisconnected);
			m_evhOnCorrectionDataReceived = new RealtimeDeviceEvents.OnCorrectionDataReceivedEventHandler(RealtimeDevice_OnCorrectionDataReceived);
			log.Info("Initializing MeasurementEngine was successful!");
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// Gets the flag indicating if log file (setting file) found in Settings subfolder.
		/// </summary>
		internal static bool LogfileRequired
		{
			get
			{
				return m_bCfgFileExists;
			}
		}

		// Get the driver for a certain survey device type.
		internal static ISurveyDeviceDriver GetSurveyDeviceDriver(Type t)
		{
			// Null is returned when no GNSS driver has exactly this runtime type or when
			// enumeration throws.
			ISurveyDeviceDriver driver = null;
			try
			{
				IList<ISurveyDeviceDriver> drivers = SurveyDeviceDriverFactory.GetDrivers(
					SurveyDeviceDriverType.Gnss);
				// The loop stops at the first driver whose runtime type equals t exactly; a
				// subclass of t does not match.
				for (int idx = 0; idx < drivers.Count && driver == null; idx++)
				{
					driver = drivers[idx];
					if (driver.GetType() != t)
						driver = null;
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}

			return driver;
		}

		// Get the driver for a certain survey device.
		internal static ISurveyDeviceDriver GetSurveyDeviceDriver(ISurveyDevice surveyDevice)
		{
			// Null for any device that is not an ISurveyDevice2, because only those carry a
			// DriverID to match.
			ISurveyDeviceDriver driver = null;
			try
			{
				ISurveyDevice2 surveyDevice2 = (surveyDevice as ISurveyDevice2);
				if (surveyDevice2 != null)
				{
					IList<ISurveyDeviceDriver> drivers =  SurveyDeviceDriverFactory.GetDrivers(
						SurveyDeviceDriverType.Gnss);
					for (int idx = 0; idx < drivers.Count && driver == null; idx++)
					{
						driver = drivers[idx];
						if (driver.ID != surveyDevice2.DriverID)
							driver = null;
					}
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}

			return driver;
		}

		/// <summary>
		/// <para>Reset the GNSS device to the one stored in the settings.</para>
		/// </summary>
		internal static void ResetDevice()
		{
			// Clearing the flag first lets SetDevice run a full replacement from the stored
			// settings.
			m_bGNSSDeviceSet = false;

			SetDevice(Settings.Devices.GNSSSettings.GetSurveyDevice());
		}

		/// <summary>
		/// <para>Set the GNSS device.</para>
		/// </summary>
		internal static void SetDevice(ISurveyDevice surveyDevice)
		{
			// NaN marks that no antenna height was carried over from the previous device.
			double dAntennaHeight = double.NaN;
			if (m_GNSSDevice != null)
			{
				if (m_GNSSDevice.IsConnected())
					m_GNSSDevice.Disconnect();

				if (m_GNSSDevice is IGNSSPositioningSystem)
					dAntennaHeight = (m_GNSSDevice as IGNSSPositioningSystem).AntennaHeight;
			}

			// Handlers come off the old device before the field is replaced, otherwise its events
			// would still reach this engine.
			UnregisterDeviceEvents(m_GNSSDevice);
			UnregisterRTKDeviceEvents();

			// Set before the new device is stored so any read of Device during the rest of this
			// method uses the field instead of loading from settings again.
			m_bGNSSDeviceSet = true;

			m_GNSSDevice = surveyDevice as IGNSSDevice;

			RegisterRTKDeviceEvents();

			// The antenna height moves to the new device only when the old one had one and the new
			// one also supports IGNSSPositioningSystem.
			if (double.IsNaN(dAntennaHeight) == false && m_GNSSDevice is IGNSSPositioningSystem)
				(m_GNSSDevice as IGNSSPositioningSystem).AntennaHeight = dAntennaHeight;

			// A device without a port gets a Bluetooth port by default.
			if (m_GNSSDevice != null && m_GNSSDevice.Port == null)
				m_GNSSDevice.Port = new BluetoothPort();

			try
			{
				// The raw data logger follows the active device; a failure here is logged and does
				// not stop the rest of the switch.
				DataLogger.Device = m_GNSSDevice;
			}
			catch (Exception e)
			{
				log.Error("Setup raw data logger: ", e);
			}

			// Event registration comes before SetupDevice, so connection events raised while
			// configuring are already handled.
			RegisterDeviceEvents(m_GNSSDevice);

			SetupDevice(m_GNSSDevice);

			// The status bar is told only if it was already created; this does not create it.
			if (m_StatusBar != null)
				m_StatusBar.OnDeviceChanged(m_GNSSDevice);

			GNSSSurveyEngine.GetInstance().FireOnSurveyDeviceChanged(surveyDevice);
		}

		/// <summary>
		/// <para>Get and set the active positioning GNSS device</para>
		/// </summary>
		internal static IGNSSDevice Device
		{
			get
			{
				// First read after start or after a reset loads the device from settings and, if
				// none is stored, builds a default one.
				if (m_bGNSSDeviceSet == false)
				{
					ISurveyDevice surveyDevice = Settings.Devices.GNSSSettings.GetSurveyDevice();
					if (surveyDevice == null)
					{
						// Default driver choice: the Renvirio20 driver on that device model, else
						// the General driver when installed, else the GG04 driver.
						Type driverType = null;
						if( (SysUtil.GetDeviceModel() == DeviceModel.Renvirio20) )
						{
							driverType = typeof(SurveyDeviceDriverRenvirio20);
						}
						else if (((ISurveyDeviceDriver)new SurveyDeviceDriverGeneral()).IsDriverInstalled())
							driverType = typeof(ALRINOR.Renvirio.SurveyDeviceDrivers.SurveyDeviceDriverGeneral);
						else
							driverType = typeof(ALRINOR.Renvirio.SurveyDeviceDrivers.SurveyDeviceDriverGG04);

						// The new default device is stored in settings before SetDevice applies
						// it.
						surveyDevice = GetSurveyDeviceDriver(driverType).CreateDevice();
						Settings.Devices.GNSSSettings.SetSurveyDevice(surveyDevice, true);
					}

					SetDevice(surveyDevice);
				}

				return m_GNSSDevice;
			}
			set
			{
				ISurveyDevice surveyDevice = value;
				// Rejects devices whose driver ID matches no registered GNSS driver, including
				// every device that is not an ISurveyDevice2.
				if (GetSurveyDeviceDriver(surveyDevice) == null)
					throw (new Exception("No survey device driver registered for this survey device!"));

				// The choice is persisted and saved before the device is switched, so the stored
				// device matches the active one.
				Settings.Devices.GNSSSettings.SetSurveyDevice(surveyDevice, false);
				Settings.Save();
				SetDevice(surveyDevice);
			}
		}

		/// <summary>
		/// <para>Get version information</para>
		/// </summary>
		internal static VersionInfo Version
		{
			get
			{
				return m_VersionInfo;
			}
			set
			{
				m_VersionInfo = value;
			}
		}

		/// <summary>
		/// <para>Get and set the application type</para>
		/// </summary>
		internal static ProductType ApplicationType
		{
			get
			{
				return m_eApplicationType;
			}
			set
			{
				m_eApplicationType = value;
			}
		}

		internal static ISurveyDeviceDriverFactory SurveyDeviceDriverFactory
		{
			get
			{
				if (m_surveyDeviceDriverFactory == null)
					m_surveyDeviceDriverFactory = new ALRINOR.Renvirio.SurveyDeviceDriverFactory();
				return m_surveyDeviceDriverFactory;
			}
		}

		/// <summary>
		/// <para>Get the GNSS quality gates inspector</para>
		/// </summary>
		internal static IQualityGatesInspector QualityGatesInspector
		{
			get
			{
				// Created on first use from the current settings.
				if (m_QualityGatesInspector == null)
					m_QualityGatesInspector = new QualityGatesInspector(Settings);
				return m_QualityGatesInspector;
			}
			set
			{
				m_QualityGatesInspector = value;
				// A newly assigned inspector is also handed to the active device when that device
				// inspects quality gates.
				if (m_GNSSDevice is IInspectQualityGates)
					(m_GNSSDevice as IInspectQualityGates).QualityGatesInspector = m_QualityGatesInspector;
			}
		}

		/// <summary>
		/// <para>Get the GNSS settings.</para>
		/// </summary>
		internal static GNSSSettings Settings
		{
			get
			{
				// Created lazily from the settings folder computed in the static constructor.
				if (m_GNSSSettings == null)
					m_GNSSSettings = new GNSSSettings(m_strSettingsPath);
				// Returns null if an ISurveyEngineSettings that is not a GNSSSettings was assigned
				// through the setter.
				return m_GNSSSettings as GNSSSettings;
			}
			set
			{
				m_GNSSSettings = value;
			}
		}

		internal static ISpatialReference SpatialReference
		{
			get
			{
				return Settings.CoordinateSystem.SpatialReference;
			}
			set
			{
				Settings.CoordinateSystem.SpatialReference = value;
				// Reading Device here can load the device from settings if none is set yet; the
				// value goes to the device only if it supports coordinate systems.
				ICoordinateSystemSupport oDevice = Device as ICoordinateSystemSupport;
				if (oDevice != null)
				{
					oDevice.SpatialReference = value;
				}
			}
		}

		internal static IDatumTransformation DatumTransformation
		{
			get
			{
				return Settings.CoordinateSystem.DatumTransformation;
			}
			set
			{
				Settings.CoordinateSystem.DatumTransformation = value;
				// Same pattern as SpatialReference: settings first, then the device if it supports
				// coordinate systems.
				ICoordinateSystemSupport oDevice = Device as ICoordinateSystemSupport;
				if (oDevice != null)
				{
					oDevice.DatumTransformation = value;
				}
			}
		}

		/// <summary>
		/// Get the GNSS status bar
		/// </summary>
		internal static GNSSStatusBar StatusBar
		{
			get
			{
				// Uses the parent handle saved by Startup; a status bar created before Startup
				// gets IntPtr.Zero.
				if (m_StatusBar == null)
					m_StatusBar = new GNSSStatusBar(m_hwndParent);
				return m_StatusBar;
			}
		}

		/// <summary>
		/// <para>Get data logger for raw data.</para>
		/// </summary>
		internal static GNSSDataLogger DataLogger
		{
			get
			{
				// The application type is copied once at creation; later changes to
				// ApplicationType do not reach an existing logger.
				if (m_GNSSDataLogger == null)
					m_GNSSDataLogger = new GNSSDataLogger()
						{
							ApplicationType = m_eApplicationType
						};
				return m_GNSSDataLogger;
			}
		}

		internal static CultureInfo CurrentUICulture
		{
			get
			{
				return CultureInfo.CurrentUICulture;
			}
			set
			{
			}
		}

		internal static IRealtimeProfileManager ProfileManager
		{
			get
			{
				if (m_ProfileManager == null)
					m_ProfileManager = new RealtimeProfileManager(m_strSettingsPath);
				return m_ProfileManager;
			}
		}

		internal static void ResetProfileManager()
		{
			// Replaces the manager unconditionally; the new instance has no
			// OnCurrentProfileChanged handler until Startup subscribes again.
			m_ProfileManager = new RealtimeProfileManager(m_strSettingsPath);
		}

		internal static DialUpStationManager DialUpStationManager
		{
			get
			{
				if (m_DialUpStationManager == null)
					m_DialUpStationManager = new DialUpStationManager(m_strSettingsPath);
				return m_DialUpStationManager;
			}
		}

		internal static NMEAOutputPortManager NMEAOutputPortManager
		{
			get
			{
				if (m_nmeaOutputPortManager == null)
					m_nmeaOutputPortManager = new NMEAOutputPortManager(m_strSettingsPath);
				return m_nmeaOutputPortManager;
			}
		}

		internal static RealtimeDeviceManager RealtimeDeviceManager
		{
			get
			{
				if (m_RealtimeDeviceManager == null)
					m_RealtimeDeviceManager = new RealtimeDeviceManager(m_strSettingsPath);
				return m_RealtimeDeviceManager;
			}
		}

		internal static IRealtimeDataServerManager RealtimeDataServerManager
		{
			get
			{
				if (m_RealtimeDataServerManager == null)
					m_RealtimeDataServerManager = new RealtimeDataServerManager(m_strSettingsPath);
				return m_RealtimeDataServerManager;
			}
		}

		internal static PairedBluetoothDevicesManager PairedBluetoothDevicesManager
		{
			get
			{
				if (m_PairedBTDevicesManager == null)
					m_PairedBTDevicesManager = new PairedBluetoothDevicesManager(m_strSettingsPath);
				return m_PairedBTDevicesManager;
			}
		}


		#endregion

		#region Delegates

		private delegate void BringStatusbarToFrontHandler();

		private delegate void UpdateStatusBarCaptionHandler(string strCaption);

		#endregion

		#region Links to Events from Measurement Engine

		internal delegate void OnRTKConnectedEventHandler();

		internal static event OnRTKConnectedEventHandler OnRTKConnected;

		internal delegate void OnRTKDisconnectedEventHandler();

		internal static event OnRTKDisconnectedEventHandler OnRTKDisconnected;

		#endregion

		#region Internal Methods

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="IsEngineReady"]/summary/*'/>
		internal static bool IsEngineReady()
		{
			return m_bEngineReady;
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="IsLicensed"]/summary/*'/>
		internal static bool IsLicensed()
		{
			// ManualGNSS on hardware that is not a Renvirio20 gets a test license with full access
			// without asking the license manager; product type and expiry keep their previous
			// values.
			if( ApplicationType == ProductType.ManualGNSS && SystemInfo.IsRenvirio20() == false )
			{
				//License access to fake release type for survey setup
				m_eLicenseType = LicenseType.TEST;
				m_eOptions = Options.FullAccess;
			}
			else
			{
				ILicenseInfo info;
				info = LicenseManager.GetInstance().QueryLicense(m_eApplicationType);
				// A missing or expired license returns false without changing any stored license
				// state.
				if ((info == null) || info.IsExpired())
					return false;
				// Options are reset to none whenever a real license is read.
				m_eOptions = Options.OptionNone;
				m_eProductType = info.Product;
				m_eLicenseType = info.License;
				m_dtExpirationDate = info.ExpiryDate;
			}

			// The resulting license is pushed to the active device on every successful check.
			if (m_GNSSDevice is IAlrinorLicense)
				(m_GNSSDevice as IAlrinorLicense).SetLicense(
					m_eProductType, m_eLicenseType, m_eOptions, m_dtExpirationDate);

			return true;
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="ShowAboutDialog"]/summary/*'/>
		internal static void ShowAboutDialog()
		{
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="ShowSettingsDialog"]/summary/*'/>
		internal static void ShowSettingsDialog(object Owner)
		{
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="AntennaMeasurementEngine"]/summary/*'/>
		internal static bool SearchAntenna()
		{
			bool bAntennaDetected = false;

			try
			{
				// The driver is looked up from the device stored in settings, not from the active
				// device field.
				ISurveyDeviceDriver sdd = GetSurveyDeviceDriver(Settings.Devices.GNSSSettings.GetSurveyDevice());

				// Returns false without opening any view when no driver matches or the receiver is
				// built into the handheld.
				if (sdd == null || sdd.IsDeviceEmbedded())
				{
					return false;
				}

				try
				{
					// NewTask is needed because the activity is started from the application
					// context, not from an activity.
					Intent intent = new Intent(global::Android.App.Application.Context, typeof(AntennaSearchView));
					intent.SetFlags(ActivityFlags.NewTask);
					global::Android.App.Application.Context.StartActivity(intent);
				}
				catch (Exception ex)
				{
					log.Error(null, ex);
				}
			}
			catch (Exception e)
			{
				bAntennaDetected = false;
				log.Error(null, e);
				throw;
			}
			// bAntennaDetected is not changed after initialisation, so the search result comes
			// from the started view rather than from this return value.
			return bAntennaDetected;
		}

		internal static void RestartAntenna()
		{
			IGNSSDevice device = Device;
			// A Novatel receiver first saves its configuration and then resets, so the saved
			// settings are in place when it restarts.
			if (device is GNSSNovatelDevice)
			{
				GNSSNovatelDevice novDevice = (GNSSNovatelDevice)device;
				novDevice.SendCommand("saveconfig");
				novDevice.SendCommand("reset");
			}
			else
			{
				device.Reset();
			}
		}

		internal static void SetupDevice(ALRINOR.Renvirio.GNSS.Devices.IGNSSDevice gnssDevice)
		{
			// A null device is ignored, which lets SetDevice pass a device that is not an
			// IGNSSDevice.
			if (gnssDevice == null)
				return;

			// Each setting group has its own try block so one failure does not skip the groups
			// after it.
			try
			{
				if (gnssDevice is IAlrinorLicense)
					(gnssDevice as IAlrinorLicense).SetLicense(
						m_eProductType, m_eLicenseType, m_eOptions, m_dtExpirationDate);
			}
			catch (Exception e)
			{
				log.Error("Exception when setting the license.", e);
			}

			try
			{
				// The rover antenna comes from the last used antenna; its usage is overwritten
				// only when the stored usage is known.
				gnssDevice.RoverAntenna = new GNSSAntenna(
					Settings.Devices.GNSSSettings.LastUsedAntenna);
				if (Settings.Devices.GNSSSettings.AntennaUsage != GNSSAntennaUsage.Unknown)
					gnssDevice.RoverAntenna.Usage = Settings.Devices.GNSSSettings.AntennaUsage;
			}
			catch (Exception e)
			{
				log.Error("Exception when setting the rover antenna.", e);
			}

			try
			{
				// Logging rates for all ten NMEA sentence types come from the NMEA settings.
				if (gnssDevice is INMEAMessagingSystem)
				{
					INMEAMessagingSystem oNMEAMessagingSystem = (INMEAMessagingSystem)gnssDevice;
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.GGA, Settings.NMEA.GGAInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.GLL, Settings.NMEA.GLLInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.GSA, Settings.NMEA.GSAInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.GSV, Settings.NMEA.GSVInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.RMC, Settings.NMEA.RMCInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.GGQ, Settings.NMEA.GGQInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.GST, Settings.NMEA.GSTInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.VTG, Settings.NMEA.VTGInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.LLK, Settings.NMEA.LLKInterval);
					oNMEAMessagingSystem.SetLoggingRate(
						NMEAMessageType.LLQ, Settings.NMEA.LLQInterval);
				}
			}
			catch (Exception e)
			{
				log.Error("Exception when setting the NMEA logging rates", e);
			}

			try
			{
				ICoordinateSystemSupport oCoordSysDevice =
					gnssDevice as ICoordinateSystemSupport;
				if (oCoordSysDevice != null)
				{
					oCoordSysDevice.SpatialReference =
						Settings.CoordinateSystem.SpatialReference;
					oCoordSysDevice.DatumTransformation =
						Settings.CoordinateSystem.DatumTransformation;
					oCoordSysDevice.UseSensorGeoidModel =
						Settings.CoordinateSystem.UseSensorGeoidModel;
				}
			}
			catch (Exception e)
			{
				log.Error("Exception when setting the geoid model.", e);
			}

			try
			{
				if (gnssDevice is IGNSSDeviceConfiguration)
				{
					// Cut-off angle and sky view are written only when they differ from what the
					// device reports, avoiding needless device commands.
					IGNSSDeviceConfiguration oDevConfig =
						gnssDevice as IGNSSDeviceConfiguration;

					//Save cutoff angle
					if (Settings.General.CutOffAngle != oDevConfig.CutOffAngle)
					{
						try
						{
							oDevConfig.CutOffAngle = Settings.General.CutOffAngle;
						}
						catch (Exception e)
						{
							log.Error("Exception when setting the cut-off-angle.", e);
						}
					}

					//Save skyview configuration
					if (Settings.General.Obstruction != oDevConfig.SkyViewConfiguration)
					{
						try
						{
							oDevConfig.SkyViewConfiguration = Settings.General.Obstruction;
							// Pause of one second after changing the sky view before its value is
							// read back.
							System.Threading.Thread.Sleep(1000);
						}
						catch (Exception e)
						{
							log.Error("Exception when setting the skyview configuration.", e);
							// A failed sky view change resets the receiver.
							gnssDevice.Reset();
						}
						// If the device did not take the requested value, the settings adopt the
						// device's value and are saved, so the device's value wins.
						if (Settings.General.Obstruction != oDevConfig.SkyViewConfiguration)
						{
							Settings.General.Obstruction = oDevConfig.SkyViewConfiguration;
							Settings.Save();
						}
					}
				}

				// Quality gate inspection is wired only for ManualGNSS; the inspector is reset
				// first so old results do not carry over.
				if (m_eApplicationType == ProductType.ManualGNSS &&
					gnssDevice is IInspectQualityGates)
				{
					QualityGatesInspector.Reset();
					(gnssDevice as IInspectQualityGates).QualityGatesInspector = QualityGatesInspector;
				}

			}
			catch (Exception e)
			{
				log.Error("Exception in SetupDevice.", e);
			}
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="Startup"]/summary/*'/>
		internal static void Startup(IntPtr hwndParent, int LCID)
		{
			try
			{
				// A second call after a successful start returns at once.
				if (IsEngineReady())
					return;

				// The license check comes before any loading, so an unlicensed start changes no
				// state beyond what IsLicensed sets.
				if (!IsLicensed())
					throw new NotLicensedException(Strings.MsgLicenseNotValid);

				m_hwndParent = hwndParent;

				// An LCID of 0 leaves the UI culture as it is; a bad LCID is logged and startup
				// continues.
				if (LCID != 0)
				{
					try
					{
						CurrentUICulture = new CultureInfo(LCID);
					}
					catch (Exception exUICulture)
					{
						log.Error("UICultureInfo not set correctly." + exUICulture);
					}
				}

				if (!Directory.Exists(m_strSettingsPath))
					Directory.CreateDirectory(m_strSettingsPath);

				// On a first run with no settings file, AutoConnect is turned on; when the file
				// exists, Load below overwrites it with the stored value.
				if (File.Exists(SysUtil.PathCombine(new string[]{Settings.Path, Settings.Filename})) == false)
				{
					Settings.Realtime.AutoConnect = true;
				}

				try
				{
					Settings.Load();
				}
				catch (Exception e)
				{
					log.Error("Exception in Settings.Load()."+e);
				}

				// Each manager loads in its own try so one broken store does not block the others.
				try
				{
					DialUpStationManager.Load();
				}
				catch (Exception e)
				{
					log.Error("Exception in DialUpStationManager.Load()", e);
				}

				try
				{
					RealtimeDataServerManager.Load();
				}
				catch (Exception e)
				{
					log.Error("Exception in RealtimeDataServerManager.Load()", e);
				}

				try
				{
					RealtimeDeviceManager.Load();
				}
				catch (Exception e)
				{
					log.Error("Exception in RealtimeDeviceManager.Load()", e);
				}

				try
				{
					PairedBluetoothDevicesManager.Load();
				}
				catch (Exception e)
				{
					log.Error("Exception in PairedBluetoothDevicesManager.Load()", e);
				}

				try
				{
					NMEAOutputPortManager.Load();
				}
				catch (Exception e)
				{
					log.Error("Exception in NMEAOutputPortManager.Load()", e);
				}

				// Removing before adding keeps a single subscription when Startup runs again after
				// Shutdown.
				ProfileManager.OnCurrentProfileChanged -= ProfileManager_OnCurrentProfileChanged;
				ProfileManager.OnCurrentProfileChanged += ProfileManager_OnCurrentProfileChanged;
				try
				{
					ProfileManager.LoadProfiles();

					// A SmartNet rover gets a SmartNet profile as current; other devices get an
					// SBAS profile, which becomes current when it is the only profile.
					SystemInfo sysInfo = new SystemInfo();
					if (sysInfo.IsSmartNetRover())
					{
						SetSmartNetProfile();
					}
					else
					{
						CreateSBASProfile();
						if (ProfileManager.Count == 1)
							ProfileManager.CurrentProfile = ProfileManager[0];
					}
				}
				catch (Exception e)
				{
					log.Error(null, e);
				}

				// Reconciles each profile's embedded station or server with the shared manager by
				// ID: unknown IDs are added, a newer profile copy updates the manager, otherwise
				// the profile takes the manager's copy and is saved.
				for (int idx = 0; idx < ProfileManager.Count; idx++)
				{
					IRealtimeDevice oRealtimeDevice;
					oRealtimeDevice = ProfileManager[idx].Device;
					if (oRealtimeDevice == null)
						continue;
					try
					{
						if (oRealtimeDevice.SourceConnection is DialUpConnection)
						{
							DialUpConnection DUConn = (DialUpConnection)oRealtimeDevice.SourceConnection;
							DialUpStation tmpDUS = DUConn.ReferenceStation;
							if (tmpDUS != null)
							{
								DialUpStation savedDUS = DialUpStationManager.QueryStation(tmpDUS.ID);
								if (savedDUS == null)
								{
									DialUpStationManager.AddStation(tmpDUS);
								}
								else if (tmpDUS.ModificationDate.CompareTo(savedDUS.ModificationDate) > 0)
								{
									// Example: profile copy modified later than the stored copy
									// gives CompareTo > 0, so the manager gets the profile's
									// version.
									DialUpStationManager.UpdateStation(tmpDUS.ID, tmpDUS);
								}
								else
								{
									DUConn.ReferenceStation = savedDUS;
									ProfileManager[idx].Save();
								}
							}
						}
						else if (oRealtimeDevice.SourceConnection is InternetConnection)
						{
							InternetConnection IConn = (InternetConnection)oRealtimeDevice.SourceConnection;
							IRealtimeDataServer tmpRDS = IConn.Server;
							if (tmpRDS != null)
							{
								IRealtimeDataServer savedRDS = RealtimeDataServerManager.QueryServer(tmpRDS.ID);
								if (savedRDS == null)
								{
									RealtimeDataServerManager.AddServer(tmpRDS);
								}
								else if (tmpRDS.ModificationDate.CompareTo(savedRDS.ModificationDate) > 0)
								{
									RealtimeDataServerManager.UpdateServer(tmpRDS.ID, tmpRDS);
								}
								else
								{
									IConn.Server = savedRDS;
									ProfileManager[idx].Save();
								}
							}
						}
					}
					catch (Exception e)
					{
						log.Error(null, e);
					}

					// Dirty managers are saved after every profile, not once after the loop.
					if (DialUpStationManager.IsDirty())
						DialUpStationManager.Save();
					if (RealtimeDataServerManager.IsDirty())
						RealtimeDataServerManager.Save();
				}

				try
				{
					// Reorders profiles to the ID order stored in realtime settings.
					ProfileManager.RearrangeProfileList(Settings.Realtime.ProfileIDs);
				}
				catch (Exception e)
				{
					log.Error(null, e);
				}

				DataLogger.LoggingRateKinematic = Settings.General.LoggingRateKinematic;
				// The engine is marked ready only after every step above; an exception is logged,
				// rethrown and leaves it not ready.
				m_bEngineReady = true;
			}
			catch (Exception e)
			{
				log.Error(null, e);

				throw;
			}

			log.Info("MeasurementEngine was started successfully!");
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="Shutdown"]/summary/*'/>
		internal static void Shutdown()
		{
			// Flags are cleared first so no connect or disconnect path stays blocked after a
			// restart.
			m_bEngineReady = false;
			m_bDisconnecting = false;
			m_bIsRTKConnected = false;
			m_bReceivingCorrections = false;

			if (m_StatusBar != null)
			{
				m_StatusBar.Close();
				m_StatusBar = null;
			}

			try
			{
				// The logger is stopped and dropped only while logging; an idle logger stays for
				// the next session.
				if ((m_GNSSDataLogger != null) && m_GNSSDataLogger.IsLogging())
				{
					m_GNSSDataLogger.StopLogging();
					m_GNSSDataLogger = null;
				}
			}
			catch(Exception e)
			{
				log.Error(e);
			}

			// Devices are disconnected last, after UI and logging are shut down.
			DisconnectDevices();
		}

		internal static void CreateSBASProfile()
		{
			try
			{
				// Any profile named SBAS or of internal type counts as present, so at most one
				// such profile is created.
				for (int idx = 0; idx < ProfileManager.Count; idx++)
				{
					IRealtimeProfile tmpProfile = ProfileManager[idx];
					if ((tmpProfile.Name == c_strSBASProfileName) || (tmpProfile.Type == RealtimeProfileType.Internal))
						return;
				}

				IRealtimeProfile oRealtimeProfile;
				oRealtimeProfile = ProfileManager.CreateProfile();
				oRealtimeProfile.Name = c_strSBASProfileName;
				oRealtimeProfile.Locked = true;
				oRealtimeProfile.Description = "SBAS Profile";
				SBASDevice sbasDevice = new SBASDevice();
				oRealtimeProfile.Device = sbasDevice;
				oRealtimeProfile.Save();
				// The locked SBAS profile is saved and inserted at the front of the list.
				ProfileManager.InsertProfile(0, oRealtimeProfile);
			}
			catch (Exception e)
			{
				log.Error(null, e);

				throw;
			}
		}

		internal static void SetSmartNetProfile()
		{
			// Does nothing when the current profile is already a SmartNet profile; otherwise the
			// first SmartNet profile in the list becomes current.
			IRealtimeProfile p = ProfileManager.CurrentProfile;
			if (BaseUtilities.IsSmartNetProfile(p))
				return;

			for(int i=0; i<ProfileManager.Count; i++)
			{
				p = ProfileManager[i];
				if (BaseUtilities.IsSmartNetProfile(p))
				{
					ProfileManager.CurrentProfile = p;
					return;
				}
			}

			// With no SmartNet profile present, one is built with a mobile phone source and an
			// active internet connection to a SmartNet server, then placed first and made current.
			p = ProfileManager.CreateProfile();
			p.Name = c_strSmartNetProfileName;
			p.Description = Strings.InternetProfile;
			p.Device = new MobilePhone();
			p.Device.SourceConnection = new InternetConnectionActive()
			{
				Server = new RealtimeDataServer()
				{
					Name = c_strSmartNetProfileName,
					Type = RealtimeDataServerType.SmartNet
				}
			};
			p.Save();
			ProfileManager.InsertProfile(0, p);
			ProfileManager.CurrentProfile = p;
		}

		internal static bool IsRTKSourceConnected()
		{
			return m_bIsRTKConnected;
		}

		internal static void ConnectRTKSource()
		{
			try
			{
				if(!IsLicensed())
					throw new Exception(Strings.MsgLicenseNotValid);

				IGNSSDevice gnssDevice = Device;

				// Returns quietly, without an exception, when there is no device, it cannot take
				// realtime configuration or it is not connected.
				if (gnssDevice == null || (gnssDevice is IGNSSRealtimeConfiguration) == false)
					return;

				if (gnssDevice.IsConnected() == false)
					return;

				// An SBAS receiver may only connect through the internal profile.
				if (gnssDevice.SensorType == GNSSSensorType.SBAS)
				{
					IRealtimeProfile profile = ProfileManager.CurrentProfile;
					if (profile == null || profile.Type != RealtimeProfileType.Internal)
						return;
				}

				// A connection already made or in progress is not started twice.
				if (m_bConnecting || m_bIsRTKConnected)
					return;

				m_bShowConnStatusForm = true;

				ConnectRTK();

				BringStatusBarToFront();
			}
			catch (Exception e)
			{
				log.Error(null, e);

				throw;
			}
		}

		internal static void DisconnectRTKSource()
		{
			try
			{
				// Clearing this first cancels the connecting state, so ConnectRTK and TimerTick
				// will not see a connection in progress.
				m_bConnecting = false;

				if (m_bDisconnecting || IsRTKSourceConnected() == false)
					return;

				// The disconnect runs on its own thread and the caller waits at most 10000 ms;
				// after that it carries on even if the thread is still running.
				Thread trdDisconnect = new System.Threading.Thread(new ThreadStart(DisconnectRTKAsThread));
				trdDisconnect.Start();
				trdDisconnect.Join(10000);

				try
				{
					// The status bar is brought forward on its own thread when it requires Invoke.
					if ((m_StatusBar != null) && m_StatusBar.InvokeRequired)
						m_StatusBar.Invoke(
							new BringStatusbarToFrontHandler(BringStatusBarToFront));
					else
						BringStatusBarToFront();
				}
				catch(Exception e)
				{
					log.Error(null, e);
				}

				// Raised here once because DisconnectRTKAsThread suppressed the event inside
				// DisconnectRTK.
				if (OnRTKDisconnected != null)
					OnRTKDisconnected();
			}
			catch (Exception e)
			{
				log.Error(null, e);

				throw;
			}
		}

		internal static void StartPointOccupation()
		{
			try
			{
				if (!IsLicensed())
					throw new Exception(Strings.MsgLicenseNotValid);

				IGNSSDevice gnssDevice = Device;
				// Raw data logging handles the occupation for ManualGNSS, or for SmartGNSS with
				// raw logging on, when the device supports it; otherwise the device measures the
				// point itself.
				if ((m_eApplicationType == ProductType.ManualGNSS ||
					(m_eApplicationType == ProductType.SmartGNSS && Settings.General.LogRawData)) &&
					gnssDevice is IGNSSDataLoggingSystem)
				{
					DataLogger.StartPointOccupation();
				}
				else
				{
					if (gnssDevice is IGNSSPositioningSystem)
						(gnssDevice as IGNSSPositioningSystem).StartPointOccupation();
					else
						throw (new Exception(
							"Device does neither support IGNSSPositioningSystem nor IGNSSDataLoggingSystem"));
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);

				throw;
			}
		}

		internal static void StopPointOccupation(
			uint ulPointNum, string strPointID, out IGNSSPosition Pos, out IGNSSObservation Obs)
		{
			try
			{
				IGNSSDevice gnssDevice = Device;
				// The path is chosen again with the same test as StartPointOccupation; changing
				// LogRawData or the application type between start and stop sends the stop to a
				// different path.
				if ((m_eApplicationType == ProductType.ManualGNSS ||
					(m_eApplicationType == ProductType.SmartGNSS && Settings.General.LogRawData)) &&
					gnssDevice is IGNSSDataLoggingSystem)
				{
					DataLogger.StopPointOccupation(ulPointNum, strPointID,
						out Pos, out Obs);
				}
				else
				{
					if (gnssDevice is IGNSSPositioningSystem)
						((IGNSSPositioningSystem)Device).StopPointOccupation(out Pos, out Obs);
					else
						throw (new Exception(
							"Device does neither support IGNSSPositioningSystem nor IGNSSDataLoggingSystem"));
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);

				throw;
			}
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="SetOptions"]/summary/*'/>
		internal static void SetOptions(Options eOptions)
		{
			m_eOptions = eOptions;
			// New options reach the device at once, together with the current license values.
			if (m_GNSSDevice != null && m_GNSSDevice is IAlrinorLicense)
				(m_GNSSDevice as IAlrinorLicense).SetLicense(
					m_eProductType, m_eLicenseType, eOptions, m_dtExpirationDate);
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="GetOptions"]/summary/*'/>
		internal static Options GetOptions()
		{
			return m_eOptions;
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="SetLicenseInfo"]/summary/*'/>
		internal static void SetLicenseInfo(
			ProductType eProductType, LicenseType eLicenseType, DateTime dtExpiryDate)
		{
			m_eProductType = eProductType;
			m_eLicenseType = eLicenseType;
			m_dtExpirationDate = dtExpiryDate;
			// New license values reach the device at once, together with the current options.
			if (m_GNSSDevice != null && m_GNSSDevice is IAlrinorLicense)
				(m_GNSSDevice as IAlrinorLicense).SetLicense(
					eProductType, eLicenseType, m_eOptions, dtExpiryDate);
		}

		/// <include file='GNSSMeasurementEngine_Doc.xml' path='MeasurementEngine/GNSSMeasurementEngine/Method[@name="GetLicenseInfo"]/summary/*'/>
		internal static void GetLicenseInfo(
			out ProductType eProductType, out LicenseType eLicenseType, out DateTime dtExpiryDate)
		{
			eProductType = m_eProductType;
			eLicenseType = m_eLicenseType;
			dtExpiryDate = m_dtExpirationDate;
		}

		#endregion

		#region Private Methods

		private static void ConnectRealtimeDevice()
		{
			try
			{
				// Runs on the thread started by ConnectRTK while the connect call may block.
				m_bConnecting = true;
				IRealtimeDevice realtimeDevice = Device as IRealtimeDevice;
				IGNSSDeviceConfiguration oDevConfig = Device as IGNSSDeviceConfiguration;
				// When the GNSS device is itself a realtime device with configuration, it gets the
				// profile's device and connects; otherwise the profile's device connects directly.
				if (realtimeDevice == null || oDevConfig == null)
				{
					m_rtProfile.Device.Connect();
				}
				else
				{
					oDevConfig.RealtimeDevice = m_rtProfile.Device;
					realtimeDevice.Connect();
				}
				m_bIsRTKConnected = true;
			}
			catch (Exception e)
			{
				m_bIsRTKConnected = false;
				log.Error(null, e);
			}
			finally
			{
				m_bConnecting = false;

				// Runs whether or not the connect succeeded: the first tick comes after 30000 ms,
				// then every 5000 ms.
				ResetTimer(c_nReconnectTimeOut, c_nTimerInterval);

				if (m_bIsRTKConnected && OnRTKConnected != null)
					OnRTKConnected();
			}
		}

		private static void DisconnectRTKAsThread()
		{
			// Suppresses the event inside DisconnectRTK so DisconnectRTKSource raises it once,
			// then restores the default.
			m_bInformRTKDisconnected = false;
			DisconnectRTK();
			m_bInformRTKDisconnected = true;
		}

		private static void ConnectRTK()
		{
			try
			{
				// The watchdog is stopped so it cannot tick during a connection attempt.
				ResetTimer(Timeout.Infinite, Timeout.Infinite);

				if (m_bConnecting || m_bIsRTKConnected)
					return;

				m_bConnecting = true;

				m_rtProfile = ProfileManager.CurrentProfile;
				if (m_rtProfile == null)
					return;

				if (m_rtProfile != null && m_rtProfile.Device != null)
				{
					UnregisterRTKDeviceEvents();

					// An iCGPS receiver with an AT501 antenna, high sky obstruction and the
					// internal profile does not connect at all.
					if (Device != null && Device.SensorType == GNSSSensorType.iCGPS &&
						((IAlrinorAntennaConfiguration)Device).AlrinorAntennaConfiguration == AlrinorAntennaConfigType.AT501 &&
						Settings.General.Obstruction == SkyViewObstruction.High &&
						m_rtProfile.Type == RealtimeProfileType.Internal)
						return;

					// An inactive profile is left alone and nothing connects.
					if (m_rtProfile.Active)
					{
						if (m_rtProfile.Type != RealtimeProfileType.Internal)
						{
							// Spins until more than 8 seconds have passed since the last
							// disconnect; for example, 3 s after a disconnect it spins about 5 s
							// more. A negative span, when the clock moved back, ends the wait.
							TimeSpan wait = new TimeSpan();
							while (wait.TotalSeconds <= 8)
							{
								wait = DateTime.Now.Subtract(m_dtDisconnectTime);
								if (wait.TotalSeconds < 0)
									break;
							}

							//display forms only if turned on
							m_bShowConnStatusForm = false; //setting this to "false" as we don't want the connection status notification

							if (!m_bShowConnStatusForm)
							{
								// Configuration and event registration happen before the connect
								// thread starts, so no correction packet is missed.
								SetDeviceConfiguration(m_rtProfile);
								RegisterRTKDeviceEvents();
								m_bShowConnStatusForm = true;
								new Thread(new ThreadStart(ConnectRealtimeDevice)).Start();
							}
						}
						else
						{
							// The internal profile connects on this thread and only if the device
							// supports SBAS; otherwise the link stays disconnected.
							IGNSSDeviceConfiguration oDevConfig = Device as IGNSSDeviceConfiguration;
							if (oDevConfig == null || !oDevConfig.SupportsSBAS())
							{
								m_bIsRTKConnected = false;
							}
							else
							{
								IRealtimeDevice realtimeDevice = Device as IRealtimeDevice;
								if (realtimeDevice == null || oDevConfig == null)
								{
									m_rtProfile.Device.Connect();
								}
								else
								{
									SetDeviceConfiguration(m_rtProfile);
									realtimeDevice.Connect();
								}
								m_bIsRTKConnected = true;
							}

							// Events are registered even when SBAS is not supported.
							RegisterRTKDeviceEvents();
						}
					}
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
				m_bIsRTKConnected = false;
			}
			finally
			{
				m_bConnecting = false;

				if (m_bIsRTKConnected && OnRTKConnected != null)
					OnRTKConnected();
			}
		}

		private static void RegisterDeviceEvents(IGNSSDevice gnssDevice)
		{
			try
			{
				if (gnssDevice != null)
				{
					if (gnssDevice is ISurveyDeviceEvents)
					{
						ISurveyDeviceEvents events = (ISurveyDeviceEvents)gnssDevice;
						// Handlers are created once and reused, so UnregisterDeviceEvents removes
						// exactly what was added.
						if (m_evhOnDeviceConnected == null)
							m_evhOnDeviceConnected = new SurveyDeviceEvents.OnConnectedEventHandler(
								GNSSDevice_OnConnected);
						if (m_evhOnDeviceDisconnect == null)
							m_evhOnDeviceDisconnect = new SurveyDeviceEvents.OnDisconnectEventHandler(
								GNSSDevice_OnDisconnect);
						if (m_evhOnDeviceDisconnected == null)
							m_evhOnDeviceDisconnected = new SurveyDeviceEvents.OnDisconnectedEventHandler(
								GNSSDevice_OnDisconnected);
						events.OnConnected += m_evhOnDeviceConnected;
						events.OnDisconnect += m_evhOnDeviceDisconnect;
						events.OnDisconnected += m_evhOnDeviceDisconnected;
					}
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void UnregisterDeviceEvents(IGNSSDevice gnssDevice)
		{
			try
			{
				if (gnssDevice != null)
				{
					if (gnssDevice is ISurveyDeviceEvents)
					{
						ISurveyDeviceEvents events = (ISurveyDeviceEvents)gnssDevice;
						if (m_evhOnDeviceConnected != null)
							events.OnConnected -= m_evhOnDeviceConnected;
						if (m_evhOnDeviceDisconnect != null)
							events.OnDisconnect -= m_evhOnDeviceDisconnect;
						if (m_evhOnDeviceDisconnected != null)
							events.OnDisconnected -= m_evhOnDeviceDisconnected;
					}
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void RegisterRTKDeviceEvents()
		{
			try
			{
				// Realtime events come from the GNSS device when it is a realtime device,
				// otherwise from the current profile's device.
				if (m_GNSSDevice is IRealtimeDevice)
				{
					m_rtDeviceEvents = (IRealtimeDeviceEvents)m_GNSSDevice;
				}
				else if (m_rtProfile != null && m_rtProfile.Device != null)
				{
					m_rtDeviceEvents = (IRealtimeDeviceEvents)m_rtProfile.Device;
				}

				// The handlers are added without removing earlier ones, so callers call
				// UnregisterRTKDeviceEvents first to avoid double subscriptions.
				if (m_rtDeviceEvents != null)
				{
					m_rtDeviceEvents.OnDisconnected += m_evhOnRTKDeviceDisconnected;
					m_rtDeviceEvents.OnCorrectionDataReceived += m_evhOnCorrectionDataReceived;
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void UnregisterRTKDeviceEvents()
		{
			try
			{
				if (m_rtDeviceEvents != null)
				{
					m_rtDeviceEvents.OnDisconnected -= m_evhOnRTKDeviceDisconnected;
					m_rtDeviceEvents.OnCorrectionDataReceived -= m_evhOnCorrectionDataReceived;
				}
				// The field is cleared even when it was already null, so a later register starts
				// clean.
				m_rtDeviceEvents = null;
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void DisconnectDevices()
		{
			try
			{
				// Handlers come off before disconnecting so the disconnects below do not call back
				// into this engine.
				UnregisterDeviceEvents(m_GNSSDevice);
				UnregisterRTKDeviceEvents();

				// The realtime link is closed through the GNSS device when it is a realtime
				// device, otherwise by deactivating the current profile.
				if (m_ProfileManager != null && m_ProfileManager.CurrentProfile != null)
				{
					if (m_GNSSDevice is IRealtimeDevice)
					{
						(m_GNSSDevice as IRealtimeDevice).Disconnect();
					}
					else
					{
						m_ProfileManager.CurrentProfile.Deactivate();
					}
				}

				if (m_GNSSDevice != null && m_GNSSDevice.IsConnected())
					m_GNSSDevice.Disconnect();

				// Clearing the device and its flag makes the next Device read load it from
				// settings again.
				m_GNSSDevice = null;
				m_bGNSSDeviceSet = false;
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void DisconnectRTK()
		{
			// The watchdog is stopped so a tick cannot start another disconnect or reconnect
			// meanwhile.
			ResetTimer(Timeout.Infinite, Timeout.Infinite);

			try
			{
				IGNSSDevice gnssDevice = Device as IGNSSDevice;
				// Devices without both configuration interfaces are left untouched, and the
				// finally block still clears the state.
				if (gnssDevice == null ||
					(gnssDevice is IGNSSDeviceConfiguration) == false ||
					(gnssDevice is IGNSSRealtimeConfiguration) == false)
					return;

				m_bDisconnecting = true;
				m_rtProfile = ProfileManager.CurrentProfile;
				bool bSBASProfile = false;
				if (m_rtProfile != null)
				{
					bSBASProfile = (m_rtProfile.Type == RealtimeProfileType.Internal);

					if (Device is IRealtimeDevice)
					{
						(Device as IRealtimeDevice).Disconnect();
					}
					else
					{
						m_rtProfile.Deactivate();
					}

					UnregisterRTKDeviceEvents();
				}

				if (gnssDevice.IsConnected())
				{
					// For a non-SBAS profile on a device that is not itself a realtime device,
					// network type and data format are reset to none and applied to the receiver.
					if (bSBASProfile == false && ((Device is IRealtimeDevice) == false))
					{
						IGNSSRealtimeConfiguration oRealtimeConfig = (IGNSSRealtimeConfiguration)gnssDevice;
						oRealtimeConfig.NetworkType = RTKNetworkType.None;
						oRealtimeConfig.RealtimeDataFormat = RTKDataFormat.None;
						oRealtimeConfig.ApplyConfiguration();
					}

					((IGNSSDeviceConfiguration)gnssDevice).RealtimeDevice = null;
				}

				// Reading Device here can load a device from settings if it was cleared meanwhile.
				Device.ReferenceAntenna = null;
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
			finally
			{
				m_bDisconnecting = false;
				m_bIsRTKConnected = false;

				// Stamped in all cases; ConnectRTK waits until 8 seconds after this time.
				m_dtDisconnectTime = DateTime.Now;

				if (m_bInformRTKDisconnected && OnRTKDisconnected != null)
					OnRTKDisconnected();
			}
		}

		private static void TimerTick(Object objStateInfo)
		{
			try
			{
				// The watchdog applies only to external profiles; the internal profile is never
				// timed out.
				if (m_rtProfile == null || m_rtProfile.Type == RealtimeProfileType.Internal)
					return;

				// Example: data arrives at 12 s, the tick at 30 s clears the flag and returns, and
				// the tick at 35 s sees 23000 ms since data, which is below 30000, and returns.
				if (m_bReceivingCorrections)
				{
					m_bReceivingCorrections = false;
					return;
				}

				// Only after 30000 ms without any correction does the tick go on to disconnect.
				TimeSpan span = DateTime.Now.Subtract(m_dtRTKReceivedTime);
				if (span.TotalMilliseconds < c_nReconnectTimeOut)
					return;

				//If currently (re)connecting then skip this "Timeout" and start counter from beginning
				if(m_bConnecting || m_bDisconnecting)
					return;

				//No connection established so far, so don't need to disconnect
				if (((IGNSSPositioningSystem)m_GNSSDevice).Position == null)
					return;

				// Here the client is told about the disconnect because it came from a timeout, not
				// from a user request.
				m_bInformRTKDisconnected = true; //Just a timeout occurred so inform client
				DisconnectRTK();

				// Reconnects at once only when the profile allows automatic connection; otherwise
				// the link stays down.
				if(m_rtProfile.AutoConnect)
					ConnectRTK();
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void ResetTimer(int nDueTime, int nPeriod)
		{
			try
			{
				// Exceptions from Change are ignored, so arming or stopping the timer never stops
				// the caller.
				m_thrdTimer.Change(nDueTime, nPeriod);
			}
			catch
			{
			}
		}

		private static void SetDeviceConfiguration(IRealtimeProfile rtProfile)
		{
			try
			{
				IGNSSDevice gnssDevice = Device;

				if (gnssDevice == null ||
					(gnssDevice is IGNSSRealtimeConfiguration) == false ||
					(gnssDevice is IGNSSDeviceConfiguration) == false)
					return;

				// The profile's realtime device is attached to the receiver before its settings
				// are read.
				IRealtimeDevice oRealtimeDevice = rtProfile.Device;
				((IGNSSDeviceConfiguration)gnssDevice).RealtimeDevice = oRealtimeDevice;

				String strBaseStationId = null;

				//Get realtime settings
				IRealtimeSourceConnection oSourceConn = oRealtimeDevice.SourceConnection;
				IRealtimeCorrectionSettings oRealtimeSettings = null;
				RTKDataFormat eRTKDataForamt = RTKDataFormat.None;
				// Internet, dial-up and radio connections supply their correction settings; a
				// radio link also supplies the base station ID.
				if (oSourceConn is InternetConnection)
				{
					oRealtimeSettings = ((InternetConnection)oSourceConn).RealtimeCorrectionSettings;

				}
				else if (oSourceConn is DialUpConnection)
				{
					oRealtimeSettings = ((DialUpConnection)oSourceConn).RealtimeCorrectionSettings;

				}
				else if (oSourceConn is RadioConnection)
				{
					strBaseStationId = ((RadioConnection)oSourceConn).BaseStationID;
					oRealtimeSettings = ((RadioConnection)oSourceConn).RealtimeCorrectionSettings;

				}
				else if (oSourceConn is SBASConnection)
				{
					// SBAS always uses RTCM2 and leaves the reference antenna as it is.
					eRTKDataForamt = RTKDataFormat.RTCM2;
				}

				if ((oSourceConn is SBASConnection) == false)
				{
					eRTKDataForamt = oRealtimeSettings.DataFormat;
					if (string.IsNullOrEmpty(oRealtimeSettings.ReferenceAntennaName) == false)
					{
						GNSSAntennaFile oAntennas = ALRINOR.Renvirio.Devices.Utilities.AntennaFile;

						IGNSSAntenna oAntenna = null;
						// A reference antenna name that is not in the antenna file leaves the
						// previous reference antenna in place; an empty name clears it.
						if (oAntennas.SearchAntennaByName(oRealtimeSettings.ReferenceAntennaName, out oAntenna))
						{
							gnssDevice.ReferenceAntenna = oAntenna;
						}
					}
					else
					{
						gnssDevice.ReferenceAntenna = null;
					}
				}

				RTKNetworkType eRTKNetworkType = RTKNetworkType.None;
				// The network type is read only when the source connection itself carries
				// correction settings; otherwise it stays none.
				if (oSourceConn is IRealtimeCorrectionSettings)
				{
					eRTKNetworkType = ((IRealtimeCorrectionSettings)oSourceConn).NetworkType;
				}

				IGNSSRealtimeConfiguration gnssDeviceConfig = (IGNSSRealtimeConfiguration)gnssDevice;
				gnssDeviceConfig.NetworkType = eRTKNetworkType;
				gnssDeviceConfig.RealtimeDataFormat = eRTKDataForamt;
				gnssDeviceConfig.ReferenceStationID = strBaseStationId;
				// The receiver is always put into rover mode, and all values take effect with
				// ApplyConfiguration.
				gnssDeviceConfig.OperationMode = GNSSDeviceOperationMode.Rover;
				gnssDeviceConfig.ApplyConfiguration();
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void BringStatusBarToFront()
		{
			try
			{
				// Brought to front only when the status bar exists and is visible.
				if (m_StatusBar != null && m_StatusBar.Visible)
				{
					m_StatusBar.BringToFront();
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void UpdateStatusBarCaption(String strCaption)
		{
			try
			{
				if (m_StatusBar != null)
				{
					m_StatusBar.Caption = strCaption;
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void GNSSDevice_OnConnected()
		{
			try
			{
				// Listeners hear of the connection before the current profile is activated.
				GNSSSurveyEngine.GetInstance().FireOnSurveyDeviceConnected();
				m_rtProfile = ProfileManager.CurrentProfile;
				if (m_rtProfile != null)
					m_rtProfile.Activate();

				if (m_StatusBar != null)
				{
					string strDevName = ((ISurveyDeviceInfo)Device).Name;
					// The caption becomes the device name and is set on the status bar's own
					// thread when needed.
					if (m_StatusBar.InvokeRequired)
						m_StatusBar.Invoke(new UpdateStatusBarCaptionHandler(UpdateStatusBarCaption), new object[] { strDevName });
					else
						UpdateStatusBarCaption(strDevName);
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void GNSSDevice_OnDisconnect()
		{
			try
			{
				// A GNSS disconnect also tears down a live RTK link and tells the client.
				if (IsRTKSourceConnected())
				{
					m_bInformRTKDisconnected = true;
					DisconnectRTK();
				}

				// Quality gate results are reset so they do not carry over to the next connection.
				if(m_QualityGatesInspector != null)
					m_QualityGatesInspector.Reset();

				if (m_StatusBar != null)
				{
					if (m_StatusBar.InvokeRequired)
						m_StatusBar.Invoke(
							new UpdateStatusBarCaptionHandler(UpdateStatusBarCaption), new object[] { "" });
					else
						UpdateStatusBarCaption("");
				}
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void GNSSDevice_OnDisconnected()
		{
			try
			{
				GNSSSurveyEngine.GetInstance().FireOnSurveyDeviceDisconnected();
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void RealtimeDevice_OnCorrectionDataReceived(
			byte[] Data, int DataLength)
		{
			try
			{
				// Both the flag and the time are updated; TimerTick reads them to judge whether
				// the link is alive.
				m_bReceivingCorrections = true;
				m_dtRTKReceivedTime = DateTime.Now;
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void ProfileManager_OnCurrentProfileChanged(IRealtimeProfile Profile)
		{
			try
			{
				// A profile change stops the watchdog and drops realtime events from the old
				// profile; the new profile is not connected here.
				ResetTimer(Timeout.Infinite, Timeout.Infinite);
				UnregisterRTKDeviceEvents();
				m_rtProfile = ProfileManager.CurrentProfile;
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		private static void RealtimeDevice_OnDisconnected()
		{
			try
			{
				// The connected flag is cleared on every disconnect; the event is raised only when
				// not suppressed.
				m_bIsRTKConnected = false;

				if (m_bInformRTKDisconnected && OnRTKDisconnected != null)
					OnRTKDisconnected();
			}
			catch (Exception e)
			{
				log.Error(null, e);
			}
		}

		#endregion

		#region Nested types

		internal class VersionInfo
		{
			private DateTime m_dtCCPExpirationDate;

			internal VersionInfo()
			{
			}

			/// <summary>
			/// Version and release date are read from the product info for the current application
			/// type on each access.
			/// </summary>
			internal string Version
			{
				get
				{
					return Product.Info(GNSSMeasurementEngine.ApplicationType).Version;
				}
			}

			internal DateTime ReleaseDate
			{
				get
				{
					return Product.Info(GNSSMeasurementEngine.ApplicationType).SoftwareReleaseDate;
				}
			}

			internal DateTime CCPExpirationDate
			{
				get
				{
					return m_dtCCPExpirationDate;
				}
				set
				{
					m_dtCCPExpirationDate = value;
				}
			}
		}

		/// <summary>
		/// Plain holder of product type, license type and expiry date.
		/// </summary>
		internal class LicenseInfo
		{
			private ProductType m_eProductType;
			private LicenseType m_eLicenseType;
			private DateTime m_dtExpiryDate;

			internal LicenseInfo(ProductType eProdType, LicenseType eLicType, DateTime dtExpDate)
			{
				m_eProductType = eProdType;
				m_eLicenseType = eLicType;
				m_dtExpiryDate = dtExpDate;
			}

			internal ProductType Product
			{
				get
				{
					return m_eProductType;
				}
				set
				{
					m_eProductType = value;
				}
			}

			internal LicenseType LicenseType
			{
				get
				{
					return m_eLicenseType;
				}
				set
				{
					m_eLicenseType = value;
				}
			}

			internal DateTime ExpiryDate
			{
				get
				{
					return m_dtExpiryDate;
				}
				set
				{
					m_dtExpiryDate = value;
				}
			}
		}

		#endregion
	}
}
