/*
 * Wraps the simple graphic-object interface, letting an IGraphicObject be assigned to it
 * implicitly, with null passed through unchanged.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Map
{
	[Guid("7656F140-436D-4AD7-A779-79244E3BD9AE")]
	public class ISimpleGraphicObject : _ISimpleGraphicObject
	{
		public static implicit operator ISimpleGraphicObject(IGraphicObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISimpleGraphicObject>();
			}
			return null;
		}
	}
}
