/*
 * Gives the general geometry wrapper conversions from the specific geometry wrappers. Implicit
 * operators let an envelope, point, curve, segment, polyline, polygon or similar wrapper be used
 * wherever an IGeometry is expected. Explicit operators cover IClone and the point collection,
 * segment collection, relational operator and transform wrappers. Every operator returns null for
 * null input and otherwise returns the result of QueryInterface<IGeometry> or
 * QueryInterface<IClone> on the source.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
  /// <summary>
  /// The class adds only conversions, and all geometry members come from _IGeometry.
  /// </summary>
  [Guid("312C4E1B-0A20-480E-885F-E8C9C29652A1")]
  public class IGeometry : _IGeometry
  {
    /// <summary>
    /// IEnvelope does not derive from IGeometry, since both only share _IGeometry. A plain
    /// reference cast would fail, so `IGeometry g = envelope;` runs this QueryInterface call
    /// instead.
    /// </summary>
    public static implicit operator IGeometry(IEnvelope i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(IPoint i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(IRay i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(ICurve i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(ISegment i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(IPolycurve i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(IStraightLine i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(ICircularArc i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(IPolyline i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(IPolygon i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(PolylineClass i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static implicit operator IGeometry(PolygonClass i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    /// <summary>
    /// These conversions must be written as casts, for example `(IGeometry)clone`, because they are
    /// declared explicit.
    /// </summary>
    public static explicit operator IClone(IGeometry i)
    {
      return i == null ? null : i.QueryInterface<IClone>();
    }

    public static explicit operator IGeometry(IClone i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static explicit operator IGeometry(IPointCollection i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static explicit operator IGeometry(ISegmentCollection i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static explicit operator IGeometry(IRelationalOperator i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }

    public static explicit operator IGeometry(ITransform i)
    {
      return i == null ? null : i.QueryInterface<IGeometry>();
    }
  }
}
