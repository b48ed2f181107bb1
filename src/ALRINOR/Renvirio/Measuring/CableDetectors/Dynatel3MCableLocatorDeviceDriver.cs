/*
 * Provides the cable locator driver as a lazily created single instance. Init stores the measuring
 * system in a static field that the MeasuringSystem property returns, and that field stays null
 * until Init is called. Each CreateDevice call builds a new device object from portName. The
 * driver reports no built-in sensor and no pairing or connection started by the sensor, and it
 * accepts every device name and port.
 */
using System;

using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    public class Dynatel3MCableLocatorDeviceDriver : IMeasuringDeviceDriver
    {
        #region fields

        private string portName = null;
        
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// A fixed identifier returned by Id, the same for every instance.
        /// </summary>
        static private Guid m_ID = new Guid("{E69036FE-0084-4E57-9C12-C225D1671527}");
        private static IMeasuringSystem m_measSystem;

        private static IMeasuringDeviceDriver s_Instance;

        #endregion

        #region constructors

        private Dynatel3MCableLocatorDeviceDriver()
        {
        }

        public static void Init(IMeasuringSystem measSystem)
        {
            m_measSystem = measSystem;
        }
        #endregion

        public static IMeasuringDeviceDriver Instance
        {
            get
            {
                // The driver is created on the first read and returned unchanged afterwards.
                if (s_Instance == null)
                {
                    s_Instance = new Dynatel3MCableLocatorDeviceDriver();
                }

                return s_Instance;
            }
        }

        #region IMeasuringDeviceDriver interface

        public Guid Id
        {
            get { return m_ID; }

        }

        public IMeasuringSystem MeasuringSystem
        {
            get { return m_measSystem; }
        }

        public virtual IMeasuringDevice CreateDevice()
        {
            return new Dynatel3MCableLocatorDevice(portName);
        }

        public bool HasBuiltInSensor()
        {
            return false;
        }
        
        public bool SensorInitiatesPairing()
        {
            return false;
        }


        public bool SensorInitiatesConnection()
        {
            return false;
        }


        /// <summary>
        /// Returns true without inspecting the name or the port.
        /// </summary>
        public virtual bool IsDeviceSupported(string strName, IVirtualPort port)
        {
            return true;
        }
        #endregion
    }
}
