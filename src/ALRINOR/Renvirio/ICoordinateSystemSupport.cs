using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Provides an interface for geodetic and vertical datum  coordinate systems..
    /// </summary>
    public interface ICoordinateSystemSupport
    {
        bool UseSensorGeoidModel { get; set; }
        ISpatialReference SpatialReference { get; set; }
        IDatumTransformation DatumTransformation { get; set; }
    }
}
