/*
 * Wraps a native layer of CAD objects. It exposes the dataset layer, geometry type and object
 * class as read-only values. The symbol and object filter can be set or read, and filtered
 * searches return a cursor. The read-only properties have getters only, because only a get export
 * is imported for each of them. Every call passes m_ip first to a RenderEngine export. The
 * explicit operators reach the layer, clone, persistence and geo-object layer wrappers of the same
 * native object.
 */
namespace ALRINOR.Renvirio.Map
{
    using System;
    using System.Runtime.InteropServices;
    using ALRINOR.Renvirio.GeoDatabase;
    using ALRINOR.Renvirio.Geometry;
    
    #region ICadObjectLayer
    [Guid("E27059C6-6998-4BD8-878D-E803B2E03D27")]
    public class ICadObjectLayer : ComObject<ICadObjectLayer>
    {
        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_get_DatasetLayer(IntPtr ipI, out IntPtr ipLayer);

        public ICadDatasetLayer DatasetLayer
        {
            get { return this.GetProperty<ICadDatasetLayer>(ICadObjectLayer_get_DatasetLayer); }
        }

        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_get_ShapeType(IntPtr ipI, out int eType);

        public alrinorGeometryType ShapeType
        {
            // The native getter writes a plain int. The cast accepts any int, so a value that has
            // no named alrinorGeometryType member comes through unchanged instead of failing.
            get { return (alrinorGeometryType)this.GetProperty(ICadObjectLayer_get_ShapeType); }
        }

        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_putref_Symbol(IntPtr ipI, IntPtr ipSymbol);
        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_get_Symbol(IntPtr ipI, out IntPtr ipSymbol);

        public ISymbol Symbol
        {
            // A null symbol is sent as IntPtr.Zero, so the setter never dereferences a null
            // wrapper.
            set { this.SetProperty<ISymbol>(ICadObjectLayer_putref_Symbol, value == null ? IntPtr.Zero : value.m_ip); }
            get { return this.GetProperty<ISymbol>(ICadObjectLayer_get_Symbol); }
        }

        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_get_CadObjectClass(IntPtr ipI, out IntPtr ipObjClass);

        public ICadObjectClass CadObjectClass
        {
            get { return this.GetProperty<ICadObjectClass>(ICadObjectLayer_get_CadObjectClass); }
        }

        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_putref_ObjectFilter(IntPtr ipI, IntPtr ipFilter);
        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_get_ObjectFilter(IntPtr ipI, out IntPtr ipFilter);

        public IQueryFilter ObjectFilter
        {
            // Null becomes IntPtr.Zero. Search below takes its own filter argument and does not
            // read this property on the managed side.
            set { this.SetProperty<IQueryFilter>(ICadObjectLayer_putref_ObjectFilter, value == null ? IntPtr.Zero : value.m_ip); }
            get { return this.GetProperty<IQueryFilter>(ICadObjectLayer_get_ObjectFilter); }
        }

        [DllImport("RenderEngine")]
        private static extern int ICadObjectLayer_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipCadObjCursor);

        public ICadObjectCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr _ipCadObjCursor;
            // A null filter goes out as IntPtr.Zero, and bRecycling is marshaled by default as a
            // four-byte Win32 BOOL.
            var hr = ICadObjectLayer_Search(m_ip, QueryFilter == null ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out _ipCadObjCursor);
            // Positive success codes such as S_FALSE (1) do not throw; only a negative HRESULT
            // does, and the native code is kept in the exception.
            if (hr < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
            // The pointer returned through the out parameter is wrapped as ICadObjectCursor; false
            // is passed to GetInstance unchanged.
            return GetInstance<ICadObjectCursor>(_ipCadObjCursor, false);
        }

        #region Upgrade Conversions
        /// <summary>
        /// Null maps to null without a native call; any other source is queried for the target
        /// interface on the same native object.
        /// </summary>
        public static explicit operator ICadObjectLayer(ILayer i)
        {
            return i == null ? null : i.QueryInterface<ICadObjectLayer>();
        }
        public static explicit operator ILayer(ICadObjectLayer i)
        {
            return i == null ? null : i.QueryInterface<ILayer>();
        }
        public static explicit operator ICadObjectLayer(IClone i)
        {
            return i == null ? null : i.QueryInterface<ICadObjectLayer>();
        }
        public static explicit operator IClone(ICadObjectLayer i)
        {
            return i == null ? null : i.QueryInterface<IClone>();
        }
        public static explicit operator ICadObjectLayer(IPersistStream i)
        {
            return i == null ? null : i.QueryInterface<ICadObjectLayer>();
        }
        public static explicit operator IPersistStream(ICadObjectLayer i)
        {
            return i == null ? null : i.QueryInterface<IPersistStream>();
        }
        /// <summary>
        /// ICadObjectLayer and IFeatureLayer both convert to IGeoObjectLayer, so either kind of
        /// layer can be handled through that shared wrapper.
        /// </summary>
        public static explicit operator IGeoObjectLayer(ICadObjectLayer i)
        {
            return i == null ? null : i.QueryInterface<IGeoObjectLayer>();
        }

        #endregion Upgrade Conversions
    }
    #endregion ICadObjectLayer
}
