using System;
using System.Globalization;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// One measured value with the time it was taken and the definition it belongs to.
    /// </summary>
    [Serializable]
    internal class MeasurementReading : IReading
    {
        public object Value { get; set; }

        public DateTime TimeStamp { get; set; }

        public IReadingDefinition Definition { get; set; }

        /// <summary>
        /// The value as a number, converted from the unit of its definition to eTgtUnit.
        /// </summary>
        public double ConvertTo(MeasurementUnit eTgtUnit)
        {
            double dVal = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
            return ALRINOR.Renvirio.Devices.Utilities.ConvertValue(dVal, Definition.MeasurementUnit, eTgtUnit);
        }
    }
}
