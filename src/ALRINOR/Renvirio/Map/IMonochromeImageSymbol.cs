/*
 * Wraps a monochrome image symbol, adding a Color property backed by putref and get exports in
 * MapGraphics. It derives from _IImageSymbol like IImageSymbol but is a sibling class, so C# has
 * no reference conversion between them; the operators instead query the same native object for the
 * other interface, and a null source yields null.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
	[Guid("4168A366-FE78-438E-851C-706D21FE0CAB")]
	public class IMonochromeImageSymbol : _IImageSymbol
	{
		[DllImport("MapGraphics", EntryPoint = "IMonochromeImageSymbol_putref_Color")]
		private static extern int IMonochromeImageSymbol_putref_Color(IntPtr ipI, IntPtr ipColor);

		[DllImport("MapGraphics", EntryPoint = "IMonochromeImageSymbol_get_Color")]
		private static extern int IMonochromeImageSymbol_get_Color(IntPtr ipI, out IntPtr ipColor);

		public IColor Color
		{
			set
			{
				// The setter and getter delegates are built on ComObject<_IImageSymbol> rather
				// than on a type named after this class; a null color is sent as IntPtr.Zero.
				base.SetProperty<IColor>(new ComObject<_IImageSymbol>.dlgSetInterfaceProperty(IMonochromeImageSymbol_putref_Color), (value != null) ? value.m_ip : IntPtr.Zero);
			}
			get
			{
				return base.GetProperty<IColor>(new ComObject<_IImageSymbol>.dlgGetInterfaceProperty(IMonochromeImageSymbol_get_Color));
			}
		}

		public static explicit operator IMonochromeImageSymbol(ISymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IMonochromeImageSymbol>();
			}
			return null;
		}

		public static explicit operator ISymbol(IMonochromeImageSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISymbol>();
			}
			return null;
		}

		public static explicit operator IMonochromeImageSymbol(IPointSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IMonochromeImageSymbol>();
			}
			return null;
		}

		public static explicit operator IPointSymbol(IMonochromeImageSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IPointSymbol>();
			}
			return null;
		}

		public static explicit operator IMonochromeImageSymbol(IImageSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IMonochromeImageSymbol>();
			}
			return null;
		}

		/// <summary>
		/// This conversion to IImageSymbol is implicit, so a monochrome symbol can be assigned to
		/// an IImageSymbol variable without a cast; the reverse direction needs an explicit cast.
		/// </summary>
		public static implicit operator IImageSymbol(IMonochromeImageSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IImageSymbol>();
			}
			return null;
		}
	}
}
