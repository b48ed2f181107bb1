/*
 * Adds a datum transformation property to the geometry base. Its setter and getter go through the
 * inherited SetProperty and GetProperty helpers, using the putref and get exports. Null values are
 * sent to the native side as IntPtr.Zero.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
  [Guid("BD42A874-0C02-4492-A1DD-4553866A410D")]
  public class _IGeometry2 : _IGeometry
  {
    [DllImport("Geometry", EntryPoint = "IGeometry2_putref_DatumTransformation")]
    private static extern int IGeometry2_putref_DatumTransformation(
      IntPtr ipI,
      IntPtr ipDatumTrf);

    [DllImport("Geometry", EntryPoint = "IGeometry2_get_DatumTransformation")]
    private static extern int IGeometry2_get_DatumTransformation(
      IntPtr ipI,
      out IntPtr ipDatumTrf);

    public IDatumTransformation DatumTransformation
    {
      // Setting null clears the value by sending IntPtr.Zero, and reading uses the interface
      // getter delegate.
      set => this.SetProperty<IDatumTransformation>(new dlgSetInterfaceProperty(_IGeometry2.IGeometry2_putref_DatumTransformation), value == null ? IntPtr.Zero : value.m_ip);
      get => this.GetProperty<IDatumTransformation>(new dlgGetInterfaceProperty(_IGeometry2.IGeometry2_get_DatumTransformation));
    }
  }
}
