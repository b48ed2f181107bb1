/*
 * Typed wrapper for the raster workspace factory interface, convertible to and from
 * IWorkspaceFactory through QueryInterface; RasterWorkspaceFactoryClass derives from it and
 * creates the native object in its constructor.
 */
using System;
using System.Runtime.InteropServices;

using  ALRINOR.Renvirio.GeoDatabase;
                            
namespace ALRINOR.Renvirio.DataSources
{
	[Guid("5880A219-9435-4CFD-99AE-D4E7326BA770")]
	public class IRasterWorkspaceFactory : ComObject<IRasterWorkspaceFactory>
	{
		public static explicit operator IRasterWorkspaceFactory(IWorkspaceFactory i) { return i.QueryInterface<IRasterWorkspaceFactory>(); }
		public static explicit operator IWorkspaceFactory(IRasterWorkspaceFactory i) { return i.QueryInterface<IWorkspaceFactory>(); }

		public IRasterWorkspaceFactory() { }
	}
}
