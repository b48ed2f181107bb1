/*
 * Wraps a native envelope object through exports of the Geometry library, and every call passes
 * the wrapped pointer m_ip as its first argument. The corner, centre, width and height getters
 * hand a delegate bound to the matching export to the inherited GetProperty helpers. The mutating
 * methods call their export directly and turn a negative HRESULT into a COMException that carries
 * that code. Explicit operators convert to and from the IClone, IGeometry and IRelationalOperator
 * wrappers through QueryInterface and map null to null.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
  /// <summary>
  /// The base _IGeometry2 adds DatumTransformation on top of _IGeometry, so an envelope also
  /// exposes GeometryType, SpatialReference, IsEmpty, GetEnvelope and Project.
  /// </summary>
  [Guid("29C3344A-8909-492E-8A8A-DF96C0A40E98")]
  public class IEnvelope : _IGeometry2
  {
    [DllImport("Geometry", EntryPoint = "IEnvelope_get_UpperLeft")]
    private static extern int IEnvelope_get_UpperLeft(IntPtr ipI, out IntPtr ipPt);

    /// <summary>
    /// Each read of this expression-bodied property makes a fresh GetProperty call through the
    /// interface-pointer getter delegate.
    /// </summary>
    public IPoint UpperLeft => this.GetProperty<IPoint>(new _IGeometry.dlgGetInterfaceProperty(IEnvelope.IEnvelope_get_UpperLeft));

    [DllImport("Geometry", EntryPoint = "IEnvelope_get_LowerRight")]
    private static extern int IEnvelope_get_LowerRight(IntPtr ipI, out IntPtr ipPt);

    public IPoint LowerRight => this.GetProperty<IPoint>(new _IGeometry.dlgGetInterfaceProperty(IEnvelope.IEnvelope_get_LowerRight));

    [DllImport("Geometry", EntryPoint = "IEnvelope_get_UpperRight")]
    private static extern int IEnvelope_get_UpperRight(IntPtr ipI, out IntPtr ipPt);

    public IPoint UpperRight => this.GetProperty<IPoint>(new _IGeometry.dlgGetInterfaceProperty(IEnvelope.IEnvelope_get_UpperRight));

    [DllImport("Geometry", EntryPoint = "IEnvelope_get_LowerLeft")]
    private static extern int IEnvelope_get_LowerLeft(IntPtr ipI, out IntPtr ipPt);

    public IPoint LowerLeft => this.GetProperty<IPoint>(new _IGeometry.dlgGetInterfaceProperty(IEnvelope.IEnvelope_get_LowerLeft));

    [DllImport("Geometry", EntryPoint = "IEnvelope_get_CenterPoint")]
    private static extern int IEnvelope_get_CenterPoint(IntPtr ipI, out IntPtr ipPt);

    public IPoint CenterPoint => this.GetProperty<IPoint>(new _IGeometry.dlgGetInterfaceProperty(IEnvelope.IEnvelope_get_CenterPoint));

    [DllImport("Geometry", EntryPoint = "IEnvelope_get_Width")]
    private static extern int IEnvelope_get_Width(IntPtr ipI, out double dWidth);

    /// <summary>
    /// Width and Height use the double getter delegate, which matches the export's out double
    /// signature.
    /// </summary>
    public double Width => this.GetProperty(new _IGeometry.dlgGetDoubleProperty(IEnvelope.IEnvelope_get_Width));

    [DllImport("Geometry", EntryPoint = "IEnvelope_get_Height")]
    private static extern int IEnvelope_get_Height(IntPtr ipI, out double dHeight);

    public double Height => this.GetProperty(new _IGeometry.dlgGetDoubleProperty(IEnvelope.IEnvelope_get_Height));

    [DllImport("Geometry", EntryPoint = "IEnvelope_SetCorners")]
    private static extern int IEnvelope_SetCorners(
      IntPtr ipI,
      IntPtr ipLowerLeft,
      IntPtr ipUpperRight);

    /// <summary>
    /// Both points are required, because their m_ip is read directly and a null argument fails
    /// before the native call. They are passed lower-left first and upper-right second, the order
    /// the export declares.
    /// </summary>
    public void SetCorners(IPoint ptLowerLeft, IPoint ptUpperRight)
    {
      int hr = IEnvelope.IEnvelope_SetCorners(this.m_ip, ptLowerLeft.m_ip, ptUpperRight.m_ip);
      // HRESULT failures have the high bit set and so are negative. Success codes such as 0 and 1
      // pass this check.
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IEnvelope_SetCoordinates")]
    private static extern int IEnvelope_SetCoordinates(
      IntPtr ipI,
      double dXMin,
      double dYMin,
      double dXMax,
      double dYMax);

    /// <summary>
    /// The export takes the bounds by position, so the order must stay x-min, y-min, x-max, y-max.
    /// </summary>
    public void SetCoordinates(double dXMin, double dYMin, double dXMax, double dYMax)
    {
      int hr = IEnvelope.IEnvelope_SetCoordinates(this.m_ip, dXMin, dYMin, dXMax, dYMax);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IEnvelope_GetCoordinates")]
    private static extern int IEnvelope_GetCoordinates(
      IntPtr ipI,
      out double dXMin,
      out double dYMin,
      out double dXMax,
      out double dYMax);

    public void GetCoordinates(out double dXMin, out double dYMin, out double dXMax, out double dYMax)
    {
      // The four out values are written by the native call and are returned only when the check
      // below does not throw.
      int hr = IEnvelope.IEnvelope_GetCoordinates(this.m_ip, out dXMin, out dYMin, out dXMax, out dYMax);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IEnvelope_CenterAt")]
    private static extern int IEnvelope_CenterAt(IntPtr ipI, IntPtr ipPt);

    public void CenterAt(IPoint ptCenter)
    {
      // A null centre is sent as IntPtr.Zero rather than being rejected here, so the native export
      // decides the outcome.
      int hr = IEnvelope.IEnvelope_CenterAt(this.m_ip, ptCenter == null ? IntPtr.Zero : ptCenter.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IEnvelope_Union")]
    private static extern int IEnvelope_Union(IntPtr ipI, IntPtr ipOther);

    public void Union(IEnvelope ptOther)
    {
      // A null other envelope becomes IntPtr.Zero. Nothing is returned; any failure surfaces only
      // through the HRESULT check.
      int hr = IEnvelope.IEnvelope_Union(this.m_ip, ptOther == null ? IntPtr.Zero : ptOther.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IEnvelope_Intersect")]
    private static extern int IEnvelope_Intersect(IntPtr ipI, IntPtr ipOther);

    public void Intersect(IEnvelope ptOther)
    {
      // The same null mapping and HRESULT check apply as in Union.
      int hr = IEnvelope.IEnvelope_Intersect(this.m_ip, ptOther == null ? IntPtr.Zero : ptOther.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IEnvelope_Expand")]
    private static extern int IEnvelope_Expand(IntPtr ipI, double dX, double dY, bool asRatio);

    public void Expand(double dX, double dY, bool asRatio)
    {
      // asRatio is passed with default bool marshaling, alongside the two expansion amounts.
      int hr = IEnvelope.IEnvelope_Expand(this.m_ip, dX, dY, asRatio);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    /// <summary>
    /// IEnvelope and IClone are unrelated wrapper classes, so a reference cast is impossible and
    /// the conversion goes through QueryInterface. Null input gives null.
    /// </summary>
    public static explicit operator IClone(IEnvelope i)
    {
      return i == null ? null : i.QueryInterface<IClone>();
    }

    public static explicit operator IEnvelope(IClone i)
    {
      return i == null ? null : i.QueryInterface<IEnvelope>();
    }

    public static explicit operator IEnvelope(IGeometry i)
    {
      return i == null ? null : i.QueryInterface<IEnvelope>();
    }

    public static explicit operator IEnvelope(IRelationalOperator i)
    {
      return i == null ? null : i.QueryInterface<IEnvelope>();
    }
  }
}
