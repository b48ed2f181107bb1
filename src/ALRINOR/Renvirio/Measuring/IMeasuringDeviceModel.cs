using System;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// The model of the offered device. Not every measuringsystem defines models.
    /// If a device defines a model it is used to display it to the user.
    /// Therefore it should contain a user defined name and an optional
    /// comment.
    /// </summary>
    public interface IMeasuringDeviceModel
    {
		/// <summary>
		/// User defined name of the model. This name is shown in the
		/// list of available measurement devices.
		/// </summary>
        String Name { get; }
        
        /// <summary>
        /// Short text description.
        /// </summary>
        String Description { get; }

        /// <summary>
        /// Name of the manufacturer. If omitted the name will be taken
        /// from the measurement system.
        /// </summary>
        String Manufacturer { get; }

        /// <summary>
        /// IMeasuringDevice Capabilities
        /// </summary>
        IMeasuringDeviceCapabilities Capabilities { get; }
    }
}
