using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Reference spheroid, (ellipsoid in 2-d).
    /// 
    /// 	The ellipsoid is a reference frame used to describe the location
    /// 	of a reference surface used for geographic positions.  It is a 
    /// 	3-d figure around which a 3-d geographic model datum is built.
    /// 
    /// 	Different countries and governments use different ellipsoids.
    /// 	Inits in which to describe the number can be meter, feet, yards, etc. 
    /// 
    /// 	Ellipsoids can be copied to create a new ellipsoid.  Essentially
    /// 	this is no different than passing values to the Define method.
    /// 
    /// 	The reference frame contains semi latitude (typically at the equator)
    /// 	flattening factor (called inverse flattening).  This three numbers 
    /// 	completely describe the reference sphere.  The Alrinor Geo Office software
    /// 	internals require the flattening factor while some installtaions use the
    /// 	semi-minor axis.  Therefore this interface has both.  
    /// 
    /// 	Ellipsoids also have names and may contain other names which are common but 
    /// 	indentify the same ellipsoid. 
    /// 	</remarks>
    [Guid("9F79BB31-4C8D-430E-BC65-7B2973371366")]
    public class IEllipsoid : ComObject<IEllipsoid>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IEllipsoid_put_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_get_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_get_Code( System.IntPtr ipI, out int lCode);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_get_SemiMajorAxis( System.IntPtr ipI, out double dSemiMajorAxis);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_get_SemiMinorAxis( System.IntPtr ipI, out double dSemiMinorAxis);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_get_Flattening( System.IntPtr ipI, out double dFlattening);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_Define( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string bstrName, double dSemiMajorAxis, double dFlattening);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_DefineEx( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string bstrName, double dSemiMajorAxis, double dSemiMinorAxis);
		[DllImport("SpatialReferences")] private static extern int IEllipsoid_IsEqual( System.IntPtr ipI, System.IntPtr ipOtherEllipsoid, out bool bEqual);
		#endregion ---- DLLImports  ----

		#region ---- explicit casting operators ----
        public static explicit operator IEllipsoid(IDataModificationEvent i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IEllipsoid>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IEllipsoid(ISpatialReferenceEdit i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IEllipsoid>();
       		}
            else
   			{		
		    	return null;
            } 
        }
		#endregion ---- explicit casting operators ----

		#region ---- properties ----

		/// 	<remarks>
		/// 	This method changes a ellipsoid's name.  Having this method allows you
		/// 	to create a predefined ellipsoid (such as WGS-84) and change the name
		/// 	resulting in a new ellipsoid object.
		/// 	</remarks>
		/// 	<value>
		/// 	string Name
		/// 	</value>
		public string Name
		{
			set { SetProperty(IEllipsoid_put_Name, value); }
			get { return GetProperty(IEllipsoid_get_Name); }
		}

		/// 	<remarks>
		/// 	Each ellipsoid has an EPSG code associated with it.  
		/// 	This code is used to identify the ellipsoid and any other 
		/// 	information we have on the ellipsoid.
		/// 	</remarks>
		/// 	<value>
		/// 	long Code
		/// 	</value>
		public int Code
		{
			get { return GetProperty(IEllipsoid_get_Code); }
		}

		/// 	<remarks>
		/// 	Flattening factor of ellipsoid.  
		/// 	</remarks>
		/// 	<value>
		/// 	double Flattening
		/// 	</value>
		public double Flattening
		{
			get { return GetProperty(IEllipsoid_get_Flattening); }
		}

		/// 	<remarks>
		/// 	Get the semi major axis of the ellipsoid
		/// 	</remarks>
		/// 	<value>
		/// 	double SemiMajorAxis
		/// 	</value>
		public double SemiMajorAxis
		{
			get { return GetProperty(IEllipsoid_get_SemiMajorAxis); }
		}

		/// 	<remarks>
		/// 	Get the semi minor axis of the ellipsoid.  This may be a
		/// 	computed value based on the flattening factor and semi
		/// 	major axis.
		/// 	</remarks>
		/// 	<value>
		/// 	double SemiMinorAxis
		/// 	</value>
		public double SemiMinorAxis
		{
			get { return GetProperty(IEllipsoid_get_SemiMinorAxis); }
		}


		#endregion ---- properties ----

		#region ---- methods ----


		/// <summary>
		/// 
		/// 	Define an ellipsoid
		/// 	</summary>
		/// <remarks>
		/// 	BSTR Name:  Name of ellipsoid	
		/// 
		/// 	double SemiMajorAxis:  	Semi major (or equatorial) radius
		/// 	double Flattening:  	Flattening factor, f = (a - b)/a, where b = semi minor axis	
		/// 	</remarks>
		public void Define(string Name,  double SemiMajorAxis,  double Flattening)
		{
			int hr = IEllipsoid_Define(m_ip, Name, SemiMajorAxis, Flattening);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}

		/// <summary>
		/// Define an ellipsoid extended (uses semi minor axis).
		/// 	</summary>
		/// <remarks>
		/// 	BSTR Name:  Name of ellipsoid	
		/// 
		/// 	double SemiMajorAxis:  	Semi major (or equatorial) radius
		/// 	double SemiMinorAxis:  	Semi minor (or polar) radius	.
		/// 	</remarks>
		public void DefineEx(string Name,  double SemiMajorAxis,  double SemiMinorAxis)
		{
			int hr = IEllipsoid_DefineEx(m_ip, Name, SemiMajorAxis, SemiMinorAxis);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}


		/// <summary>
		/// Method to test to see if the ellipsoid is equal to this ellipsoid.  
		/// 
		/// 	</summary>
		/// <remarks>
		/// 
		/// 	IEllipsoid* OtherEllipsoid: 	Ellipsoid to compare	
		/// 
		/// 	bool* Equal: 	True if the ellipsoid and code are equal
		/// 	</remarks>
		public bool IsEqual( IEllipsoid OtherEllipsoid)
		{
			bool bEqual;
			int hr = IEllipsoid_IsEqual(m_ip, OtherEllipsoid.m_ip, out bEqual);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
			return bEqual;
		}
		#endregion ---- methods ----
    }
    
    
}
