using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// FeatureClass
    /// </summary>
    [Guid("67381256-CD23-4E0B-8034-0A1324F4C17E")]
    public class IFeatureClass : _IGeoObjectClass
    {
        #region Externals
        [DllImport("DataSources", EntryPoint = "IFeatureClass_CreateFeature")]
        static extern int IFeatureClass_CreateFeature(IntPtr ipI, out IntPtr ipFeature);
        [DllImport("DataSources", EntryPoint = "IFeatureClass_GetFeature")]
        static extern int IFeatureClass_GetFeature(IntPtr ipI, Int64 nID, out IntPtr ipFeature);
        [DllImport("DataSources", EntryPoint = "IFeatureClass_Search")]
        static extern int IFeatureClass_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipFeatureCursor);
        [DllImport("DataSources", EntryPoint = "IFeatureClass_CreateEditCursor")]
        static extern int IFeatureClass_CreateEditCursor(IntPtr ipI, int eEditCursorType, out IntPtr ipCursor);
        #endregion

        /// <summary>
        /// Creates a new feature.
        /// </summary>
        public IFeatureObject CreateFeature()
        {
            IntPtr ipFeature;
            int hr = IFeatureClass_CreateFeature(m_ip, out ipFeature);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return GetInstance<IFeatureObject>(ipFeature, false);
        }

        /// <summary>
        /// Gets the feature with the specified identifier.
        /// </summary>
        /// <param name="nID">ID of the feature to get.</param>
        /// <returns>
        /// If the featureclass has a feature with the specified identifier, it will be returned.
        /// </returns>
        public IFeatureObject GetFeature(Int64 nID)
        {
            IntPtr ipFeature;
            int hr = IFeatureClass_GetFeature(m_ip, nID, out ipFeature);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return GetInstance<IFeatureObject>(ipFeature, false);
        }

        /// <summary>
        /// Searches for features based on a query filter.
        /// </summary>
        /// <param name="QueryFilter">
        /// Query definition used to generate query and search request. May be null.
        /// </param>
        /// <param name="bRecycling">
        /// Enables recycling of the returned featureobjects.
        /// </param>
        /// <returns>
        /// A featurecursor which can be used for accessing the query results.
        /// </returns>
        public IFeatureCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr ipFeatureCursor;
            int hr = IFeatureClass_Search(m_ip, QueryFilter == null ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out ipFeatureCursor);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return GetInstance<IFeatureCursor>(ipFeatureCursor, false);
        }

        /// <summary>
        /// Creates an edit cursor for this class.
        /// </summary>
        /// <param name="eEditCursorType">
        /// Indicates the type of cursor.
        /// </param>
        /// <returns>
        /// The edit cursor.
        /// </returns>
        public IFeatureEditCursor CreateEditCursor(alrinorEditCursorType eEditCursorType)
        {
            IntPtr ipCursor;
            int hr = IFeatureClass_CreateEditCursor(m_ip, (int)eEditCursorType, out ipCursor);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return GetInstance<IFeatureEditCursor>(ipCursor, false);
        }
        public static implicit operator IObjectClass(IFeatureClass i) { return i != null ? i.QueryInterface<IObjectClass>() : null; }
        public static implicit operator IGeoObjectClass(IFeatureClass i) { return i != null ? i.QueryInterface<IGeoObjectClass>() : null; }
        public static explicit operator IFeatureClass(IObjectClass i) { return i != null ? i.QueryInterface<IFeatureClass>() : null; }
        public static explicit operator IFeatureClass(IGeoObjectClass i) { return i != null ? i.QueryInterface<IFeatureClass>() : null; }
        public static explicit operator IFeatureClass(ITable i) { return i != null ? i.QueryInterface<IFeatureClass>() : null; }
        public static explicit operator IFeatureClass(IDataset i) { return i != null ? i.QueryInterface<IFeatureClass>() : null; }
        public static explicit operator IFeatureClass(IGeoDataset i) { return i != null ? i.QueryInterface<IFeatureClass>() : null; }
        public static explicit operator IFeatureClass(IGeoDatasetEdit i) { return i != null ? i.QueryInterface<IFeatureClass>() : null; }
    }
}
