/*
 * Base wrapper for graphic objects that maps ObjId, a 64-bit identifier, to the MapGraphics
 * exports. Those export names lack this class's leading underscore. IGraphicObject and
 * _ISimpleGraphicObject derive from this class and so inherit ObjId.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Map
{
	[Guid("4E5F5C84-5EB8-48D4-A9C5-DC6F17EE0407")]
	public class _IGraphicObject : ComObject<_IGraphicObject>
	{
		[DllImport("MapGraphics", EntryPoint = "IGraphicObject_put_ObjId")]
		private static extern int IGraphicObject_put_ObjId(IntPtr ipI, long nId);

		[DllImport("MapGraphics", EntryPoint = "IGraphicObject_get_ObjId")]
		private static extern int IGraphicObject_get_ObjId(IntPtr ipI, out long nId);

		public long ObjId
		{
			set
			{
				base.SetProperty(new ComObject<_IGraphicObject>.dlgSetLongProperty(IGraphicObject_put_ObjId), value);
			}
			get
			{
				return base.GetProperty(new ComObject<_IGraphicObject>.dlgGetLongProperty(IGraphicObject_get_ObjId));
			}
		}
	}
}
