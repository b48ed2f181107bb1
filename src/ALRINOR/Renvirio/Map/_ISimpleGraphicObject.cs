/*
 * Extends the graphic-object base with a drawing order (ZIndex), a geometry (Shape) and a symbol,
 * each read and written through MapGraphics exports. ISimpleGraphicObject and ISimpleTextObject
 * derive from this class.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
	[Guid("CC94B59A-5F98-4103-9FE9-104A4725DA86")]
	public class _ISimpleGraphicObject : _IGraphicObject
	{
		[DllImport("MapGraphics", EntryPoint = "ISimpleGraphicObject_get_ZIndex")]
		private static extern int ISimpleGraphicObject_get_ZIndex(IntPtr ipI, out int nZIndex);

		[DllImport("MapGraphics", EntryPoint = "ISimpleGraphicObject_put_ZIndex")]
		private static extern int ISimpleGraphicObject_put_ZIndex(IntPtr ipI, int nZIndex);

		public int ZIndex
		{
			set
			{
				// The delegates are named through ComObject<_IGraphicObject>, the generic base
				// inherited via _IGraphicObject.
				base.SetProperty(new ComObject<_IGraphicObject>.dlgSetIntProperty(ISimpleGraphicObject_put_ZIndex), value);
			}
			get
			{
				return base.GetProperty(new ComObject<_IGraphicObject>.dlgGetIntProperty(ISimpleGraphicObject_get_ZIndex));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "ISimpleGraphicObject_get_Shape")]
		private static extern int ISimpleGraphicObject_get_Shape(IntPtr ipI, out IntPtr ipShape);

		[DllImport("MapGraphics", EntryPoint = "ISimpleGraphicObject_putref_Shape")]
		private static extern int ISimpleGraphicObject_putref_Shape(IntPtr ipI, IntPtr ipShape);

		public IGeometry Shape
		{
			set
			{
				// Shape uses putref because it passes an interface pointer; a null geometry is
				// sent as IntPtr.Zero, not skipped.
				base.SetProperty<IGeometry>(new ComObject<_IGraphicObject>.dlgSetInterfaceProperty(ISimpleGraphicObject_putref_Shape), (value != null) ? value.m_ip : IntPtr.Zero);
			}
			get
			{
				return base.GetProperty<IGeometry>(new ComObject<_IGraphicObject>.dlgGetInterfaceProperty(ISimpleGraphicObject_get_Shape));
			}
		}

		[DllImport("MapGraphics", EntryPoint = "ISimpleGraphicObject_get_Symbol")]
		private static extern int ISimpleGraphicObject_get_Symbol(IntPtr ipI, out IntPtr ipSymbol);

		[DllImport("MapGraphics", EntryPoint = "ISimpleGraphicObject_putref_Symbol")]
		private static extern int ISimpleGraphicObject_putref_Symbol(IntPtr ipI, IntPtr ipSymbol);

		public ISymbol Symbol
		{
			set
			{
				// Same null rule as Shape. The getter wraps the returned pointer as an ISymbol,
				// which the explicit operators on IGraphicSymbol, IMonochromeImageSymbol and
				// ITextSymbol can convert further.
				base.SetProperty<ISymbol>(new ComObject<_IGraphicObject>.dlgSetInterfaceProperty(ISimpleGraphicObject_putref_Symbol), (value != null) ? value.m_ip : IntPtr.Zero);
			}
			get
			{
				return base.GetProperty<ISymbol>(new ComObject<_IGraphicObject>.dlgGetInterfaceProperty(ISimpleGraphicObject_get_Symbol));
			}
		}
	}
}
