/*
 * Managed wrappers around flat functions exported by the native "RenderEngine" library, one class
 * per map layer interface, each derived from ComObject<T> and holding the native interface pointer
 * in m_ip. Each call passes m_ip as the first argument and gets back an Int32 status code; a
 * negative code is turned into a COMException, and results come back through out parameters.
 * Simple properties go through the base GetProperty/SetProperty helpers, which are handed the
 * matching export. Returned native pointers are wrapped with GetInstance. The explicit conversion
 * operators move between interface views of one native object by calling QueryInterface<T>, and a
 * null source yields null.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.GeoDatabase;


namespace ALRINOR.Renvirio.Map
{
  #region IGeoObjectLayer

  /// <summary>
  /// The Guid attribute gives this wrapper type the fixed identifier of the native interface it
  /// represents.
  /// </summary>
  [Guid("3748B0E3-04F1-483D-875B-199D73D175A8")]
  public class IGeoObjectLayer : ComObject<IGeoObjectLayer>
  {
    #region Static imports

    /// <summary>
    /// Each native entry point takes the interface pointer first and returns a status code where
    /// negative means failure. Pointer results come back through the out IntPtr.
    /// </summary>
    [DllImport("RenderEngine")]static extern Int32 IGeoObjectLayer_get_ObjectClass(IntPtr ipI, out IntPtr ipObjectClass);
    /// <summary>
    /// bRecycling uses default P/Invoke bool marshalling, which is a 4-byte Win32 BOOL, so the
    /// native signature must take a BOOL-sized argument for the stack to line up.
    /// </summary>
    [DllImport("RenderEngine")]static extern Int32 IGeoObjectLayer_Search(IntPtr ipI,IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipGeoObjectCursor);

    #endregion Static imports

    #region Properties

    /// <summary>
    /// Read-only; the generic GetProperty overload is given the getter export and the wrapper type
    /// to build from the returned pointer.
    /// </summary>
    public IGeoObjectClass ObjectClass
    {
      get { return GetProperty< IGeoObjectClass >( IGeoObjectLayer_get_ObjectClass ); }
    }

    #endregion Properties

    #region Public methods

    /// <summary>
    /// Runs a query against the layer and returns a cursor over the matching objects. A null
    /// QueryFilter is allowed and is sent to the native side as a null pointer rather than
    /// dereferenced.
    /// </summary>
    public IGeoObjectCursor Search( IQueryFilter QueryFilter, bool bRecycling)
    {
      IntPtr ipGeoObjectCursor;
			// The null check must come before reading m_ip; without it a missing filter would
			// throw NullReferenceException in managed code instead of reaching the native call.
			Int32 iReturnValue = IGeoObjectLayer_Search(m_ip,(QueryFilter != null) ? QueryFilter.m_ip : IntPtr.Zero ,bRecycling, out ipGeoObjectCursor);
			// Only negative values count as failure, so zero and positive success codes fall
			// through. The failing code is carried into the exception as its HResult.
			if( iReturnValue < 0 ) { throw new COMException("Failed to call method.", iReturnValue); }
			// The cursor pointer is wrapped through GetInstance with false, the same pattern
			// GetLayer uses for child layers.
			return ComObject<IGeoObjectLayer>.GetInstance< IGeoObjectCursor >(ipGeoObjectCursor, false); 
    }

    #endregion Public methods

    #region Conversion methods.

    /// <summary>
    /// Every conversion here is explicit and short-circuits on null, so casting a null reference
    /// gives null with no native call. Otherwise QueryInterface asks the same native object for the
    /// target interface.
    /// </summary>
    public static explicit operator IGeoObjectLayer( IClone i ) 
    { 
      return ( i != null ) ? i.QueryInterface<IGeoObjectLayer>() : null; 
    }

    public static explicit operator IClone( IGeoObjectLayer i ) 
    { 
      return ( i != null ) ? i.QueryInterface<IClone>() : null; 
    }

    public static explicit operator IGeoObjectLayer( IPersistStream i ) 
    { 
      return ( i != null ) ? i.QueryInterface<IGeoObjectLayer>() : null; 
    }

    public static explicit operator IPersistStream( IGeoObjectLayer i ) 
    { 
      return ( i != null ) ? i.QueryInterface<IPersistStream>() : null; 
    }

    public static explicit operator IGeoObjectLayer( ILayer i ) 
    { 
      return ( i != null ) ? i.QueryInterface<IGeoObjectLayer>() : null; 
    }

    public static explicit operator ILayer( IGeoObjectLayer i ) 
    { 
      return ( i != null ) ? i.QueryInterface<ILayer>()      : null; 
    }

    /// <summary>
    /// Conversions to IFeatureLayer and ICadObjectLayer exist only in this direction; this class
    /// declares no operator back from those types.
    /// </summary>
    public static explicit operator IFeatureLayer( IGeoObjectLayer i ) 
    { 
      return ( i != null ) ? i.QueryInterface<IFeatureLayer>()      : null; 
    }

    public static explicit operator ICadObjectLayer( IGeoObjectLayer i ) 
    { 
      return ( i != null ) ? i.QueryInterface<ICadObjectLayer>()      : null; 
    }

    #endregion Conversion methods
  }

  #endregion IGeoObjectLayer

  #region ICompositeLayer

  /// <summary>
  /// Wrapper for a layer that holds an ordered list of child layers, addressed either by index or
  /// by the child's own pointer.
  /// </summary>
  [Guid("94B1F412-2ADE-4C54-8E2E-C108DEFB57D5")]
  public class ICompositeLayer : ComObject<ICompositeLayer>
  {
    #region Static imports

    [DllImport("RenderEngine")]static extern Int32 ICompositeLayer_get_NumLayers(IntPtr ipI, out Int32 nNumLayers);
    [DllImport("RenderEngine")]static extern Int32 ICompositeLayer_GetLayer(IntPtr ipI, Int32 nIndex, out IntPtr ipLayer);
    [DllImport("RenderEngine")]static extern Int32 ICompositeLayer_AddLayer(IntPtr ipI, IntPtr ipLayer);
    [DllImport("RenderEngine")]static extern Int32 ICompositeLayer_InsertLayer(IntPtr ipI, Int32 nIndex, IntPtr ipLayer);
    [DllImport("RenderEngine")]static extern Int32 ICompositeLayer_MoveLayer(IntPtr ipI, IntPtr ipLayer, Int32 nTgtIndex);
    [DllImport("RenderEngine")]static extern Int32 ICompositeLayer_RemoveLayer(IntPtr ipI, IntPtr ipLayer);
    [DllImport("RenderEngine")]static extern Int32 ICompositeLayer_RemoveAllLayers(IntPtr ipI);

    #endregion Static imports

    #region Properties

    /// <summary>
    /// The count comes back as a plain Int32, so the non-generic GetProperty overload is used
    /// instead of the wrapper-building generic one.
    /// </summary>
    public Int32 NumLayers
    {
      get { return GetProperty( ICompositeLayer_get_NumLayers ); }
    }

    #endregion Properties

    #region Public methods

    /// <summary>
    /// nIndex is passed on unchecked, so any range check happens natively. An out-of-range index
    /// only surfaces here if the native side returns a negative code, which becomes a COMException.
    /// </summary>
    public ILayer GetLayer( Int32 nIndex )
    {
      IntPtr ipLayer;
			Int32 iReturnValue = ICompositeLayer_GetLayer(m_ip, nIndex, out ipLayer );
			if( iReturnValue < 0 ) { throw new COMException("Failed to call method.", iReturnValue); }
			return ComObject<ICompositeLayer>.GetInstance< ILayer >(ipLayer, false);
    }

    /// <summary>
    /// Layer.m_ip is read directly, so a null Layer throws NullReferenceException before any native
    /// call. This differs from Search, which maps a null filter to IntPtr.Zero.
    /// </summary>
    public void AddLayer( ILayer Layer )
    {
    	Int32 iReturnValue = ICompositeLayer_AddLayer(m_ip, Layer.m_ip );
			if( iReturnValue < 0 ) { throw new COMException("Failed to call method.", iReturnValue); }
    }

    /// <summary>
    /// Argument order is index then layer, the reverse of MoveLayer, which takes the layer then the
    /// target index. Callers switching between the two must not swap them.
    /// </summary>
    public void InsertLayer( Int32 nIndex, ILayer Layer )
    {
    	Int32 iReturnValue = ICompositeLayer_InsertLayer(m_ip, nIndex, Layer.m_ip );
			if( iReturnValue < 0 ) { throw new COMException("Failed to call method.", iReturnValue); }
    }

    /// <summary>
    /// The layer to move is identified by its native pointer, not by its current index. Like
    /// AddLayer, a null Layer fails in managed code before the call.
    /// </summary>
    public void MoveLayer( ILayer Layer, Int32 nTgtIndex )
    {
			Int32 iReturnValue = ICompositeLayer_MoveLayer(m_ip, Layer.m_ip , nTgtIndex);
			if( iReturnValue < 0 ) { throw new COMException("Failed to call method.", iReturnValue); }
    }

    /// <summary>
    /// Removal is by pointer identity, so the argument should be a wrapper over the same native
    /// object that was added or obtained through GetLayer.
    /// </summary>
    public void RemoveLayer( ILayer Layer )
    {
    	Int32 iReturnValue = ICompositeLayer_RemoveLayer(m_ip, Layer.m_ip );
			if( iReturnValue < 0 ) { throw new COMException("Failed to call method.", iReturnValue); }
    }

    /// <summary>
    /// Clears every child in one native call; NumLayers afterwards reflects whatever the native
    /// side reports.
    /// </summary>
    public void RemoveAllLayers() 
    {
    	Int32 iReturnValue = ICompositeLayer_RemoveAllLayers(m_ip );
			if( iReturnValue < 0 ) { throw new COMException("Failed to call method.", iReturnValue); }
    }

    #endregion Public methods

    #region Conversion methods.

    /// <summary>
    /// Conversions into ICompositeLayer are declared here for three source types. The opposite
    /// directions, to IWebMapServiceLayer and IWebMapLayerConnection, are declared on those classes
    /// instead.
    /// </summary>
    public static explicit operator ICompositeLayer( ILayer i ) 
    { 
      return ( i != null ) ? i.QueryInterface<ICompositeLayer>() : null; 
    }

    public static explicit operator ICompositeLayer( IWebMapServiceLayer i )
    {
      return ( i != null ) ? i.QueryInterface<ICompositeLayer>() : null;
    }

    public static explicit operator ICompositeLayer( IWebMapLayerConnection i )
    {
      return ( i != null ) ? i.QueryInterface<ICompositeLayer>() : null;
    }

    #endregion Conversion methods
  }

  #endregion ICompositeLayer

  #region IOpenStreetMapLayer

  /// <summary>
  /// Has no native calls of its own; it only supplies conversions. IClone, IPersistStream and
  /// IWebMapLayerConnection go both ways, while ILayer only converts into this type.
  /// </summary>
  [Guid("DC254BA1-0FCB-46A5-9A54-76C79ED4683D")]
  public class IOpenStreetMapLayer : ComObject<IOpenStreetMapLayer>
  {
    #region Conversion methods.

    public static explicit operator IOpenStreetMapLayer( IClone i )
    {
      return ( i != null ) ? i.QueryInterface<IOpenStreetMapLayer>() : null;
    }

    public static explicit operator IClone( IOpenStreetMapLayer i )
    {
      return ( i != null ) ? i.QueryInterface<IClone>() : null;
    }

    public static explicit operator IOpenStreetMapLayer( IPersistStream i )
    {
      return ( i != null ) ? i.QueryInterface<IOpenStreetMapLayer>() : null;
    }

    public static explicit operator IPersistStream( IOpenStreetMapLayer i )
    {
      return ( i != null ) ? i.QueryInterface<IPersistStream>() : null;
    }

    public static explicit operator IOpenStreetMapLayer( ILayer i )
    {
      return ( i != null ) ? i.QueryInterface<IOpenStreetMapLayer>() : null;
    }

    public static explicit operator IOpenStreetMapLayer( IWebMapLayerConnection i )
    {
      return ( i != null ) ? i.QueryInterface<IOpenStreetMapLayer>() : null;
    }

    public static explicit operator IWebMapLayerConnection( IOpenStreetMapLayer i )
    {
      return ( i != null ) ? i.QueryInterface<IWebMapLayerConnection>() : null;
    }

    #endregion Conversion methods
  }

  #endregion IOpenStreetMapLayer

  #region IWebMapService
  /// <summary>
  /// Descriptive metadata for one web map service layer. Every string crosses the boundary as a
  /// BSTR, and the two flags are set through write-only properties and read through methods.
  /// </summary>
  [Guid("CFBB747B-2B88-4844-B2EA-AFC0FD336BFE")]
  public class IWebMapServiceLayerDescription : ComObject<IWebMapServiceLayerDescription>
  {
    #region Static imports

    /// <summary>
    /// For string inputs the marshaller allocates a BSTR for the call. For out string results it
    /// builds a managed string from the returned BSTR and frees the native copy, so callers never
    /// handle BSTR memory.
    /// </summary>
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_put_Name(IntPtr ipI,[MarshalAs( UnmanagedType.BStr )]string strName);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_get_Name(IntPtr ipI,[MarshalAs( UnmanagedType.BStr )] out string strName);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_put_Title(IntPtr ipI,[MarshalAs( UnmanagedType.BStr )]string strTitle);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_get_Title(IntPtr ipI,[MarshalAs( UnmanagedType.BStr )] out string strTitle);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_put_Abstract(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strAbstract);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_get_Abstract(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strAbstract);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_put_Opaque(IntPtr ipI, bool bOpaque);
    /// <summary>
    /// Out bool, like the input flags, uses the 4-byte BOOL default, so any nonzero native value
    /// reads as true.
    /// </summary>
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_IsOpaque(IntPtr ipI, out bool bOpaque);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_put_Queryable(IntPtr ipI, bool bQueryable);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_IsQueryable(IntPtr ipI, out bool pvbQueryable);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_put_SupportedDataFormats(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strSupportedDataFormats);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_get_SupportedDataFormats(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string bstrSupportedDataFormats);

    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_put_SupportedCoordinateSystems(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strSupportedCrdSys);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayerDescription_get_SupportedCoordinateSystems(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strSupportedCrdSys);

    #endregion Static imports

    #region Properties

    public string Name
    {
      set { SetProperty( IWebMapServiceLayerDescription_put_Name, value ); }
      get { return GetProperty( IWebMapServiceLayerDescription_get_Name ); }
    }

    public string Title
    {
      set { SetProperty(IWebMapServiceLayerDescription_put_Title, value); }
      get { return GetProperty(IWebMapServiceLayerDescription_get_Title); }
    }

    public string Abstract
    {
      set { SetProperty(IWebMapServiceLayerDescription_put_Abstract, value); }
      get { return GetProperty(IWebMapServiceLayerDescription_get_Abstract); }
    }

    /// <summary>
    /// Write-only: this property has no getter, so reading the flag goes through IsOpaque, which
    /// calls a separate export.
    /// </summary>
    public bool Opaque
    {
      set { SetProperty(IWebMapServiceLayerDescription_put_Opaque, value); }
    }

    /// <summary>
    /// Calls the native IsOpaque directly rather than through GetProperty. It follows the same
    /// pattern: negative status throws, otherwise the out flag is returned.
    /// </summary>
    public bool IsOpaque()
    {
      bool bOpaque;
      Int32 iReturnValue = IWebMapServiceLayerDescription_IsOpaque(m_ip, out bOpaque);
      if (iReturnValue < 0) { throw new COMException("Failed to call method.", iReturnValue); }
      return bOpaque;
    }
    /// <summary>
    /// Write-only like Opaque; read it back through IsQueryable.
    /// </summary>
    public bool Queryable
    {
      set { SetProperty(IWebMapServiceLayerDescription_put_Queryable, value); }
    }

    /// <summary>
    /// Same shape as IsOpaque, reading the queryable flag through its own export and throwing
    /// COMException on a negative status.
    /// </summary>
    public bool IsQueryable()
    {
      bool bQueryable;
      Int32 iReturnValue = IWebMapServiceLayerDescription_IsQueryable(m_ip, out bQueryable);
      if (iReturnValue < 0) { throw new COMException("Failed to call method.", iReturnValue); }
      return bQueryable;
    }

    /// <summary>
    /// The formats travel as one string in both directions; this wrapper does no splitting or
    /// parsing, so any list structure is left to the caller and the native side.
    /// </summary>
    public string SupportedDataFormats
    {
      set { SetProperty(IWebMapServiceLayerDescription_put_SupportedDataFormats, value); }
      get { return GetProperty(IWebMapServiceLayerDescription_get_SupportedDataFormats); }
    }

    /// <summary>
    /// The coordinate systems are likewise one opaque string, passed through unchanged in both
    /// directions.
    /// </summary>
    public string SupportedCoordinateSystems
    {
      set { SetProperty(IWebMapServiceLayerDescription_put_SupportedCoordinateSystems, value); }
      get { return GetProperty(IWebMapServiceLayerDescription_get_SupportedCoordinateSystems); }
    }

    #endregion Properties
  }
  #endregion

  #region IWebMapLayer
  /// <summary>
  /// Web map layer view that exposes its description object; the rest of the class is conversions
  /// to and from related interfaces.
  /// </summary>
  [Guid("18524415-ED8B-4248-A38D-D8EEBA5AA28A")]
  public class IWebMapLayer : ComObject<IWebMapLayer>
  {
    #region Static imports

    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayer_get_LayerDescription(IntPtr ipI,out IntPtr ipLayerDescription);

    #endregion Static imports

    #region Properties

    /// <summary>
    /// Read-only; each read calls the native getter and wraps the returned pointer as an
    /// IWebMapServiceLayerDescription.
    /// </summary>
    public IWebMapServiceLayerDescription LayerDescription
    {
      get { return GetProperty<IWebMapServiceLayerDescription>(IWebMapLayer_get_LayerDescription); }
    }

    #endregion Properties

    #region Conversion methods.

    public static explicit operator IWebMapLayer(IClone i)
    {
      return (i != null) ? i.QueryInterface<IWebMapLayer>() : null;
    }

    public static explicit operator IClone(IWebMapLayer i)
    {
      return (i != null) ? i.QueryInterface<IClone>() : null;
    }

    public static explicit operator IWebMapLayer(IPersistStream i)
    {
      return (i != null) ? i.QueryInterface<IWebMapLayer>() : null;
    }

    public static explicit operator IPersistStream(IWebMapLayer i)
    {
      return (i != null) ? i.QueryInterface<IPersistStream>() : null;
    }

    public static explicit operator IWebMapLayer(ILayer i)
    {
      return (i != null) ? i.QueryInterface<IWebMapLayer>() : null;
    }

    public static explicit operator IWebMapLayer(IWebMapLayerConnection i)
    {
      return (i != null) ? i.QueryInterface<IWebMapLayer>() : null;
    }

    #endregion Conversion methods
  }
  #endregion

  #region IWebMapServiceLayer

  /// <summary>
  /// Service-level web map layer. It exposes the same description type as IWebMapLayer, but through
  /// its own native export.
  /// </summary>
  [Guid("3CA3C95F-2F53-4429-B53F-DCF3DA75E7CC")]
  public class IWebMapServiceLayer : ComObject<IWebMapServiceLayer>
  {
    #region Static imports

    [DllImport("RenderEngine")]
    static extern Int32 IWebMapServiceLayer_get_LayerDescription(IntPtr ipI, out IntPtr ipLayerDescription);

    #endregion Static imports

    #region Properties

    /// <summary>
    /// Uses IWebMapServiceLayer_get_LayerDescription, not the IWebMapLayer export, so the correct
    /// function is chosen by the wrapper type the caller holds.
    /// </summary>
    public IWebMapServiceLayerDescription LayerDescription
    {
      get { return GetProperty<IWebMapServiceLayerDescription>(IWebMapServiceLayer_get_LayerDescription); }
    }
    #endregion Properties

    #region Conversion methods.

    public static explicit operator IWebMapServiceLayer(IClone i)
    {
      return (i != null) ? i.QueryInterface<IWebMapServiceLayer>() : null;
    }

    public static explicit operator IClone(IWebMapServiceLayer i)
    {
      return (i != null) ? i.QueryInterface<IClone>() : null;
    }

    public static explicit operator IWebMapServiceLayer(IPersistStream i)
    {
      return (i != null) ? i.QueryInterface<IWebMapServiceLayer>() : null;
    }

    public static explicit operator IPersistStream(IWebMapServiceLayer i)
    {
      return (i != null) ? i.QueryInterface<IPersistStream>() : null;
    }

    public static explicit operator IWebMapServiceLayer(ILayer i)
    {
      return (i != null) ? i.QueryInterface<IWebMapServiceLayer>() : null;
    }

    /// <summary>
    /// Together with the ICompositeLayer operator from IWebMapServiceLayer, this gives a round trip
    /// between the composite and service views of one object.
    /// </summary>
    public static explicit operator IWebMapServiceLayer(ICompositeLayer i)
    {
      return (i != null) ? i.QueryInterface<IWebMapServiceLayer>() : null;
    }

    public static explicit operator IWebMapServiceLayer(IWebMapLayerConnection i)
    {
      return (i != null) ? i.QueryInterface<IWebMapServiceLayer>() : null;
    }

    #endregion Conversion methods
  }
  #endregion

  #region IPointVerificationLayer

  /// <summary>
  /// Conversion-only wrapper. It converts both ways with IClone, IPersistStream, ILayer, IDataLayer
  /// and IFeatureLayer, each through QueryInterface on the same native object.
  /// </summary>
  [Guid("3C639537-C8E6-4A5C-960A-D13AAE7B187E")]
  public class IPointVerificationLayer : ComObject<IPointVerificationLayer>
  {
    #region Conversion methods.

    public static explicit operator IPointVerificationLayer( IClone i ) 
    {
      return ( i != null ) ? i.QueryInterface<IPointVerificationLayer>() : null;
    }

    public static explicit operator IClone( IPointVerificationLayer i ) 
    {
      return (i != null) ? i.QueryInterface<IClone>() : null;
    }

    public static explicit operator IPointVerificationLayer( IPersistStream i )
    {
      return (i != null) ? i.QueryInterface<IPointVerificationLayer>() : null;
    }

    public static explicit operator IPersistStream( IPointVerificationLayer i )
    {
      return (i != null) ? i.QueryInterface<IPersistStream>() : null;
    }

    public static explicit operator IPointVerificationLayer( ILayer i ) 
    {
      return (i != null) ? i.QueryInterface<IPointVerificationLayer>() : null;
    }

    public static explicit operator ILayer( IPointVerificationLayer i ) 
    {
      return (i != null) ? i.QueryInterface<ILayer>() : null;
    }

    public static explicit operator IPointVerificationLayer( IDataLayer i ) 
    {
      return (i != null) ? i.QueryInterface<IPointVerificationLayer>() : null;
    }

    public static explicit operator IDataLayer( IPointVerificationLayer i ) 
    {
      return (i != null) ? i.QueryInterface<IDataLayer>() : null;
    }

    public static explicit operator IPointVerificationLayer( IFeatureLayer i ) 
    {
      return (i != null) ? i.QueryInterface<IPointVerificationLayer>() : null;
    }

    public static explicit operator IFeatureLayer( IPointVerificationLayer i ) 
    {
      return (i != null) ? i.QueryInterface<IFeatureLayer>() : null;
    }

    #endregion Conversion methods
  }

  #endregion IPointVerificationLayer

  #region IWebMapLayerConnection

  /// <summary>
  /// Connection settings for a web map layer: a URL plus user and password, settable one at a time
  /// or together through SetCredentials.
  /// </summary>
  [Guid("32304FDD-B60B-411C-97A8-200A185000C4")]
  public class IWebMapLayerConnection : ComObject<IWebMapLayerConnection>
  {
    #region Static imports

    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_put_Url(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strUrl);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_get_Url(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strUrl);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_put_User(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strUser);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_get_User(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strUser);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_put_Password(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strPassword);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_get_Password(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strPassword);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_SetCredentials(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strUser, [MarshalAs(UnmanagedType.BStr)] string strPassword);
    [DllImport("RenderEngine")]
    static extern Int32 IWebMapLayerConnection_GetCredentials(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strUser, [MarshalAs(UnmanagedType.BStr)] out string strPassword);

    #endregion Static imports

    #region Properties

    /// <summary>
    /// Stored and read back as a plain string; the URL is not validated or normalised before it
    /// reaches the native side.
    /// </summary>
    public string Url
    {
      set { SetProperty(IWebMapLayerConnection_put_Url, value); }
      get { return GetProperty(IWebMapLayerConnection_get_Url); }
    }

    public string User
    {
      set { SetProperty(IWebMapLayerConnection_put_User, value); }
      get { return GetProperty(IWebMapLayerConnection_get_User); }
    }

    /// <summary>
    /// Both accessors pass the password as an ordinary BSTR-marshalled string, the same way as
    /// User.
    /// </summary>
    public string Password
    {
      set { SetProperty(IWebMapLayerConnection_put_Password, value); }
      get { return GetProperty(IWebMapLayerConnection_get_Password); }
    }
    #endregion Properties

    #region Methods
    /// <summary>
    /// Sends user and password in one native call. A null string is marshalled as a null BSTR, and
    /// a negative status raises COMException.
    /// </summary>
    public void SetCredentials(string strUser, string strPassword)
    {
      Int32 iReturnValue = IWebMapLayerConnection_SetCredentials(m_ip, strUser, strPassword);
      if (iReturnValue < 0) { throw new COMException("Failed to call method.", iReturnValue); }
    }

    /// <summary>
    /// Fills both out parameters from one native call and throws COMException when the status code
    /// is negative.
    /// </summary>
    public void GetCredentials(out string strUser, out string strPassword)
    {
      Int32 iReturnValue = IWebMapLayerConnection_GetCredentials(m_ip, out strUser, out strPassword);
      if (iReturnValue < 0) { throw new COMException("Failed to call method.", iReturnValue); }
    }
    #endregion

    #region Conversion methods.

    /// <summary>
    /// Conversions into IWebMapLayerConnection from four layer views. Converting back to
    /// IWebMapLayer, IWebMapServiceLayer, ICompositeLayer or IOpenStreetMapLayer uses the operators
    /// declared on those classes.
    /// </summary>
    public static explicit operator IWebMapLayerConnection( IWebMapLayer i )
    {
      return ( i != null ) ? i.QueryInterface<IWebMapLayerConnection>() : null;
    }

    public static explicit operator IWebMapLayerConnection( ILayer i )
    {
      return ( i != null ) ? i.QueryInterface<IWebMapLayerConnection>() : null;
    }

    public static explicit operator IWebMapLayerConnection( ICompositeLayer i )
    {
      return ( i != null ) ? i.QueryInterface<IWebMapLayerConnection>() : null;
    }

    public static explicit operator IWebMapLayerConnection( IWebMapServiceLayer i )
    {
      return ( i != null ) ? i.QueryInterface<IWebMapLayerConnection>() : null;
    }

    #endregion Conversion methods
  }

  #endregion IWebMapLayerConnection
}
