using System;
using ALRINOR.Renvirio.SurveyDevices;
using ALRINOR.SystemUtilities;
using System.IO;
using ALRINOR.Renvirio.Disto.Devices;
using log4net;

namespace ALRINOR.Renvirio.Disto
{
    /// <summary>
    /// Handling of DistoMeasurementEngine.
    /// Starts and stops the engine, loads the Disto settings and looks up the Disto survey device drivers.
    /// </summary>
    internal class DistoMeasurementEngine
    {
        private static IntPtr m_hwndParent;
        private static bool m_bEngineReady;
        private static bool m_bCfgFileExists;
        private static string m_strSettingsPath;
        private static IDistoDevice m_distoDevice = null;
        private static DistoSettings m_distoSettings = null;
        private static ISurveyDeviceDriverFactory m_surveyDeviceDriverFactory = null;
        private static string m_strDirSep = Path.DirectorySeparatorChar.ToString();
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Checks whether the log configuration file exists in the "ApplicationData" directory
        /// and determines the path of the settings directory.
        /// </summary>
        static DistoMeasurementEngine()
        {
            try
            {
                m_bCfgFileExists = File.Exists(string.Format("{0}Alrinor Geosystems{1}AlrinorSurveyEngines.log.config", SysUtil.ApplicationDataFolder, m_strDirSep));
                m_strSettingsPath = string.Format("{0}{1}.{1}Alrinor Geosystems{1}Renvirio{1}Settings", SysUtil.ApplicationDataFolder, m_strDirSep);
            }
            catch (Exception ex)
            {
                log.Error("Failed to initialize MeasurementEngine.", ex);
            }
        }

        /// <summary>
        /// Reference to the Driver instance
        /// </summary>
        internal static ISurveyDeviceDriver GetSurveyDeviceDriver(Type t)
        {
            ISurveyDeviceDriver result = null;

            try
            {
                var drivers = SurveyDeviceDriverFactory.GetDrivers(SurveyDeviceDriverType.DISTO);
                for (int i = 0; (i < drivers.Count) && (result == null); i++)
                {
                    result = drivers[i];
                    if (result.GetType() != t)
                    {
                        result = null;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to get survey device driver by type.", ex);
            }
            return result;
        }

        /// <summary>
        /// Reference to the Driver instance
        /// </summary>
        internal static ISurveyDeviceDriver GetSurveyDeviceDriver(ISurveyDevice surveyDevice)
        {
            ISurveyDeviceDriver result = null;

            try
            {
                var clsSurveyDevice2 = surveyDevice as ISurveyDevice2;
                if (clsSurveyDevice2 != null)
                {
                    var drivers = SurveyDeviceDriverFactory.GetDrivers(SurveyDeviceDriverType.DISTO);
                    for (int i = 0; (i < drivers.Count) && (result == null); i++)
                    {
                        result = drivers[i];
                        if (result.ID != clsSurveyDevice2.DriverID)
                        {
                            result = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to get survey device driver for survey device.", ex);
            }
            return result;
        }

        /// <summary>
        /// The SurveyDeviceDriverFactory, created on first use.
        /// </summary>
        internal static ISurveyDeviceDriverFactory SurveyDeviceDriverFactory
        {
            get
            {
                if (m_surveyDeviceDriverFactory == null)
                {
                    m_surveyDeviceDriverFactory = new SurveyDeviceDriverFactory();
                }
                return m_surveyDeviceDriverFactory;
            }
        }

        /// <summary>
        /// Reference to the Settings instance
        /// </summary>
        internal static DistoSettings Settings
        {
            get
            {
                if (m_distoSettings == null)
                {
                    m_distoSettings = new DistoSettings(m_strSettingsPath);
                }
                return m_distoSettings;
            }
            set
            {
                m_distoSettings = value;
            }
        }

        /// <summary>
        /// Stores the parent handle, makes sure the settings directory exists and loads the settings.
        /// </summary>
        /// <param name="hwndParent"></param>
        /// <param name="LCID"></param>
        internal static void Startup(IntPtr hwndParent, int LCID)
        {
            try
            {
                log.Info("Starting Disto MeasurementEngine...");

                //If the MeasurementEngine is already started
                if (IsEngineReady())
                {
                    log.Info("Disto MeasurementEngine is already running!");
                    return;
                }
                IsLicensed();

                m_hwndParent = hwndParent;

                // make sure settings directory exists
                if (Directory.Exists(m_strSettingsPath) == false)
                {
                    Directory.CreateDirectory(m_strSettingsPath);
                }

                // load configuration
                try
                {
                    Settings.Load();
                }
                catch (System.Exception ex)
                {
                    log.Error("Exception in Settings.Load()." + ex);
                }

                m_bEngineReady = true;//started

            }
            catch (Exception ex)
            {
                log.Error(null, ex);
                throw;
            }

            log.Info("Disto MeasurementEngine was started successfully!");
        }

        /// <summary>
        /// IsLicensed Test
        /// Always reports the engine as licensed.
        /// </summary>
        internal static bool IsLicensed()
        {
            bool blLicensed = true;
            return blLicensed;
        }

        /// <summary>
        /// Checks if the engine is correctly started
        /// </summary>
        internal static bool IsEngineReady()
        {
            return m_bEngineReady;
        }

        internal static IDistoDevice Device
        {
            get { return m_distoDevice; }
            set { m_distoDevice = value; }
        }

        internal static void ShowSettingsDialog(object Owner)
        {
        }

        /// <summary>
        /// Marks the engine as stopped
        /// </summary>
        internal static void Shutdown()
        {
            m_bEngineReady = false;
        }

        internal static void ActivateDevice(IntPtr hwnd)
        {
        }

        internal static void ShowSetupWizard(IntPtr hwnd)
        {
        }

        internal static void ShowSetupInfoDialog(IntPtr hwnd)
        {
        }
    }
}
