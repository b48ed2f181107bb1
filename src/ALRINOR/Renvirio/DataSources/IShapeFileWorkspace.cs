/*
 * Typed wrapper for the shapefile workspace interface. Its conversions lead only into it, from
 * IWorkspace, IFeatureWorkspace or IWorkspaceValidator, each by QueryInterface without a null
 * check, and no operator leads back out.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio.GeoDatabase;
                            
namespace ALRINOR.Renvirio.DataSources
{
	[Guid("313FAEE0-4C9D-46C1-92E6-F042CDE7E8AD")]
	public class IShapefileWorkspace : ComObject<IShapefileWorkspace>
	{
		public static explicit operator IShapefileWorkspace(IWorkspace i) { return i.QueryInterface<IShapefileWorkspace>(); }
		public static explicit operator IShapefileWorkspace(IFeatureWorkspace i) { return i.QueryInterface<IShapefileWorkspace>(); }
		public static explicit operator IShapefileWorkspace(IWorkspaceValidator i) { return i.QueryInterface<IShapefileWorkspace>(); }

		public IShapefileWorkspace() { }
	}
}
