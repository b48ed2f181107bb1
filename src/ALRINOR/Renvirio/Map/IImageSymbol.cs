/*
 * Wraps the image-symbol interface with no members beyond those of _IImageSymbol, adding explicit
 * conversions by native QueryInterface. Clone, persist-stream, symbol and point-symbol wrappers
 * convert into it, but only clone and persist-stream have operators back; every operator returns
 * null for a null source without a native call.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Map
{
	[Guid("6D9A63C5-6680-441A-80EF-EAC34E8EBB42")]
	public class IImageSymbol : _IImageSymbol
	{
		public static explicit operator IImageSymbol(IClone i)
		{
			if (i != null)
			{
				return i.QueryInterface<IImageSymbol>();
			}
			return null;
		}

		public static explicit operator IClone(IImageSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IClone>();
			}
			return null;
		}

		public static explicit operator IImageSymbol(IPersistStream i)
		{
			if (i != null)
			{
				return i.QueryInterface<IImageSymbol>();
			}
			return null;
		}

		public static explicit operator IPersistStream(IImageSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IPersistStream>();
			}
			return null;
		}

		public static explicit operator IImageSymbol(ISymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IImageSymbol>();
			}
			return null;
		}

		public static explicit operator IImageSymbol(IPointSymbol i)
		{
			if (i != null)
			{
				return i.QueryInterface<IImageSymbol>();
			}
			return null;
		}
	}
}
