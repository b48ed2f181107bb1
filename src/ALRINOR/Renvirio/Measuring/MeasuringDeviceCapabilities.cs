/*
 * Describes what a measuring device can do: which readings it offers, which groups they belong to,
 * its streaming interval and how measurements may be triggered. It saves and restores these four
 * values by name through ISerializable, so they survive when a saved device model is stored and
 * loaded. The public parameterless constructor lets callers fill the properties with an object
 * initializer.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace ALRINOR.Renvirio.Measuring
{
    [Serializable]
    internal class MeasuringDeviceCapabilities : IMeasuringDeviceCapabilities, ISerializable
    {
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("StreamingInterval", StreamingInterval);
            info.AddValue("TriggeringCapability", TriggeringCapability);
            info.AddValue("SupportedValues", SupportedValues);
            info.AddValue("SupportedCategories", SupportedCategories);
        }

        public MeasuringDeviceCapabilities()
        {
        }

        /// <summary>
        /// Reads the same four keys that GetObjectData writes, so a key renamed in one place must
        /// be renamed in the other, or restoring throws. The as-casts leave a collection null
        /// instead of throwing when the stored object has another type.
        /// </summary>
        protected MeasuringDeviceCapabilities(SerializationInfo info, StreamingContext context)
        {
            StreamingInterval = info.GetDouble("StreamingInterval");
            TriggeringCapability = (MeasurementTriggeringCapability)info.GetValue("TriggeringCapability", typeof(MeasurementTriggeringCapability));
            SupportedValues = info.GetValue("SupportedValues", typeof(IEnumerable<IReadingDefinition>)) as IEnumerable<IReadingDefinition>;
            SupportedCategories = info.GetValue("SupportedCategories", typeof(IEnumerable<IReadingCategory>)) as IEnumerable<IReadingCategory>;
        }

        public double StreamingInterval
        {
            get; set;
        }

        public MeasurementTriggeringCapability TriggeringCapability
        {
            get; set;
        }

        public IEnumerable<IReadingDefinition> SupportedValues
        {
            get; set;
        }

        public IEnumerable<IReadingCategory> SupportedCategories
        {
            get; set;
        }

        static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
