using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// interface of the tool class for coordinate system, datum transform, projection, grid system, geoid
    /// </summary>
    public interface ICoordinateUtilities
    {
        /// <summary>
        /// Determines whether there is a predefined geoid for the underlying spatial reference
        /// </summary>
        /// <param name="spatialRef">underlying spatial reference</param>
        bool HasPredefinedGeoid( ISpatialReference spatialRef );

        /// <summary>
        /// Get default geoid of the underlying spatial reference
        /// </summary>
        /// <param name="spatialRef">underlying spatial reference</param>
        /// <returns>null if no available geoid model</returns>
        IGeoid GetDefaultGeoid( ISpatialReference spatialRef );

        /// <summary>
        /// Generate a Geographic Coordinate System (with/without Geoid) for the WGS84 (G1674)
        /// </summary>
        ISpatialReference GetGeographicCoordinateSystemForWGS84( bool bGeoid );

        IDatumTransformation GetDefaultDatumTransformation( ISpatialReference spatialRef );
    }
}
