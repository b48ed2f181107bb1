namespace ALRINOR.Renvirio.Measuring.CableDetectors {
    using log4net;
    using System;
    using System.Reflection;



    using ALRINOR.Renvirio.Ports;
    /// <summary>
    /// ls500 device driver
    /// </summary>
    public class RadiodetectionCableLocatorDeviceDriver : IMeasuringDeviceDriver {
        private static readonly Guid m_ID = new Guid("{10D7D34A-A11A-4BFB-B1F3-9D5538FF3E37}");
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string portName;

        /// <summary>
        /// Constructor.
        /// </summary>
        private RadiodetectionCableLocatorDeviceDriver() {
        }

        private  static IMeasuringSystem m_measSystem;
        public static void Init(IMeasuringSystem measSystem) {
            m_measSystem = measSystem;
        }

        private static IMeasuringDeviceDriver s_Instance;

        /// <summary>
        /// Singleton accessor.
        /// </summary>
        public static IMeasuringDeviceDriver Instance {
            get {
                return s_Instance ?? (s_Instance = new RadiodetectionCableLocatorDeviceDriver());
            }
        }

        /// <summary>
        /// Public Interface
        /// </summary>
        #region IMeasuringDeviceDriverImplementation

        /// <summary>
        /// Device driver guid.
        /// </summary>
        public Guid Id {
            get {
                return m_ID;
            }
        }

        /// <summary>
        /// Access to parent measuring system, which is the owner of all
        /// device drivers.
        /// </summary>
        public IMeasuringSystem MeasuringSystem {
            get {
                return m_measSystem;
            }
        }

        /// <summary>
        /// Creates a new device instance.
        /// </summary>
        /// <returns></returns>
        public IMeasuringDevice CreateDevice() {
            return new RadiodetectionCableLocatorDevice(portName);
        }

        /// <summary>
        /// True if the device driver represents a device with a built-in sensor,
        /// otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool HasBuiltInSensor() {
            return false;
        }

        /// <summary>
        /// True if the sensor initiates the pairing process, otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool SensorInitiatesPairing() {
            return false;
        }

        /// <summary>
        /// True if the sensor initiates the connection process, otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool SensorInitiatesConnection() {
            return true;
        }

        /// <summary>
        /// Is called from port manager via port manager monitor, if a new device could be found
        /// on a port specified by a port type. In this case, port name is the name of the bluetooth device.
        /// Checks if the device is supported and remembers its name for creating the device.
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool IsDeviceSupported(string strName, IVirtualPort port) {
            if (strName.Contains("RD81")) {
                portName = strName;
                return true;
            }
            return false;
        }
        #endregion
    }
}
