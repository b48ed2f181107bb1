/*
 * Wraps the second geometry interface, which adds DatumTransformation through its _IGeometry2
 * base. Conversions run implicitly in both directions between IGeometry and IGeometry2, and
 * implicitly from each specific geometry wrapper. Conversions from IClone and the collection,
 * relational operator and transform wrappers are explicit. Each operator maps null to null and
 * otherwise returns what QueryInterface yields.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
  /// <summary>
  /// IGeometry2 and IGeometry are sibling classes under _IGeometry, so neither can be
  /// reference-cast to the other.
  /// </summary>
  [Guid("92951A63-CA2D-4796-B196-3ED5AAD949F8")]
  public class IGeometry2 : _IGeometry2
  {
    /// <summary>
    /// The two operators together let a value move freely between IGeometry and IGeometry2 without
    /// casts. Each direction performs its own QueryInterface call.
    /// </summary>
    public static implicit operator IGeometry(IGeometry2 i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry2(IGeometry i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    /// <summary>
    /// With this operator, any envelope can be passed directly where an IGeometry2 parameter is
    /// declared.
    /// </summary>
    public static implicit operator IGeometry2(IEnvelope i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(IPoint i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(IRay i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(ICurve i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(ISegment i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(IPolycurve i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(IStraightLine i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(ICircularArc i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(IPolyline i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(IPolygon i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(PolylineClass i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static implicit operator IGeometry2(PolygonClass i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    /// <summary>
    /// Converting to IClone requires an explicit cast, just as it does from IGeometry.
    /// </summary>
    public static explicit operator IClone(IGeometry2 i)
    {
      return i == null ? null : i.QueryInterface<IClone>();
    }

    public static explicit operator IGeometry2(IClone i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static explicit operator IGeometry2(IPointCollection i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static explicit operator IGeometry2(ISegmentCollection i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static explicit operator IGeometry2(IRelationalOperator i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }

    public static explicit operator IGeometry2(ITransform i)
    {
      return i == null ? null : i.QueryInterface<IGeometry2>();
    }
  }
}
