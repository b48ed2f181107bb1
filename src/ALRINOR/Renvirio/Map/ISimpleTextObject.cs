/*
 * Wraps a simple text object, adding a Text property to the ZIndex, Shape and Symbol members it
 * inherits. Implicit operators convert simple or general graphic-object wrappers into it by native
 * QueryInterface, returning null for null.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Map
{
	[Guid("469AF2B7-337F-4A8A-9428-D2D74D916DDC")]
	public class ISimpleTextObject : _ISimpleGraphicObject
	{
		[DllImport("MapGraphics", EntryPoint = "ISimpleTextObject_put_Text")]
		private static extern int ISimpleTextObject_put_Text(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strText);

		[DllImport("MapGraphics", EntryPoint = "ISimpleTextObject_get_Text")]
		private static extern int ISimpleTextObject_get_Text(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strText);

		public string Text
		{
			set
			{
				// The delegates are named through ComObject<_IGraphicObject>, the generic base
				// this class inherits via _ISimpleGraphicObject and _IGraphicObject; the text
				// crosses as a BSTR.
				base.SetProperty(new ComObject<_IGraphicObject>.dlgSetStringProperty(ISimpleTextObject_put_Text), value);
			}
			get
			{
				return base.GetProperty(new ComObject<_IGraphicObject>.dlgGetStringProperty(ISimpleTextObject_get_Text));
			}
		}

		public static implicit operator ISimpleTextObject(ISimpleGraphicObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISimpleTextObject>();
			}
			return null;
		}

		public static implicit operator ISimpleTextObject(IGraphicObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISimpleTextObject>();
			}
			return null;
		}
	}
}
