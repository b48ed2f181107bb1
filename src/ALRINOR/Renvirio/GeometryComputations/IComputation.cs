using System.Collections.Generic;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.GeometryComputations
{
    /// <summary>
    /// The kinds of stored computations.
    /// </summary>
    public enum ComputationType
    {
        PointOffsetComputation
    }

    /// <summary>
    /// A computation stored in the geo-database: it turns base points and measurements into target
    /// points in a coordinate system.
    /// </summary>
    public interface IComputation
    {
        int Id { get; }
        ComputationType Type { get; }
        IEnumerable<IPoint> BasePoints { get; }
        IEnumerable<IPoint> TargetPoints { get; }
        ISpatialReference SpatialReference { get; set; }
        IDatumTransformation DatumTransformation { get; set; }
        bool Compute();
        void Save();
        void Delete();
    }
}
