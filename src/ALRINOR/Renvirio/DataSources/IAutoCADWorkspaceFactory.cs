/*
 * Typed wrapper for the AutoCAD workspace factory interface, convertible to and from
 * IWorkspaceFactory by QueryInterface; AutoCADWorkspaceFactoryClass derives from it to create the
 * native object.
 */
using System;
using System.Runtime.InteropServices;

using  ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.DataSources
{
	[Guid("92CB7F97-D671-47A9-9D00-97F53485D3C2")]
	public class IAutoCADWorkspaceFactory : ComObject<IAutoCADWorkspaceFactory>
	{
		public static explicit operator IAutoCADWorkspaceFactory(IWorkspaceFactory i) { return i.QueryInterface<IAutoCADWorkspaceFactory>(); }
		public static explicit operator IWorkspaceFactory(IAutoCADWorkspaceFactory i) { return i.QueryInterface<IWorkspaceFactory>(); }

		public IAutoCADWorkspaceFactory() { }
	}
}
