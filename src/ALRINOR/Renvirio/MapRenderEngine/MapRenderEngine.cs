/*
 * Wraps the native render engine library in three managed classes. IMapRenderEngine passes
 * Initialize, CreateMap and Destroy to exported functions using the wrapped pointer m_ip.
 * MapRenderEngineClass derives from it and creates the native object in its constructor.
 * ISnappingEnvironment sets and reads the floating and snapped symbols, clears the environment and
 * snaps objects near a point, returning a cursor. Each wrapper method throws a COMException when
 * the returned HRESULT is negative, and returned interface pointers are wrapped with GetInstance.
 */
namespace ALRINOR.Renvirio.MapRenderEngine
{
	/// <summary>
	/// Interface to access the render engine
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute( "AF5D10C3-EAFD-421E-BA8A-4E110457134F" ) ]
	public class IMapRenderEngine : ComObject<IMapRenderEngine>  
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IMapRenderEngine_Destroy" ) ]
		private static extern int IMapRenderEngine_Destroy( System.IntPtr ipI );
		/// <summary>
		/// strCfg is handed to the native side as a BSTR; its content is interpreted only by the
		/// native engine.
		/// </summary>
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IMapRenderEngine_Initialize" ) ]
		private static extern int IMapRenderEngine_Initialize( System.IntPtr ipI,  [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.BStr) ] string strCfg );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IMapRenderEngine_CreateMap" ) ]
		private static extern int IMapRenderEngine_CreateMap( System.IntPtr ipI, out System.IntPtr MapComposite );

		/// <summary>
		/// Release map render engine
		/// </summary>
		public void Destroy ( )
		{
			int ret = IMapRenderEngine_Destroy( m_ip );
			// Negative return values are failures by COM convention; zero and positive values
			// count as success.
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
		}

		/// <summary>
		/// Initializes the map render engine
		/// </summary>
		public void Initialize ( string strCfg )
		{
			int ret = IMapRenderEngine_Initialize( m_ip,  strCfg );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
		}

		/// <summary>
		/// Create map object
		/// </summary>
		/// <returns>Map object</returns>
		public IMapComposite CreateMap ( )
		{
			// The out pointer is wrapped only after the HRESULT check, so a failed call throws
			// before any wrapper is created.
			System.IntPtr MapComposite;
			int ret = IMapRenderEngine_CreateMap( m_ip, out MapComposite );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
			return ComObject<IMapRenderEngine>.GetInstance<IMapComposite>( MapComposite, false );
		}
	}

	[System.Runtime.InteropServices.GuidAttribute( "59060087-BA25-4B32-93A4-BA7DB84177E2" ) ]
	public class ISnappingEnvironment : ComObject<ISnappingEnvironment>  
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ISnappingEnvironment_SetSymbols" ) ]
		private static extern int ISnappingEnvironment_SetSymbols( System.IntPtr ipI, System.IntPtr ipFloatingSymbol, System.IntPtr ipSnappedSymbol );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ISnappingEnvironment_GetSymbols" ) ]
		private static extern int ISnappingEnvironment_GetSymbols( System.IntPtr ipI, out System.IntPtr ipFloatingSymbol, out System.IntPtr ipSnappedSymbol );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ISnappingEnvironment_Clear" ) ]
		private static extern int ISnappingEnvironment_Clear( System.IntPtr ipI );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ISnappingEnvironment_SnapObjects" ) ]
		private static extern int ISnappingEnvironment_SnapObjects( System.IntPtr ipI, System.IntPtr ipPt, double dSnapRadiusInPixels, int eHitType, out System.IntPtr ipCursor );

		public void SetSymbols ( ALRINOR.Renvirio.Map.ISymbol FloatingSymbol,  ALRINOR.Renvirio.Map.ISymbol SnappedSymbol )
		{
			// A null symbol argument is sent as IntPtr.Zero; otherwise the symbol's own interface
			// pointer is passed.
			int ret = ISnappingEnvironment_SetSymbols( m_ip, FloatingSymbol == null ? System.IntPtr.Zero : FloatingSymbol.m_ip,  SnappedSymbol == null ? System.IntPtr.Zero : SnappedSymbol.m_ip );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
		}

		public void GetSymbols ( out ALRINOR.Renvirio.Map.ISymbol FloatingSymbol, out ALRINOR.Renvirio.Map.ISymbol SnappedSymbol )
		{
			System.IntPtr ipFloatingSymbol;
			System.IntPtr ipSnappedSymbol;
			int ret = ISnappingEnvironment_GetSymbols( m_ip, out ipFloatingSymbol, out ipSnappedSymbol );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
			// Each returned pointer is wrapped separately after the HRESULT check, so a failed
			// call throws before either out argument receives a wrapper.
			FloatingSymbol = ComObject<ISnappingEnvironment>.GetInstance<ALRINOR.Renvirio.Map.ISymbol>( ipFloatingSymbol, false );
			SnappedSymbol = ComObject<ISnappingEnvironment>.GetInstance<ALRINOR.Renvirio.Map.ISymbol>( ipSnappedSymbol, false );
		}

		public void Clear ( )
		{
			int ret = ISnappingEnvironment_Clear( m_ip );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
		}

		public ALRINOR.Renvirio.GeoDatabase.IObjectCursor SnapObjects ( ALRINOR.Renvirio.Geometry.IPoint Pt,  double dSnapRadiusInPixels,  ALRINOR.Renvirio.Geometry.alrinorGeometryHitType eHitType )
		{
			System.IntPtr ipCursor;
			// A null point is sent as IntPtr.Zero, and the hit type is passed as its underlying
			// int. The numeric values of alrinorGeometryHitType must therefore match what the
			// native function expects.
			int ret = ISnappingEnvironment_SnapObjects( m_ip, Pt == null ? System.IntPtr.Zero : Pt.m_ip,  dSnapRadiusInPixels,  (int)eHitType, out ipCursor );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
			// A zero cursor pointer becomes null instead of a wrapper, so callers must check for
			// null before using the cursor.
			if ( ipCursor == System.IntPtr.Zero )
				return null;
			else
				return ComObject<ISnappingEnvironment>.GetInstance<ALRINOR.Renvirio.GeoDatabase.IObjectCursor>( ipCursor, false );
		}

		/// <summary>
		/// Casts a IMapDisplay object to a ISnappingEnvironment object
		/// </summary>
		/// <param name="i">The IMapDisplay object to cast</param>
		/// <returns>The casted ISnappingEnvironment object</returns>
		public static explicit operator ISnappingEnvironment( IMapDisplay i )
		{
			// Obtains the snapping interface through QueryInterface on the object that implements
			// the map display.
			return i.QueryInterface<ISnappingEnvironment>();
		}

		/// <summary>
		/// Casts a IMapComposite object to a ISnappingEnvironment object
		/// </summary>
		/// <param name="i">The IMapComposite object to cast</param>
		/// <returns>The casted ISnappingEnvironment object</returns>
		public static explicit operator ISnappingEnvironment( IMapComposite i )
		{
			// Does the same conversion for a map composite, such as the one CreateMap returns.
			return i.QueryInterface<ISnappingEnvironment>();
		}
	}

	/// <summary>
	/// MapRenderEngineClass
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute( "5AA1C06E-ECF3-4B0B-8BA3-19701584BB64" ) ]
	public class MapRenderEngineClass : IMapRenderEngine
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"MapRenderEngineClass_CreateInstance" ) ]
		private static extern int MapRenderEngineClass_CreateInstance( out System.IntPtr ipInterface );

		/// <summary>
		/// Constructor to create a new MapRenderEngineClass object
		/// </summary>
		public MapRenderEngineClass()
			: base()
		{
			// Hands the native factory entry point to the base class CreateInstance, so
			// constructing this class is what creates the native engine object.
			base.CreateInstance<MapRenderEngineClass>( MapRenderEngineClass_CreateInstance );
		}

		/// <summary>
		/// Casts a IMapDisplay object to a MapRenderEngineClass object
		/// </summary>
		/// <param name="i">The IMapDisplay object to cast</param>
		/// <returns>The casted MapRenderEngineClass object</returns>
		public static explicit operator MapRenderEngineClass( IMapDisplay i )
		{
			// Lets a map display be queried for the engine class through QueryInterface.
			return i.QueryInterface<MapRenderEngineClass>();
		}
	}
}
