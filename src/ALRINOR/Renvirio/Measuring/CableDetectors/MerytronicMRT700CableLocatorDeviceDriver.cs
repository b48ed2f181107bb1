using System;
using System.Linq;
using log4net;
using ALRINOR.Renvirio.Ports;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    public class MerytronicMRT700CableLocatorDeviceDriver : IMeasuringDeviceDriver
    {
        #region Member variables
        private string portName;
        private static Guid m_ID = new Guid("5BE981EA-6B5A-40C7-88E3-23A93EA759EA");
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static IMeasuringSystem m_measSystem;
        #endregion

        #region Constructor
        private MerytronicMRT700CableLocatorDeviceDriver()
        {
        }
        #endregion

        #region Singleton-Pattern
        private static IMeasuringDeviceDriver s_Instance;
        public static void Init(IMeasuringSystem measSystem)
        {
            m_measSystem = measSystem;
        }
        public static IMeasuringDeviceDriver Instance
        {
            get
            {
                return s_Instance ?? (s_Instance = new MerytronicMRT700CableLocatorDeviceDriver());
            }
        }
        #endregion

        #region IMeasuringDeviceDriver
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
            return new MerytronicMRT700CableLocatorDevice(this.portName);
        }

        public bool HasBuiltInSensor()
        {
            return false;
        }

        /// <summary>
        /// Whether the sensor initiates pairing or not, pairing for the sensor should always happen;
        /// whether the pairing is initiated by sensor or the app.
        /// </summary>
        public bool SensorInitiatesPairing()
        {
            return true;
        }

        /// <summary>
        /// Whether the sensor initiate a connection or not, connect for the sensor should always happen.
        /// whether the connection is initiated by sensor or the app.
        /// </summary>
        public bool SensorInitiatesConnection()
        {
            return true;
        }

        public virtual bool IsDeviceSupported(string strName, IVirtualPort port)
        {
            if (strName.Contains("MRT"))
            {
                this.portName = strName;
                return true;
            }

            return false;
        }
        #endregion
    }
}
