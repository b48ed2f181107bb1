/*
 * Wraps the native shapefile class interface from the DataSources library, exposing one CodePage
 * setting and conversions to and from IFeatureClass by QueryInterface on the same native object.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.DataSources
{
	[Guid("041434A9-5AE4-4E45-BE40-694AC5FDE74C")]
	public class IShapefileClass : ComObject<IShapefileClass>
	{
		#region Native Method Calls
		[DllImport("DataSources")]
		private static extern int IShapefileClass_put_CodePage(IntPtr ipI, int nCodePage);
		[DllImport("DataSources")]
		private static extern int IShapefileClass_get_CodePage(IntPtr ipI, out int nCodePage);
                
		#endregion

		/// <summary>
		/// The integer is forwarded unchanged in both directions; no range or valid code page is
		/// checked on the managed side.
		/// </summary>
		public int CodePage { set { SetProperty(IShapefileClass_put_CodePage, value); } get { return GetProperty(IShapefileClass_get_CodePage); } }

		#region Explicit Operators
		public static explicit operator IShapefileClass(IFeatureClass i) { return i.QueryInterface<IShapefileClass>(); }
		public static explicit operator IFeatureClass(IShapefileClass i) { return i.QueryInterface<IFeatureClass>(); }
                
		#endregion
	}
}
