using System;
using System.Collections.Generic;

using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// Basis interface for a surveying device driver.
    /// The interface allow the software to get a list of the
    /// supported measured values and the current configuration.
    /// It is also the starting point to receive measurement
    /// values.
	/// Tilt axis, collimation, faces, angle units and telescope operational
	/// mode are defined by the device at least one time per measurement
	/// (it is possible to call GetValues multiple times during a measurement).
    /// </summary>
    public interface IMeasuringDevice
    {
        /// <summary>
        /// Identifying name of the device
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// The port object that will be used to communicate to the device
        /// </summary>
        IVirtualPort Port { get; set; }

        /// <summary>
		/// People Sensor Plus:
		/// Free text that contains the version number of the hardware.
		/// Example: Hardware: 1.0-Y14B, 25.07.2014 PSplus
        /// </summary>
        IMeasuringDeviceModel Model { get; }

        /// <summary>
        /// Free text that contains the version number of the device driver.
		/// People Sensor Plus:
		/// Free text that contains the version number of the software.
		/// Example: Software: 9.22, 26.06.2014  PSplus
        /// </summary>
        /// <remarks>version number, no field version </remarks>
        IMeasuringDeviceDriver Driver { get; }

        /// <summary>
        /// The measuring system which is used by the device to measure values.
        /// </summary>
        IMeasuringSystem MeasuringSystem { get; }


		/// <summary>
		/// Returns the current accuracy of the device.
		/// </summary>
        String Accuracy { get; }


		/// <summary>
		/// The device is asked to try to establish a connection to the measuring device.
		/// It can be required to call this method before any measurements are performed.
		/// </summary>
	    void Connect();

		/// <summary>
		/// The device is asked to close the communication channel and to release the
		/// port object. </summary>
	    void Disconnect();


		/// <summary>
		/// Determines if the device is connected to a measuring device.
		/// </summary>
		/// <returns>True if connection to the device is established.</returns>
	    Boolean IsConnected();

		/// <summary>
		/// Clears all old data. The next call to GetValues will not return any old results if
		/// the device driver offers a mechanism to store old values.
		/// </summary>
        void ClearValues();

		/// <summary>
		/// Returns the value of a single measured reading.
		/// </summary>
		/// <param name="Name">Identification name of the reading.</param>
		/// <returns>Return value could be reading or null.</returns>
	    IReading GetValue(String Name);
		/// <summary>
		/// Allows to iterate all readings that have been collected.
		/// The objects may be a subset of measured readings, depending on filtering.
		/// </summary>
		/// <returns>Enumeration of readings.</returns>
        IEnumerable<IReading> GetValues();
    }
}
