/*
 * Wraps a native geometry definition from the DataSources library: whether Z values are present,
 * the geometry type and the spatial reference. Each is read and written through the inherited
 * SetProperty and GetProperty helpers using the wrapped pointer.
 */
using System;
using System.Runtime.InteropServices;

using	ALRINOR.Renvirio.Geometry;
using	ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.GeoDatabase
{
	[Guid("B7123EA2-0621-46C4-8CAA-EE35F387EABA")]
	public class IGeometryDefinition : ComObject<IGeometryDefinition>
	{
		#region Native Method Calls
		[DllImport("DataSources")]
		private static extern int IGeometryDefinition_put_HasZ(IntPtr ipI, bool bHasZ);
		[DllImport("DataSources")]
		private static extern int IGeometryDefinition_get_HasZ(IntPtr ipI, out bool bHasZ);
		[DllImport("DataSources")]
		private static extern int IGeometryDefinition_put_GeometryType(IntPtr ipI, int eType);
		[DllImport("DataSources")]
		private static extern int IGeometryDefinition_get_GeometryType(IntPtr ipI, out int peType);
		[DllImport("DataSources")]
		private static extern int IGeometryDefinition_putref_SpatialReference(IntPtr ipI, IntPtr ipSpatialRef);
		[DllImport("DataSources")]
		private static extern int IGeometryDefinition_get_SpatialReference(IntPtr ipI, out IntPtr ipSpatialRef);
		#endregion

		public bool HasZ { set { SetProperty(IGeometryDefinition_put_HasZ, value); } get { return GetProperty(IGeometryDefinition_get_HasZ); } }

		/// <summary>
		/// The geometry type crosses as int and is cast back on read, so alrinorGeometryType must
		/// keep the native numbering.
		/// </summary>
		public alrinorGeometryType	GeometryType { set { SetProperty(IGeometryDefinition_put_GeometryType, (int)value); }
											   get { return (alrinorGeometryType)GetProperty(IGeometryDefinition_get_GeometryType); } }

		/// <summary>
		/// The setter uses the putref export with the reference's pointer, or IntPtr.Zero for null;
		/// the getter wraps the returned pointer as an ISpatialReference.
		/// </summary>
		public ISpatialReference SpatialReference { set { SetProperty<ISpatialReference>(IGeometryDefinition_putref_SpatialReference, value != null ? value.m_ip : IntPtr.Zero); } 
													get { return GetProperty<ISpatialReference>(IGeometryDefinition_get_SpatialReference); } }
	}
}
