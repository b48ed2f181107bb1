/*
 * Wraps a native point and adds explicit conversions from the IClone, IGeometry,
 * IRelationalOperator and ITransform wrappers, each through QueryInterface with null mapped to
 * null. Coordinate and computation members come from the _IPoint base.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
  [Guid("A6F642E2-20F8-415F-B402-438DDF4DBD77")]
  public class IPoint : _IPoint
  {
    public static explicit operator IClone(IPoint i)
    {
      return i == null ? null : i.QueryInterface<IClone>();
    }

    public static explicit operator IPoint(IClone i)
    {
      return i == null ? null : i.QueryInterface<IPoint>();
    }

    public static explicit operator IPoint(IGeometry i)
    {
      return i == null ? null : i.QueryInterface<IPoint>();
    }

    public static explicit operator IPoint(IRelationalOperator i)
    {
      return i == null ? null : i.QueryInterface<IPoint>();
    }

    public static explicit operator IPoint(ITransform i)
    {
      return i == null ? null : i.QueryInterface<IPoint>();
    }

    /// <summary>
    /// Casts this point to IPositionQuality and forwards the three standard deviations to that
    /// wrapper's method of the same name.
    /// </summary>
    public void SetStandardDeviations(double dStdDevX, double dStdDevY, double dStdDevZ)
    {
      ((IPositionQuality) this).SetStandardDeviations(dStdDevX, dStdDevY, dStdDevZ);
    }
  }
}
