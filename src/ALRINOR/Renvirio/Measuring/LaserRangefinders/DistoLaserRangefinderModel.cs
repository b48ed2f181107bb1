using System;
using System.Runtime.Serialization;

namespace ALRINOR.Renvirio.Measuring.LaserRangefinders
{
    /// <summary>
    /// The model of a Disto laser meter: name, description, manufacturer and capabilities.
    /// </summary>
    [Serializable]
    internal class DistoLaserRangefinderModel : MeasuringDeviceModel, ISerializable
    {
        public DistoLaserRangefinderModel()
        {
        }

        protected DistoLaserRangefinderModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
