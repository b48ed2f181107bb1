using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// A named group of reading definitions (for example one message format of a device).
    /// </summary>
    [Serializable]
    internal class MeasurementReadingCategory : IReadingCategory
    {
        public string Name { get; set; }

        public IEnumerable<IReadingDefinition> SupportedValues { get; set; }
    }
}
