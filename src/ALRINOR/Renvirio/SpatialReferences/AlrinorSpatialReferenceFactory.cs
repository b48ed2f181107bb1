/*
 * Wraps the flat exports of the native "SpatialReferences" library as managed classes for the
 * spatial reference factory, coordinate systems and predefined projections. Each method passes the
 * wrapped pointer m_ip and its arguments to a P/Invoke entry point, throws a COMException when the
 * returned HRESULT is negative, and wraps any returned interface pointer through
 * ComObject<ISpatialReferenceFactory>.GetInstance. Most interfaces come in pairs: an underscore
 * class holds the native methods, and the plain-named class adds conversion operators. Each
 * factory version inherits the previous one's methods. Every conversion operator maps null to null
 * and otherwise calls QueryInterface.
 */
namespace ALRINOR.Renvirio.SpatialReferences {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>INTERFACE:ISpatialReferenceFactory</summary>
  [Guid("A998A4D1-3AD9-481C-9BEC-EC9BEE9F1C17")]
  public class _ISpatialReferenceFactory : ComObject<ISpatialReferenceFactory> {
    /// <summary>GETMETHOD:GetDatumByType</summary>
    #region GetDatumByType
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetDatumByType(IntPtr ipI, Int32 lDatumType, out IntPtr ipDatum);

    /// <summary>
    /// GETMETHOD:GetDatumByType
    /// </summary>
    public IDatum GetDatumByType(Int32 DatumType) {
      // The native call writes the new interface pointer into ipDatum, and the HRESULT comes back
      // as the return value; every wrapper method in this file follows this shape.
      IntPtr ipDatum;
      int hr;
      // m_ip is this wrapper's native pointer, passed first so the flat export acts on this
      // factory instance. DatumType is passed unchanged as a 32-bit integer and is not checked on
      // the managed side.
      hr = ISpatialReferenceFactory_GetDatumByType(m_ip, DatumType, out ipDatum);
      // Only negative HRESULTs count as failures. For example, hr = 0x80004005 is -2147467259 as
      // an Int32, so it throws a COMException carrying that code. hr = 0 or hr = 1 (S_FALSE)
      // passes, and the pointer is wrapped. The same check guards every native call in this file.
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      // The raw pointer is wrapped and typed as IDatum by the generic GetInstance helper. The
      // second argument is false here, as in every other wrapping call in this file.
      return ComObject<ISpatialReferenceFactory>.GetInstance<IDatum>(ipDatum, false);
    }
    #endregion

    /// <summary>GETMETHOD:GetEllipsoidByType</summary>
    #region GetEllipsoidByType
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetEllipsoidByType(IntPtr ipI, Int32 lEllipsoidType, out IntPtr ipEllipsoid);

    /// <summary>
    /// GETMETHOD:GetEllipsoidByType
    /// </summary>
    public IEllipsoid GetEllipsoidByType(Int32 EllipsoidType) {
      IntPtr ipEllipsoid;
      int hr;
      // Same shape as GetDatumByType, but with an ellipsoid type code. An unknown code can only be
      // reported as a negative HRESULT from the native call, since nothing checks it before the
      // call.
      hr = ISpatialReferenceFactory_GetEllipsoidByType(m_ip, EllipsoidType, out ipEllipsoid);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IEllipsoid>(ipEllipsoid, false);
    }
    #endregion

    /// <summary>GETMETHOD:GetDatums</summary>
    #region GetDatums
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetDatums(IntPtr ipI, out IntPtr ipDatums);

    /// <summary>
    /// GETMETHOD:GetDatums
    /// </summary>
    public IEnumDatum GetDatums() {
      IntPtr ipDatums;
      int hr;
      // Only the factory pointer is sent. The pointer written back is wrapped as an IEnumDatum
      // enumerator.
      hr = ISpatialReferenceFactory_GetDatums(m_ip, out ipDatums);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IEnumDatum>(ipDatums, false);
    }
    #endregion

    /// <summary>GETMETHOD:GetEllipsoids</summary>
    #region GetEllipsoids
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetEllipsoids(IntPtr ipI, out IntPtr ipEllipsoids);

    /// <summary>
    /// GETMETHOD:GetEllipsoids
    /// </summary>
    public IEnumEllipsoid GetEllipsoids() {
      IntPtr ipEllipsoids;
      int hr;
      // Same shape as GetDatums, wrapped as IEnumEllipsoid instead.
      hr = ISpatialReferenceFactory_GetEllipsoids(m_ip, out ipEllipsoids);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IEnumEllipsoid>(ipEllipsoids, false);
    }
    #endregion

    /// <summary>GETMETHOD:GetGeoidModels</summary>
    #region GetGeoidModels
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetGeoidModels(IntPtr ipI, out IntPtr ipModels);

    /// <summary>
    /// GETMETHOD:GetGeoidModels
    /// </summary>
    public IGeoidModels GetGeoidModels() {
      IntPtr ipModels;
      int hr;
      // Takes no arguments besides the factory pointer, and the result is wrapped as IGeoidModels.
      hr = ISpatialReferenceFactory_GetGeoidModels(m_ip, out ipModels);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IGeoidModels>(ipModels, false);
    }
    #endregion

    /// <summary>GETMETHOD:GetSpatialReferenceSet</summary>
    #region GetSpatialReferenceSet
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetSpatialReferenceSet(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strPath, out IntPtr ipSpatialRefSet);

    /// <summary>
    /// GETMETHOD:GetSpatialReferenceSet
    /// </summary>
    public ISpatialReferenceSet GetSpatialReferenceSet(String Path) {
      IntPtr ipSpatialRefSet;
      int hr;
      // Path is marshaled to a BSTR by the interop layer. A null Path is sent as a null BSTR
      // rather than rejected here, so any error for it surfaces only through hr.
      hr = ISpatialReferenceFactory_GetSpatialReferenceSet(m_ip, Path, out ipSpatialRefSet);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<ISpatialReferenceSet>(ipSpatialRefSet, false);
    }
    #endregion

    /// <summary>GETMETHOD:GetDatumTransformationSet</summary>
    #region GetDatumTransformationSet
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetDatumTransformationSet(IntPtr ipI, IntPtr ipDatum, out IntPtr ipDatumTrfs);

    /// <summary>
    /// GETMETHOD:GetDatumTransformationSet
    /// </summary>
    public IDatumTransformationSet GetDatumTransformationSet(IDatum Datum) {
      IntPtr ipDatumTrfs;
      int hr;
      // Datum.m_ip is read before the call. A null Datum therefore throws NullReferenceException
      // on the managed side, and the native export is never reached.
      hr = ISpatialReferenceFactory_GetDatumTransformationSet(m_ip, Datum.m_ip, out ipDatumTrfs);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IDatumTransformationSet>(ipDatumTrfs, false);
    }
    #endregion

    /// <summary>GETMETHOD:GetDatumTransformationModels</summary>
    #region GetDatumTransformationModels
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_GetDatumTransformationModels(IntPtr ipI, Int32 eTryType, out IntPtr ipModels);

    /// <summary>
    /// GETMETHOD:GetDatumTransformationModels
    /// </summary>
    /// <param name="TrfType">SpatialReferenceLibrary.alrinorGridBasedTransformationModelType</param>
    /// <returns>SpatialReferenceLibrary.IGridBasedTransformationModels</returns>
    public IGridBasedTransformationModels GetDatumTransformationModels(alrinorGridBasedTransformationModelType TrfType) {
      IntPtr ipModels;
      int hr;
      // The enum is cast to its Int32 value to match the native parameter eTryType. Nothing
      // restricts TrfType to defined enum members before the call.
      hr = ISpatialReferenceFactory_GetDatumTransformationModels(m_ip, (Int32)TrfType, out ipModels);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IGridBasedTransformationModels>(ipModels, false);
    }
    #endregion

    /// <summary>GETMETHOD:CreateDatum</summary>
    #region CreateDatum
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_CreateDatum(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String bstrName, IntPtr ipEllipsoid, IntPtr iGeoid, out IntPtr ipDatum);

    /// <summary>
    /// GETMETHOD:CreateDatum
    /// </summary>
    /// <param name="Geoid">SpatialReferenceLibrary.IGeoid</param>
    public IDatum CreateDatum(String Name, IEllipsoid Ellipsoid, IGeoid Geoid) {
      IntPtr ipDatum;
      int hr;
      // Both Ellipsoid and Geoid are dereferenced for m_ip, so neither may be null. Name is
      // marshaled as a BSTR. The arguments go in the order the export declares: name, ellipsoid
      // pointer, geoid pointer.
      hr = ISpatialReferenceFactory_CreateDatum(m_ip, Name, Ellipsoid.m_ip, Geoid.m_ip, out ipDatum);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IDatum>(ipDatum, false);
    }

    #endregion

    /// <summary>GETMETHOD:CreateEllipsoid</summary>
    #region CreateEllipsoid
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_CreateEllipsoid(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strName, out IntPtr ipEllipsoid);

    /// <summary>
    /// GETMETHOD:CreateEllipsoid
    /// </summary>
    /// <param name="Name">Name of Ellipsoid (display name)</param>
    /// <returns>Ellipsoid object with all properties defined</returns>
    public IEllipsoid CreateEllipsoid(String Name) {
      IntPtr ipEllipsoid;
      int hr;
      // Only the factory pointer and the name cross to native code. Nothing else about the
      // ellipsoid is supplied from this side.
      hr = ISpatialReferenceFactory_CreateEllipsoid(m_ip, Name, out ipEllipsoid);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IEllipsoid>(ipEllipsoid, false);
    }
    #endregion

    /// <summary>GETMETHOD:CreateProjection</summary>
    #region CreateProjection
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_CreateProjection(IntPtr ipI, Int32 lProjectionType, out IntPtr ipProjection);

    /// <summary>
    /// GETMETHOD:CreateProjection
    /// </summary>
    public IProjection CreateProjection(Int32 ProjectionType) {
      IntPtr ipProjection;
      int hr;
      // The projection type is a plain Int32 here, unlike GetDatumTransformationModels, which
      // takes an enum and casts it.
      hr = ISpatialReferenceFactory_CreateProjection(m_ip, ProjectionType, out ipProjection);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IProjection>(ipProjection, false);
    }
    #endregion

    /// <summary>GETMETHOD:CreateGeographicCoordinateSystem</summary>
    #region CreateGeographicCoordinateSystem
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_CreateGeographicCoordinateSystem(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strName, IntPtr ipDatum, out IntPtr ipSpatialRef);

    /// <summary>
    /// GETMETHOD:CreateGeographicCoordinateSystem
    /// </summary>
    /// <param name="Name">Name of new coordinate system (display name)</param>
    /// <returns>Geographic coordinate system object with referenced datum</returns>
    public ISpatialReference CreateGeographicCoordinateSystem(String Name, IDatum Datum) {
      IntPtr ipSpatialRef;
      int hr;
      // Datum must be non-null because its m_ip is read. The result is typed as the general
      // ISpatialReference wrapper. Use the explicit operator on IGeographicCoordinateSystem below
      // to get the geographic view.
      hr = ISpatialReferenceFactory_CreateGeographicCoordinateSystem(m_ip, Name, Datum.m_ip, out ipSpatialRef);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<ISpatialReference>(ipSpatialRef, false);
    }
    #endregion

    /// <summary>GETMETHOD:CreateProjectedCoordinateSystem</summary>
    #region CreateProjectedCoordinateSystem
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_CreateProjectedCoordinateSystem(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strName, IntPtr ipProjection, IntPtr ipGeoCrdSys, out IntPtr ipSpatialRef);

    /// <summary>
    /// GETMETHOD:CreateProjectedCoordinateSystem
    /// </summary>
    /// <param name="Name">Name of new coordinate system (display name)</param>
    /// <returns>Projected coordinate system object with referenced elements</returns>
    public ISpatialReference CreateProjectedCoordinateSystem(String Name, IProjection Projection, IGeographicCoordinateSystem GeoCrdSys) {
      IntPtr ipSpatialRef;
      int hr;
      // Projection and GeoCrdSys are both dereferenced, so null for either throws before the
      // native call. Because CreateGeographicCoordinateSystem returns ISpatialReference, its
      // result needs the explicit cast to IGeographicCoordinateSystem before it can be passed
      // here.
      hr = ISpatialReferenceFactory_CreateProjectedCoordinateSystem(m_ip, Name, Projection.m_ip, GeoCrdSys.m_ip, out ipSpatialRef);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<ISpatialReference>(ipSpatialRef, false);
    }
    #endregion

    /// <summary>GETMETHOD:SaveSpatialReferenceToString</summary>
    #region SaveSpatialReferenceToString
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_SaveSpatialReferenceToString(IntPtr ipI, IntPtr pSpatialRef, [MarshalAs(UnmanagedType.BStr)] out String strToString);

    /// <summary>
    /// GETMETHOD:SaveSpatialReferenceToString
    /// </summary>
    public String SaveSpatialReferenceToString(ISpatialReference SpatialRef) {
      String strToString;
      int hr;
      // The native side produces the out string as a BSTR, and the interop marshaller converts it
      // to a managed string, so no pointer wrapping is needed.
      hr = ISpatialReferenceFactory_SaveSpatialReferenceToString(m_ip, SpatialRef.m_ip, out strToString);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      // The marshalled string is returned as is. It is null if the native side wrote a null BSTR.
      // This line is reached only when hr was not negative.
      return strToString;
    }
    #endregion

    /// <summary>GETMETHOD:LoadSpatialReferenceFromString</summary>
    #region LoadSpatialReferenceFromString
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_LoadSpatialReferenceFromString(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strFromString, out IntPtr ipSpatialRef);

    /// <summary>
    /// GETMETHOD:LoadSpatialReferenceFromString
    /// </summary>
    public ISpatialReference LoadSpatialReferenceFromString(String FromString) {
      IntPtr ipSpatialRef;
      int hr;
      // Input goes the opposite way from SaveSpatialReferenceToString: the text is sent as a BSTR.
      // The pointer written back is wrapped as ISpatialReference.
      hr = ISpatialReferenceFactory_LoadSpatialReferenceFromString(m_ip, FromString, out ipSpatialRef);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<ISpatialReference>(ipSpatialRef, false);
    }
    #endregion

    /// <summary>GETMETHOD:SaveDatumTransformationToString</summary>
    #region SaveDatumTransformationToString
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_SaveDatumTransformationToString(IntPtr ipI, IntPtr ipDatumTrf, [MarshalAs(UnmanagedType.BStr)] out String strToString);

    /// <summary>
    /// GETMETHOD:SaveDatumTransformationToString
    /// </summary>
    /// <param name="DatumTrf">SpatialReferenceLibrary.IDatumTransformation</param>
    /// <returns>String</returns>
    public String SaveDatumTransformationToString(IDatumTransformation DatumTrf) {
      String strToString;
      int hr;
      // DatumTrf must be non-null because its m_ip is read. The result comes back as a BSTR
      // converted to a managed string, as in SaveSpatialReferenceToString.
      hr = ISpatialReferenceFactory_SaveDatumTransformationToString(m_ip, DatumTrf.m_ip, out strToString);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return strToString;
    }
    #endregion

    /// <summary>GETMETHOD:LoadDatumTransformationFromString</summary>
    #region LoadDatumTransformationFromString
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory_LoadDatumTransformationFromString(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strFromString, out IntPtr ipDatumTrf);

    /// <summary>
    /// GETMETHOD:LoadDatumTransformationFromString
    /// </summary>
    /// <param name="FromString">String</param>
    /// <returns>SpatialReferenceLibrary.IDatumTransformation</returns>
    public IDatumTransformation LoadDatumTransformationFromString(String FromString) {
      IntPtr ipDatumTrf;
      int hr;
      // FromString is sent as a BSTR, and the returned pointer is wrapped as IDatumTransformation.
      hr = ISpatialReferenceFactory_LoadDatumTransformationFromString(m_ip, FromString, out ipDatumTrf);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<IDatumTransformation>(ipDatumTrf, false);
    }
    #endregion
  }

  /// <summary>
  /// CLASS:ISpatialReferenceFactory
  /// </summary>
  [Guid("19A8A221-BD8D-4675-9E0C-220E0538F8BF")]
  public class ISpatialReferenceFactory : _ISpatialReferenceFactory {
    /// <summary/>
    public static implicit operator ISpatialReferenceFactory (ISpatialReferenceFactory2 i) {
      // ISpatialReferenceFactory2 is not a subclass of ISpatialReferenceFactory, since both branch
      // from _ISpatialReferenceFactory. This operator bridges the two by asking the native object
      // for the base interface through QueryInterface. A null input returns null without any
      // native call.
      return i == null ? null : i.QueryInterface<ISpatialReferenceFactory>();
    }
    /// <summary/>
    public static implicit operator ISpatialReferenceFactory (ISpatialReferenceFactory3 i) {
      // Same bridge for the version 3 wrapper, which also descends from _ISpatialReferenceFactory
      // without passing through ISpatialReferenceFactory.
      return i == null ? null : i.QueryInterface<ISpatialReferenceFactory>();
    }
  }

  /// <summary>INTERFACE:ISpatialReferenceFactory2</summary>
  [Guid("18B7506F-8E2E-48A1-A3F1-A1EC6C5452F6")]
  public class _ISpatialReferenceFactory2 : _ISpatialReferenceFactory {
    /// <summary>METHOD:GetSpatialReferenceDefinition</summary>
    #region GetSpatialReferenceDefinition
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory2_GetSpatialReferenceDefinition(IntPtr ipI, Int32 lEPSGCode, Int32 eType, [MarshalAs(UnmanagedType.BStr)] out String strToString);

    /// <summary>
    /// METHOD:GetSpatialReferenceDefinition
    /// </summary>
    /// <param name="EPSGCode">EPSG code</param>
    /// <returns>WKT String/Proj4 String</returns>
    public String GetSpatialReferenceDefinition(Int32 EPSGCode, alrinorCrdSysDefType eType) {
      String strToString;
      int hr;
      // The EPSG code and the eType enum, cast to Int32, are sent as given. Neither is
      // range-checked here. The definition text comes back as a BSTR converted to a managed
      // string.
      hr = ISpatialReferenceFactory2_GetSpatialReferenceDefinition(m_ip, EPSGCode, (Int32)eType, out strToString);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return strToString;
    }
    #endregion

  }

  /// <summary>
  /// CLASS:ISpatialReferenceFactory2
  /// </summary>
  [Guid("707CE98D-7E19-486D-97CA-A850752FDBBB")]
  public class ISpatialReferenceFactory2 : _ISpatialReferenceFactory2 {
    /// <summary/>
    public static implicit operator ISpatialReferenceFactory2 (ISpatialReferenceFactory3 i) {
      // Implicit conversion from the version 3 wrapper to the version 2 wrapper, done through
      // QueryInterface, with null passing through as null.
      return i == null ? null : i.QueryInterface<ISpatialReferenceFactory2>();
    }
    /// <summary/>
    public static explicit operator ISpatialReferenceFactory2 (ISpatialReferenceFactory i) {
      // Declared explicit, so converting from the base factory to version 2 needs a cast at the
      // call site. The work is the same QueryInterface call.
      return i == null ? null : i.QueryInterface<ISpatialReferenceFactory2>();
    }
  }

  /// <summary>INTERFACE:ISpatialReferenceFactory3</summary>
  [Guid("ED83534E-5ED9-4C87-905D-9315556BB90C")]
  public class _ISpatialReferenceFactory3 : _ISpatialReferenceFactory2 {
    /// <summary>
    /// METHOD:Reload
    /// </summary>
    #region Reload
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory3_Reload(IntPtr ipI);

    /// <summary>
    /// METHOD:Reload
    /// </summary>
    /// <returns>No return type.</returns>
    public void Reload() {
      int hr;
      // Reload has no outputs. The HRESULT is its only result, and a negative one becomes a
      // COMException like every other call here.
      hr = ISpatialReferenceFactory3_Reload(m_ip);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
    }
    #endregion
  }

  /// <summary>
  /// CLASS:ISpatialReferenceFactory3
  /// </summary>
  [Guid("2B75D537-6B26-47B5-BD58-79001820B987")]
  public class ISpatialReferenceFactory3 : _ISpatialReferenceFactory3 {
    /// <summary/>
    public static explicit operator ISpatialReferenceFactory3 (ISpatialReferenceFactory i) {
      // Explicit cast from the base factory wrapper to version 3 through QueryInterface. A null
      // input returns null.
      return i == null ? null : i.QueryInterface<ISpatialReferenceFactory3>();
    }
  }

  /// <summary>
  /// CLASS:ISpatialReferenceFactory4
  /// </summary>
  [Guid("3A4C6A9F-3CB9-4460-8452-D5B94B29E175")]
  public class ISpatialReferenceFactory4 : ISpatialReferenceFactory3 {
    /// <summary>METHOD:GetCoordinateSystemForWGS84</summary>
    #region GetCoordinateSystemForWGS84
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory4_GetCoordinateSystemForWGS84(IntPtr ipI, out IntPtr CrdSys);

    /// <summary>
    /// METHOD:GetCoordinateSystemForWGS84
    /// </summary>
    /// <returns>SpatialReferenceLibrary.ISpatialReference</returns>
    public ISpatialReference GetCoordinateSystemForWGS84() {
      IntPtr CrdSys;
      int hr;
      // ISpatialReferenceFactory4 inherits ISpatialReferenceFactory3 directly, so it also exposes
      // every earlier factory method. The native export writes the coordinate system pointer into
      // CrdSys, which is wrapped as ISpatialReference.
      hr = ISpatialReferenceFactory4_GetCoordinateSystemForWGS84(m_ip, out CrdSys);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<ISpatialReference>(CrdSys, false);
    }
    #endregion

    /// <summary>METHOD:GetWebMercatorCoordinateSystem</summary>
    #region GetWebMercatorCoordinateSystem
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory4_GetWebMercatorCoordinateSystem(IntPtr ipI, out IntPtr CrdSys);

    /// <summary>
    /// METHOD:GetWebMercatorCoordinateSystem
    /// </summary>
    /// <returns>SpatialReferenceLibrary.ISpatialReference</returns>
    public ISpatialReference GetWebMercatorCoordinateSystem() {
      IntPtr CrdSys;
      int hr;
      // Same shape as GetCoordinateSystemForWGS84: no input besides the factory pointer, and the
      // result is wrapped as ISpatialReference.
      hr = ISpatialReferenceFactory4_GetWebMercatorCoordinateSystem(m_ip, out CrdSys);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<ISpatialReference>(CrdSys, false);
    }
    #endregion

    /// <summary>METHOD:GetProjectedCoordinateSystem</summary>
    #region GetProjectedCoordinateSystem
    [DllImport("SpatialReferences")]
    static extern int ISpatialReferenceFactory4_GetProjectedCoordinateSystem(IntPtr ipI, IntPtr GeoCrdSys, Double dLon, Double dLat, out IntPtr CrdSys);

    /// <summary>
    /// METHOD:GetProjectedCoordinateSystem
    /// </summary>
    /// <param name="geoCrdSys">SpatialReferenceLibrary.IGeographicCoordinateSystem</param>
    /// <param name="dLon">In</param>
    /// <param name="dLat">In</param>
    /// <returns>SpatialReferenceLibrary.ISpatialReference</returns>
    public ISpatialReference GetProjectedCoordinateSystem(IGeographicCoordinateSystem geoCrdSys, Double dLon, Double dLat) {
      IntPtr CrdSys;
      int hr;
      // Unlike the Create methods above, a null geoCrdSys is allowed: it is sent as IntPtr.Zero
      // instead of being dereferenced. dLon and dLat pass through as doubles with no range check.
      // For example, (null, 10.5, 59.9) sends a zero pointer together with those two values.
      hr = ISpatialReferenceFactory4_GetProjectedCoordinateSystem(m_ip, (geoCrdSys == null)?IntPtr.Zero:geoCrdSys.m_ip, dLon, dLat, out CrdSys);
      if (hr < 0) throw new COMException("Failed to call method.", hr);
      return ComObject<ISpatialReferenceFactory>.GetInstance<ISpatialReference>(CrdSys, false);
    }
    #endregion

    /// <summary/>
    public static implicit operator ISpatialReferenceFactory (ISpatialReferenceFactory4 i) {
      // ISpatialReferenceFactory4 does not descend from ISpatialReferenceFactory itself, only from
      // _ISpatialReferenceFactory through version 3. This implicit operator supplies the
      // conversion through QueryInterface.
      return i == null ? null : i.QueryInterface<ISpatialReferenceFactory>();
    }
    /// <summary/>
    public static explicit operator ISpatialReferenceFactory4 (ISpatialReferenceFactory i) {
      // The reverse direction, declared explicit so it needs a cast. A null input gives null, and
      // otherwise the native object is queried for the version 4 interface.
      return i == null ? null : i.QueryInterface<ISpatialReferenceFactory4>();
    }
  }

  /// <summary>PROPERTY:GeographicCoordinateSystem</summary>
  [Guid("9ACE3F65-224B-4712-AEBC-1DE6D633ACB9")]
  public class IGeographicCoordinateSystem : _ISpatialReference {
    /// <summary>METHOD:Datum</summary>
    #region Datum
    [DllImport("SpatialReferences")]
    static extern int IGeographicCoordinateSystem_putref_Datum(IntPtr ipI, IntPtr ipDatum);

    /// <summary>
    /// METHOD:Datum
    /// </summary>
    /// <returns>No return type.</returns>
    public IDatum Datum_2 {
      // Setter only, through the putref export. A null value is sent as IntPtr.Zero instead of
      // throwing. SetProperty<IDatum> receives the export and the pointer and makes the call.
      set { SetProperty<IDatum>(IGeographicCoordinateSystem_putref_Datum, value == null ? IntPtr.Zero : value.m_ip);}
    }
    #endregion

    /// <summary>METHOD:XYUnit</summary>
    #region XYUnit
    [DllImport("SpatialReferences")]
    static extern int IGeographicCoordinateSystem_putref_XYUnit(IntPtr ipI, IntPtr ipScalarRef);

    /// <summary>
    /// METHOD:XYUnit
    /// </summary>
    /// <returns>No return type.</returns>
    public IScalarReference XYUnit_2 {
      // Setter only. A null unit is sent as IntPtr.Zero, and SetProperty<IScalarReference> calls
      // the putref export with the pointer.
      set { SetProperty<IScalarReference>(IGeographicCoordinateSystem_putref_XYUnit, value == null ? IntPtr.Zero : value.m_ip);}
    }
    #endregion

    /// <summary>METHOD:ZUnit</summary>
    #region ZUnit
    [DllImport("SpatialReferences")]
    static extern int IGeographicCoordinateSystem_putref_ZUnit(IntPtr ipI, IntPtr ipScalarRef);

    /// <summary>
    /// METHOD:ZUnit
    /// </summary>
    /// <returns>No return type.</returns>
    public IScalarReference ZUnit_2 {
      // Same as XYUnit_2 but through the ZUnit putref export. A null value again becomes
      // IntPtr.Zero.
      set { SetProperty<IScalarReference>(IGeographicCoordinateSystem_putref_ZUnit, value == null ? IntPtr.Zero : value.m_ip);}
    }
    #endregion

    /// <summary>METHOD:PrimeMeridian</summary>
    #region PrimeMeridian
    [DllImport("SpatialReferences")]
    static extern int IGeographicCoordinateSystem_put_PrimeMeridian(IntPtr ipI, Double dPrimeMeridian);
    /// <summary>
    /// The getter export returns the value through an out Double, while the setter export above
    /// takes it by value. The PrimeMeridian property below pairs the two.
    /// </summary>
    [DllImport("SpatialReferences")]
    static extern int IGeographicCoordinateSystem_get_PrimeMeridian(IntPtr ipI, out Double dPrimeMeridian);

    /// <summary>
    /// METHOD:PrimeMeridian
    /// </summary>
    /// <returns>Double</returns>
    public Double PrimeMeridian {
      // The double goes to the native setter unchanged, with no unit conversion or range check on
      // this side.
      set { SetProperty(IGeographicCoordinateSystem_put_PrimeMeridian, value);}
      // GetProperty calls the get export and returns the double it writes.
      get { return GetProperty(IGeographicCoordinateSystem_get_PrimeMeridian);}
    }
    #endregion

    /// <summary/>
    public static explicit operator IGeographicCoordinateSystem (IClone i) {
      // The conversions from IClone, ISpatialReference, ISpatialReferenceEdit and
      // IDataModificationEvent share one shape: null in, null out, otherwise QueryInterface for
      // the target interface. All are declared explicit, so each needs a cast.
      return i == null ? null : i.QueryInterface<IGeographicCoordinateSystem>();
    }
    /// <summary/>
    public static explicit operator IClone (IGeographicCoordinateSystem i) {
      return i == null ? null : i.QueryInterface<IClone>();
    }
    /// <summary/>
    public static explicit operator IGeographicCoordinateSystem (ISpatialReference i) {
      // This is the cast that turns the ISpatialReference from CreateGeographicCoordinateSystem
      // into the IGeographicCoordinateSystem taken by CreateProjectedCoordinateSystem and
      // GetProjectedCoordinateSystem.
      return i == null ? null : i.QueryInterface<IGeographicCoordinateSystem>();
    }
    /// <summary/>
    public static explicit operator IGeographicCoordinateSystem (ISpatialReferenceEdit i) {
      return i == null ? null : i.QueryInterface<IGeographicCoordinateSystem>();
    }
    /// <summary/>
    public static explicit operator IGeographicCoordinateSystem (IDataModificationEvent i) {
      return i == null ? null : i.QueryInterface<IGeographicCoordinateSystem>();
    }
  }

  /// <summary>PROPERTY:ProjectedCoordinateSystem</summary>
  [Guid("9D5119F2-8B95-4DD2-AB14-A29EDEA49B18")]
  public class IProjectedCoordinateSystem : _ISpatialReference {
    /// <summary>METHOD:Projection</summary>
    #region Projection
    [DllImport("SpatialReferences")]
    static extern int IProjectedCoordinateSystem_putref_Projection(IntPtr ipI, IntPtr ipProjection);
    [DllImport("SpatialReferences")]
    static extern int IProjectedCoordinateSystem_get_Projection(IntPtr ipI, out IntPtr ipProjection);

    /// <summary>
    /// METHOD:Projection
    /// </summary>
    /// <returns>SpatialReferenceLibrary.IProjection</returns>
    public IProjection Projection {
      // The setter sends a null projection as IntPtr.Zero through the putref export. The getter is
      // the next line.
      set { SetProperty<IProjection>(IProjectedCoordinateSystem_putref_Projection, value == null ? IntPtr.Zero : value.m_ip);}
      // GetProperty<IProjection> calls the get export and wraps the pointer it returns as
      // IProjection.
      get { return GetProperty<IProjection>(IProjectedCoordinateSystem_get_Projection);}
    }
    #endregion

    /// <summary>METHOD:XYUnit</summary>
    #region XYUnit
    [DllImport("SpatialReferences")]
    static extern int IProjectedCoordinateSystem_putref_XYUnit(IntPtr ipI, IntPtr ipScalarRef);

    /// <summary>
    /// METHOD:XYUnit
    /// </summary>
    /// <returns>No return type.</returns>
    public IScalarReference XYUnit_2 {
      // Setter only. A null unit is sent as IntPtr.Zero to the projected system's XYUnit putref
      // export.
      set { SetProperty<IScalarReference>(IProjectedCoordinateSystem_putref_XYUnit, value == null ? IntPtr.Zero : value.m_ip);}
    }
    #endregion

    /// <summary>METHOD:ZUnit</summary>
    #region ZUnit
    [DllImport("SpatialReferences")]
    static extern int IProjectedCoordinateSystem_putref_ZUnit(IntPtr ipI, IntPtr ipScalarRef);

    /// <summary>
    /// METHOD:ZUnit
    /// </summary>
    /// <returns>No return type.</returns>
    public IScalarReference ZUnit_2 {
      // Setter only, same shape as XYUnit_2, through the ZUnit putref export.
      set { SetProperty<IScalarReference>(IProjectedCoordinateSystem_putref_ZUnit, value == null ? IntPtr.Zero : value.m_ip);}
    }
    #endregion

    /// <summary>METHOD:GeographicCoordinateSystem</summary>
    #region GeographicCoordinateSystem
    [DllImport("SpatialReferences")]
    static extern int IProjectedCoordinateSystem_get_GeographicCoordinateSystem(IntPtr ipI, out IntPtr ipGeoCrdSys);

    /// <summary>
    /// METHOD:GeographicCoordinateSystem
    /// </summary>
    /// <returns>SpatialReferenceLibrary.IGeographicCoordinateSystem</returns>
    public IGeographicCoordinateSystem GeographicCoordinateSystem {
      // Read-only: the geographic coordinate system beneath this projected system is fetched
      // through the get export and wrapped as IGeographicCoordinateSystem. This class declares no
      // putref export for it.
      get { return GetProperty<IGeographicCoordinateSystem>(IProjectedCoordinateSystem_get_GeographicCoordinateSystem);}
    }
    #endregion

    /// <summary/>
    public static explicit operator IProjectedCoordinateSystem (IClone i) {
      // Same explicit QueryInterface pattern as on IGeographicCoordinateSystem: null maps to null,
      // and each conversion needs a cast.
      return i == null ? null : i.QueryInterface<IProjectedCoordinateSystem>();
    }
    /// <summary/>
    public static explicit operator IClone (IProjectedCoordinateSystem i) {
      return i == null ? null : i.QueryInterface<IClone>();
    }
    /// <summary/>
    public static explicit operator IProjectedCoordinateSystem (ISpatialReference i) {
      // This cast gives the projected view of the ISpatialReference returned by
      // CreateProjectedCoordinateSystem or GetProjectedCoordinateSystem.
      return i == null ? null : i.QueryInterface<IProjectedCoordinateSystem>();
    }
    /// <summary/>
    public static explicit operator IProjectedCoordinateSystem (ISpatialReferenceEdit i) {
      return i == null ? null : i.QueryInterface<IProjectedCoordinateSystem>();
    }
    /// <summary/>
    public static explicit operator IProjectedCoordinateSystem (IDataModificationEvent i) {
      return i == null ? null : i.QueryInterface<IProjectedCoordinateSystem>();
    }
  }

  /// <summary>PROPERTY:PredefinedProjection</summary>
  [Guid("75AF17A1-70CD-41AA-B401-B58738B33443")]
  public class IPredefinedProjection : _IProjection {
    /// <summary>METHOD:PredefinedProjectionType</summary>
    #region PredefinedProjectionType
    [DllImport("SpatialReferences")]
    static extern int IPredefinedProjection_put_PredefinedProjectionType(IntPtr ipI, Int32 eType);
    [DllImport("SpatialReferences")]
    static extern int IPredefinedProjection_get_PredefinedProjectionType(IntPtr ipI, out Int32 eType);

    /// <summary>
    /// METHOD:PredefinedProjectionType
    /// </summary>
    /// <returns>SpatialReferenceLibrary.alrinorPredefinedProjectionType</returns>
    public alrinorPredefinedProjectionType PredefinedProjectionType {
      // The enum is sent as its Int32 value. Nothing checks that it names a defined member.
      set { SetProperty(IPredefinedProjection_put_PredefinedProjectionType, (Int32)value);}
      // The Int32 written by the native getter is cast back to alrinorPredefinedProjectionType as
      // is, so an undefined number comes through as an unnamed enum value.
      get { return (alrinorPredefinedProjectionType)GetProperty(IPredefinedProjection_get_PredefinedProjectionType);}
    }
    #endregion

    /// <summary/>
    public static explicit operator IPredefinedProjection (IProjection i) {
      // Conversions from IProjection, IAlrinorProjection and ISpatialReferenceEdit all query the
      // native object for IPredefinedProjection. An IProjection from CreateProjection can be cast
      // this way, and null maps to null.
      return i == null ? null : i.QueryInterface<IPredefinedProjection>();
    }
    /// <summary/>
    public static explicit operator IPredefinedProjection (IAlrinorProjection i) {
      return i == null ? null : i.QueryInterface<IPredefinedProjection>();
    }
    /// <summary/>
    public static explicit operator IPredefinedProjection (ISpatialReferenceEdit i) {
      return i == null ? null : i.QueryInterface<IPredefinedProjection>();
    }
  }
}
