using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// The measuring device offers this interface to define the objects/methods the hardware support.
    /// </summary>
    public interface IMeasuringDeviceCapabilities
    {
		/// <summary>
		///  The minimum interval between two reported readings.
		///  This is only required for streaming devices that do not implement the reporting period
		///  via device parameter.
		/// </summary>
        Double StreamingInterval { get; }

		/// <summary>
		/// Enumeration that identifies the supported starting modes or
		/// if the takeing of measurements is always active.
		/// </summary>
        MeasurementTriggeringCapability TriggeringCapability { get; }

		/// <summary>
		/// The IReadingDefinitions that are available from the device.
		/// AS an example this is a list including: temperature, pressure, humidity, and cable length.
		/// </summary>
        IEnumerable<IReadingDefinition> SupportedValues { get; }

		/// <summary>
		/// Supported categories that are used to handle the values in the gui only.
		/// </summary>
        IEnumerable<IReadingCategory> SupportedCategories { get; }
    }
}
