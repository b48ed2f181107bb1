namespace ALRINOR.Renvirio.Map
{
	/// <summary>
	/// enumeration class to enumerate interfaces
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute( "3033ACA6-A5CF-461E-858A-019E554F1022" ) ]
	public class IEnumLayer : ALRINOR.Renvirio.ComObject<IEnumLayer> 
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IEnumLayer_Reset" ) ]
		private static extern int IEnumLayer_Reset( System.IntPtr ipI );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IEnumLayer_Next" ) ]
		private static extern int IEnumLayer_Next( System.IntPtr ipI, out System.IntPtr ipLayer );

		/// <summary>
		/// Resets the enumeration pointer to the first item.
		/// </summary>
		public void Reset ( )
		{
			int ret = IEnumLayer_Reset( m_ip );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
		}

		/// <summary>
		/// Returns the next object in the given enumeration 
		/// reference and advances to the next item in the enumeration.
		/// </summary>
		/// <returns>The next object.</returns>
		public ALRINOR.Renvirio.Map.ILayer Next ( )
		{
			System.IntPtr ipLayer;
			int ret = IEnumLayer_Next( m_ip, out ipLayer );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
			return ALRINOR.Renvirio.ComObject<IEnumLayer>.GetInstance<ALRINOR.Renvirio.Map.ILayer>( ipLayer, false );
		}
	}

	public abstract class LayerEvents			
	{
		public delegate void OnDataSourceChangedEventHandler( ALRINOR.Renvirio.Map.ILayer layer, System.Object OldDataSource );
		public delegate void OnQueryFilterChangedEventHandler( ALRINOR.Renvirio.Map.ILayer layer );
	}

	[System.Runtime.InteropServices.GuidAttribute( "CC1EC3F5-DD16-4391-ADE5-D65F42EC5089" ) ]
	public class _ILayer : ALRINOR.Renvirio.ComObject<_ILayer>, ILayerEvents  
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_get_Id" ) ]
		private static extern int ILayer_get_Id( System.IntPtr ipI, out int lId );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_put_Name" ) ]
		private static extern int ILayer_put_Name( System.IntPtr ipI,  [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.BStr) ] string strName );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_get_Name" ) ]
		private static extern int ILayer_get_Name( System.IntPtr ipI,  [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.BStr) ] out string strName );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_put_Visible" ) ]
		private static extern int ILayer_put_Visible( System.IntPtr ipI, bool vbVisible );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_get_Visible" ) ]
		private static extern int ILayer_get_Visible( System.IntPtr ipI, out bool vbVisible );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_put_MaxScale" ) ]
		private static extern int ILayer_put_MaxScale( System.IntPtr ipI, double dScale );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_get_MaxScale" ) ]
		private static extern int ILayer_get_MaxScale( System.IntPtr ipI, out double dScale );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_put_MinScale" ) ]
		private static extern int ILayer_put_MinScale( System.IntPtr ipI, double dScale );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer_get_MinScale" ) ]
		private static extern int ILayer_get_MinScale( System.IntPtr ipI, out double dScale );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"Register_ShapefileLayer_OnDataSourceChanged" ) ]
		private static extern void Register_ShapefileLayer_OnDataSourceChanged( System.IntPtr ip, [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.FunctionPtr) ] OnDataSourceChangedEventHandler fp );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"Register_ShapefileLayer_OnQueryFilterChanged" ) ]
		private static extern void Register_ShapefileLayer_OnQueryFilterChanged( System.IntPtr ip, [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.FunctionPtr) ] OnQueryFilterChangedEventHandler fp );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"Unregister_ShapefileLayer_OnDataSourceChanged" ) ]
		private static extern void Unregister_ShapefileLayer_OnDataSourceChanged( System.IntPtr ip );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"Unregister_ShapefileLayer_OnQueryFilterChanged" ) ]
		private static extern void Unregister_ShapefileLayer_OnQueryFilterChanged( System.IntPtr ip );

		public int Id
		{
			get
			{
				return GetProperty( ILayer_get_Id );
			}
		}

		public string Name
		{
			set
			{
				SetProperty( ILayer_put_Name, value );
			}
			get
			{
				return GetProperty( ILayer_get_Name );
			}
		}

		public bool Visible
		{
			set
			{
				SetProperty( ILayer_put_Visible, value );
			}
			get
			{
				return GetProperty( ILayer_get_Visible );
			}
		}

		public double MaxScale
		{
			set
			{
				SetProperty( ILayer_put_MaxScale, value );
			}
			get
			{
				return GetProperty( ILayer_get_MaxScale );
			}
		}

		public double MinScale
		{
			set
			{
				SetProperty( ILayer_put_MinScale, value );
			}
			get
			{
				return GetProperty( ILayer_get_MinScale );
			}
		}

		private event LayerEvents.OnDataSourceChangedEventHandler m_evOnDataSourceChanged;
		private event LayerEvents.OnQueryFilterChangedEventHandler m_evOnQueryFilterChanged;
		private delegate void OnDataSourceChangedEventHandler ( System.IntPtr ipLayer, System.IntPtr OldDataSource );
		private delegate void OnQueryFilterChangedEventHandler ( System.IntPtr ipLayer );

		private OnQueryFilterChangedEventHandler m_fpShapefileLayerOnQueryFilterChanged;
		private void IShapefileLayerEvents_OnQueryFilterChanged ( System.IntPtr ipLayer )
		{
			try
			{
				if ( m_evOnQueryFilterChanged != null )
					m_evOnQueryFilterChanged( (ALRINOR.Renvirio.Map.ILayer)ComObject<_ILayer>.GetInstance<ALRINOR.Renvirio.Map.IShapefileLayer>( ipLayer, false ) );
			}
			catch
			{
			}
		}
		private OnDataSourceChangedEventHandler m_fpShapefileLayerOnDataSourceChanged;
		private void IShapefileLayerEvents_OnDataSourceChanged ( System.IntPtr ipLayer, System.IntPtr ipOldDataSource )
		{
			try
			{
				if ( m_evOnDataSourceChanged != null )
					m_evOnDataSourceChanged( (ALRINOR.Renvirio.Map.ILayer)ComObject<_ILayer>.GetInstance<ALRINOR.Renvirio.Map.IShapefileLayer>( ipLayer, false ), ComObject<_ILayer>.GetInstance<ALRINOR.Renvirio.GeoDatabase.IFeatureClass>( ipOldDataSource, false ) );
			}
			catch
			{
			}
		}

		public event LayerEvents.OnQueryFilterChangedEventHandler OnQueryFilterChanged
		{
			add 
			{
				m_evOnQueryFilterChanged += value;
				if ( m_fpShapefileLayerOnQueryFilterChanged == null && TryCast<ALRINOR.Renvirio.Map.IShapefileLayer>())
				{
					m_fpShapefileLayerOnQueryFilterChanged = IShapefileLayerEvents_OnQueryFilterChanged;
					Register_ShapefileLayer_OnQueryFilterChanged( m_ip, m_fpShapefileLayerOnQueryFilterChanged );
				}
			}
			remove 
			{
				LayerEvents.OnQueryFilterChangedEventHandler OnQueryFilterChanged = (LayerEvents.OnQueryFilterChangedEventHandler)System.Delegate.Remove( m_evOnQueryFilterChanged, value );
				if ( OnQueryFilterChanged == null && TryCast<ALRINOR.Renvirio.Map.IShapefileLayer>())
				{
					Unregister_ShapefileLayer_OnQueryFilterChanged( m_ip );
					m_fpShapefileLayerOnQueryFilterChanged = null;
					m_evOnQueryFilterChanged = OnQueryFilterChanged;
				}
				else
				{
					m_evOnQueryFilterChanged = OnQueryFilterChanged;
				}
			}
		}

		public event LayerEvents.OnDataSourceChangedEventHandler OnDataSourceChanged
		{
			add 
			{
				m_evOnDataSourceChanged += value;
				if ( m_fpShapefileLayerOnDataSourceChanged == null && TryCast<ALRINOR.Renvirio.Map.IShapefileLayer>())
				{
					m_fpShapefileLayerOnDataSourceChanged = IShapefileLayerEvents_OnDataSourceChanged;
					Register_ShapefileLayer_OnDataSourceChanged( m_ip, m_fpShapefileLayerOnDataSourceChanged );
				}
			}
			remove 
			{
				LayerEvents.OnDataSourceChangedEventHandler OnDataSourceChanged = (LayerEvents.OnDataSourceChangedEventHandler)System.Delegate.Remove( m_evOnDataSourceChanged, value );
				if ( OnDataSourceChanged == null && TryCast<ALRINOR.Renvirio.Map.IShapefileLayer>())
				{
					Unregister_ShapefileLayer_OnDataSourceChanged( m_ip );
					m_fpShapefileLayerOnDataSourceChanged = null;
					m_evOnDataSourceChanged = OnDataSourceChanged;
				}
				else
				{
					m_evOnDataSourceChanged = OnDataSourceChanged;
				}
			}
		}

	}

	[System.Runtime.InteropServices.GuidAttribute( "DEF8CBAF-B028-4ACA-B6EF-5C72D2A4C582" ) ]
	public class ILayer : _ILayer  
	{
		/// <summary>
		/// Casts a IClone object to a ILayer object
		/// </summary>
		/// <param name="i">The IClone object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( ALRINOR.Renvirio.IClone i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a ILayer object to a IClone object
		/// </summary>
		/// <param name="i">The ILayer object to cast</param>
		/// <returns>The casted IClone object</returns>
		public static explicit operator ALRINOR.Renvirio.IClone( ILayer i )
		{
			return i == null ? null : i.QueryInterface<ALRINOR.Renvirio.IClone>();
		}

		/// <summary>
		/// Casts a IPersistStream object to a ILayer object
		/// </summary>
		/// <param name="i">The IPersistStream object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( ALRINOR.Renvirio.IPersistStream i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a ILayer object to a IPersistStream object
		/// </summary>
		/// <param name="i">The ILayer object to cast</param>
		/// <returns>The casted IPersistStream object</returns>
		public static explicit operator ALRINOR.Renvirio.IPersistStream( ILayer i )
		{
			return i == null ? null : i.QueryInterface<ALRINOR.Renvirio.IPersistStream>();
		}

		/// <summary>
		/// Casts a ICompositeLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The ICompositeLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( ICompositeLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IOpenStreetMapLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IOpenStreetMapLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IOpenStreetMapLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IShapefileLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IShapefileLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IShapefileLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IGraphicLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IGraphicLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IGraphicLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IFeatureLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IFeatureLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IFeatureLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IWebMapLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IWebMapLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IWebMapLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IWebMapServiceLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IWebMapServiceLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IWebMapServiceLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IWebMapLayerConnection object to a ILayer object
		/// </summary>
		/// <param name="i">The IWebMapLayerConnection object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IWebMapLayerConnection i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a ILayer object to a IObjectClassPermissions object
		/// </summary>
		/// <param name="i">The ILayer object to cast</param>
		/// <returns>The casted IObjectClassPermissions object</returns>
		public static explicit operator ALRINOR.Renvirio.GeoDatabase.IObjectClassPermissions( ILayer i )
		{
			return i == null ? null : i.QueryInterface<ALRINOR.Renvirio.GeoDatabase.IObjectClassPermissions>();
		}

		/// <summary>
		/// Casts a IObjectClassPermissions object to a ILayer object
		/// </summary>
		/// <param name="i">The IObjectClassPermissions object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( ALRINOR.Renvirio.GeoDatabase.IObjectClassPermissions i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}
	}

	/// <summary>
	/// ILayer2 interface
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute( "9306A59C-803D-43FB-BBD6-D72CBDB82AB9" ) ]
	public class ILayer2 : _ILayer  
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer2_put_ReloadRequired" ) ]
		private static extern int ILayer2_put_ReloadRequired( System.IntPtr ipI, bool Required );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer2_get_ReloadRequired" ) ]
		private static extern int ILayer2_get_ReloadRequired( System.IntPtr ipI, out bool Required );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"ILayer2_Reload" ) ]
		private static extern int ILayer2_Reload( System.IntPtr ipI );
		public bool ReloadRequired
		{
			set
			{
				SetProperty( ILayer2_put_ReloadRequired, value );
			}
			get
			{
				return GetProperty(ILayer2_get_ReloadRequired);
			}
		}

		public void Reload ( )
		{
			int ret = ILayer2_Reload( m_ip );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
		}

		/// <summary>
		/// Casts a ILayer2 object to a ILayer object
		/// </summary>
		/// <param name="i">The ILayer2 object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static implicit operator ILayer( ILayer2 i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a ILayer object to a ILayer2 object
		/// </summary>
		/// <param name="i">The ILayer object to cast</param>
		/// <returns>The casted ILayer2 object</returns>
		public static implicit operator ILayer2( ILayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer2>();
		}

		/// <summary>
		/// Casts a IClone object to a ILayer2 object
		/// </summary>
		/// <param name="i">The IClone object to cast</param>
		/// <returns>The casted ILayer2 object</returns>
		public static explicit operator ILayer2( ALRINOR.Renvirio.IClone i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer2>();
		}

		/// <summary>
		/// Casts a ILayer2 object to a IClone object
		/// </summary>
		/// <param name="i">The ILayer2 object to cast</param>
		/// <returns>The casted IClone object</returns>
		public static explicit operator ALRINOR.Renvirio.IClone( ILayer2 i )
		{
			return i == null ? null : i.QueryInterface<ALRINOR.Renvirio.IClone>();
		}

		/// <summary>
		/// Casts a IPersistStream object to a ILayer2 object
		/// </summary>
		/// <param name="i">The IPersistStream object to cast</param>
		/// <returns>The casted ILayer2 object</returns>
		public static explicit operator ILayer2( ALRINOR.Renvirio.IPersistStream i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer2>();
		}

		/// <summary>
		/// Casts a ILayer2 object to a IPersistStream object
		/// </summary>
		/// <param name="i">The ILayer2 object to cast</param>
		/// <returns>The casted IPersistStream object</returns>
		public static explicit operator ALRINOR.Renvirio.IPersistStream( ILayer2 i )
		{
			return i == null ? null : i.QueryInterface<ALRINOR.Renvirio.IPersistStream>();
		}

		/// <summary>
		/// Casts a IShapefileLayer object to a ILayer2 object
		/// </summary>
		/// <param name="i">The IShapefileLayer object to cast</param>
		/// <returns>The casted ILayer2 object</returns>
		public static explicit operator ILayer2( IShapefileLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer2>();
		}

		/// <summary>
		/// Casts a IFeatureLayer object to a ILayer2 object
		/// </summary>
		/// <param name="i">The IFeatureLayer object to cast</param>
		/// <returns>The casted ILayer2 object</returns>
		public static explicit operator ILayer2( IFeatureLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer2>();
		}
	}

	[System.Runtime.InteropServices.GuidAttribute( "60347B49-35B7-4224-9A42-18A75EDDB3CA" ) ]
	public class IDataLayer : ALRINOR.Renvirio.ComObject<IDataLayer> 
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IDataLayer_get_DataSource" ) ]
		private static extern int IDataLayer_get_DataSource( System.IntPtr ipI,  [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.BStr) ] out string strSource );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IDataLayer_SetDataSource" ) ]
		private static extern int IDataLayer_SetDataSource( System.IntPtr ipI,  [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.BStr) ] string strSource );

		public string DataSource
		{
			get
			{
				return GetProperty( IDataLayer_get_DataSource );
			}
		}

		public void SetDataSource ( string strSource )
		{
			int ret = IDataLayer_SetDataSource( m_ip,  strSource );
			if ( ret < 0 )
			{
				throw new System.Runtime.InteropServices.COMException( "Failed to call method.", ret );
			}
		}

		/// <summary>
		/// Casts a ILayer object to a IDataLayer object
		/// </summary>
		/// <param name="i">The ILayer object to cast</param>
		/// <returns>The casted IDataLayer object</returns>
		public static explicit operator IDataLayer( ILayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IDataLayer>();
		}

		/// <summary>
		/// Casts a IDataLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IDataLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IDataLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IFeatureLayer object to a IDataLayer object
		/// </summary>
		/// <param name="i">The IFeatureLayer object to cast</param>
		/// <returns>The casted IDataLayer object</returns>
		public static explicit operator IDataLayer( IFeatureLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IDataLayer>();
		}

		/// <summary>
		/// Casts a IDataLayer object to a IFeatureLayer object
		/// </summary>
		/// <param name="i">The IDataLayer object to cast</param>
		/// <returns>The casted IFeatureLayer object</returns>
		public static explicit operator IFeatureLayer( IDataLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IFeatureLayer>();
		}

		/// <summary>
		/// Casts a IShapefileLayer object to a IDataLayer object
		/// </summary>
		/// <param name="i">The IShapefileLayer object to cast</param>
		/// <returns>The casted IDataLayer object</returns>
		public static explicit operator IDataLayer( IShapefileLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IDataLayer>();
		}

		/// <summary>
		/// Casts a IDataLayer object to a IShapefileLayer object
		/// </summary>
		/// <param name="i">The IDataLayer object to cast</param>
		/// <returns>The casted IShapefileLayer object</returns>
		public static explicit operator IShapefileLayer( IDataLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IShapefileLayer>();
		}
	}

	/// <summary>
	/// Class to access interface
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute( "71FC6179-6D1E-4CB3-B628-706EDFB2AB6A" ) ]
	public class IQueryLayer : ALRINOR.Renvirio.ComObject<IQueryLayer> 
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IQueryLayer_putref_Filter" ) ]
		private static extern int IQueryLayer_putref_Filter( System.IntPtr ipI, System.IntPtr ipFilter );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IQueryLayer_get_Filter" ) ]
		private static extern int IQueryLayer_get_Filter( System.IntPtr ipI, out System.IntPtr ipFilter );

		public ALRINOR.Renvirio.GeoDatabase.IQueryFilter Filter
		{
			set
			{
				SetProperty<ALRINOR.Renvirio.GeoDatabase.IQueryFilter>( IQueryLayer_putref_Filter, value == null ? System.IntPtr.Zero : value.m_ip );
			}
			get
			{
				return GetProperty<ALRINOR.Renvirio.GeoDatabase.IQueryFilter>( IQueryLayer_get_Filter );
			}
		}

		/// <summary>
		/// Casts a ILayer object to a IQueryLayer object
		/// </summary>
		/// <param name="i">The ILayer object to cast</param>
		/// <returns>The casted IQueryLayer object</returns>
		public static explicit operator IQueryLayer( ILayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IQueryLayer>();
		}

		/// <summary>
		/// Casts a IQueryLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IQueryLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IQueryLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}

		/// <summary>
		/// Casts a IFeatureLayer object to a IQueryLayer object
		/// </summary>
		/// <param name="i">The IFeatureLayer object to cast</param>
		/// <returns>The casted IQueryLayer object</returns>
		public static explicit operator IQueryLayer( IFeatureLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IQueryLayer>();
		}

		/// <summary>
		/// Casts a IQueryLayer object to a IFeatureLayer object
		/// </summary>
		/// <param name="i">The IQueryLayer object to cast</param>
		/// <returns>The casted IFeatureLayer object</returns>
		public static explicit operator IFeatureLayer( IQueryLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IFeatureLayer>();
		}

		/// <summary>
		/// Casts a IShapefileLayer object to a IQueryLayer object
		/// </summary>
		/// <param name="i">The IShapefileLayer object to cast</param>
		/// <returns>The casted IQueryLayer object</returns>
		public static explicit operator IQueryLayer( IShapefileLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IQueryLayer>();
		}

		/// <summary>
		/// Casts a IQueryLayer object to a IShapefileLayer object
		/// </summary>
		/// <param name="i">The IQueryLayer object to cast</param>
		/// <returns>The casted IShapefileLayer object</returns>
		public static explicit operator IShapefileLayer( IQueryLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IShapefileLayer>();
		}
	}

	/// <summary>
	/// Class to access interface
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute( "5F0778F9-285B-45F9-9724-AD638D8E7C03" ) ]
	public class IRasterLayer : ALRINOR.Renvirio.ComObject<IRasterLayer> 
	{
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IRasterLayer_putref_Dataset" ) ]
		private static extern int IRasterLayer_putref_Dataset( System.IntPtr ipI, System.IntPtr ipDataset );
		[System.Runtime.InteropServices.DllImport( @"RenderEngine", EntryPoint = @"IRasterLayer_get_Dataset" ) ]
		private static extern int IRasterLayer_get_Dataset( System.IntPtr ipI, out System.IntPtr ipDataset );

		public ALRINOR.Renvirio.GeoDatabase.IRasterDataset Dataset
		{
			set
			{
				SetProperty<ALRINOR.Renvirio.GeoDatabase.IRasterDataset>( IRasterLayer_putref_Dataset, value == null ? System.IntPtr.Zero : value.m_ip );
			}
			get
			{
				return GetProperty<ALRINOR.Renvirio.GeoDatabase.IRasterDataset>( IRasterLayer_get_Dataset );
			}
		}

		/// <summary>
		/// Casts a IClone object to a IRasterLayer object
		/// </summary>
		/// <param name="i">The IClone object to cast</param>
		/// <returns>The casted IRasterLayer object</returns>
		public static explicit operator IRasterLayer( ALRINOR.Renvirio.IClone i )
		{
			return i == null ? null : i.QueryInterface<Map.IRasterLayer>();
		}

		/// <summary>
		/// Casts a IRasterLayer object to a IClone object
		/// </summary>
		/// <param name="i">The IRasterLayer object to cast</param>
		/// <returns>The casted IClone object</returns>
		public static explicit operator ALRINOR.Renvirio.IClone( IRasterLayer i )
		{
			return i == null ? null : i.QueryInterface<ALRINOR.Renvirio.IClone>();
		}

		/// <summary>
		/// Casts a IPersistStream object to a IRasterLayer object
		/// </summary>
		/// <param name="i">The IPersistStream object to cast</param>
		/// <returns>The casted IRasterLayer object</returns>
		public static explicit operator IRasterLayer( ALRINOR.Renvirio.IPersistStream i )
		{
			return i == null ? null : i.QueryInterface<Map.IRasterLayer>();
		}

		/// <summary>
		/// Casts a IRasterLayer object to a IPersistStream object
		/// </summary>
		/// <param name="i">The IRasterLayer object to cast</param>
		/// <returns>The casted IPersistStream object</returns>
		public static explicit operator ALRINOR.Renvirio.IPersistStream( IRasterLayer i )
		{
			return i == null ? null : i.QueryInterface<ALRINOR.Renvirio.IPersistStream>();
		}

		/// <summary>
		/// Casts a ILayer object to a IRasterLayer object
		/// </summary>
		/// <param name="i">The ILayer object to cast</param>
		/// <returns>The casted IRasterLayer object</returns>
		public static explicit operator IRasterLayer( ILayer i )
		{
			return i == null ? null : i.QueryInterface<Map.IRasterLayer>();
		}

		/// <summary>
		/// Casts a IRasterLayer object to a ILayer object
		/// </summary>
		/// <param name="i">The IRasterLayer object to cast</param>
		/// <returns>The casted ILayer object</returns>
		public static explicit operator ILayer( IRasterLayer i )
		{
			return i == null ? null : i.QueryInterface<Map.ILayer>();
		}
	}
}
