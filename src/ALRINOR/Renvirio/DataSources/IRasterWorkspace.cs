/*
 * Makes no native calls of its own. It is a typed handle for the raster workspace interface: it is
 * reached from IWorkspace and converts to IWorkspace, IDataset, IGeoDataset or IGeoDatasetEdit by
 * QueryInterface on the same native object, with no null checks.
 */
using System;
using System.Runtime.InteropServices;

using	ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.DataSources
{
	[Guid("73AE3CC4-879F-42C8-ABBA-7730D21388DD")]
	public class IRasterWorkspace : ComObject<IRasterWorkspace>
	{
		#region Explicit Operators
		public static explicit operator IRasterWorkspace(IWorkspace i) { return i.QueryInterface<IRasterWorkspace>(); }
		public static explicit operator IWorkspace(IRasterWorkspace i) { return i.QueryInterface<IWorkspace>(); }
                
		public static explicit operator IDataset(IRasterWorkspace i) { return i.QueryInterface<IDataset>(); }
		public static explicit operator IGeoDataset(IRasterWorkspace i) { return i.QueryInterface<IGeoDataset>(); }
		public static explicit operator IGeoDatasetEdit(IRasterWorkspace i) { return i.QueryInterface<IGeoDatasetEdit>(); }
		#endregion
	}
}
