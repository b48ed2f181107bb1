using System.Collections.Generic;

namespace ALRINOR.Renvirio.Disto
{
    using IDistoDevice = ALRINOR.Renvirio.Disto.Devices.IDistoDevice;
    using ITPSMeasurement = ALRINOR.Renvirio.SurveyComputations.ITPSMeasurement;

    /// <summary>
    /// Defines the common events of the Disto as abstract class
    /// </summary>
    public abstract class SurveyEngineDistoEvents
    {
        /// <summary>
        /// Creates the Setup
        /// </summary>
        public delegate void OnSetupCreateEventHandler();

        /// <summary>
        /// Completes the Setup
        /// </summary>
        public delegate void OnSetupCompletedEventHandler();

        /// <summary>
        /// Search completed
        /// </summary>
        /// <param name="devices"></param>
        public delegate void OnSearchCompletedEventHandler( List<IDistoDevice> devices );
        
        /// <summary>
        /// Point has been measured
        /// </summary>
        /// <param name="tpsMeas"></param>
        /// <param name="bmpImage"></param>
        public delegate void OnPointMeasuredEventHandler( ITPSMeasurement tpsMeas, byte[] bmpImage );
        
        /// <summary>
        /// A new device has been found
        /// </summary>
        /// <param name="device"></param>
        public delegate void OnNewDeviceFoundEventHandler(IDistoDevice device);
    }
}
