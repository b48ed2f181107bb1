/*
 * Typed wrapper for the shapefile workspace factory interface; ShapefileWorkspaceFactoryClass
 * derives from it to create the native object.
 */
using System;
using System.Runtime.InteropServices;

using  ALRINOR.Renvirio.GeoDatabase;
                            
namespace ALRINOR.Renvirio.DataSources
{
	[Guid("E41C7AE5-3F9E-4275-92BC-0F7C0183B25F")]
	public class IShapefileWorkspaceFactory : ComObject<IShapefileWorkspaceFactory>
	{
		public static explicit operator IShapefileWorkspaceFactory(IWorkspaceFactory i) { return i.QueryInterface<IShapefileWorkspaceFactory>(); }
		/// <summary>
		/// Only this direction checks for null and returns null for a null factory; the operator
		/// above calls QueryInterface directly.
		/// </summary>
		public static explicit operator IWorkspaceFactory(IShapefileWorkspaceFactory i) { return i != null ? i.QueryInterface<IWorkspaceFactory>() : null; }

		public IShapefileWorkspaceFactory() { }
	}
}
