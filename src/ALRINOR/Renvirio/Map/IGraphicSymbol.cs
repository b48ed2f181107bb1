/*
 * Exposes a graphic symbol held by the native MapGraphics library as .NET properties. Each
 * property pairs a put or putref export with a get export and hands it, as a typed delegate, to
 * the base SetProperty or GetProperty helper. Interface-valued properties pass the wrapper's raw
 * pointer, or a zero pointer for null. SetScale calls its export directly and raises an exception
 * on a failing HRESULT. The explicit operators move to and from the symbol and point-symbol
 * wrappers by querying the same native object for another interface.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
	[Guid("95D25C80-F16B-4720-83D8-5B058FD4E2FE")]
	public class IGraphicSymbol : ComObject<IGraphicSymbol>
	{
		/// <summary>
		/// Names cross the boundary as BSTRs: the setter marshals the managed string into one, and
		/// the getter's out BSTR is marshaled back into a managed string.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_put_Name")]
		private static extern int IGraphicSymbol_put_Name(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] string strName);

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_get_Name")]
		private static extern int IGraphicSymbol_get_Name(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] out string strName);

		public string Name
		{
			set
			{
				// The export is not called here; it is wrapped in the base class's string-setter
				// delegate and handed with the value to SetProperty, which makes the native call.
				base.SetProperty(new ComObject<IGraphicSymbol>.dlgSetStringProperty(IGraphicSymbol_put_Name), value);
			}
			get
			{
				return base.GetProperty(new ComObject<IGraphicSymbol>.dlgGetStringProperty(IGraphicSymbol_get_Name));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_put_Style")]
		private static extern int IGraphicSymbol_put_Style(IntPtr ipI, int nStyle);

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_get_Style")]
		private static extern int IGraphicSymbol_get_Style(IntPtr ipI, out int nStyle);

		/// <summary>
		/// Style is a plain int with no enum mapping, so any int value is passed to the native side
		/// as given.
		/// </summary>
		public int Style
		{
			set
			{
				base.SetProperty(new ComObject<IGraphicSymbol>.dlgSetIntProperty(IGraphicSymbol_put_Style), value);
			}
			get
			{
				return base.GetProperty(new ComObject<IGraphicSymbol>.dlgGetIntProperty(IGraphicSymbol_get_Style));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_putref_Color")]
		private static extern int IGraphicSymbol_putref_Color(IntPtr ipI, IntPtr ipColor);

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_get_Color")]
		private static extern int IGraphicSymbol_get_Color(IntPtr ipI, out IntPtr ipColor);

		public IColor Color
		{
			set
			{
				// A null color is still sent, as IntPtr.Zero, rather than the call being skipped;
				// any other value passes its m_ip field directly.
				base.SetProperty<IColor>(new ComObject<IGraphicSymbol>.dlgSetInterfaceProperty(IGraphicSymbol_putref_Color), (value != null) ? value.m_ip : IntPtr.Zero);
			}
			get
			{
				return base.GetProperty<IColor>(new ComObject<IGraphicSymbol>.dlgGetInterfaceProperty(IGraphicSymbol_get_Color));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_put_Rotation")]
		private static extern int IGraphicSymbol_put_Rotation(IntPtr ip, double dRotation);

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_get_Rotation")]
		private static extern int IGraphicSymbol_get_Rotation(IntPtr ip, out double dRotation);

		public double Rotation
		{
			set
			{
				base.SetProperty(new ComObject<IGraphicSymbol>.dlgSetDoubleProperty(IGraphicSymbol_put_Rotation), value);
			}
			get
			{
				return base.GetProperty(new ComObject<IGraphicSymbol>.dlgGetDoubleProperty(IGraphicSymbol_get_Rotation));
			}
		}

		/// <summary>
		/// XScale and YScale are set by separate native calls; SetScale below sets both in a single
		/// call.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_put_XScale")]
		private static extern int IGraphicSymbol_put_XScale(IntPtr ip, double dScale);

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_get_XScale")]
		private static extern int IGraphicSymbol_get_XScale(IntPtr ip, out double dScale);

		public double XScale
		{
			set
			{
				base.SetProperty(new ComObject<IGraphicSymbol>.dlgSetDoubleProperty(IGraphicSymbol_put_XScale), value);
			}
			get
			{
				return base.GetProperty(new ComObject<IGraphicSymbol>.dlgGetDoubleProperty(IGraphicSymbol_get_XScale));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_put_YScale")]
		private static extern int IGraphicSymbol_put_YScale(IntPtr ip, double dScale);

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_get_YScale")]
		private static extern int IGraphicSymbol_get_YScale(IntPtr ip, out double dScale);

		public double YScale
		{
			set
			{
				base.SetProperty(new ComObject<IGraphicSymbol>.dlgSetDoubleProperty(IGraphicSymbol_put_YScale), value);
			}
			get
			{
				return base.GetProperty(new ComObject<IGraphicSymbol>.dlgGetDoubleProperty(IGraphicSymbol_get_YScale));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_SetScale")]
		private static extern int IGraphicSymbol_SetScale(IntPtr ip, double dXScale, double dYScale);

		public void SetScale(double dXScale, double dYScale)
		{
			// Unlike the properties, this calls the export itself with this wrapper's m_ip instead
			// of going through a base helper.
			int hr = IGraphicSymbol_SetScale(this.m_ip, dXScale, dYScale);
			// By COM convention a negative HRESULT means failure, so only negative codes raise
			// COMException carrying that code; zero and positive success codes return silently.
			if (hr < 0)
			{
				throw new COMException("Failed to call method.", hr);
			}
		}

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_putref_Object")]
		private static extern int IGraphicSymbol_putref_Object(IntPtr ip, IntPtr ipGrapohObj);

		[DllImport("MapGraphics", EntryPoint = "IGraphicSymbol_get_Object")]
		private static extern int IGraphicSymbol_get_Object(IntPtr ip, out IntPtr ipGrapohObj);

		public IGraphicObject Object
		{
			set
			{
				// As with Color, a null graphic object is sent as a zero pointer; the getter wraps
				// the returned pointer as an IGraphicObject.
				base.SetProperty<IGraphicObject>(new ComObject<IGraphicSymbol>.dlgSetInterfaceProperty(IGraphicSymbol_putref_Object), (value != null) ? value.m_ip : IntPtr.Zero);
			}
			get
			{
				return base.GetProperty<IGraphicObject>(new ComObject<IGraphicSymbol>.dlgGetInterfaceProperty(IGraphicSymbol_get_Object));
			}
		}

		/// <summary>
		/// Explicit because the conversion is a native QueryInterface on the same object rather
		/// than a C# cast; a null source returns null without reaching native code.
		/// </summary>
		public static explicit operator IGraphicSymbol(ISymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IGraphicSymbol>();
			}
			return null;
		}

		public static explicit operator ISymbol(IGraphicSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISymbol>();
			}
			return null;
		}

		public static explicit operator IGraphicSymbol(IPointSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IGraphicSymbol>();
			}
			return null;
		}

		public static explicit operator IPointSymbol(IGraphicSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IPointSymbol>();
			}
			return null;
		}
	}
}
