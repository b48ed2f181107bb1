/*
 * Base wrapper for geometry objects, binding each member to an export of the Geometry library.
 * Properties delegate to the inherited GetProperty and SetProperty helpers with a delegate bound
 * to the export. Methods call the export with m_ip and throw a COMException carrying the HRESULT
 * when it is negative. The envelope, point and second-geometry wrappers all derive from this
 * class.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
  /// <summary>
  /// The base is ComObject&lt;IGeometry&gt;, so the wrappers deriving from here are all typed on
  /// IGeometry at that level.
  /// </summary>
  [Guid("E57829F7-9082-434D-BF71-AE28D3B9076B")]
  public class _IGeometry : ComObject<IGeometry>
  {
    #region Methods

    [DllImport("Geometry", EntryPoint = "IGeometry_get_GeometryType")]
    private static extern int IGeometry_get_GeometryType(IntPtr ipI, out int eType);

    /// <summary>
    /// The native integer is cast straight to the enum. A value with no named member passes through
    /// unchanged, because C# enum casts do not check.
    /// </summary>
    public ALRINOR.Renvirio.Geometry.alrinorGeometryType GeometryType => (ALRINOR.Renvirio.Geometry.alrinorGeometryType) this.GetProperty(new _IGeometry.dlgGetIntProperty(_IGeometry.IGeometry_get_GeometryType));

    [DllImport("Geometry", EntryPoint = "IGeometry_putref_SpatialReference")]
    private static extern int IGeometry_putref_SpatialReference(
      IntPtr ipI,
      IntPtr ipSpatialRef);

    [DllImport("Geometry", EntryPoint = "IGeometry_get_SpatialReference")]
    private static extern int IGeometry_get_SpatialReference(
      IntPtr ipI,
      out IntPtr ipSpatialRef);

    public ALRINOR.Renvirio.SpatialReferences.ISpatialReference SpatialReference
    {
      // The setter uses the putref export and sends IntPtr.Zero for a null reference. The getter
      // reads the pointer back through GetProperty.
      set => this.SetProperty<ALRINOR.Renvirio.SpatialReferences.ISpatialReference>(new _IGeometry.dlgSetInterfaceProperty(_IGeometry.IGeometry_putref_SpatialReference), value == null ? IntPtr.Zero : value.m_ip);
      get => this.GetProperty<ALRINOR.Renvirio.SpatialReferences.ISpatialReference>(new _IGeometry.dlgGetInterfaceProperty(_IGeometry.IGeometry_get_SpatialReference));
    }

    [DllImport("Geometry", EntryPoint = "IGeometry_IsEmpty")]
    private static extern int IGeometry_IsEmpty(IntPtr ipI, out bool bEmpty);

    public bool IsEmpty()
    {
      bool empty;
      // The out flag is returned only once the HRESULT check has passed.
      int hr = _IGeometry.IGeometry_IsEmpty(this.m_ip, out empty);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
      return empty;
    }

    [DllImport("Geometry", EntryPoint = "IGeometry_GetEnvelope")]
    private static extern int IGeometry_GetEnvelope(IntPtr ipI, IntPtr ipEnvelope);

    /// <summary>
    /// The caller supplies the target envelope, and its pointer goes to the export. The ref
    /// variable itself is never reassigned in this method.
    /// </summary>
    public void GetEnvelope(ref IEnvelope Envelope)
    {
      int hr = _IGeometry.IGeometry_GetEnvelope(this.m_ip, Envelope == null ? IntPtr.Zero : Envelope.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    [DllImport("Geometry", EntryPoint = "IGeometry_Project")]
    private static extern int IGeometry_Project(
      IntPtr ipI,
      IntPtr ipSpatialRef,
      IntPtr ippDatumTrf);

    public void Project(
      ALRINOR.Renvirio.SpatialReferences.ISpatialReference SpatialRef,
      ALRINOR.Renvirio.SpatialReferences.IDatumTransformation DatumTrf = null)
    {
      // SpatialRef is required, since its m_ip is read directly. DatumTrf is optional and is sent
      // as IntPtr.Zero when left null.
      int hr = _IGeometry.IGeometry_Project(this.m_ip, SpatialRef.m_ip, DatumTrf == null ? IntPtr.Zero : DatumTrf.m_ip);
      if (hr < 0)
        throw new COMException("Failed to call method.", hr);
    }

    #endregion
  }
}
