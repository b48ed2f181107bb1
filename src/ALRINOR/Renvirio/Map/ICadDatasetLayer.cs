/*
 * Managed wrapper over a native CAD dataset layer, exposed as flat exported functions of the
 * RenderEngine library that each take the wrapped pointer m_ip first and return an int status.
 * Properties route through the inherited GetProperty and SetProperty helpers, which are given the
 * matching native getter or setter. GetSymbols and Search make their native calls directly and
 * turn a negative status into a COMException before wrapping the returned pointer. The cast
 * operators move between this wrapper and the ILayer, IClone and IPersistStream wrappers through
 * QueryInterface on the source object.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;

using ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.Map
{
	[Guid("0D7D662B-E8A6-40FA-8336-69C00043C0A8")]
	public class ICadDatasetLayer : ComObject<ICadDatasetLayer>
	{
		#region Import

		/// <summary>
		/// Each import returns an int status that the callers treat as failed when negative,
		/// matching the COM HRESULT convention.
		/// </summary>
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_DrawingLayer(IntPtr ipI, out IntPtr ipLayer);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_Dataset(IntPtr ipI, out IntPtr ipDataset);
		
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_ObjectLayers(IntPtr ipI, out IntPtr ipLayers);

		/// <summary>
		/// The putref imports receive a raw pointer, which is IntPtr.Zero whenever the managed
		/// value is null.
		/// </summary>
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_putref_ObjectFilter(IntPtr ipI, IntPtr ipFilter);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_putref_Color(IntPtr ipI, IntPtr ipColor);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_Color(IntPtr ipI, out IntPtr ipColor);
	
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_putref_PointSymbol(IntPtr ipI, IntPtr ipSymbol);
		
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_PointSymbol(IntPtr ipI, out IntPtr ipSymbol);
		
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_putref_LineSymbol(IntPtr ipI, IntPtr ipSymbol);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_LineSymbol(IntPtr ipI, out IntPtr ipSymbol);
		
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_putref_PolygonSymbol(IntPtr ipI, IntPtr ipSymbol);
			
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_PolygonSymbol(IntPtr ipI, out IntPtr ipSymbol);
		
		/// <summary>
		/// The lineweight crosses the boundary as a plain int, not as the managed enum type.
		/// </summary>
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_put_Lineweight(IntPtr ipI, int eWeight);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_Lineweight(IntPtr ipI, out int eWeight);
		
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_get_ObjectFilter(IntPtr ipI, out IntPtr ipFilter);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_GetSymbols(IntPtr ipI, int eShapeType, out IntPtr ipSymbols);

		/// <summary>
		/// bRecycling uses default bool marshaling, which for P/Invoke is a 4-byte BOOL.
		/// </summary>
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ICadDatasetLayer_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipCadObjCursor);
		#endregion

		#region Properties

		public ICadDrawingLayer DrawingLayer
		{
			get
			{
				// The native getter is handed to the inherited helper, which returns the result
				// typed as ICadDrawingLayer.
				return GetProperty<ICadDrawingLayer>(ICadDatasetLayer_get_DrawingLayer);
			}
		}
		
		public ALRINOR.Renvirio.GeoDatabase.ICadDataset Dataset
		{
			get
			{
				return GetProperty<ALRINOR.Renvirio.GeoDatabase.ICadDataset>(ICadDatasetLayer_get_Dataset);
			}
		}
		
		public IEnumLayer ObjectLayers
		{
			get
			{
				return GetProperty<IEnumLayer>(ICadDatasetLayer_get_ObjectLayers);
			}
		}
		
		public IColor Color
		{
			set
			{
				// A null colour is sent as IntPtr.Zero; otherwise the native side receives the
				// same object pointer the caller's wrapper holds.
				SetProperty<IColor>(ICadDatasetLayer_putref_Color, value == null ? IntPtr.Zero : value.m_ip);
			}
			get
			{
				return GetProperty<IColor>(ICadDatasetLayer_get_Color);
			}
		}

		public ISymbol PointSymbol
		{
			set
			{
				// Same null-to-IntPtr.Zero rule as Color; point, line and polygon symbols each
				// have a separate native setter and getter.
				SetProperty<ISymbol>(ICadDatasetLayer_putref_PointSymbol, value == null ? IntPtr.Zero : value.m_ip);
			}
			get
			{
				return GetProperty<ISymbol>(ICadDatasetLayer_get_PointSymbol);
			}
		}

		public ISymbol LineSymbol
		{
			set
			{
				SetProperty<ISymbol>(ICadDatasetLayer_putref_LineSymbol, value == null ? IntPtr.Zero : value.m_ip);
			}
			get
			{
				return GetProperty<ISymbol>(ICadDatasetLayer_get_LineSymbol);
			}
		}

		public ISymbol PolygonSymbol
		{
			set
			{
				SetProperty<ISymbol>(ICadDatasetLayer_putref_PolygonSymbol, value == null ? IntPtr.Zero : value.m_ip);
			}
			get
			{
				return GetProperty<ISymbol>(ICadDatasetLayer_get_PolygonSymbol);
			}
		}
		
		public ALRINOR.Renvirio.GeoDatabase.alrinorCadLineweight Lineweight
		{
			set
			{
				// The enum value is cast to int before the native call, so every member travels as
				// its number.
				SetProperty(ICadDatasetLayer_put_Lineweight, (int) value);
			}
			get
			{
				// The cast back does no range check, so a number that matches no named member
				// still comes back as that enum value.
				return (ALRINOR.Renvirio.GeoDatabase.alrinorCadLineweight) GetProperty(ICadDatasetLayer_get_Lineweight);
			}
		}

		public ALRINOR.Renvirio.GeoDatabase.IQueryFilter ObjectFilter
		{
			set
			{
				// Clearing the filter with null sends IntPtr.Zero to the native setter.
				SetProperty<ALRINOR.Renvirio.GeoDatabase.IQueryFilter>(ICadDatasetLayer_putref_ObjectFilter, value == null ? IntPtr.Zero : value.m_ip);
			}
			get
			{
				return GetProperty<ALRINOR.Renvirio.GeoDatabase.IQueryFilter>(ICadDatasetLayer_get_ObjectFilter);
			}
		}
		#endregion

		#region Functions

		/// <summary>
		/// Fetches the layer's symbols for one geometry type, whose int value is passed; a negative
		/// status throws a COMException carrying that code, otherwise the pointer is wrapped as
		/// IEnumSymbol.
		/// </summary>
		public IEnumSymbol GetSymbols(ALRINOR.Renvirio.Geometry.alrinorGeometryType eShapeType)
		{
   			IntPtr ipSymbols = new IntPtr();
			int hr = ICadDatasetLayer_GetSymbols(m_ip, (int) eShapeType, out ipSymbols);
			if (hr < 0) throw new COMException("Failed to call method.", hr);
			return GetInstance<IEnumSymbol>(ipSymbols, false);
		}
		
		/// <summary>
		/// Queries the layer's CAD objects; a null QueryFilter is sent as IntPtr.Zero, bRecycling
		/// is passed through, and the cursor is wrapped only after the status check passes.
		/// </summary>
		public ALRINOR.Renvirio.GeoDatabase.ICadObjectCursor Search(ALRINOR.Renvirio.GeoDatabase.IQueryFilter QueryFilter, bool bRecycling)
		{
   			IntPtr ipCadObjCursor = new IntPtr();
			int hr = ICadDatasetLayer_Search(m_ip, QueryFilter == null ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out ipCadObjCursor);
			if (hr < 0) throw new COMException("Failed to call method.", hr);
			return GetInstance<ALRINOR.Renvirio.GeoDatabase.ICadObjectCursor>(ipCadObjCursor, false);
		}
		#endregion

		#region CastOperators

		/// <summary>
		/// A null source yields null without any native call; otherwise the wrapped object is asked
		/// for this interface through QueryInterface.
		/// </summary>
		public static explicit operator ICadDatasetLayer(ILayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<ICadDatasetLayer>();
		}

		public static explicit operator ILayer(ICadDatasetLayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<ILayer>();
		}

		#endregion

		#region CastOperators
        
		/// <summary>
		/// Same null-then-QueryInterface pattern, here for the IClone view of the layer.
		/// </summary>
		public static explicit operator ICadDatasetLayer(IClone i)
		{
			if (i == null) return null;
			return i.QueryInterface<ICadDatasetLayer>();
		}

		public static explicit operator IClone(ICadDatasetLayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<IClone>();
		}
		#endregion

		#region CastOperators
        
		/// <summary>
		/// Same pattern for the IPersistStream view of the layer.
		/// </summary>
		public static explicit operator ICadDatasetLayer(IPersistStream i)
		{
			if (i == null) return null;
			return i.QueryInterface<ICadDatasetLayer>();
		}

		public static explicit operator IPersistStream(ICadDatasetLayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<IPersistStream>();
		}
		#endregion
	}
}
