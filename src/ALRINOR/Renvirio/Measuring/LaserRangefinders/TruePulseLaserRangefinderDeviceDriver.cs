using System;
using System.Linq;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Ports;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;
using log4net;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.Measuring.LaserRangefinders {
	/// <summary>
	/// Device driver for TruePulse laser distance meters.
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
	public class TruePulseLaserRangefinderDeviceDriver : IMeasuringDeviceDriver {
		#region Public API

        private string portName;

		/// <summary>
		/// Call to initialize once at the start of the application. This registers
		/// the device driver at the measuring system (IMeasuringSystem).
		/// ASSUMPTION: The device driver is located in the same assembly as the 
		/// carrying IMeasuringSystem (TheMeasuringSystemProvider.Instance()).
		/// </summary>
		/// <param name="measSystem">The measuring system where the device driver is registered.</param>
		public static void Init(IMeasuringSystem measSystem)
        {
            m_measSystem = measSystem;
        }

        #endregion

        #region Static members

        private static Guid m_ID = new Guid("{093D28EE-5EF8-4DAF-A889-F0A4105BEEA6}");
        private static IMeasuringSystem m_measSystem;
        private static IMeasuringDeviceDriver s_Instance;
        private static ILog log = LogManager.GetLogger(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        #endregion

        /// <summary>
        /// Initializes a new instance of this class. Only one instance of this class is created.
        /// </summary>
        private TruePulseLaserRangefinderDeviceDriver()
        {
        }

        #region IMeasurmentDeviceDriver

        /// <summary>
        /// Gets a lazy instantiated instance. Mind that this instance might not be
        /// registered at the MeasuringSystem.
        /// </summary>
        public static IMeasuringDeviceDriver Instance
        {
            get { return s_Instance ??(s_Instance = new TruePulseLaserRangefinderDeviceDriver()); }
        }

        /// <summary>
        /// The persistence ID of the device driver.
        /// </summary>
        public Guid Id
        {
            get { return m_ID;}
        }

        /// <summary>
        /// The MeasuringSystem in which this driver is registered.
        /// </summary>
        public IMeasuringSystem MeasuringSystem
        {
            get { return m_measSystem; }
        }

        /// <summary>
        /// Creates an instance of TruePulseLaserRangefinderDevice.
        /// </summary>
        /// <returns>An configured instance of TruePulseLaserRangefinderDevice.</returns>
        public virtual IMeasuringDevice CreateDevice()
        {
            return new TruePulseLaserRangefinderDevice(portName);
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
            if ((strName.Contains("TP360")) || (strName.Contains("TP200X")))
            {
                portName = strName;
                return true;
            }
            else
                return false;

        }

        #endregion
    }
}
