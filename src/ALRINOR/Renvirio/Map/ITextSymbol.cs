/*
 * Exposes a native text symbol's font name, size, style, text color and background color as
 * properties. Each property is backed by a put or putref export and a get export in MapGraphics,
 * and is routed through the base SetProperty and GetProperty helpers. The color properties
 * exchange interface pointers and send a zero pointer for null. The explicit operators move
 * between this wrapper and the clone, persist-stream and symbol wrappers by querying the same
 * native object for the other interface, returning null for a null source.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
	[Guid("85C9457D-9BF2-4B64-A482-57283515E6FF")]
	public class ITextSymbol : ComObject<ITextSymbol>
	{
		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_put_Font")]
		private static extern int ITextSymbol_put_Font(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strFont);

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_get_Font")]
		private static extern int ITextSymbol_get_Font(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strFont);

		/// <summary>
		/// The font is carried as a name string, marshaled as a BSTR both ways.
		/// </summary>
		public string Font
		{
			set
			{
				base.SetProperty(new ComObject<ITextSymbol>.dlgSetStringProperty(ITextSymbol_put_Font), value);
			}
			get
			{
				return base.GetProperty(new ComObject<ITextSymbol>.dlgGetStringProperty(ITextSymbol_get_Font));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_put_Size")]
		private static extern int ITextSymbol_put_Size(IntPtr ipI, int nSize);

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_get_Size")]
		private static extern int ITextSymbol_get_Size(IntPtr ipI, out int nSize);

		/// <summary>
		/// Size is passed as a plain int with no range check on the managed side, so zero and
		/// negative values go through unchanged.
		/// </summary>
		public int Size
		{
			set
			{
				base.SetProperty(new ComObject<ITextSymbol>.dlgSetIntProperty(ITextSymbol_put_Size), value);
			}
			get
			{
				return base.GetProperty(new ComObject<ITextSymbol>.dlgGetIntProperty(ITextSymbol_get_Size));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_put_Style")]
		private static extern int ITextSymbol_put_Style(IntPtr ipI, int eStyle);

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_get_Style")]
		private static extern int ITextSymbol_get_Style(IntPtr ipI, out int eStyle);

		/// <summary>
		/// Style crosses as an int: the setter casts the enum down and the getter casts the
		/// returned int back. C# enum casts do not check values, so a native result such as 99 with
		/// no matching member still comes back as alrinorTextSymbolStyle 99.
		/// </summary>
		public alrinorTextSymbolStyle Style
		{
			set
			{
				base.SetProperty(new ComObject<ITextSymbol>.dlgSetIntProperty(ITextSymbol_put_Style), (int)value);
			}
			get
			{
				return (alrinorTextSymbolStyle)base.GetProperty(new ComObject<ITextSymbol>.dlgGetIntProperty(ITextSymbol_get_Style));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_putref_TextColor")]
		private static extern int ITextSymbol_putref_TextColor(IntPtr ipI, IntPtr ipColor);

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_get_TextColor")]
		private static extern int ITextSymbol_get_TextColor(IntPtr ipI, out IntPtr ipColor);

		public IColor TextColor
		{
			set
			{
				// A null text color is still sent, as IntPtr.Zero, rather than the call being
				// skipped; otherwise the wrapper's m_ip is passed as is.
				base.SetProperty<IColor>(new ComObject<ITextSymbol>.dlgSetInterfaceProperty(ITextSymbol_putref_TextColor), (value != null) ? value.m_ip : IntPtr.Zero);
			}
			get
			{
				return base.GetProperty<IColor>(new ComObject<ITextSymbol>.dlgGetInterfaceProperty(ITextSymbol_get_TextColor));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_putref_BackgroundColor")]
		private static extern int ITextSymbol_putref_BackgroundColor(IntPtr ipI, IntPtr ipColor);

		[DllImport("MapGraphics", EntryPoint = "ITextSymbol_get_BackgroundColor")]
		private static extern int ITextSymbol_get_BackgroundColor(IntPtr ipI, out IntPtr ipColor);

		public IColor BackgroundColor
		{
			set
			{
				// Same null rule as TextColor: null becomes a zero pointer.
				base.SetProperty<IColor>(new ComObject<ITextSymbol>.dlgSetInterfaceProperty(ITextSymbol_putref_BackgroundColor), (value != null) ? value.m_ip : IntPtr.Zero);
			}
			get
			{
				return base.GetProperty<IColor>(new ComObject<ITextSymbol>.dlgGetInterfaceProperty(ITextSymbol_get_BackgroundColor));
			}
		}

		/// <summary>
		/// Explicit conversion by native QueryInterface; a null source gives null with no native
		/// call. Each operator below follows the same pattern.
		/// </summary>
		public static explicit operator ITextSymbol(IClone i)
		{
			if (i != null)
			{
				return i.QueryInterface<ITextSymbol>();
			}
			return null;
		}

		public static explicit operator IClone(ITextSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IClone>();
			}
			return null;
		}

		public static explicit operator ITextSymbol(IPersistStream i)
		{
			if (i != null)
			{
				return i.QueryInterface<ITextSymbol>();
			}
			return null;
		}

		public static explicit operator IPersistStream(ITextSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IPersistStream>();
			}
			return null;
		}

		public static explicit operator ITextSymbol(ISymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<ITextSymbol>();
			}
			return null;
		}

		public static explicit operator ISymbol(ITextSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISymbol>();
			}
			return null;
		}
	}
}
