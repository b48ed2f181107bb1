/*
 * Creates a native raster workspace factory. The constructor passes the DataSources creation
 * export, which writes the new interface pointer to its out parameter, to the inherited
 * CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.DataSources
{
	[Guid("DA28C95D-7E0B-4AB4-9DD8-F4B09D26AB13")]
	public class RasterWorkspaceFactoryClass : IRasterWorkspaceFactory
	{
		#region P/Invoke
		[DllImport("DataSources")]
		private static extern int RasterWorkspaceFactoryClass_CreateInstance(out IntPtr ipInterface);
		#endregion

		public RasterWorkspaceFactoryClass() { CreateInstance<RasterWorkspaceFactoryClass>(RasterWorkspaceFactoryClass_CreateInstance); }
	}
}
