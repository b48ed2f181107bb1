/*
 * Holds four descriptive values of a device model and writes them to a SerializationInfo, or reads
 * them back, under fixed keys. The protected constructor is the counterpart of GetObjectData, so a
 * key renamed in one must be renamed in the other. Derived models such as the Disto one chain to
 * that constructor.
 */
using System;
using System.Runtime.Serialization;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// Base of the device models: name, description, manufacturer and capabilities, saved and
    /// restored by name through ISerializable.
    /// </summary>
    [Serializable]
    internal class MeasuringDeviceModel : IMeasuringDeviceModel, ISerializable
    {
        public MeasuringDeviceModel()
        {
        }

        protected MeasuringDeviceModel(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString("Name");
            Description = info.GetString("Description");
            Manufacturer = info.GetString("Manufacturer");
            // The as cast gives null instead of throwing when the stored value is not an
            // IMeasuringDeviceCapabilities.
            Capabilities = info.GetValue("Capabilities", typeof(IMeasuringDeviceCapabilities)) as IMeasuringDeviceCapabilities;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Description", Description);
            info.AddValue("Manufacturer", Manufacturer);
            info.AddValue("Capabilities", Capabilities);
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Manufacturer { get; set; }

        public IMeasuringDeviceCapabilities Capabilities { get; set; }
    }
}
