using System;
using System.Collections.Generic;
using System.Linq;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;
using log4net;
using CH.Alrinor.Sdk;
using CH.Alrinor.Sdk.Devices;

namespace ALRINOR.Renvirio.Measuring.LaserRangefinders
{
    /// <summary>
    /// Device driver for Disto laser distance meters.
    /// Singleton pattern is used to make available the device driver class
    /// in the whole application.
    /// <remarks>
    /// Call Init as early as possible to be backwards compatible
    /// because Init instantiates itself.
    /// <para/>
    /// If you don't want to call Init you can call Instance. This will not
    /// register the device driver at the MeasuringSystem.
    /// </remarks>
    /// </summary>
    public class DistoLaserRangefinderDeviceDriver : IMeasuringDeviceDriver {
		#region Public API

        private string m_strPortName;
        private void Dispose()
        {
            try
            {
                m_deviceManager?.UnregisterReceivers();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion

        #region Static members

        private static Guid m_ID = new Guid("{58DB3987-F545-4915-B7A0-9DDA2463DF9B}");
        private static DeviceManager m_deviceManager;
        private static IMeasuringSystem m_measSystem;
        private static IMeasuringDeviceDriver s_Instance;
        private static ILog log = LogManager.GetLogger(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static List<CH.Alrinor.Sdk.Devices.Device> m_availableDevices;

        #endregion

        /// <summary>
        /// Initializes a new instance of this class. Only one instance of this class is created.
        /// </summary>
        private DistoLaserRangefinderDeviceDriver() { }

        public static DeviceManager DeviceManager
        {
            get { return m_deviceManager; }
        }

        public static List<CH.Alrinor.Sdk.Devices.Device> AvailableDevices
        {
            get { return m_availableDevices; }
        }


        #region IMeasurmentDeviceDriver

        /// <summary>
        /// Call to initialize once at the start of the application.
        /// </summary>
        /// <param name="measSystem">The measuring system the device driver belongs to.</param>
        public static void Init(IMeasuringSystem measSystem)
        {
            m_measSystem = measSystem;

            try
            {
                if (AlrinorSdk.IsInit == false)
                {
                    AlrinorSdk.InitObject initObject = new AlrinorSdk.InitObject("commands.json");

                    AlrinorSdk.Init(Android.App.Application.Context, initObject);
                    AlrinorSdk.SetLogLevel(6);
                    AlrinorSdk.SetMethodCalledLog(false);
                    AlrinorSdk.SetScanConfig(false, true, true, true);

                    List<string> lst = new List<string>();
                    lst.Add("YOUR_SDK_LICENSE_KEY");
                    AlrinorSdk.SetLicenses(lst);

                    //not to be scanned instruments which are out of bluetooth range for saving BATTERY.
                    AlrinorSdk.ScanConfig.WifiAdapterOn = false;
                    AlrinorSdk.ScanConfig.BleAdapterOn = true;


                    m_deviceManager = DeviceManager.GetInstance(Android.App.Application.Context);
                    m_availableDevices = new List<CH.Alrinor.Sdk.Devices.Device>(m_deviceManager.ConnectedDevices);


                    m_deviceManager.RegisterReceivers(Android.App.Application.Context);
                    m_deviceManager.FoundAvailableDevice += OnAvailableDeviceFound;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        private static void OnAvailableDeviceFound(object sender, DeviceManager.FoundAvailableDeviceEventArgs e)
        {
            log.Debug(string.Format("OnAvailableDeviceFound: {0} / {1} / {2}", e.P0.DeviceType, e.P0.ModelName, e.P0.DeviceName));

            try
            {
                var device = m_availableDevices.Where(x => x.DeviceID == e.P0.DeviceID).FirstOrDefault();
                if (device == null)
                    m_availableDevices.Add(e.P0);
                else
                {
                    m_availableDevices.Remove(device);
                    m_availableDevices.Add(e.P0);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Gets a lazy instantiated instance. Mind that this instance might not be
        /// registered at the MeasuringSystem.
        /// </summary>
        public static IMeasuringDeviceDriver Instance
        {
            get { return s_Instance ?? (s_Instance = new DistoLaserRangefinderDeviceDriver()); }
        }

        /// <summary>
        /// The persistence ID of the device driver.
        /// </summary>
        public Guid Id
        {
            get { return m_ID; }
        }

        /// <summary>
        /// The MeasuringSystem in which this driver is registered.
        /// </summary>
        public IMeasuringSystem MeasuringSystem
        {
            get { return m_measSystem; }
        }

        /// <summary>
        /// Creates an instance of DistoLaserRangefinderDevice.
        /// </summary>
        /// <returns>An configured instance of DistoLaserRangefinderDevice.</returns>
        public virtual IMeasuringDevice CreateDevice()
        {
             return new DistoLaserRangefinderDevice(m_strPortName);
        }

        /// <summary>
        /// Determines whether a sensor is in general built in within the ICollector.
        /// </summary>
        /// <returns>
        ///	<c>true</c> if a fix sensor is supported; otherwise, <c>false</c>.
        /// </returns>
        public bool HasBuiltInSensor()
        {
            return false;
        }
        /// <summary>
        /// Determines whether a sensor will push for pairing from its side.
        /// </summary>
        /// <returns>
        ///	<c>true</c> if a fix sensor initiates pairing; otherwise, <c>false</c> (when in doubt).
        /// </returns>
        public bool SensorInitiatesPairing()
        {
            return false;
        }

        /// <summary>
        /// Determines whether a sensor will push for connect from its side.
        /// </summary>
        /// <returns>
        ///	<c>true</c> if a fix sensor initiates connect; otherwise, <c>false</c> (when in doubt).
        /// </returns>
        public bool SensorInitiatesConnection()
        {
            return false;
        }

        /// <summary>
        /// Determines whether the specified device is supported by this device driver.
        /// </summary>
        /// <param name="strName">Name of the device.</param>
        /// <param name="port">Port(s) to listen on.</param>
        /// <returns>
        ///	<c>true</c> if is supported [the specified STR name]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsDeviceSupported(string strName, IVirtualPort port)
        {
            try
            {
                m_deviceManager.FindAvailableDevices(Android.App.Application.Context);

                if (strName.ToUpper().StartsWith("DISTO"))
                {
                    m_strPortName = strName;
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return false;
        }

        #endregion
    }
}
