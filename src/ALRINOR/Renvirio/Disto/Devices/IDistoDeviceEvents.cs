using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Disto.Devices
{
    /// <summary>
    /// Provides an interface for Disto devices events.
    /// </summary>
   [
     Guid("1FF04A2E-DB08-4B02-A2C1-4BDC322E37E7"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
     ComVisible(true)
   ]
   public interface IDistoDeviceEvents 
   {
      /// <summary>
      /// This event is raised when the device has been leveled.
      /// </summary>
      event DistoDeviceEvents.OnDeviceLeveledHandler OnDeviceLeveled;

      /// <summary>
      /// This event indicates that a point has been measured..
      /// </summary>
      event DistoDeviceEvents.OnPointMeasuredHandler OnPointMeasured;

      /// <summary>
      /// This event indicates that the connection has been lost.
      /// </summary>
      event DistoDeviceEvents.OnConnectionLostHandler OnConnectionLost;
   }

    /// <summary>
    /// Defines the possible states of the measurement module.
    /// </summary>
    internal enum LevelStatus
    {
        /// <summary>
        /// The measurement module tilt plane has been recalculated successfully.
        /// </summary>
        TiltPlaneRedermined = 0x01,

        /// <summary>
        /// The measurement module could not recalculate the tilt plane after power off/on event.
        /// </summary>
        TiltPlaneCannotBeDetermined = 0x02,

        /// <summary>
        /// The measurement module tilt plane has been redetermined and changed.
        /// </summary>
        TiltPlaneRedeterminedAndChanged = 0x03,

        /// <summary>
        /// The measurement module tilt plane could not be determined due to unrecoverable internal problem.
        /// </summary>
        TiltPlaneCouldNotBeDetermined = 0x04,

        /// <summary>
        /// The tilt compensation is deactivated on the measurement module.
        /// </summary>
        TiltPlaneIsDeactivated = 0x05,

        /// <summary>
        /// The measurement module tilt plane is unstable and the tolerable error had been exceeded.
        /// </summary>
        TiltPlaneIsUnstable = 0x06,

        // Names used by callers (aliases share the value they stand for).
        FirstSensor = 0x07,
        BothSensors = 0x08
    };
}
