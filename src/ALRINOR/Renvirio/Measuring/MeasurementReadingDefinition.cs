using System;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// A reading a device offers: its name, the name shown to the user, its type and unit, and
    /// whether it is used as attribute or measurement.
    /// </summary>
    [Serializable]
    internal class MeasurementReadingDefinition : IReadingDefinition
    {
        public string Name { get; set; }

        public string AliasName { get; set; }

        public MeasurementType MeasurementType { get; set; }

        public MeasurementUnit MeasurementUnit { get; set; }

        public bool UsedAsAttribute { get; set; }

        public bool UsedAsMeasurement { get; set; }
    }
}
