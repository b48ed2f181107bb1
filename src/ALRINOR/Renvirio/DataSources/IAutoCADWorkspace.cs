/*
 * Wraps a native AutoCAD workspace interface exported by the DataSources library. It exposes point
 * size and point symbol settings, block symbol registration, the predefined point symbols and
 * saving to a file. Each method passes the wrapped pointer m_ip first and turns a negative HRESULT
 * into a COMException, while codes of zero or above count as success. The explicit operators move
 * between this wrapper and the related workspace and dataset interfaces by QueryInterface on the
 * same native object.
 */
using System;
using System.Runtime.InteropServices;

using	ALRINOR.Renvirio.GeoDatabase;
using	ALRINOR.Renvirio.Map;

namespace ALRINOR.Renvirio.DataSources
{
	[Guid("54F7BC94-28EB-4D27-827E-00EB4D12A47F")]
	public class IAutoCADWorkspace : ComObject<IAutoCADWorkspace>
	{
		#region Native Method Calls
		[DllImport("DataSources")]
		private static extern int IAutoCADWorkspace_put_PointSize(IntPtr ipI, double dSize);
		[DllImport("DataSources")]
		private static extern int IAutoCADWorkspace_get_PointSize(IntPtr ipI, out double dSize);
		[DllImport("DataSources")]
		private static extern int IAutoCADWorkspace_putref_PointSymbol(IntPtr ipI, IntPtr Symbol);
		[DllImport("DataSources")]
		private static extern int IAutoCADWorkspace_get_PointSymbol(IntPtr ipI, out IntPtr Symbol);
		[DllImport("DataSources")]
		private static extern int IAutoCADWorkspace_AddBlockSymbol(IntPtr ipI, IntPtr Symbol);
		[DllImport("DataSources")]
		private static extern int IAutoCADWorkspace_GetPredefinedPointSymbols(IntPtr ipI, out IntPtr Symbols);
		[DllImport("DataSources")]
		private static extern int IAutoCADWorkspace_SaveAs(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strFileName, int eFormat, int eVersion);
		#endregion

		public double PointSize { set { SetProperty(IAutoCADWorkspace_put_PointSize, value); } get { return GetProperty(IAutoCADWorkspace_get_PointSize); } }
		/// <summary>
		/// A null symbol is sent to the putref export as IntPtr.Zero, so assigning null passes a
		/// null pointer rather than reading value.m_ip.
		/// </summary>
		public ISymbol PointSymbol { set { SetProperty<ISymbol>(IAutoCADWorkspace_putref_PointSymbol, value != null ? value.m_ip : IntPtr.Zero); } get { return GetProperty<ISymbol>(IAutoCADWorkspace_get_PointSymbol); } }

		public void AddBlockSymbol(IGraphicSymbol Symbol)
		{
			// A null Symbol is forwarded as IntPtr.Zero, and any rejection shows up only as the
			// returned HRESULT.
			int hr = IAutoCADWorkspace_AddBlockSymbol(m_ip, Symbol != null ? Symbol.m_ip : IntPtr.Zero);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);
		}
		public IEnumSymbol GetPredefinedPointSymbols()
		{
			IntPtr ipSymbols;
			int hr = IAutoCADWorkspace_GetPredefinedPointSymbols(m_ip, out ipSymbols);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);


			// The out pointer is wrapped by GetInstance with false as its second argument, the
			// same flag ISymbolDomain.GetSymbol uses.
			return GetInstance<IEnumSymbol>(ipSymbols, false);
		}
		public void SaveAs(string strFileName, alrinorAutoCADFormat eFormat, alrinorAutoCADVersion eVersion)
		{
			// Both enums are cast to int because the export takes plain integers, so their member
			// values must match the native format and version codes.
			int hr = IAutoCADWorkspace_SaveAs(m_ip, strFileName, (int)eFormat, (int)eVersion);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);
		}

		/// <summary>
		/// These conversions call QueryInterface on i with no null check, unlike the operators in
		/// IDomain.cs, which return null for a null source.
		/// </summary>
		public static explicit operator IAutoCADWorkspace(IWorkspace i) { return i.QueryInterface<IAutoCADWorkspace>(); }
		public static explicit operator IWorkspace(IAutoCADWorkspace i) { return i.QueryInterface<IWorkspace>(); }
                
		public static explicit operator IAutoCADWorkspace(ICadWorkspace i) { return i.QueryInterface<IAutoCADWorkspace>(); }
		public static explicit operator ICadWorkspace(IAutoCADWorkspace i) { return i.QueryInterface<ICadWorkspace>(); }
                
		public static explicit operator IDataset(IAutoCADWorkspace i) { return i.QueryInterface<IDataset>(); }
		public static explicit operator IGeoDataset(IAutoCADWorkspace i) { return i.QueryInterface<IGeoDataset>(); }
		public static explicit operator IGeoDatasetEdit(IAutoCADWorkspace i) { return i.QueryInterface<IGeoDatasetEdit>(); }
	}
}
