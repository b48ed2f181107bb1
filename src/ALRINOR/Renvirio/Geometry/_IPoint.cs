/*
 * Wraps native point operations on top of the second-geometry base. The Id, X, Y, Z and Type
 * properties use the shared get and set helpers with delegates bound to put and get exports. The
 * compute and project methods call their export directly and throw a COMException on a negative
 * HRESULT. Point arguments are passed by pointer with null mapped to IntPtr.Zero. For the target
 * points the caller supplies, the native side receives only their pointers and any result goes
 * there, since nothing is returned.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
  /// <summary>
  /// IPoint derives from this class, so these members reach callers through IPoint.
  /// </summary>
  [Guid("C187A388-E9C3-4D64-BC33-FBE5376488A9")]
  public class _IPoint : _IGeometry2
  {
    [DllImport("Geometry", EntryPoint = "IPoint_put_Id")]
    private static extern int IPoint_put_Id(IntPtr ipI, int lId);

    [DllImport("Geometry", EntryPoint = "IPoint_get_Id")]
    private static extern int IPoint_get_Id(IntPtr ipI, out int plId);

    public int Id
    {
      // The integer get and set delegates carry the Id, which matches the export's int and out int
      // parameters.
      get => this.GetProperty(new _IGeometry.dlgGetIntProperty(_IPoint.IPoint_get_Id));
      set => this.SetProperty(new _IGeometry.dlgSetIntProperty(_IPoint.IPoint_put_Id), value);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_put_X")]
    private static extern int IPoint_put_X(IntPtr ipI, double dX);

    [DllImport("Geometry", EntryPoint = "IPoint_get_X")]
    private static extern int IPoint_get_X(IntPtr ipI, out double dX);

    public double X
    {
      // X, Y and Z share the double delegates, and each reads or writes one coordinate per native
      // call.
      get => this.GetProperty(new _IGeometry.dlgGetDoubleProperty(_IPoint.IPoint_get_X));
      set => this.SetProperty(new _IGeometry.dlgSetDoubleProperty(_IPoint.IPoint_put_X), value);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_put_Y")]
    private static extern int IPoint_put_Y(IntPtr ipI, double dY);

    [DllImport("Geometry", EntryPoint = "IPoint_get_Y")]
    private static extern int IPoint_get_Y(IntPtr ipI, out double dY);

    public double Y
    {
      get => this.GetProperty(new _IGeometry.dlgGetDoubleProperty(_IPoint.IPoint_get_Y));
      set => this.SetProperty(new _IGeometry.dlgSetDoubleProperty(_IPoint.IPoint_put_Y), value);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_put_Z")]
    private static extern int IPoint_put_Z(IntPtr ipI, double dZ);

    [DllImport("Geometry", EntryPoint = "IPoint_get_Z")]
    private static extern int IPoint_get_Z(IntPtr ipI, out double dZ);

    public double Z
    {
      get => this.GetProperty(new _IGeometry.dlgGetDoubleProperty(_IPoint.IPoint_get_Z));
      set => this.SetProperty(new _IGeometry.dlgSetDoubleProperty(_IPoint.IPoint_put_Z), value);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_put_Type")]
    private static extern int IPoint_put_Type(IntPtr ipI, int eType);

    [DllImport("Geometry", EntryPoint = "IPoint_get_Type")]
    private static extern int IPoint_get_Type(IntPtr ipI, out int eType);

    public alrinorPointType Type
    {
      // The enum travels to and from native code as int. The getter casts without checking, so
      // unnamed values pass through.
      get => (alrinorPointType) this.GetProperty(new _IGeometry.dlgGetIntProperty(_IPoint.IPoint_get_Type));
      set => this.SetProperty(new _IGeometry.dlgSetIntProperty(_IPoint.IPoint_put_Type), (int) value);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_SetCoordinates")]
    private static extern int IPoint_SetCoordinates(
      IntPtr ipI,
      int eType,
      double dX,
      double dY,
      double dZ);

    /// <summary>
    /// Z defaults to 0.0, so a two-coordinate call still sends a Z value.
    /// </summary>
    public void SetCoordinates(alrinorPointType Type, double X, double Y, double Z = 0.0)
    {
      int hr = _IPoint.IPoint_SetCoordinates(this.m_ip, (int) Type, X, Y, Z);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_GetCoordinates")]
    private static extern int IPoint_GetCoordinates(
      IntPtr ipI,
      out double dX,
      out double dY,
      out double dZ,
      out int eType);

    public void GetCoordinates(
      out double X,
      out double Y,
      out double Z,
      out alrinorPointType Type)
    {
      int type;
      // The native side writes the type as an int, so it is first stored in a local.
      int hr = _IPoint.IPoint_GetCoordinates(this.m_ip, out X, out Y, out Z, out type);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
      // Type is assigned only after a successful call. A throw above leaves the method, and C#
      // allows that without assigning out parameters.
      Type = (alrinorPointType) type;
    }

    [DllImport("Geometry", EntryPoint = "IPoint_ComputeOffsets")]
    private static extern int IPoint_ComputeOffsets(
      IntPtr ipI,
      IntPtr ipTgtPt,
      out double dDeltaX,
      out double dDeltaY,
      out double dDeltaZ);

    public void ComputeOffsets(IPoint TgtPt, out double dDeltaX, out double dDeltaY, out double dDeltaZ)
    {
      // The three deltas come back as out values. A null target is sent as IntPtr.Zero.
      int hr = _IPoint.IPoint_ComputeOffsets(this.m_ip, TgtPt == null ? IntPtr.Zero : TgtPt.m_ip, out dDeltaX, out dDeltaY, out dDeltaZ);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_ComputePointAtDistance")]
    private static extern int IPoint_ComputePointAtDistance(
      IntPtr ipI,
      double dDirection,
      double dDistance,
      double dInclination,
      IntPtr ipTgtPt);

    public void ComputePointAtDistance(
      double dDirection,
      double dDistance,
      double dInclination,
      IPoint TgtPt)
    {
      // The caller supplies TgtPt to receive the result, and nothing is returned here. A null
      // target is sent as IntPtr.Zero.
      int hr = _IPoint.IPoint_ComputePointAtDistance(this.m_ip, dDirection, dDistance, dInclination, TgtPt == null ? IntPtr.Zero : TgtPt.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_ComputePointAtOffset")]
    private static extern int IPoint_ComputePointAtOffset(
      IntPtr ipI,
      double dDeltaX,
      double dDeltaY,
      double dDeltaZ,
      IntPtr ipTgtPt);

    public void ComputePointAtOffset(double dDeltaX, double dDeltaY, double dDeltaZ, IPoint TgtPt)
    {
      // This works like ComputePointAtDistance, but it takes the three deltas instead of
      // direction, distance and inclination.
      int hr = _IPoint.IPoint_ComputePointAtOffset(this.m_ip, dDeltaX, dDeltaY, dDeltaZ, TgtPt == null ? IntPtr.Zero : TgtPt.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_ComputeDirectionAndDistance")]
    private static extern int IPoint_ComputeDirectionAndDistance(
      IntPtr ipI,
      IntPtr ipTgtPt,
      out double dDirection,
      out double dDistance);

    public void ComputeDirectionAndDistance(
      IPoint TgtPt,
      out double dDirection,
      out double dDistance)
    {
      // Direction and distance come back as out values, and they are valid only when no exception
      // is thrown.
      int hr = _IPoint.IPoint_ComputeDirectionAndDistance(this.m_ip, TgtPt == null ? IntPtr.Zero : TgtPt.m_ip, out dDirection, out dDistance);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_ComputePointPerpendicular")]
    private static extern int IPoint_ComputePointPerpendicular(
      IntPtr ipI,
      IntPtr ipPt,
      double dDirection,
      out double dDistAlongLine,
      out double dDistFromLine,
      IntPtr ipPtOnLine);

    public void ComputePointPerpendicular(
      IPoint Pt,
      double dDirection,
      out double dDistAlongLine,
      out double dDistFromLine,
      IPoint PtOnLine)
    {
      // Both point arguments are optional at this level and are sent as IntPtr.Zero when null. The
      // two distances come back as out values.
      int hr = _IPoint.IPoint_ComputePointPerpendicular(this.m_ip, Pt == null ? IntPtr.Zero : Pt.m_ip, dDirection, out dDistAlongLine, out dDistFromLine, PtOnLine == null ? IntPtr.Zero : PtOnLine.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IPoint_Project")]
    private static extern int IPoint_Project(
      IntPtr ipI,
      int eType,
      IntPtr ipSpatialRef,
      IntPtr ipDatumTrf,
      IntPtr ipPoint);

    public void Project(
      alrinorPointType Type,
      ISpatialReference SpatialRef = null,
      IDatumTransformation DatumTrf = null,
      IPoint Pt = null)
    {
      // Only Type is required. The spatial reference, transformation and target point each default
      // to null and are sent as IntPtr.Zero.
      int hr = _IPoint.IPoint_Project(this.m_ip, (int) Type, SpatialRef == null ? IntPtr.Zero : SpatialRef.m_ip, DatumTrf == null ? IntPtr.Zero : DatumTrf.m_ip, Pt == null ? IntPtr.Zero : Pt.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }
  }
}
