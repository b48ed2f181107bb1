/*
 * Wraps a graphic-object COM interface and adds implicit conversions from the simple and composite
 * graphic-object wrappers; a null source yields null without calling QueryInterface.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Map
{
	[Guid("D97E4207-E7E3-4F56-A85E-162975AB1F2A")]
	public class IGraphicObject : _IGraphicObject
	{
		public static implicit operator IGraphicObject(ISimpleGraphicObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<IGraphicObject>();
			}
			return null;
		}

		public static implicit operator IGraphicObject(ICompositeGraphicObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<IGraphicObject>();
			}
			return null;
		}
	}
}
