/*
 * Managed wrapper over a native graphic layer, offering access to its object container and a
 * filtered search over its graphic objects. Both calls pass m_ip to an exported RenderEngine
 * function, throw a COMException on a negative status and otherwise wrap the returned pointer.
 * Cast operators reach this wrapper from IClone and ILayer through QueryInterface.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Map
{
	[Guid("9551B768-07E2-4080-A9B0-9BEFFD1501AD")]
	public class IGraphicLayer : ComObject<IGraphicLayer>
	{
		#region Import

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int IGraphicLayer_GetObjects(IntPtr ipI, out IntPtr ipObjects);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int IGraphicLayer_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipFeatureCursor);
		#endregion

		#region Properties

		#endregion

		#region Functions

		/// <summary>
		/// Returns the layer's graphic objects as an IGraphicObjectContainer; a negative status
		/// throws before any wrapper is built.
		/// </summary>
		public IGraphicObjectContainer GetObjects()
		{
   			IntPtr ipObjects = new IntPtr();
			int hr = IGraphicLayer_GetObjects(m_ip, out ipObjects);
			if (hr < 0) throw new COMException("Failed to call method.", hr);
			return GetInstance<IGraphicObjectContainer>(ipObjects, false);
		}
		
		/// <summary>
		/// A null QueryFilter is passed to the native search as IntPtr.Zero, and the returned
		/// cursor pointer is wrapped as IGraphicObjectCursor.
		/// </summary>
		public IGraphicObjectCursor Search(ALRINOR.Renvirio.GeoDatabase.IQueryFilter QueryFilter, bool bRecycling)
		{
   			IntPtr ipFeatureCursor = new IntPtr();
			int hr = IGraphicLayer_Search(m_ip, QueryFilter == null ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out ipFeatureCursor);
			if (hr < 0) throw new COMException("Failed to call method.", hr);
			return GetInstance<IGraphicObjectCursor>(ipFeatureCursor, false);
		}
		#endregion

		#region CastOperators
        
		/// <summary>
		/// Null in gives null out; otherwise QueryInterface on the IClone wrapper supplies the
		/// graphic layer view.
		/// </summary>
		public static explicit operator IGraphicLayer(IClone i)
		{
			if (i == null) return null;
			return i.QueryInterface<IGraphicLayer>();
		}

		public static explicit operator IClone(IGraphicLayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<IClone>();
		}
		#endregion

		#region CastOperators
        
		/// <summary>
		/// Only the ILayer-to-IGraphicLayer direction is declared here.
		/// </summary>
		public static explicit operator IGraphicLayer(ILayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<IGraphicLayer>();
		}

		#endregion
	}
}
