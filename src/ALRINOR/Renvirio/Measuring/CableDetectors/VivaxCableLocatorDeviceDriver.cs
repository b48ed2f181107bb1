/*
 * Serves as the single shared driver for cable locators: IsDeviceSupported accepts any port name
 * containing "vLoc" and remembers it, and CreateDevice builds a device on that remembered name.
 * Init must be called first or MeasuringSystem returns null, and CreateDevice passes null until a
 * name has matched.
 */
using System;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Ports;
using log4net;
namespace ALRINOR.Renvirio.Measuring.CableDetectors
{
    public class VivaxCableLocatorDeviceDriver : IMeasuringDeviceDriver
	{
        private static readonly Guid m_ID = new Guid("{7CBF3F3F-AF72-462E-9F0D-1A175AD7667C}");
        private string portName;

        /// <summary>
        /// The logger for logging various levels of log information
        /// </summary>
        private static readonly ILog log =
         LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private VivaxCableLocatorDeviceDriver()
        {
        }

        private static IMeasuringSystem m_measSystem;

        public static void Init(IMeasuringSystem measSystem)
        {
            m_measSystem = measSystem;
        }

        private static IMeasuringDeviceDriver s_Instance;

		public static IMeasuringDeviceDriver Instance
		{
			get 
			{
                // Created on first access; every later call returns the same object, so portName
                // is shared by all callers.
                return s_Instance ?? (s_Instance = new VivaxCableLocatorDeviceDriver());
			}
		}

        #region IMeasuringDeviceDriver Members

        public Guid Id
		{
			get { return m_ID; }
        }

        public IMeasuringSystem MeasuringSystem
        { 
            get {return m_measSystem;}
        }

        public virtual IMeasuringDevice CreateDevice()
        {
            return new VivaxCableLocatorDevice(portName);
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

        public virtual bool IsDeviceSupported(string strName, IVirtualPort port)
        {
            // The match is case-sensitive, so "vloc" is rejected, and a null name throws
            // NullReferenceException.
            if (strName.Contains("vLoc"))
            {
                // Each match overwrites the stored name, so CreateDevice uses the most recently
                // accepted one.
                portName = strName;
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
