using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Vertical datum.
    /// 
    /// 	The datum is a reference from which measurements are made where elevations are involved.  It
    /// 	contains reference information in which to determine all elevation values used with the datum. Datums
    /// 	also contain their underlying Reference Frame.  The Reference frame represents the coordinate system
    /// 	in the datum.  Implicit to a vertical datum is the location of the geoid.  For a geocentric environment, 
    /// 	the geoid is typically an elipsoid where all elevations are height olipsoidal heights.  For a geographic
    /// 	environment, it is something other than the ellipsoid.  The currently supported geoids are those that are 
    /// 	able to be computed via spherical harmonics (such as EGM96 or EGM08). 
    /// 
    /// 	Datums also have names and may contain other names which are common but indentify the same 
    /// 	datum. 
    /// 	</remarks>
    [Guid("A40BF052-26BE-4EDE-9366-86493DC8397C")]
    public class IGeoid : ComObject<IGeoid>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IGeoid_put_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);
		[DllImport("SpatialReferences")] private static extern int IGeoid_get_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);
		[DllImport("SpatialReferences")] private static extern int IGeoid_get_Code( System.IntPtr ipI, out int lCode);
		[DllImport("SpatialReferences")] private static extern int IGeoid_get_Type( System.IntPtr ipI, out int eType);
		[DllImport("SpatialReferences")] private static extern int IGeoid_put_AverageGeoidSeparation( System.IntPtr ipI, double dSeparation);
		[DllImport("SpatialReferences")] private static extern int IGeoid_get_AverageGeoidSeparation( System.IntPtr ipI, out double dSeparation);
		[DllImport("SpatialReferences")] private static extern int IGeoid_putref_GeoidModel( System.IntPtr ipI, System.IntPtr ipGeoidModel);
		[DllImport("SpatialReferences")] private static extern int IGeoid_get_GeoidModel( System.IntPtr ipI, out System.IntPtr ipGeoidModel);
		[DllImport("SpatialReferences")] private static extern int IGeoid_Define( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, double dAverageGeoidSeparation);
		[DllImport("SpatialReferences")] private static extern int IGeoid_DefineEx( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, System.IntPtr ipGeoidModel);
		[DllImport("SpatialReferences")] private static extern int IGeoid_Transform( System.IntPtr ipI, int eInPtsType, int eOutPtsType, System.IntPtr saInXYZ, System.IntPtr saOutXYZ);
		#endregion ---- DLLImports  ----

		#region ---- explicit casting operators ----
        public static explicit operator IGeoid(IDataModificationEvent i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IGeoid>();
       		}
            else
   			{		
		    	return null;
            } 
        }
		#endregion ---- explicit casting operators ----

		#region ---- properties ----

		/// 	<remarks>
		/// 	This method changes a geoid's name.  Having this method allows you
		/// 	to create a simple geoid (such as Geo_Simple) and change the name
		/// 	resulting in a new datum object.
		/// 	</remarks>
		/// 	<value>
		/// 	BSTR Name
		/// 	</value>
		public string Name
		{
			set { SetProperty(IGeoid_put_Name, value); }
			get { return GetProperty(IGeoid_get_Name); }
		}

		/// 	<remarks>
		/// 	Each geoid has an EPSG code associated with it.  
		/// 	This code is used to identify the geoid and any other 
		/// 	information we have on the geoid.
		/// 	</remarks>
		/// 	<value>
		/// 	long Code
		/// 	</value>
		public int Code
		{
			get { return GetProperty(IGeoid_get_Code); }
		}

		/// 	<remarks>
		/// 	Type.  Defines is the geoid is computed via spherical harmonics
		/// 	or just a simple median separation model.
		/// 	</remarks>
		/// 	<value>
		/// 	alrinorGeoidModelType Type
		/// 	</value>
		public alrinorGeoidModelType Type
		{
			get { return (alrinorGeoidModelType)GetProperty(IGeoid_get_Type); }
		}

		/// 	<remarks>
		/// 	Average the geoid separation.  This is only valid if there is no
		/// 	geoid model associated with the object.  Once a GeoidModel is assigned, 
		/// 	the average geoid elevation is essentially set to zero.
		/// 	</remarks>
		/// 	<value>
		/// 	double GeoidSeparation
		/// 	</value>
		public double AverageGeoidSeparation
		{
			set { SetProperty(IGeoid_put_AverageGeoidSeparation, value); }
			get { return GetProperty(IGeoid_get_AverageGeoidSeparation); }
		}

		/// 	<value>
		/// 	IGeoidModel* GeoidModel
		/// 	</value>
		public IGeoidModel GeoidModel
		{
			set { SetProperty<IGeoidModel>(IGeoid_putref_GeoidModel, (value == null) ? System.IntPtr.Zero : value.m_ip); }
			get { return GetProperty<IGeoidModel>(IGeoid_get_GeoidModel); }
		}


		#endregion ---- properties ----

		#region ---- methods ----


		/// <summary>
		/// Define a simple geoid.  
		/// 	</summary>
		/// <remarks>
		/// 
		/// 	BSTR Name: 	Name of geoid	
		/// 
		/// 	double GeoidSeparation: 	Separation of geoid to sea-level, typically 0
		/// 	</remarks>
		public void Define(string Name,  double AverageGeoidSeparation)
		{
			int hr = IGeoid_Define(m_ip, Name, AverageGeoidSeparation);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}

		/// <summary>
		/// Define a geoid.  
		/// 	</summary>
		/// <remarks>
		/// 
		/// 	BSTR Name: 	Name of geoid	
		/// 
		/// 	IGeoidModel* GeoidModel: 	Geoid model defining the geoid.
		/// 	</remarks>
		public void DefineEx( string Name,  IGeoidModel GeoidModel)
		{
			int hr = IGeoid_DefineEx(m_ip, Name,GeoidModel.m_ip);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}

		/// <summary>
		/// Method to Transform X/Y/Z from one coordinate system to another.   
		/// 	</summary>
		/// <remarks>
		/// 
		/// 	alrinorPointType InPtsType: 	Unknown, Geographic or Geocentric	
		/// 
		/// 	alrinorPointType OutPtsType: 	Unknown, Geographic or Geocentric
		/// 
		/// 	saInXYZ: 	Array of doubles defining X/Y/Z
		/// 
		/// 	saOutXYZ: 	Array of doubles to return the results
		/// 	</remarks>
		public void Transform( alrinorPointType InPtsType,  alrinorPointType OutPtsType,  double[] arrInXYZ,  double[] arrOutXYZ)
		{
			int hr = 0;
			System.IntPtr pInVarPtr = System.IntPtr.Zero, pOutVarPtr = System.IntPtr.Zero;
			try
			{
				
				pInVarPtr = SafeArray.Marshal(ref arrInXYZ);
				pOutVarPtr = SafeArray.Marshal(ref arrOutXYZ);
				hr = IGeoid_Transform(m_ip, (int)InPtsType, (int)OutPtsType, pInVarPtr, pOutVarPtr);
				if (hr >= 0)
				{
					SafeArray.Marshal(ref pOutVarPtr, ref arrOutXYZ);
				}
			}
			finally
			{
				if (pInVarPtr != System.IntPtr.Zero) { SafeArray.Free(pInVarPtr); }
				if (pOutVarPtr != System.IntPtr.Zero) { SafeArray.Free(pOutVarPtr); }
			}
			if (hr < 0) {throw new COMException("Method call failed", hr);}
		}
		#endregion ---- methods ----
		#region ---- explicit casting operators ----
        public static explicit operator IGeoid(IClone i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IGeoid>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IClone(IGeoid i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IClone>();
       		}
            else
   			{		
		    	return null;
            } 
        }
		#endregion ---- explicit casting operators ----
    }
    
    
}
