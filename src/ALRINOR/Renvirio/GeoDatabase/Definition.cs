using System;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.GeoDatabase
{
    #region DataSource Definition

    [System.Runtime.InteropServices.Guid("EB8C1D99-E6A2-481A-90F7-B802A981ACB0")]
    public class _IDataset : ComObject<IDataset>
    {
#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_get_Name(IntPtr ipI, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string strName);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_put_AliasName(IntPtr ipI, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_get_AliasName(IntPtr ipI, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string strName);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_get_Workspace(IntPtr ipI, out IntPtr ipWksp);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_Open(IntPtr ipI);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_Close(IntPtr ipI);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_Delete(IntPtr ipI);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset_Rename(IntPtr ipI, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName);

        public string Name
        {
            get { return GetProperty(IDataset_get_Name); }
        }

        public string AliasName
        {
            get { return GetProperty(IDataset_get_AliasName); }
            set { SetProperty(IDataset_put_AliasName, value); }
        }

        public IWorkspace Workspace
        {
            get { return GetProperty<IWorkspace>(IDataset_get_Workspace); }
        }

        public void Open()
        {
            int result = IDataset_Open(m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }
        public void Close()
        {
            int result = IDataset_Close(m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }
        public void Delete()
        {
            int result = IDataset_Delete(m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }
        public void Rename(string strNewName)
        {
            int result = IDataset_Rename(base.m_ip, strNewName);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }
    }

    /// <summary>
    /// Interface to be implemented by a Renvirio data source - e. g. an ESRI shapefile.
    /// </summary>
    [System.Runtime.InteropServices.Guid("711C9E20-35AD-4381-B984-8EBF8FD3B5F5")]
    public class IDataset : _IDataset
    {
        #region Cast Operators

        public static implicit operator IDataset(IGeoDataset i)
        {
            return i != null ? i.QueryInterface<IDataset>() : null;
        }
        public static explicit operator IDataset(ITable i)
        {
            return i != null ? i.QueryInterface<IDataset>() : null;
        }
        public static explicit operator IDataset(IFeatureClass i)
        {
            return i != null ? i.QueryInterface<IDataset>() : null;
        }
        public static explicit operator IDataset(IGeoDatasetEdit i)
        {
            return i != null ? i.QueryInterface<IDataset>() : null;
        }

        #endregion
    }

    [System.Runtime.InteropServices.Guid("CEA3C23D-BFD4-46F9-81A1-7770D97DEDBB")]
    public class IDataset2 : ComObject<IDataset2>
    {
#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset2_Copy(IntPtr ipI, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTarget);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IDataset2_IsOpen(IntPtr ipI, out bool bIsOpen);

        public void Copy(string strTarget)
        {
            int result = IDataset2_Copy(m_ip, strTarget);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        public bool IsOpen()
        {
            bool bIsOpen;
            int result = IDataset2_IsOpen(m_ip, out bIsOpen);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
            return bIsOpen;
        }

        #region Cast Operators

        public static explicit operator IDataset(IDataset2 i)
        {
            return i != null ? i.QueryInterface<IDataset>() : null;
        }
        public static explicit operator IDataset2(IDataset i)
        {
            return i != null ? i.QueryInterface<IDataset2>() : null;
        }
        public static explicit operator IDataset2(ITable i)
        {
            return i != null ? i.QueryInterface<IDataset2>() : null;
        }
        public static explicit operator IDataset2(IFeatureClass i)
        {
            return i != null ? i.QueryInterface<IDataset2>() : null;
        }
        public static explicit operator IDataset2(IGeoDatasetEdit i)
        {
            return i != null ? i.QueryInterface<IDataset2>() : null;
        }

        #endregion
    }

    [System.Runtime.InteropServices.Guid("83FEF05F-EEA1-4348-9DAF-ACD16BEDCDF8")]
    public class IEnumDataset : ComObject<IEnumDataset>
    {
#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IEnumDataset_Reset(IntPtr ipI);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IEnumDataset_Next(IntPtr ipI, out IntPtr ipDataset);

        public void Reset()
        {
            int result = IEnumDataset_Reset(this.m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        public IDataset Next()
        {
            IntPtr ip;
            int result = IEnumDataset_Next(this.m_ip, out ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
            else
                return GetInstance<IDataset>(ip);
        }
    }

    [System.Runtime.InteropServices.Guid("53A8649F-8335-44EA-96A9-918EDA2E3482")]
    public class IGeoDataset : _IDataset
    {
#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IGeoDataset_get_Extent(IntPtr ipI, out IntPtr ipExtent);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IGeoDataset_get_SpatialReference(IntPtr ipI, out IntPtr ipSpatialRef);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IGeoDataset_get_DatumTransformation(IntPtr ipI, out IntPtr ipDatumTrf);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IGeoDataset_Project(IntPtr ipI, IntPtr ipSpatialRef, IntPtr ipDatumTrf);

        public IEnvelope Extent
        {
            get { return GetProperty<IEnvelope>(IGeoDataset_get_Extent); }
        }

        public ISpatialReference SpatialReference
        {
            get { return GetProperty<ISpatialReference>(IGeoDataset_get_SpatialReference); }
        }

        public IDatumTransformation DatumTransformation
        {
            get { return GetProperty<IDatumTransformation>(IGeoDataset_get_DatumTransformation); }
        }

        public void Project(ISpatialReference spatialRef, IDatumTransformation datumTrf)
        {
            int result = IGeoDataset_Project(m_ip, spatialRef == null ? IntPtr.Zero : spatialRef.m_ip,
                                             datumTrf == null ? IntPtr.Zero : datumTrf.m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        #region Cast Operators

        public static explicit operator IGeoDataset(ITable i)
        {
            return i != null ? i.QueryInterface<IGeoDataset>() : null;
        }
        public static explicit operator IGeoDataset(IObjectClass i)
        {
            return i != null ? i.QueryInterface<IGeoDataset>() : null;
        }
        public static explicit operator IGeoDataset(IGeoObjectClass i)
        {
            return i != null ? i.QueryInterface<IGeoDataset>() : null;
        }
        public static explicit operator IGeoDataset(IFeatureClass i)
        {
            return i != null ? i.QueryInterface<IGeoDataset>() : null;
        }
        public static explicit operator IGeoDataset(IDataset i)
        {
            return i != null ? i.QueryInterface<IGeoDataset>() : null;
        }
        public static explicit operator IGeoDataset(IGeoDatasetEdit i)
        {
            return i != null ? i.QueryInterface<IGeoDataset>() : null;
        }

        #endregion
    }

    [System.Runtime.InteropServices.Guid("EA049C52-546A-4840-B738-75F0F4B7E692")]
    public class IGeoDatasetEdit : ComObject<IGeoDatasetEdit>
    {
#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IGeoDatasetEdit_putref_SpatialReference(IntPtr ipI, IntPtr ipSpatialRef);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IGeoDatasetEdit_putref_DatumTransformation(IntPtr ipI, IntPtr ipDatumTrf);

        public ISpatialReference SpatialReference
        {
            set
            {
                SetProperty<ISpatialReference>(IGeoDatasetEdit_putref_SpatialReference, value == null ? IntPtr.Zero : value.m_ip);
            }
        }

        public IDatumTransformation DatumTransformation
        {
            set
            {
                SetProperty<IDatumTransformation>(IGeoDatasetEdit_putref_DatumTransformation, value == null ? IntPtr.Zero : value.m_ip);
            }
        }

        #region Cast Operators

        public static explicit operator IGeoDatasetEdit(ITable i)
        {
            return i != null ? i.QueryInterface<IGeoDatasetEdit>() : null;
        }
        public static explicit operator IGeoDatasetEdit(IFeatureClass i)
        {
            return i != null ? i.QueryInterface<IGeoDatasetEdit>() : null;
        }
        public static explicit operator IGeoDatasetEdit(IDataset i)
        {
            return i != null ? i.QueryInterface<IGeoDatasetEdit>() : null;
        }
        public static explicit operator IGeoDatasetEdit(IGeoDataset i)
        {
            return i != null ? i.QueryInterface<IGeoDatasetEdit>() : null;
        }
        public static explicit operator IGeoDatasetEdit(IWorkspace i)
        {
            return i != null ? i.QueryInterface<IGeoDatasetEdit>() : null;
        }
        public static explicit operator IWorkspace(IGeoDatasetEdit i)
        {
            return i != null ? i.QueryInterface<IWorkspace>() : null;
        }

        #endregion
    }

    [System.Runtime.InteropServices.Guid("633956DA-CA3B-49B7-A515-4B86A9EBA6E3")]
    public class IRasterDataset : ComObject<IRasterDataset>
    {
#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IRasterDataset_get_SizeX(IntPtr ipI, out double dSizeX);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IRasterDataset_get_SizeY(IntPtr ipI, out double dSizeY);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IRasterDataset_SetWorldTransformation(IntPtr ipI, double dX0, double dY0, double dXRot, double dYRot, double dXScale, double dYScale);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int IRasterDataset_GetWorldTransformation(IntPtr ipI, out double dX0, out double dY0, out double dXRot, out double dYRot, out double dXScale, out double dYScale);

        double SizeX
        {
            get { return System.Convert.ToDouble(GetProperty(IRasterDataset_get_SizeX)); }
        }
        double SizeY
        {
            get { return System.Convert.ToDouble(GetProperty(IRasterDataset_get_SizeY)); }
        }

        public void SetWorldTransformation(double dX0, double dY0, double dXRot, double dYRot, double dXScale, double dYScale)
        {
            int result = IRasterDataset_SetWorldTransformation(this.m_ip, dX0, dY0, dXRot, dYRot, dXScale, dYScale);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        public void GetWorldTransformation(out double dX0, out double dY0, out double dXRot, out double dYRot, out double dXScale, out double dYScale)
        {
            int result = IRasterDataset_GetWorldTransformation(this.m_ip, out dX0, out dY0, out dXRot, out dYRot, out dXScale, out dYScale);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        #region Cast Operators

        public static explicit operator IRasterDataset(IDataset i)
        {
            return i != null ? i.QueryInterface<IRasterDataset>() : null;
        }
        public static explicit operator IDataset(IRasterDataset i)
        {
            return i != null ? i.QueryInterface<IDataset>() : null;
        }
        public static explicit operator IRasterDataset(IGeoDataset i)
        {
            return i != null ? i.QueryInterface<IRasterDataset>() : null;
        }
        public static explicit operator IGeoDataset(IRasterDataset i)
        {
            return i != null ? i.QueryInterface<IGeoDataset>() : null;
        }
        public static explicit operator IRasterDataset(IGeoDatasetEdit i)
        {
            return i != null ? i.QueryInterface<IRasterDataset>() : null;
        }
        public static explicit operator IGeoDatasetEdit(IRasterDataset i)
        {
            return i != null ? i.QueryInterface<IGeoDatasetEdit>() : null;
        }
        public static explicit operator IRasterDataset(IWorkspace i)
        {
            return i != null ? i.QueryInterface<IRasterDataset>() : null;
        }
        public static explicit operator IWorkspace(IRasterDataset i)
        {
            return i != null ? i.QueryInterface<IWorkspace>() : null;
        }

        #endregion
    }

    [System.Runtime.InteropServices.Guid("A82C8666-E5C2-459B-B20B-DA8841C6A770")]
    public class ITable : ComObject<ITable>
    {
#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
  [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int ITable_get_Fields(IntPtr ipI, out IntPtr ipFields);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
  [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int ITable_AddField(IntPtr ipI, IntPtr ipField);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
  [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int ITable_RemoveField(IntPtr ipI, IntPtr ipField);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
  [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int ITable_UpdateField(IntPtr ipI, int nIndex, IntPtr ipField);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
  [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int ITable_FindField(IntPtr ipI, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName, out IntPtr ipField);

#if ANDROID
        [System.Runtime.InteropServices.DllImport("Libs/DataSources.so", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#elif IPHONE
  [System.Runtime.InteropServices.DllImport("__Internal", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#else
        [System.Runtime.InteropServices.DllImport("DataSources", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
#endif
        static extern int ITable_MoveField(IntPtr ipI, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName, int nTgtIndex);

        #region Public API

        /// <summary>
        /// Allows the client to read IFields container for a given table.
        /// The collection of fields cannot be manipulated. In order to do it, the client needs to use the methods provided below
        /// or other methods, that are specific for the given field type (e.g. ESRI field).
        /// The client cannot add a field with the same name several times.
        /// </summary>
        public IFields Fields
        {
            get { return GetProperty<IFields>(ITable_get_Fields); }
        }

        /// <summary>
        /// Adds a new field to the collection of fields.
        /// </summary>
        /// <param name="Field">
        /// Type in: the object that implements ZDataSources.IField interface.
        /// </param>
        public void AddField(IField Field)
        {
            int result = ITable_AddField(this.m_ip, Field.m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        /// <summary>
        /// Removes a field from the collection of fields.
        /// </summary>
        /// <param name="Field">
        /// Type in: the object that implements ZDataSources.IField interface.
        /// </param>
        public void RemoveField(IField Field)
        {
            int result = ITable_RemoveField(this.m_ip, Field.m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        /// <summary>
        /// Updates a field with parameters.
        /// </summary>
        /// <param name="nIndex">
        /// Type in: the index that identifies the field whose parameteres must be changed.
        /// </param>
        /// <param name="Field">
        /// Type in: the object that implements ZDataSources.IField interface and contains new values of parameters.
        /// </param>
        public void UpdateField(int nIndex, IField Field)
        {
            int result = ITable_UpdateField(this.m_ip, nIndex, Field.m_ip);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        /// <summary>
        /// Finds the field by its name.
        /// </summary>
        /// <param name="strName">
        /// Type in: the name of the field.
        /// </param>
        /// <returns>
        /// The object that implements ZDataSources.IField interface.
        /// </returns>
        public IField FindField(string strName)
        {
            IntPtr ip;
            int result = ITable_FindField(this.m_ip, strName, out ip);

            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
            else
                return GetInstance<IField>(ip);
        }

        /// <summary>
        /// Changes field's order in the field collection.
        /// </summary>
        /// <param name="strName">
        /// Type in: the name of the field whose order must be changed.
        /// </param>
        /// <param name="nTgtIndex">
        /// Type in: new place in the field collection.
        /// </param>
        public void MoveField(string strName, int nTgtIndex)
        {
            int result = ITable_MoveField(this.m_ip, strName, nTgtIndex);
            // throw com event exception
            if (result < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", result);
        }

        #endregion

        #region Cast Operators

        public static explicit operator ITable(IDataset i)
        {
            return i != null ? i.QueryInterface<ITable>() : null;
        }
        public static explicit operator ITable(IGeoDataset i)
        {
            return i != null ? i.QueryInterface<ITable>() : null;
        }
        public static explicit operator ITable(IFeatureClass i)
        {
            return i != null ? i.QueryInterface<ITable>() : null;
        }
        public static explicit operator ITable(IObjectClass i)
        {
            return i != null ? i.QueryInterface<ITable>() : null;
        }
        public static explicit operator ITable(IGeoObjectClass i)
        {
            return i != null ? i.QueryInterface<ITable>() : null;
        }
        public static explicit operator IGeoObjectClass(ITable i)
        {
            return i != null ? i.QueryInterface<IGeoObjectClass>() : null;
        }
        public static explicit operator ITable(IGeoDatasetEdit i)
        {
            return i != null ? i.QueryInterface<ITable>() : null;
        }

        #endregion
    }

    /// <summary>
    ///  CObjectClass events.
    /// </summary>
    public abstract class ObjectClassEvents
    {
        public delegate void OnObjectChangedEventHandler(IObject Obj, alrinorObjectModificationReason eReason);
        public delegate void OnObjectCreatedEventHandler(IObject Obj);
        public delegate void OnObjectDeletedEventHandler(IObject Obj);

        public delegate void OnObjectsChangedEventHandler(IEnumObject Objs, alrinorObjectModificationReason eReason);
        public delegate void OnObjectsCreatedEventHandler(IEnumObject Objs);
        public delegate void OnObjectsDeletedEventHandler(IEnumObject Objs);
    }

    /// <summary>
    /// CObjectAttachment events.
    /// </summary>
    public abstract class ObjectAttachmentEvents
    {
        public delegate void OnAttachmentChangedEventHandler(IObjectAttachment Obj);
        public delegate void OnAttachmentCreatedEventHandler(IObjectAttachment Obj);
        public delegate void OnAttachmentDeletedEventHandler(IObjectAttachment Obj);
    }
    #endregion
}
