/*
 * Wraps a native feature layer so managed code can set or read its symbol and feature class, and
 * search it for features through a query filter. The properties delegate to the inherited
 * SetProperty and GetProperty helpers with the matching RenderEngine export. Search calls its
 * export directly and throws a COMException when the HRESULT is negative. The explicit operators
 * convert to and from the clone and permissions wrappers over the same native object, and from the
 * layer and shapefile-layer wrappers into this one.
 */
namespace ALRINOR.Renvirio.Map
{
    using System;
    using System.Runtime.InteropServices;
    using ALRINOR.Renvirio.GeoDatabase;
    
    #region IFeatureLayer
    [Guid("D4418FC4-9458-46B8-8DCA-C36553B457C1")]
    public class IFeatureLayer : ComObject<IFeatureLayer>
    {
        [DllImport("RenderEngine")]
        private static extern int IFeatureLayer_putref_Symbol(IntPtr ipI, IntPtr ipSymbol);
        [DllImport("RenderEngine")]
        private static extern int IFeatureLayer_get_Symbol(IntPtr ipI, out IntPtr ipSymbol);

        public ISymbol Symbol
        {
            // Assigning null sends IntPtr.Zero to the native setter instead of reading m_ip from a
            // null reference.
            set { this.SetProperty<ISymbol>(IFeatureLayer_putref_Symbol, value == null ? IntPtr.Zero : value.m_ip); }
            get { return this.GetProperty<ISymbol>(IFeatureLayer_get_Symbol); }
        }

        [DllImport("RenderEngine")]
        private static extern int IFeatureLayer_putref_FeatureClass(IntPtr ipI, IntPtr ipFeatureClass);
        [DllImport("RenderEngine")]
        private static extern int IFeatureLayer_get_FeatureClass(IntPtr ipI, out IntPtr ipFeatureClass);

        public IFeatureClass FeatureClass
        {
            // The same null-to-IntPtr.Zero rule applies, so a caller can pass null for the feature
            // class without a managed exception.
            set { this.SetProperty<IFeatureClass>(IFeatureLayer_putref_FeatureClass, value == null ? IntPtr.Zero : value.m_ip); }
            get { return this.GetProperty<IFeatureClass>(IFeatureLayer_get_FeatureClass); }
        }

        [DllImport("RenderEngine")]
        private static extern int IFeatureLayer_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipFeatureCursor);

        /// <summary>
        /// The bool is marshaled by default as a four-byte Win32 BOOL, and a null QueryFilter is
        /// sent as IntPtr.Zero.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr _ipFeatureCursor;
            var hr = IFeatureLayer_Search(m_ip, QueryFilter == null ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out _ipFeatureCursor);
            // Only a negative HRESULT throws; non-negative success codes such as S_FALSE (1)
            // return the wrapped cursor.
            if (hr < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
            return GetInstance<IFeatureCursor>(_ipFeatureCursor, false);
        }

        #region Upgrade Conversions
        /// <summary>
        /// Null maps to null; otherwise the same native object is queried for the requested
        /// interface.
        /// </summary>
        public static explicit operator IFeatureLayer(IClone i)
        {
            return i == null ? null : i.QueryInterface<IFeatureLayer>();
        }
        public static explicit operator IClone(IFeatureLayer i)
        {
            return i == null ? null : i.QueryInterface<IClone>();
        }
        public static explicit operator IFeatureLayer(ILayer i)
        {
            return i == null ? null : i.QueryInterface<IFeatureLayer>();
        }
        /// <summary>
        /// IShapefileLayer defines the opposite conversion, so a layer can be cast back and forth
        /// between the two wrappers over one native object.
        /// </summary>
        public static explicit operator IFeatureLayer(IShapefileLayer i)
        {
            return i == null ? null : i.QueryInterface<IFeatureLayer>();
        }
        public static explicit operator IObjectClassPermissions(IFeatureLayer i)
        {
            return i == null ? null : i.QueryInterface<IObjectClassPermissions>();
        }
        public static explicit operator IFeatureLayer(IObjectClassPermissions i)
        {
            return i == null ? null : i.QueryInterface<IFeatureLayer>();
        }
        /// <summary>
        /// ICadObjectLayer defines the same conversion, so feature layers and CAD object layers can
        /// be reached through one shared wrapper type.
        /// </summary>
        public static explicit operator IGeoObjectLayer(IFeatureLayer i)
        {
            return i == null ? null : i.QueryInterface<IGeoObjectLayer>();
        }

        #endregion Upgrade Conversions
    }
    #endregion IFeatureLayer
}
