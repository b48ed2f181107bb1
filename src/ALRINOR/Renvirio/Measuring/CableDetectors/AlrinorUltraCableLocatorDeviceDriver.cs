/*
 * Provides a single shared driver that claims ports whose name contains "MFLRX" and creates cable
 * locator devices bound to the last such port name. Init stores the measuring system, and Instance
 * hands out the one driver object. IsDeviceSupported must accept a name before CreateDevice is
 * called, because CreateDevice reads the name that IsDeviceSupported recorded.
 */
using System;
using System.Linq;
using ALRINOR.Renvirio.Ports;

using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Geometry;

#region Logging

using log4net;

#endregion
namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    public class AlrinorUltraCableLocatorDeviceDriver : IMeasuringDeviceDriver
    {
        #region Constructor

        /// <summary>
        /// Private constructor ensures that the object can only be created by the static factory 
        /// method Instance. 
        /// </summary>
        private AlrinorUltraCableLocatorDeviceDriver()
        {
        }

        /// <summary>
        /// Sets the static field that MeasuringSystem returns; it stays null until Init runs.
        /// </summary>
        public static void Init(IMeasuringSystem measSystem)
        {
            m_measSystem = measSystem;
        }

        #endregion

        #region IMeasuringDeviceDriver

        /// <summary>
        /// Gets a reference to the Singleton driver instance
        /// </summary>
        static public IMeasuringDeviceDriver Instance
        {
            // Builds the driver on first access and returns that same object afterwards.
            get { return s_Instance ?? (s_Instance = new AlrinorUltraCableLocatorDeviceDriver()); }
        }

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
            // Passes the name saved by the latest matching IsDeviceSupported call, or null if no
            // name has matched yet.
            return new AlrinorUltraCableLocatorDevice(portName);
        }

        public bool HasBuiltInSensor()
        {
            return false;
        }


        public bool SensorInitiatesPairing()
        {
            return true;
        }

        public bool SensorInitiatesConnection()
        {
            return true;
        }

        /// <summary>
        /// Matching is a case-sensitive substring test: "COM5 MFLRX" is accepted and saved, while
        /// "mflrx" is rejected and leaves the saved name unchanged.
        /// </summary>
        public virtual bool IsDeviceSupported(string strName, IVirtualPort port)
        {
            if (strName.Contains("MFLRX"))
            {
                portName = strName;
                return true;
            }
            else
                return false;
        }


        #endregion

        #region Members

        private string portName;
        private static IMeasuringSystem m_measSystem;

        /// <summary>
        /// holds MFL Device driver ID
        /// </summary>
        private static Guid m_ID = new Guid("{651E3136-3666-45CC-BF31-EA7D9D9F46AF}");
        private static IMeasuringDeviceDriver s_Instance;
        #endregion

        #region Logging

        /// logger
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
