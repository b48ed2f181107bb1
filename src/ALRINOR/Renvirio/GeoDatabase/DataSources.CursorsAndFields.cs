/*
 * Managed wrappers over native DataSources interfaces and classes. The interface wrappers import
 * flat functions that take the interface pointer m_ip first and return an int HRESULT. Their
 * methods turn a negative result into a COMException, and their properties go through SetProperty
 * and GetProperty with the matching import. Cursors pass each returned pointer to GetInstance.
 * Conversion operators move between related interfaces through QueryInterface and turn null into
 * null without any native call. The classes ending in Class create a fresh native instance in
 * their constructor through CreateInstance and the matching exported factory.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;


namespace  ALRINOR.Renvirio.GeoDatabase
{
    //
    //  IGnssMetadata
    //
    [GuidAttribute("763235F9-7A98-4327-BC4F-EE6191251307")]
    public class IGnssMetadata : ComObject<IGnssMetadata>
    {
        #region Native Methods 

        /// <summary>
        /// Each metadata import is a put or get pair for one field: the interface pointer comes
        /// first, then the value, or an out parameter for the getter.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_Id(IntPtr ipI, int nId);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_Id(IntPtr ipI, out int nId);

        /// <summary>
        /// putref takes a raw interface pointer; the Antenna setter below sends IntPtr.Zero when
        /// given null.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IGnssMetadata_putref_Antenna(IntPtr ipI, IntPtr ipAntenna);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_Antenna(IntPtr ipI, out IntPtr ipAntenna);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_SolutionType(IntPtr ipI, int nSolutionType);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_SolutionType(IntPtr ipI, out int nSolutionType);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_PDOP(IntPtr ipI, double dPDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_PDOP(IntPtr ipI, out double dPDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_GDOP(IntPtr ipI, double dGDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_GDOP(IntPtr ipI, out double dGDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_HDOP(IntPtr ipI, double dHDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_HDOP(IntPtr ipI, out double dHDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_TDOP(IntPtr ipI, double dTDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_TDOP(IntPtr ipI, out double dTDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_VDOP(IntPtr ipI, double dVDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_VDOP(IntPtr ipI, out double dVDOP);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_AntennaHeight(IntPtr ipI, double dAntennaHeight);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_AntennaHeight(IntPtr ipI, out double dAntennaHeight);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_NumPtsAveraged(IntPtr ipI, int nNumPtsAbveraged);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_NumPtsAveraged(IntPtr ipI, out int nNumPtsAveraged);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_UsedSatSystems(IntPtr ipI, int nUsedSatSystems);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_UsedSatSystems(IntPtr ipI, out int nUsedSatSystems);

        /// <summary>
        /// The per-system count travels as one 64-bit integer in both directions.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_NumSatsPerSystem(IntPtr ipI, Int64 nNumSatsPerSystem);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_NumSatsPerSystem(IntPtr ipI, out Int64 nNumSatsPerSystem);

        /// <summary>
        /// Strings cross as BSTR. The marshaller allocates one for the setter and, for the getter,
        /// converts the returned BSTR to a string and frees it.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_RefStation(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strRefStation);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_RefStation(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strRefStation);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_DifferentialAge(IntPtr ipI, double dDifferentialAge);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_DifferentialAge(IntPtr ipI, out double dDifferentialAge);

        /// <summary>
        /// Times cross as OLE Automation date doubles; the DateTime properties below convert in
        /// both directions.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_StartObservationTime(IntPtr ipI, double dtStartObservationTime);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_StartObservationTime(IntPtr ipI, out double dtStartObservationTime);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_EndObservationTime(IntPtr ipI, double dtEndObservationTime);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_EndObservationTime(IntPtr ipI, out double dtEndObservationTime);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_put_Remarks(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strRemarks);

        [DllImport("DataSources")]
        static extern int IGnssMetadata_get_Remarks(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strRemarks);

        #endregion

        #region Public Properties

        /// <summary>
        /// Overload resolution on the delegate type picks the int form of SetProperty and
        /// GetProperty.
        /// </summary>
        public int Id
        {
            set { SetProperty(IGnssMetadata_put_Id, value); }
            get { return GetProperty(IGnssMetadata_get_Id); }
        }

        public IGnssAntenna Antenna
        {
            // Passes the antenna's own m_ip; this setter does no reference counting on it.
            set { SetProperty<IGnssAntenna>(IGnssMetadata_putref_Antenna, value == null ? IntPtr.Zero : value.m_ip);}
            // The generic GetProperty wraps the returned out pointer as an IGnssAntenna.
            get { return GetProperty<IGnssAntenna>(IGnssMetadata_get_Antenna);}
        }

        public int SolutionType
        {
            set { SetProperty(IGnssMetadata_put_SolutionType, value); }
            get { return GetProperty(IGnssMetadata_get_SolutionType);}
        }

        public double PDOP
        {
            set { SetProperty(IGnssMetadata_put_PDOP, value); }
            get { return GetProperty(IGnssMetadata_get_PDOP); }
        }

        public double GDOP
        {
            set { SetProperty(IGnssMetadata_put_GDOP, value); }
            get { return GetProperty(IGnssMetadata_get_GDOP); }
        }

        public double HDOP
        {
            set { SetProperty(IGnssMetadata_put_HDOP, value); }
            get { return GetProperty(IGnssMetadata_get_HDOP); }
        }

        public double TDOP
        {
            set { SetProperty(IGnssMetadata_put_TDOP, value); }
            get { return GetProperty(IGnssMetadata_get_TDOP); }
        }

        public double VDOP
        {
            set { SetProperty(IGnssMetadata_put_VDOP, value); }
            get { return GetProperty(IGnssMetadata_get_VDOP); }
        }

        public double AntennaHeight
        {
            set { SetProperty(IGnssMetadata_put_AntennaHeight, value); }
            get { return GetProperty(IGnssMetadata_get_AntennaHeight); }
        }

        public int NumPtsAveraged
        {
            set { SetProperty(IGnssMetadata_put_NumPtsAveraged, value); }
            get { return GetProperty(IGnssMetadata_get_NumPtsAveraged); }
        }

        public alrinorSatelliteSystems UsedDSatSystems
        {
            // The enum crosses as its int value and is cast back in the getter, so flag
            // combinations survive unchanged.
            set { SetProperty(IGnssMetadata_put_UsedSatSystems, (int)value); }
            get { return (alrinorSatelliteSystems)GetProperty(IGnssMetadata_get_UsedSatSystems); }
        }

        public Int64 NumSatsPerSystem
        {
            set { SetProperty(IGnssMetadata_put_NumSatsPerSystem, value); }
            get { return GetProperty(IGnssMetadata_get_NumSatsPerSystem);}
        }

        public string RefStation
        {
            set { SetProperty(IGnssMetadata_put_RefStation, value); }
            get { return GetProperty(IGnssMetadata_get_RefStation); }
        }

        public double DifferentialAge
        {
            set { SetProperty(IGnssMetadata_put_DifferentialAge, value); }
            get { return GetProperty(IGnssMetadata_get_DifferentialAge); }
        }

        public DateTime StartObservationTime
        {
            // ToOADate gives whole days plus a fraction of a day: a time six hours after midnight
            // ends in .25.
            set { SetProperty(IGnssMetadata_put_StartObservationTime, value.ToOADate()); }
            // FromOADate is applied to the returned double, turning the stored day count back into
            // a DateTime.
            get { return GetProperty(IGnssMetadata_get_StartObservationTime).FromOADate(); }
        }

        public DateTime EndObservationTime
        {
            set { SetProperty(IGnssMetadata_put_EndObservationTime, value.ToOADate()); }
            get { return GetProperty(IGnssMetadata_get_EndObservationTime).FromOADate(); }
        }

        public string Remarks
        {
            set { SetProperty(IGnssMetadata_put_Remarks, value); }
            get { return GetProperty(IGnssMetadata_get_Remarks); }
        }

        #endregion
    }

    //
    //  IObjectCursor
    //
    [GuidAttribute("5D189832-0318-4E39-B94A-62EEB8A3792D")]
    public class IObjectCursor : ComObject<IObjectCursor>
    {
        #region Native Methods

        [DllImport("DataSources")]
        static extern int IObjectCursor_Reset(IntPtr ipI);

        /// <summary>
        /// The next object comes back as a raw out pointer, which Next wraps.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IObjectCursor_Next(IntPtr ipI, out IntPtr ipObject);

        #endregion

        #region Public Methods

        public void Reset()
        {
            // Only negative HRESULTs throw; success codes such as S_FALSE (1) pass without notice.
            int nRes = IObjectCursor_Reset(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public IObject Next()
        {
            IntPtr ip;
            int nRes = IObjectCursor_Next(m_ip, out ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
            // The pointer goes to GetInstance whatever its value, because a non-negative result is
            // not inspected further.
            return GetInstance<IObject>(ip);
        }

        /// <summary>
        /// QueryInterface on the same native object; the cursor and feature cursor wrappers both
        /// reach it.
        /// </summary>
        public static explicit operator IObjectCursor(IFeatureCursor i)
        {
            return (i != null) ? i.QueryInterface<IObjectCursor>() : null;
        }
        public static explicit operator IFeatureCursor(IObjectCursor i)
        {
            return (i != null) ? i.QueryInterface<IFeatureCursor>() : null;
        }

        #endregion 
    }

    //
    //  IObjectEditCursor
    //
    [GuidAttribute("D950EDB3-C94F-48F3-8D12-89B6CAF43EC3")]
    public class IObjectEditCursor : ComObject<IObjectEditCursor>
    {
        #region Native Methods

        [DllImport("DataSources")]
        static extern int IObjectEditCursor_get_Type(IntPtr ipI, out int eType);

        [DllImport("DataSources")]
        static extern int IObjectEditCursor_Commit(IntPtr ipI);

        [DllImport("DataSources")]
        static extern int IObjectEditCursor_AddObject(IntPtr ipI, IntPtr Object);

        #endregion

        #region Public Properties

        public alrinorEditCursorType Type
        {
            // The native int is cast straight to the enum, so an unknown value passes through as a
            // number.
            get { return (alrinorEditCursorType)GetProperty(IObjectEditCursor_get_Type); }
        }

        #endregion

        #region Public Methods

        public void Commit()
        {
            // Commits whatever AddObject queued on this edit cursor on the native side.
            int nRes = IObjectEditCursor_Commit(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public void AddObject(IObject Object)
        {
            // Reading Object.m_ip throws NullReferenceException for a null argument before any
            // native call.
            int nRes = IObjectEditCursor_AddObject(m_ip, Object.m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        #endregion 
    }

    //
    //  IGeoObjectCursor
    //
    [GuidAttribute("E4337300-151D-4839-9631-DE7AE9FED2A6")]
    public class IGeoObjectCursor : ComObject<IGeoObjectCursor>
    {
        #region Native Methods

        [DllImport("DataSources")]
        static extern int IGeoObjectCursor_Reset(IntPtr ipI);

        /// <summary>
        /// Same shape as the object cursor: Reset, then Next returns the wrapped out pointer.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IGeoObjectCursor_Next(IntPtr ipI, out IntPtr ipGeoObject);

        #endregion

        #region Public Methods

        public void Reset()
        {
            int nRes = IGeoObjectCursor_Reset(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public IGeoObject Next()
        {
            IntPtr ip;
            int nRes = IGeoObjectCursor_Next(m_ip, out ip);
            // A negative result throws, so no wrapper is built for a failed fetch.
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
            return GetInstance<IGeoObject>(ip);
        }

        #endregion 
    }

    //
    //  IFeatureCursor
    //
    [GuidAttribute("7E266648-47A8-452B-A319-F64C80568C18")]
    public class IFeatureCursor : ComObject<IFeatureCursor>
    {
        #region Native Methods

        [DllImport("DataSources")]
        static extern int IFeatureCursor_Reset(IntPtr ipI);

        /// <summary>
        /// The feature cursor's fetch export is named NextFeature rather than Next.
        /// </summary>
        [DllImport("DataSources")]
        static extern int IFeatureCursor_NextFeature(IntPtr ipI, out IntPtr ipFeature);

        #endregion

        #region Public Methods

        public void Reset()
        {
            int nRes = IFeatureCursor_Reset(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public IFeatureObject NextFeature()
        {
            IntPtr ip;
            int nRes = IFeatureCursor_NextFeature(m_ip, out ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
            // Wrapped as IFeatureObject, the type AddFeature on the edit cursor expects.
            return GetInstance<IFeatureObject>(ip);
        }

        #endregion 
    }

    //
    //  _IFeatureEditCursor
    //
    [GuidAttribute("77DAF0A4-702C-4C24-8500-9A12F08F5CA9")]
    public class _IFeatureEditCursor : ComObject<IFeatureEditCursor>
    {
        #region Native Methods

        [DllImport("DataSources")]
        static extern int IFeatureEditCursor_get_Type(IntPtr ipI, out int eType);

        [DllImport("DataSources")]
        static extern int IFeatureEditCursor_Commit(IntPtr ipII);

        [DllImport("DataSources")]
        static extern int IFeatureEditCursor_AddFeature(IntPtr ipI, IntPtr ipFeature);

        #endregion

        #region Public Properties

        public alrinorEditCursorType Type
        {
            // The same int-to-enum cast as the object edit cursor's Type.
            get { return (alrinorEditCursorType)GetProperty(IFeatureEditCursor_get_Type); }
        }

        #endregion

        #region Public Methods

        public void Commit()
        {
            int nRes = IFeatureEditCursor_Commit(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public void AddFeature(IFeatureObject Feature)
        {
            // A null Feature throws NullReferenceException on Feature.m_ip before the native call.
            int nRes = IFeatureEditCursor_AddFeature(m_ip, Feature.m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        #endregion 
    }
    /// <summary>
    /// Inherits Type, Commit and AddFeature from the base class and adds only the conversions
    /// below.
    /// </summary>
    [GuidAttribute("B5811F0D-8755-4588-94AB-BCFBBF84F9EF")]
    public class IFeatureEditCursor : _IFeatureEditCursor
    {
        #region Public Methods

        /// <summary>
        /// Implicit, so an edit cursor passed where IFeatureCursor is expected runs QueryInterface
        /// with no cast in the source.
        /// </summary>
        public static implicit operator IFeatureCursor(IFeatureEditCursor i)
        {
            return (i != null) ? i.QueryInterface<IFeatureCursor>() : null;
        }
        public static explicit operator IFeatureEditCursor(IFeatureCursor i)
        {
            return (i != null) ? i.QueryInterface<IFeatureEditCursor>() : null;
        }
        /// <summary>
        /// Goes straight to the object cursor interface without passing through IFeatureCursor.
        /// </summary>
        public static explicit operator IObjectCursor(IFeatureEditCursor i)
        {
            return (i != null) ? i.QueryInterface<IObjectCursor>() : null;
        }

        #endregion
    }

    //
    //  ICadObjectCursor
    //
    [GuidAttribute("972311B2-BD93-4481-8516-1BB20BD95A62")]
    public class ICadObjectCursor : ComObject<ICadObjectCursor>
    {
        #region Native Methods

        [DllImport("DataSources")]
        static extern int ICadObjectCursor_Reset(IntPtr ipI);

        /// <summary>
        /// The CAD cursor's fetch export is NextObject; like the other cursors it returns a raw out
        /// pointer.
        /// </summary>
        [DllImport("DataSources")]
        static extern int ICadObjectCursor_NextObject(IntPtr ipI, out IntPtr ipObject);

        #endregion

        #region Public Methods

        public void Reset()
        {
            int nRes = ICadObjectCursor_Reset(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public ICadObject NextObject()
        {
            IntPtr ip;
            int nRes = ICadObjectCursor_NextObject(m_ip, out ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
            // Wrapped as ICadObject, the object type specific to this cursor.
            return GetInstance<ICadObject>(ip);
        }

        public static explicit operator IObjectCursor(ICadObjectCursor i)
        {
            return (i != null) ? i.QueryInterface<IObjectCursor>() : null;
        }
        /// <summary>
        /// Explicit, since a general object cursor may not expose the CAD interface.
        /// </summary>
        public static explicit operator ICadObjectCursor(IObjectCursor i)
        {
            return (i != null) ? i.QueryInterface<ICadObjectCursor>() : null;
        }

        #endregion 
    }

    //
    //  ITransaction
    //
    [GuidAttribute("AEF2525D-8BCB-46B0-93FC-2216A7FED1B9")]
    public class ITransaction : ComObject<ITransaction>
    {
        #region Native Methods

        [DllImport("DataSources")]
        static extern int ITransaction_Start(IntPtr ipI);

        [DllImport("DataSources")]
        static extern int ITransaction_Abort(IntPtr ipI);

        [DllImport("DataSources")]
        static extern int ITransaction_Commit(IntPtr ipI);

        /// <summary>
        /// A P/Invoke bool out parameter is marshalled by default as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("DataSources")]
        static extern int ITransaction_IsInTransaction(IntPtr ipI, out bool bIsInTransaction);

        #endregion

        #region Public Methods

        public void Start()
        {
            // Start, Abort and Commit share one pattern: only a negative HRESULT raises a
            // COMException.
            int nRes = ITransaction_Start(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public void Abort()
        {
            int nRes = ITransaction_Abort(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public void Commit()
        {
            int nRes = ITransaction_Commit(m_ip);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
        }

        public bool IsInTransaction()
        {
            bool bIsInTransaction = false;
            // The flag is returned only when the call succeeds; a failure throws instead.
            int nRes = ITransaction_IsInTransaction(m_ip, out bIsInTransaction);
            if (nRes < 0)
                throw new COMException("Failed to call method.", nRes);
            return bIsInTransaction;
        }

        /// <summary>
        /// Lets a dataset be used as a transaction through QueryInterface; the reverse operator
        /// below goes back.
        /// </summary>
        public static explicit operator ITransaction(IDataset i)
        {
            return (i != null) ? i.QueryInterface<ITransaction>() : null;
        }
        public static explicit operator IDataset(ITransaction i)
        {
            return (i != null) ? i.QueryInterface<IDataset>() : null;
        }

        /// <summary>
        /// The same pair of conversions for geo datasets.
        /// </summary>
        public static explicit operator ITransaction(IGeoDataset i)
        {
            return (i != null) ? i.QueryInterface<ITransaction>() : null;
        }
        public static explicit operator IGeoDataset(ITransaction i)
        {
            return (i != null) ? i.QueryInterface<IGeoDataset>() : null;
        }

        /// <summary>
        /// The same pair for feature classes, so a feature class can start and commit its own
        /// transaction.
        /// </summary>
        public static explicit operator ITransaction(IFeatureClass i)
        {
            return (i != null) ? i.QueryInterface<ITransaction>() : null;
        }
        public static explicit operator IFeatureClass(ITransaction i)
        {
            return (i != null) ? i.QueryInterface<IFeatureClass>() : null;
        }

        #endregion 
    }

    //
	//  GeometryDefinitionClass
	//
    [GuidAttribute("062ACA4C-6DBF-4501-BF7E-DCAED1074356")]
    public class GeometryDefinitionClass : IGeometryDefinition
    {
        /// <summary>
        /// The factory export writes the new instance's interface pointer into the out parameter.
        /// </summary>
        [DllImport("DataSources")]
        static extern int GeometryDefinitionClass_CreateInstance(out IntPtr ipInterface);

        public GeometryDefinitionClass()
        {
            // CreateInstance calls the factory so that this wrapper holds a freshly created native
            // geometry definition.
            CreateInstance<GeometryDefinitionClass>(GeometryDefinitionClass_CreateInstance);
        }
    }

    //
    //  FieldClass
    //
    [GuidAttribute("BA04E73D-00A8-4780-B009-90988501D144")]
    public class FieldClass : IField2
    {
        [DllImport("DataSources")]
        static extern int FieldClass_CreateInstance(out IntPtr ipInterface);

        /// <summary>
        /// Exposes IField2 members on a new native field object.
        /// </summary>
        public FieldClass()
        {
            CreateInstance<FieldClass>(FieldClass_CreateInstance);
        }
    }

    //
    //  ColorFieldClass
    //
    [GuidAttribute("FDBF507B-FB52-47B0-B8C2-E490448208FF")]
    public class ColorFieldClass : IColorField
    {
        [DllImport("DataSources")]
        static extern int ColorFieldClass_CreateInstance(out IntPtr ipInterface);

        /// <summary>
        /// Creates a new native color field behind the IColorField members.
        /// </summary>
        public ColorFieldClass()
        {
            CreateInstance<ColorFieldClass>(ColorFieldClass_CreateInstance);
        }
    }

    //
    //  SymbolFieldClass
    //
    [GuidAttribute("FDBF507B-FB52-47B0-B8C2-E490448208FF")]
    public class SymbolFieldClass : ISymbolField
    {
        [DllImport("DataSources")]
        static extern int SymbolFieldClass_CreateInstance(out IntPtr ipInterface);

        /// <summary>
        /// Creates a new native symbol field behind the ISymbolField members.
        /// </summary>
        public SymbolFieldClass()
        {
            CreateInstance<SymbolFieldClass>(SymbolFieldClass_CreateInstance);
        }
    }

    //
    // AutoAccuracyFieldClass
    //
    [GuidAttribute("F88F8AB3-C00E-41B9-8E0F-0C5422B4FA91")]
    public class AutoAccuracyFieldClass : IAutoAccuracyField
    {
        [DllImport("DataSources")]
        static extern int AutoAccuracyFieldClass_CreateInstance(out IntPtr ipInterface);

        /// <summary>
        /// Creates a new native accuracy field behind the IAutoAccuracyField members.
        /// </summary>
        public AutoAccuracyFieldClass()
        {
            CreateInstance<AutoAccuracyFieldClass>(AutoAccuracyFieldClass_CreateInstance);
        }

    }

    //
    // AutoEditorFieldClass
    //
    [GuidAttribute("9B0ACC8D-B636-49AF-9361-BED9CD764D87")]
    public class AutoEditorFieldClass : IAutoEditorField
    {
        [DllImport("DataSources")]
        static extern int AutoEditorFieldClass_CreateInstance(out IntPtr ipInterface);

        /// <summary>
        /// Creates a new native editor field behind the IAutoEditorField members.
        /// </summary>
        public AutoEditorFieldClass()
        {
            CreateInstance<AutoEditorFieldClass>(AutoEditorFieldClass_CreateInstance);
        }

    }

    //
    // AutoShapeLengthFieldClass
    //
    [GuidAttribute("635371A7-90E5-4E6B-AC6F-5F6DEB0DEAE1")]
    public class AutoShapeLengthFieldClass : IAutoShapeLengthField
    {
        [DllImport("DataSources")]
        static extern int AutoShapeLengthFieldClass_CreateInstance(out IntPtr ipInterface);

        /// <summary>
        /// Creates a new native shape-length field behind the IAutoShapeLengthField members.
        /// </summary>
        public AutoShapeLengthFieldClass()
        {
            CreateInstance<AutoShapeLengthFieldClass>(AutoShapeLengthFieldClass_CreateInstance);
        }

    }

    //
    // AutoShapeAreaFieldClass
    //
    [GuidAttribute("32BC82E7-538D-47F5-8CB0-10E99CF11D77")]
    public class AutoShapeAreaFieldClass : IAutoShapeAreaField
    {
        [DllImport("DataSources")]
        static extern int AutoShapeAreaFieldClass_CreateInstance(out IntPtr ipInterface);

        /// <summary>
        /// Creates a new native shape-area field behind the IAutoShapeAreaField members.
        /// </summary>
        public AutoShapeAreaFieldClass()
        {
            CreateInstance<AutoShapeAreaFieldClass>(AutoShapeAreaFieldClass_CreateInstance);
        }

    }

}
