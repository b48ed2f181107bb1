/*
 * Wraps a native drawing-layer interface pointer so managed code can read and set the point size
 * and point symbol, and list the predefined point symbols. Each member passes the wrapped pointer
 * m_ip as the first argument to a matching RenderEngine export. The method checks the returned
 * HRESULT itself, while the property accessors hand their export to the inherited SetProperty and
 * GetProperty helpers. The explicit operators move between this wrapper and related layer and
 * persistence wrappers by querying the same native object for another interface.
 */
namespace ALRINOR.Renvirio.Map
{
    using System;
    using System.Runtime.InteropServices;
    
    #region IAutoCADDrawingLayer
    /// <summary>
    /// The attribute sets the value that Type.GUID returns for this class, in place of a generated
    /// one.
    /// </summary>
    [Guid("E730BA2B-22D7-4F99-ABAE-F840EF018504")]
    public class IAutoCADDrawingLayer : ComObject<IAutoCADDrawingLayer>
    {
        /// <summary>
        /// Every export returns an HRESULT as int and takes the raw interface pointer first;
        /// getters receive their value through an out parameter.
        /// </summary>
        [DllImport("RenderEngine")]
        private static extern int IAutoCADDrawingLayer_put_PointSize(IntPtr ipI, double dSize);
        [DllImport("RenderEngine")]
        private static extern int IAutoCADDrawingLayer_get_PointSize(IntPtr ipI, out double dSize);

        public double PointSize
        {
            set { this.SetProperty(IAutoCADDrawingLayer_put_PointSize, value); }
            get { return this.GetProperty(IAutoCADDrawingLayer_get_PointSize); }
        }

        [DllImport("RenderEngine")]
        private static extern int IAutoCADDrawingLayer_putref_PointSymbol(IntPtr ipI, IntPtr Symbol);
        [DllImport("RenderEngine")]
        private static extern int IAutoCADDrawingLayer_get_PointSymbol(IntPtr ipI, out IntPtr Symbol);

        public ISymbol PointSymbol
        {
            // A null symbol is sent to the native setter as IntPtr.Zero instead of being
            // dereferenced, so clearing the point symbol does not throw in managed code.
            set { this.SetProperty<ISymbol>(IAutoCADDrawingLayer_putref_PointSymbol, value == null ? IntPtr.Zero : value.m_ip); }
            get { return this.GetProperty<ISymbol>(IAutoCADDrawingLayer_get_PointSymbol); }
        }

        [DllImport("RenderEngine")]
        private static extern int IAutoCADDrawingLayer_GetPredefinedPointSymbols(IntPtr ipI, out IntPtr Symbols);

        public IEnumSymbol GetPredefinedPointSymbols()
        {
            IntPtr _Symbols;
            // Under COM rules a negative HRESULT means failure, so only those throw; success codes
            // such as S_FALSE (1) fall through and the pointer is wrapped.
            var hr = IAutoCADDrawingLayer_GetPredefinedPointSymbols(m_ip, out _Symbols);
            if (hr < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
            // The raw pointer from the out parameter becomes the typed IEnumSymbol wrapper; false
            // is passed to GetInstance unchanged.
            return GetInstance<IEnumSymbol>(_Symbols, false);
        }

        #region Upgrade Conversions
        /// <summary>
        /// Every conversion maps null to null without a native call; otherwise the result depends
        /// on whether the same native object also supports the target interface.
        /// </summary>
        public static explicit operator IAutoCADDrawingLayer(ICadDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<IAutoCADDrawingLayer>();
        }
        public static explicit operator ICadDrawingLayer(IAutoCADDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<ICadDrawingLayer>();
        }
        public static explicit operator ILayer(IAutoCADDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<ILayer>();
        }
        public static explicit operator IAutoCADDrawingLayer(ILayer i)
        {
            return i == null ? null : i.QueryInterface<IAutoCADDrawingLayer>();
        }
        public static explicit operator ILayer2(IAutoCADDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<ILayer2>();
        }
        public static explicit operator IAutoCADDrawingLayer(ILayer2 i)
        {
            return i == null ? null : i.QueryInterface<IAutoCADDrawingLayer>();
        }
        public static explicit operator ICompositeLayer(IAutoCADDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<ICompositeLayer>();
        }
        public static explicit operator IAutoCADDrawingLayer(ICompositeLayer i)
        {
            return i == null ? null : i.QueryInterface<IAutoCADDrawingLayer>();
        }
        public static explicit operator IAutoCADDrawingLayer(IPersistStream i)
        {
            return i == null ? null : i.QueryInterface<IAutoCADDrawingLayer>();
        }
        public static explicit operator IPersistStream(IAutoCADDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<IPersistStream>();
        }

        #endregion Upgrade Conversions
    }
    #endregion IAutoCADDrawingLayer
}
