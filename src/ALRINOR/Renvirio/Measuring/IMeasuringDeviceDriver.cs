using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// This interface represents the Sensor in the system abstraction.
    /// It is used to access the device capabilities and create instances
    /// of a Device.
    /// Renvirio instantiates the driver if a new device is connected usually
    /// after connecting the device with the port.
    /// The driver should then ask the connected device for its type
    /// and model name.
    /// The device instance should be created on demand.
    /// Renvirio asks the driver if the device is there pulling all
    /// instantiated drives. Instances that have a time to
    /// long response or didn't respond will be deleted.
    /// This allows the driver to connect to the device via
    /// a virtual port.
    /// Driver instances are returned via the measure system "GetDrivers".
    /// The MeasuringSystem is the one that receives the device-created event.
    /// </summary>
    public interface IMeasuringDeviceDriver
    {
        /// <summary>
        /// The cummunity GUID which must be unique.
        /// </summary>
        System.Guid Id { get; }

        /// <summary>
        /// The list includes all devices that can be used to measure
        /// the same value types.
        /// </summary>
        IMeasuringSystem MeasuringSystem { get; }


		/// <summary>
		/// Initializes and returns the device object.
		/// </summary>
        IMeasuringDevice CreateDevice();
 

		/// <summary>
		/// Returns true if the device has it own sensor for measuring.
		/// This is usually indicated in the devices's model-option list.
		/// </summary>
		/// <returns>true if hardware device has built-in sensor.</returns>
		Boolean HasBuiltInSensor();

		/// <summary>
		/// Returns true if the device has a built-in sensor. Detecting the sensor during the pairing process.
		/// This must be part of the measurement device driver.
		/// </summary>
		/// <returns>true if device is capable to find built-in sensor during pairing.</returns>
		Boolean SensorInitiatesPairing();

		/// <summary>
		/// Returns true if the device has a built-in sensor that is able to start a connection.
		/// This must be part of the measurement device driver.
		/// </summary>
		/// <returns>true if device is capable to find built-in sensor during pairing.</returns>
        Boolean SensorInitiatesConnection();

        /// <summary>
        /// This method has to return the port type the device can work with or null.
        /// People Sensor+ does not require a port type.
        /// </summary>
        Boolean IsDeviceSupported(string strName, IVirtualPort port);
    }
}
