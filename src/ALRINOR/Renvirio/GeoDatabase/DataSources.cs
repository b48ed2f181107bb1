using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Map;
using ALRINOR.Renvirio.SpatialReferences;
#pragma warning disable 1591

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    ///  Interface for a CAD dataset. CAD datasets are wrappers for a feature class in CAD
    /// </summary>
    [Guid("164ADCC2-97C0-455C-AB73-9CB68A3C6CE1")]
    public class ICadDataset : ComObject<ICadDataset>, IObjectClassEvents
    {
        [DllImport("DataSources")]
        static extern int ICadDataset_put_Visible(IntPtr ipI, bool vbVisible);
        [DllImport("DataSources")]
        static extern int ICadDataset_get_Visible(IntPtr ipI, out bool vbVisible);
        new public bool Visible
        {
            set { SetProperty(ICadDataset_put_Visible, value); }
            get { return GetProperty(ICadDataset_get_Visible); }
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_putref_Color(IntPtr ipI, IntPtr ipColor);
        [DllImport("DataSources")]
        static extern int ICadDataset_get_Color(IntPtr ipI, out IntPtr ipColor);
        new public IColor Color
        {
            set { SetProperty<IColor>(ICadDataset_putref_Color, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<IColor>(ICadDataset_get_Color); }
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_put_Lineweight(IntPtr ipI, int eWeight);
        [DllImport("DataSources")]
        static extern int ICadDataset_get_Lineweight(IntPtr ipI, out int eWeight);
        new public alrinorCadLineweight Lineweight
        {
            set { SetProperty(ICadDataset_put_Lineweight, (int)value); }
            get { return (alrinorCadLineweight)GetProperty(ICadDataset_get_Lineweight); }
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_putref_PointSymbol(IntPtr ipI, IntPtr ipSymbol);
        [DllImport("DataSources")]
        static extern int ICadDataset_get_PointSymbol(IntPtr ipI, out IntPtr ipSymbol);
        new public ISymbol PointSymbol
        {
            set { SetProperty<ISymbol>(ICadDataset_putref_PointSymbol, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<ISymbol>(ICadDataset_get_PointSymbol); }
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_putref_LineSymbol(IntPtr ipI, IntPtr ipSymbol);
        [DllImport("DataSources")]
        static extern int ICadDataset_get_LineSymbol(IntPtr ipI, out IntPtr ipSymbol);
        new public ISymbol LineSymbol
        {
            set { SetProperty<ISymbol>(ICadDataset_putref_LineSymbol, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<ISymbol>(ICadDataset_get_LineSymbol); }
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_putref_PolygonSymbol(IntPtr ipI, IntPtr ipSymbol);
        [DllImport("DataSources")]
        static extern int ICadDataset_get_PolygonSymbol(IntPtr ipI, out IntPtr ipSymbol);
        new public ISymbol PolygonSymbol
        {
            set { SetProperty<ISymbol>(ICadDataset_putref_PolygonSymbol, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<ISymbol>(ICadDataset_get_PolygonSymbol); }
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_GetSymbols(IntPtr ipI, int eShapeType, out IntPtr ipSymbols);
        /// <summary>
        ///  Returns all the symbols for a give geometry type in the feature class.
        /// </summary>
        /// <param name="eShapeType">The geometry type</param>
        /// <returns>An enumeration of symbols</returns>
        public IEnumSymbol GetSymbols(alrinorGeometryType eShapeType)
        {
            IntPtr ipSymbols;
            int hr = ICadDataset_GetSymbols(m_ip, (int)eShapeType, out ipSymbols);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<IEnumSymbol>(ipSymbols, false);
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_GetObjectClass(IntPtr ipI, int eType, out IntPtr ipObjClass);
        /// <summary>
        ///  Gets an IObjectClass for a given geometry type from the underlying CAD layer
        /// </summary>
        /// <param name="eType">One of the following: alrinorGeometryPoint, alrinorGeometryPolyLine or alrinorGeometryPolygon</param>
        /// <returns>An object class for the specified geometry type</returns>
        public IObjectClass GetObjectClass(alrinorGeometryType eType)
        {
            IntPtr ipObjClass;
            int hr = ICadDataset_GetObjectClass(m_ip, (int)eType, out ipObjClass);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<IObjectClass>(ipObjClass, false);
        }
        [DllImport("DataSources")]
        static extern int ICadDataset_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipCadObjCursor);
        /// <summary>
        ///  Search for objects in the CAD dataset using the given query filter
        /// </summary>
        /// <param name="QueryFilter"> the query filter to apply on the search</param>
        /// <param name="bRecycling"> indicates whether cursor recycling should be enabled or not</param>
        /// <returns>Returns a new cursor (recycling disabled) / the internal cursor (recycling enabled) that
        /// provides access to CAD features of the given CAD feature class.</returns>
        public ICadObjectCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr ipCadObjCursor;
            int hr = ICadDataset_Search(m_ip, QueryFilter==null?IntPtr.Zero:QueryFilter.m_ip, bRecycling, out ipCadObjCursor);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<ICadObjectCursor>(ipCadObjCursor, false);
        }
        [DllImport("DataSources")]
        static extern void Register_ObjectClass_OnObjectCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectCreatedEventHandler fp);
        OnObjectCreatedEventHandler m_fpOnObjectCreated;
        //This event is the event we subscribe to.
        event ObjectClassEvents.OnObjectCreatedEventHandler m_evOnObjectCreated;
        [DllImport("DataSources")]
        static extern void Unregister_ObjectClass_OnObjectCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectCreatedEventHandler fp);
        void IObjectClassEvents_OnObjectCreated(IntPtr ipObj)
        {
            try
            {
                if (m_evOnObjectCreated != null)
                    m_evOnObjectCreated(GetInstance<IObject>(ipObj, true));
            }
            catch { }
        }
        /// <summary>
        /// Registers event OnObjectCreated will add your event into event queue which will reference when object create something.
        /// </summary>
        public event ObjectClassEvents.OnObjectCreatedEventHandler OnObjectCreated
        {
            add
            {
                m_evOnObjectCreated += value;
                if (m_fpOnObjectCreated == null)
                {
                    m_fpOnObjectCreated = new OnObjectCreatedEventHandler(IObjectClassEvents_OnObjectCreated);
                    Register_ObjectClass_OnObjectCreated(m_ip, m_fpOnObjectCreated);
                }
            }
            remove
            {
                m_evOnObjectCreated -= value;
                if (m_evOnObjectCreated == null || m_evOnObjectCreated.GetInvocationList().Length == 0)
                {
                    Unregister_ObjectClass_OnObjectCreated(m_ip, m_fpOnObjectCreated);
                    m_fpOnObjectCreated = null;
                }
            }
        }
        [DllImport("DataSources")]
        static extern void Register_ObjectClass_OnObjectChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectChangedEventHandler fp);
        OnObjectChangedEventHandler m_fpOnObjectChanged;
        //This event is the event we subscribe to.
        event ObjectClassEvents.OnObjectChangedEventHandler m_evOnObjectChanged;
        [DllImport("DataSources")]
        static extern void Unregister_ObjectClass_OnObjectChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectChangedEventHandler fp);
        void IObjectClassEvents_OnObjectChanged(IntPtr ipObj, int eReason)
        {
            try
            {
                if (m_evOnObjectChanged != null)
                    m_evOnObjectChanged(GetInstance<IObject>(ipObj, true), (alrinorObjectModificationReason)eReason);
            }
            catch { }
        }
        /// <summary>
        /// Registers the OnObjectChanged event. this event will notify when any object has been changed
        /// your added methods will be called with the changed object.
        /// </summary>
        public event ObjectClassEvents.OnObjectChangedEventHandler OnObjectChanged
        {
            add
            {
                m_evOnObjectChanged += value;
                if (m_fpOnObjectChanged == null)
                {
                    m_fpOnObjectChanged = new OnObjectChangedEventHandler(IObjectClassEvents_OnObjectChanged);
                    Register_ObjectClass_OnObjectChanged(m_ip, m_fpOnObjectChanged);
                }
            }
            remove
            {
                m_evOnObjectChanged -= value;
                if (m_evOnObjectChanged == null || m_evOnObjectChanged.GetInvocationList().Length == 0)
                {
                    Unregister_ObjectClass_OnObjectChanged(m_ip, m_fpOnObjectChanged);
                    m_fpOnObjectChanged = null;
                }
            }
        }
        [DllImport("DataSources")]
        static extern void Register_ObjectClass_OnObjectDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectDeletedEventHandler fp);
        OnObjectDeletedEventHandler m_fpOnObjectDeleted;
        //This event is the event we subscribe to.
        event ObjectClassEvents.OnObjectDeletedEventHandler m_evOnObjectDeleted;
        [DllImport("DataSources")]
        static extern void Unregister_ObjectClass_OnObjectDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectDeletedEventHandler fp);
        void IObjectClassEvents_OnObjectDeleted(IntPtr ipObj)
        {
            try
            {
                if (m_evOnObjectDeleted != null)
                    m_evOnObjectDeleted(GetInstance<IObject>(ipObj, true));
            }
            catch { }
        }
        /// <summary>
        /// Registers OnObjectDeleted event, will check if the object has been deleted and return that object
        /// </summary>
        public event ObjectClassEvents.OnObjectDeletedEventHandler OnObjectDeleted
        {
            add
            {
                m_evOnObjectDeleted += value;
                if (m_fpOnObjectDeleted == null)
                {
                    m_fpOnObjectDeleted = new OnObjectDeletedEventHandler(IObjectClassEvents_OnObjectDeleted);
                    Register_ObjectClass_OnObjectDeleted(m_ip, m_fpOnObjectDeleted);
                }
            }
            remove
            {
                m_evOnObjectDeleted -= value;
                if (m_evOnObjectDeleted == null || m_evOnObjectDeleted.GetInvocationList().Length == 0)
                {
                    Unregister_ObjectClass_OnObjectDeleted(m_ip, m_fpOnObjectDeleted);
                    m_fpOnObjectDeleted = null;
                }
            }
        }
        [DllImport("DataSources")]
        static extern void Register_ObjectClass_OnObjectsCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsCreatedEventHandler fp);
        OnObjectsCreatedEventHandler m_fpOnObjectsCreated;
        //This event is the event we subscribe to.
        event ObjectClassEvents.OnObjectsCreatedEventHandler m_evOnObjectsCreated;
        [DllImport("DataSources")]
        static extern void Unregister_ObjectClass_OnObjectsCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsCreatedEventHandler fp);
        void IObjectClassEvents_OnObjectsCreated(IntPtr ipObjs)
        {
            try
            {
                if (m_evOnObjectsCreated != null)
                    m_evOnObjectsCreated(GetInstance<IEnumObject>(ipObjs, true));
            }
            catch { }
        }

        /// <summary>
        /// Registers the OnObjectsCreated event. this event will notify when new objects are created
        /// your added methods will be called with the created Objects.
        /// </summary>
        public event ObjectClassEvents.OnObjectsCreatedEventHandler OnObjectsCreated
        {
            add
            {
                m_evOnObjectsCreated += value;
                if (m_fpOnObjectsCreated == null)
                {
                    m_fpOnObjectsCreated = new OnObjectsCreatedEventHandler(IObjectClassEvents_OnObjectsCreated);
                    Register_ObjectClass_OnObjectsCreated(m_ip, m_fpOnObjectsCreated);
                }
            }
            remove
            {
                m_evOnObjectsCreated -= value;
                if (m_evOnObjectsCreated == null || m_evOnObjectsCreated.GetInvocationList().Length == 0)
                {
                    Unregister_ObjectClass_OnObjectsCreated(m_ip, m_fpOnObjectsCreated);
                    m_fpOnObjectsCreated = null;
                }
            }
        }
        [DllImport("DataSources")]
        static extern void Register_ObjectClass_OnObjectsChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsChangedEventHandler fp);
        OnObjectsChangedEventHandler m_fpOnObjectsChanged;
        //This event is the event we subscribe to.
        event ObjectClassEvents.OnObjectsChangedEventHandler m_evOnObjectsChanged;
        [DllImport("DataSources")]
        static extern void Unregister_ObjectClass_OnObjectsChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsChangedEventHandler fp);
        void IObjectClassEvents_OnObjectsChanged(IntPtr ipObj, int eReason)
        {
            try
            {
                if (m_evOnObjectsChanged != null)
                    m_evOnObjectsChanged(GetInstance<IEnumObject>(ipObj, true), (alrinorObjectModificationReason)eReason);
            }
            catch { }
        }
        /// <summary>
        /// Register OnObjectsChanged event , will check if any object has been changed it will return all the changed objects
        /// </summary>
        public event ObjectClassEvents.OnObjectsChangedEventHandler OnObjectsChanged
        {
            add
            {
                m_evOnObjectsChanged += value;
                if (m_fpOnObjectsChanged == null)
                {
                    m_fpOnObjectsChanged = new OnObjectsChangedEventHandler(IObjectClassEvents_OnObjectsChanged);
                    Register_ObjectClass_OnObjectsChanged(m_ip, m_fpOnObjectsChanged);
                }
            }
            remove
            {
                m_evOnObjectsChanged -= value;
                if (m_evOnObjectsChanged == null || m_evOnObjectsChanged.GetInvocationList().Length == 0)
                {
                    Unregister_ObjectClass_OnObjectsChanged(m_ip, m_fpOnObjectsChanged);
                    m_fpOnObjectsChanged = null;
                }
            }
        }
        [DllImport("DataSources")]
        static extern void Register_ObjectClass_OnObjectsDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsDeletedEventHandler fp);
        OnObjectsDeletedEventHandler m_fpOnObjectsDeleted;

        //This event is the event we subscribe to.
        event ObjectClassEvents.OnObjectsDeletedEventHandler m_evOnObjectsDeleted;
        [DllImport("DataSources")]
        static extern void Unregister_ObjectClass_OnObjectsDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsDeletedEventHandler fp);
        void IObjectClassEvents_OnObjectsDeleted(IntPtr ipObjs)
        {
            try
            {
                if (m_evOnObjectsDeleted != null)
                    m_evOnObjectsDeleted(GetInstance<IEnumObject>(ipObjs, true));
            }
            catch { }
        }
        /// <summary>
        /// Registers the OnObjectsDeleted event, will check if any object has been deleted and will return all the deleted feature list.
        /// </summary>
        public event ObjectClassEvents.OnObjectsDeletedEventHandler OnObjectsDeleted
        {
            add
            {
                m_evOnObjectsDeleted += value;
                if (m_fpOnObjectsDeleted == null)
                {
                    m_fpOnObjectsDeleted = new OnObjectsDeletedEventHandler(IObjectClassEvents_OnObjectsDeleted);
                    Register_ObjectClass_OnObjectsDeleted(m_ip, m_fpOnObjectsDeleted);
                }
            }
            remove
            {
                m_evOnObjectsDeleted -= value;
                if (m_evOnObjectsDeleted == null || m_evOnObjectsDeleted.GetInvocationList().Length == 0)
                {
                    Unregister_ObjectClass_OnObjectsDeleted(m_ip, m_fpOnObjectsDeleted);
                    m_fpOnObjectsDeleted = null;
                }
            }
        }
        ~ICadDataset()
        {
            // Clear events.
            if (m_fpOnObjectCreated != null)
                Unregister_ObjectClass_OnObjectCreated(m_ip, m_fpOnObjectCreated);
            if (m_fpOnObjectChanged != null)
                Unregister_ObjectClass_OnObjectChanged(m_ip, m_fpOnObjectChanged);
            if (m_fpOnObjectDeleted != null)
                Unregister_ObjectClass_OnObjectDeleted(m_ip, m_fpOnObjectDeleted);
            if (m_fpOnObjectsCreated != null)
                Unregister_ObjectClass_OnObjectsCreated(m_ip, m_fpOnObjectsCreated);
            if (m_fpOnObjectsChanged != null)
                Unregister_ObjectClass_OnObjectsChanged(m_ip, m_fpOnObjectsChanged);
            if (m_fpOnObjectsDeleted != null)
                Unregister_ObjectClass_OnObjectsDeleted(m_ip, m_fpOnObjectsDeleted);
        }
        /// <summary>
        /// Convert from IDataset to ICadDataset
        /// </summary>
        /// <param name="i">The IDataset to convert</param>
        /// <returns>ICadDataset interface, could be null</returns>
        public static explicit operator ICadDataset(IDataset i)
        {
            return i == null ? null : i.QueryInterface<ICadDataset>();
        }
        /// <summary>
        /// Convert from ICadDataset to IDataset
        /// </summary>
        /// <param name="i">The ICadDataset to convert</param>
        /// <returns>IDataset interface, could be null</returns>
        public static explicit operator IDataset(ICadDataset i)
        {
            return i == null ? null : i.QueryInterface<IDataset>();
        }
        /// <summary>
        /// Convert from IGeoDataset to ICadDataset
        /// </summary>
        /// <param name="i">The IGeoDataset to convert</param>
        /// <returns>ICadDataset interface, could be null</returns>
        public static explicit operator ICadDataset(IGeoDataset i)
        {
            return i == null ? null : i.QueryInterface<ICadDataset>();
        }
        /// <summary>
        /// Convert from ICadDataset to IGeoDataset
        /// </summary>
        /// <param name="i">The ICadDataset to convert</param>
        /// <returns>IGeoDataset interface, could be null</returns>
        public static explicit operator IGeoDataset(ICadDataset i)
        {
            return i == null ? null : i.QueryInterface<IGeoDataset>();
        }
        delegate void OnObjectCreatedEventHandler(IntPtr ipObj);
        delegate void OnObjectChangedEventHandler(IntPtr ipObj, int eReason);
        delegate void OnObjectDeletedEventHandler(IntPtr ipObj);
        delegate void OnObjectsCreatedEventHandler(IntPtr ipObj);
        delegate void OnObjectsChangedEventHandler(IntPtr ipObj, int eReason);
        delegate void OnObjectsDeletedEventHandler(IntPtr ipObj);
    }
    [Guid("A5DE3C96-860D-4F16-B247-F804C742BBDB")]
    public class ICadWorkspace : ComObject<ICadWorkspace>
    {
        [DllImport("DataSources")]
        static extern int ICadWorkspace_get_NumDatasets(IntPtr ipI, out int nNumDatasets);
        new public int NumDatasets
        {
            get { return GetProperty(ICadWorkspace_get_NumDatasets); }
        }
        [DllImport("DataSources")]
        static extern int ICadWorkspace_GetObject(IntPtr ipI, long nID, out IntPtr ipCadObject);
        /// <summary>
        ///  Retrieves a CAD feature for a given CAD feature class as ComObject.
        /// </summary>
        /// <param name="nID">Specifies the ID (_FID) of the CAD object to be retrieved.</param>
        /// <returns>ComObject which implements the ICadObject interface</returns>
        public ICadObject GetObject(long nID)
        {
            IntPtr ipCadObject;
            int hr = ICadWorkspace_GetObject(m_ip, nID, out ipCadObject);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<ICadObject>(ipCadObject, false);
        }
        [DllImport("DataSources")]
        static extern int ICadWorkspace_GetDataset(IntPtr ipI, int nIndex, out IntPtr ipCadDataset);
        /// <summary>
        /// Retrieves the individual datasets that comprise the project file defined in the workspace.
        /// </summary>
        /// <param name="nIndex">Index of the dataset in the zero-based collection of datasets.</param>
        /// <returns>CAD dataset</returns>
        public ICadDataset GetDataset(int nIndex)
        {
            IntPtr ipCadDataset;
            int hr = ICadWorkspace_GetDataset(m_ip, nIndex, out ipCadDataset);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<ICadDataset>(ipCadDataset, false);
        }
        [DllImport("DataSources")]
        static extern int ICadWorkspace_GetDatasetByName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipCadDataset);
        /// <summary>
        ///  Retrieves the individual dataset of the project file defined in the workspace.
        /// </summary>
        /// <param name="strName">Name of the dataset which need to be retrieved.</param>
        /// <returns>CAD dataset</returns>
        public ICadDataset GetDatasetByName(string strName)
        {
            IntPtr ipCadDataset;
            int hr = ICadWorkspace_GetDatasetByName(m_ip, strName, out ipCadDataset);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<ICadDataset>(ipCadDataset, false);
        }
        [DllImport("DataSources")]
        static extern int ICadWorkspace_CreateDataset(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, IntPtr ipFields, out IntPtr ipFeatureClass);
        /// <summary>
        /// Creates a new CAD dataset in the workspace.
        /// </summary>
        /// <param name="strName">The name of the new CAD dataset</param>
        /// <param name="Fields">The list of fields of the new data store.</param>
        /// <returns>The new CAD dataset</returns>
        public ICadDataset CreateDataset(string strName, IFields Fields)
        {
            IntPtr ipFeatureClass;
            int hr = ICadWorkspace_CreateDataset(m_ip, strName, Fields==null?IntPtr.Zero:Fields.m_ip, out ipFeatureClass);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<ICadDataset>(ipFeatureClass, false);
        }
        [DllImport("DataSources")]
        static extern int ICadWorkspace_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr iCadObjectCursor);
        /// <summary>
        ///  Search for objects in the available CAD datasets using the given query filter
        /// </summary>
        /// <param name="QueryFilter">The query filter to apply on the search</param>
        /// <param name="bRecycling">Indicates whether cursor recycling should be enabled or not</param>
        /// <returns>Returns a new cursor (recycling disabled) / the internal cursor (recycling enabled) that
        /// provides access to CAD features of the datasets contained by the CAD workspace</returns>
        public ICadObjectCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr iCadObjectCursor;
            int hr = ICadWorkspace_Search(m_ip, QueryFilter==null?IntPtr.Zero:QueryFilter.m_ip, bRecycling, out iCadObjectCursor);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return GetInstance<ICadObjectCursor>(iCadObjectCursor, false);
        }
        /// <summary>
        /// Convert from IWorkspace to ICadWorkspace
        /// </summary>
        /// <param name="i">The IWorkspace to convert</param>
        /// <returns>ICadWorkspace interface, could be null</returns>
        public static explicit operator ICadWorkspace(IWorkspace i)
        {
            return i == null ? null : i.QueryInterface<ICadWorkspace>();
        }
        /// <summary>
        /// Convert from ICadWorkspace to IWorkspace
        /// </summary>
        /// <param name="i">The ICadWorkspace to convert</param>
        /// <returns>IWorkspace interface, could be null</returns>
        public static explicit operator IWorkspace(ICadWorkspace i)
        {
            return i == null ? null : i.QueryInterface<IWorkspace>();
        }
        /// <summary>
        /// Convert from ICadWorkspace to IDataset
        /// </summary>
        /// <param name="i">The ICadWorkspace to convert</param>
        /// <returns>IDataset interface, could be null</returns>
        public static explicit operator IDataset(ICadWorkspace i)
        {
            return i == null ? null : i.QueryInterface<IDataset>();
        }
        /// <summary>
        /// Convert from ICadWorkspace to IGeoDataset
        /// </summary>
        /// <param name="i">The ICadWorkspace to convert</param>
        /// <returns>IGeoDataset interface, could be null</returns>
        public static explicit operator IGeoDataset(ICadWorkspace i)
        {
            return i == null ? null : i.QueryInterface<IGeoDataset>();
        }
        /// <summary>
        /// Convert from ICadWorkspace to IGeoDatasetEdit
        /// </summary>
        /// <param name="i">The ICadWorkspace to convert</param>
        /// <returns>IGeoDatasetEdit interface, could be null</returns>
        public static explicit operator IGeoDatasetEdit(ICadWorkspace i)
        {
            return i == null ? null : i.QueryInterface<IGeoDatasetEdit>();
        }
    }
    /// <summary>
    /// Provides validation methods for workspaces.
    /// </summary>
    [Guid("081C84FF-8A85-47FF-A29A-55668428AECF")]
    public class IWorkspaceValidator : ComObject<IWorkspaceValidator>
    {
        [DllImport("DataSources")]
        static extern int IWorkspaceValidator_IsTableNameValid(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out bool bValid);
        /// <summary>
        /// This method checks if it's possible to create the specified table name in the given workspace.
        /// </summary>
        /// <param name="strName">The specified table name to be checked</param>
        /// <returns>A bool value indicating whether the specified table name is valid, true indicates valid, otherwise false</returns>
        public bool IsTableNameValid(string strName)
        {
            bool bValid;
            int hr = IWorkspaceValidator_IsTableNameValid(m_ip, strName, out bValid);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return bValid;
        }

        [DllImport("DataSources")]
        static extern int IWorkspaceValidator_ValidateTableName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, [MarshalAs(UnmanagedType.BStr)] out string strNewName);
        /// <summary>
        /// This method validate that it's possible to create the specified table name in the given workspace and return a valid table name
        /// </summary>
        /// <param name="strName">The specified table name to be validated</param>
        /// <returns>A valid table name</returns>
        public string ValidateTableName(string strName)
        {
            string strNewName;
            int hr = IWorkspaceValidator_ValidateTableName(m_ip, strName, out strNewName);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return strNewName;
        }

        [DllImport("DataSources")]
        static extern int IWorkspaceValidator_IsFieldNameValid(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, IntPtr ipFields, out bool bValid);
        /// <summary>
        /// This method checks that the specified field name is valid in the given workspace,the fields collection provides the fields(columns) of the table to which you wish to add a field.
        /// </summary>
        /// <param name="strName">The specified field name to check</param>
        /// <param name="Fields">The specified fields to be checked</param>
        public bool IsFieldNameValid(string strName, IFields Fields)
        {
            bool bValid;
            int hr = IWorkspaceValidator_IsFieldNameValid(m_ip, strName, Fields == null ? IntPtr.Zero : Fields.m_ip, out bValid);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return bValid;
        }

        [DllImport("DataSources")]
        static extern int IWorkspaceValidator_ValidateFieldName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, IntPtr ipFields, [MarshalAs(UnmanagedType.BStr)] out string strNewName);
        /// <summary>
        /// This method validate the specified field name which is valid in the given workspace,the fields collection provides the fields(columns) of the table to which you wish to add a field.
        /// </summary>
        /// <param name="strName">The specified field name to validate</param>
        /// <param name="Fields">The specified fields to be validate</param>
        public string ValidateFieldName(string strName, IFields Fields)
        {
            string strNewName;
            int hr = IWorkspaceValidator_ValidateFieldName(m_ip, strName, Fields == null ? IntPtr.Zero : Fields.m_ip, out strNewName);
            if (hr < 0)
                throw new COMException("Failed to call method.", hr);
            return strNewName;
        }
        /// <summary>
        /// Convert from IWorkspace to IWorkspaceValidator
        /// </summary>
        /// <param name="i">The IWorkspace to convert</param>
        /// <returns>IWorkspaceValidator interface, could be null</returns>
        public static explicit operator IWorkspaceValidator(IWorkspace i)
        {
            return i == null ? null : i.QueryInterface<IWorkspaceValidator>();
        }
        /// <summary>
        /// Convert from IFeatureWorkspace to IWorkspaceValidator
        /// </summary>
        /// <param name="i">The IFeatureWorkspace to convert</param>
        /// <returns>IWorkspaceValidator interface, could be null</returns>
        public static explicit operator IWorkspaceValidator(IFeatureWorkspace i)
        {
            return i == null ? null : i.QueryInterface<IWorkspaceValidator>();
        }
    }
}
#pragma warning restore 1591
