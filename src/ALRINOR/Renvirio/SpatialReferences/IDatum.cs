using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Datum.
    /// 
    /// 	The datum is a reference from which measurements are made. For horizontal coordinate 
    /// 	systems, a datum refers to the reference surface (ellipsoid) and origin (Coordinate system). 
    /// 	For vertical coordinate systems, a datum refers to the reference surface (geoid) and the 
    /// 	orientation. (positive going up or down)
    /// 
    /// 	Datums also contain their underlying Reference Frame.  The Reference frame represents the 
    /// 	coordinate system in the datum.  This is often a geographic coordinate system which just 
    /// 	refers to the locatio of the spheroid (such as semi-major, semi-minor axises and flattening factos)
    /// 	or the location of the geoid.  Other datums may reference a projected coordinate system if the 
    /// 	location of measures is used for human oriented coordinates such as easting and northing.
    /// 
    /// 	Datums also have names and may contain other names which are common but indentify the same 
    /// 	datum.  For example, NAD-27 may also go by the name North_American_Datum_1927.  This would 
    /// 	be in the list of alternative names of the datum.  
    /// 	</remarks>
    [Guid("11271E64-01BA-4CF7-BE4F-5546E6FF9651")]
    public class IDatum : ComObject<IDatum>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IDatum_put_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);
		[DllImport("SpatialReferences")] private static extern int IDatum_get_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);
		[DllImport("SpatialReferences")] private static extern int IDatum_get_Code( System.IntPtr ipI, out int lCode);
		[DllImport("SpatialReferences")] private static extern int IDatum_get_Ellipsoid( System.IntPtr ipI, out System.IntPtr ipEllipsoid);
		[DllImport("SpatialReferences")] private static extern int IDatum_get_Geoid( System.IntPtr ipI, out System.IntPtr ipGeoid);
		[DllImport("SpatialReferences")] private static extern int IDatum_IsEqual( System.IntPtr ipI, System.IntPtr ipOtherDatum, out bool bEqual);
		[DllImport("SpatialReferences")] private static extern int IDatum_Transform( System.IntPtr ipI, int eInPtsType, int eOutPtsType, System.IntPtr saInXYZ, System.IntPtr saOutXYZ);
		#endregion ---- DLLImports  ----

		#region ---- explicit casting operators ----
        public static explicit operator IDatum(IClone i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDatum>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IClone(IDatum i)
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
        public static explicit operator IDatum(IVerticalDatum i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDatum>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDatum(IHorizontalDatum i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDatum>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDatum(IDataModificationEvent i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDatum>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDatum(ISpatialReferenceEdit i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDatum>();
       		}
            else
   			{		
		    	return null;
            } 
        }
		#endregion ---- explicit casting operators ----

		#region ---- properties ----

		/// 	<remarks>
		/// 	This method changes a datum's name.  Having this method allows you
		/// 	to create a predefined datum (such as WGS-84) and change the name
		/// 	resulting in a new datum object.
		/// 	</remarks>
		public string Name
		{
			set { SetProperty(IDatum_put_Name, value); }
			get { return GetProperty(IDatum_get_Name); }
		}

		/// 	<remarks>
		/// 	Each datum has an EPSG code associated with it.  
		/// 	This code is used to identify the datum and any other 
		/// 	information we have on the datum.
		/// 	</remarks>
		public int Code
		{
			get { return GetProperty(IDatum_get_Code); }
		}

		/// 	<remarks>
		/// 	Ellipsoid.  Reference surface of the datum.
		/// 	</remarks>
		/// 	<value>
		/// 	IEllipsoid* Ellipsoid
		/// 	</value>
		public IEllipsoid Ellipsoid
		{
			get { return GetProperty<IEllipsoid>(IDatum_get_Ellipsoid); }
		}

		/// 	<remarks>
		/// 	Geoid.  Reference surface of the datum.
		/// 	</remarks>
		/// 	<value>
		/// 	IGeoid* Geoid
		/// 	</value>
		public IGeoid Geoid
		{
			get { return GetProperty<IGeoid>(IDatum_get_Geoid); }
		}


		#endregion ---- properties ----

		#region ---- methods ----


		/// <summary>
		/// Method to test to see if a datum is equal to this datum.  
		/// 
		/// 	</summary>
		/// <remarks>
		/// 
		/// 	IDatum* OtherDatum: 	Datum to compare to	
		/// 
		/// 	bool* Equal: 	True if the ellipsoid and code are equal
		/// 	</remarks>
		public bool IsEqual( IDatum OtherDatum)
		{
			bool bEqual;
			int hr = IDatum_IsEqual(m_ip, OtherDatum.m_ip, out bEqual);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
			return bEqual;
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
				hr = IDatum_Transform(m_ip, (int)InPtsType, (int)OutPtsType, pInVarPtr, pOutVarPtr);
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
    }
    
    
}
