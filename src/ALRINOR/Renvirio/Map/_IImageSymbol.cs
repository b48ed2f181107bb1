/*
 * Wraps a native image symbol from the MapGraphics library. Scale, Image and the two offsets each
 * pair a native put and get entry point. Their setters and getters hand that entry point as a
 * delegate to the base class property helpers, together with the value. QueryExtent calls its
 * entry point directly and raises a COMException when the returned HRESULT is negative.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
	[Guid("730304B1-C372-466B-9A4D-51BA554021B6")]
	public class _IImageSymbol : ComObject<_IImageSymbol>
	{
		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_put_Scale")]
		private static extern int IImageSymbol_put_Scale(IntPtr ipI, double dScale);

		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_get_Scale")]
		private static extern int IImageSymbol_get_Scale(IntPtr ipI, out double dScale);

		/// <summary>
		/// Each access wraps the native accessor in a new delegate; no value is kept in a managed
		/// field of this class.
		/// </summary>
		public double Scale
		{
			set
			{
				base.SetProperty(new ComObject<_IImageSymbol>.dlgSetDoubleProperty(IImageSymbol_put_Scale), value);
			}
			get
			{
				return base.GetProperty(new ComObject<_IImageSymbol>.dlgGetDoubleProperty(IImageSymbol_get_Scale));
			}
		}

		/// <summary>
		/// The image file name crosses the boundary as a BSTR in both directions, so the native
		/// side receives and returns a COM string rather than a raw character pointer.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_put_Image")]
		private static extern int IImageSymbol_put_Image(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strImageFile);

		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_get_Image")]
		private static extern int IImageSymbol_get_Image(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strImageFile);

		public string Image
		{
			set
			{
				base.SetProperty(new ComObject<_IImageSymbol>.dlgSetStringProperty(IImageSymbol_put_Image), value);
			}
			get
			{
				return base.GetProperty(new ComObject<_IImageSymbol>.dlgGetStringProperty(IImageSymbol_get_Image));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_put_XOffset")]
		private static extern int IImageSymbol_put_XOffset(IntPtr ipI, double dOffset);

		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_get_XOffset")]
		private static extern int IImageSymbol_get_XOffset(IntPtr ipI, out double dOffset);

		public double XOffset
		{
			set
			{
				base.SetProperty(new ComObject<_IImageSymbol>.dlgSetDoubleProperty(IImageSymbol_put_XOffset), value);
			}
			get
			{
				return base.GetProperty(new ComObject<_IImageSymbol>.dlgGetDoubleProperty(IImageSymbol_get_XOffset));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_put_YOffset")]
		private static extern int IImageSymbol_put_YOffset(IntPtr ipI, double dOffset);

		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_get_YOffset")]
		private static extern int IImageSymbol_get_YOffset(IntPtr ipI, out double dOffset);

		public double YOffset
		{
			set
			{
				base.SetProperty(new ComObject<_IImageSymbol>.dlgSetDoubleProperty(IImageSymbol_put_YOffset), value);
			}
			get
			{
				return base.GetProperty(new ComObject<_IImageSymbol>.dlgGetDoubleProperty(IImageSymbol_get_YOffset));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IImageSymbol_QueryExtent")]
		private static extern int IImageSymbol_QueryExtent(IntPtr ipI, out double dX, out double dY);

		/// <summary>
		/// Returns the X and Y extent from one native call through out parameters; a negative
		/// HRESULT throws, so callers get the values only when the call succeeds.
		/// </summary>
		public void QueryExtent(out double dX, out double dY)
		{
			int hr = IImageSymbol_QueryExtent(this.m_ip, out dX, out dY);
			if (hr < 0)
			{
				throw new COMException("Failed to call method.", hr);
			}
		}
	}
}
