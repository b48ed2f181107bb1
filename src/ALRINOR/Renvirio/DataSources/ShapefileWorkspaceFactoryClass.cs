/*
 * Creates a native shapefile workspace factory. The constructor passes the DataSources creation
 * export, which writes the new interface pointer to its out parameter, to the inherited
 * CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.DataSources
{
	[Guid("E997056D-F629-416B-B7E5-338DF6CCE7DA")]
	public class ShapefileWorkspaceFactoryClass : IShapefileWorkspaceFactory
	{
		#region P/Invoke
		[DllImport("DataSources")]
		private static extern int ShapefileWorkspaceFactoryClass_CreateInstance(out IntPtr ipInterface);
		#endregion

		public ShapefileWorkspaceFactoryClass() { CreateInstance<ShapefileWorkspaceFactoryClass>(ShapefileWorkspaceFactoryClass_CreateInstance); }
	}
}
