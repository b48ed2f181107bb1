/*
 * Builds a managed wrapper around a native AutoCAD workspace factory. The constructor passes the
 * DataSources creation export to the inherited CreateInstance helper; that export returns an
 * HRESULT and writes the new interface pointer to its out parameter.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.DataSources
{
	[Guid("B0D3DEEC-E3CE-47DE-9027-B1D06DD2D9AC")]
	public class AutoCADWorkspaceFactoryClass : IAutoCADWorkspaceFactory
	{
		#region P/Invoke
		[DllImport("DataSources")]
		private static extern int AutoCADWorkspaceFactoryClass_CreateInstance(out IntPtr ipInterface);
		#endregion

		public AutoCADWorkspaceFactoryClass() { CreateInstance<AutoCADWorkspaceFactoryClass>(AutoCADWorkspaceFactoryClass_CreateInstance); }
	}
}
