/*
 * Split into two classes. _IProjection holds the native entry points for the general projection
 * interface: name, code, type, and Project, which converts coordinate arrays between managed
 * arrays and native safe arrays. IProjection derives from it, so it inherits those members, and
 * adds conversions from the specific projection wrappers. Those conversions are implicit for the
 * listed projection kinds and explicit from IAlrinorProjection. _IProjection derives from
 * ComObject<IProjection>, so the generic helpers are typed to the derived class.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Normal projection interface
    /// 	</remarks>
    [Guid("A665B065-0FD0-4799-A863-7C2F8E44EEE2")]
    public class _IProjection : ComObject<IProjection>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IProjection_put_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);
		/// <summary>
		/// Strings cross the boundary as BSTRs, in both directions, through the MarshalAs
		/// attribute.
		/// </summary>
		[DllImport("SpatialReferences")] private static extern int IProjection_get_Name( System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);
		[DllImport("SpatialReferences")] private static extern int IProjection_get_Code( System.IntPtr ipI, out int lCode);
		/// <summary>
		/// The type comes back as a plain int and is cast to the enum by the Type property.
		/// </summary>
		[DllImport("SpatialReferences")] private static extern int IProjection_get_Type( System.IntPtr ipI, out int eType);
		/// <summary>
		/// The datum is passed as its native pointer. The in and out coordinate buffers are the
		/// safe-array pointers produced by SafeArray.Marshal.
		/// </summary>
		[DllImport("SpatialReferences")] private static extern int IProjection_Project( System.IntPtr ipI, System.IntPtr ipDatum, int eInPtsType, int eOutPtsType, System.IntPtr saInXYZ, System.IntPtr saOutXYZ);
		#endregion ---- DLLImports  ----

		#region ---- properties ----

		/// 	<value>
		/// 	string Name
		/// 	</value>
		public string Name
		{
			// Both accessors delegate to the inherited property helpers, passing the native setter
			// or getter.
			set { SetProperty(IProjection_put_Name, value); }
			get { return GetProperty(IProjection_get_Name); }
		}

		/// 	<value>
		/// 	long Code
		/// 	</value>
		public int Code
		{
			// Read-only: the native import list has no setter for the code.
			get { return GetProperty(IProjection_get_Code); }
		}

		/// 	<remarks>
		/// 	Projection type.  Influences the type of calculations in underlying code
		/// 	as different projections calculate differently.
		/// 	</remarks>
		/// 	<value>
		/// 	alrinorProjectionType Type
		/// 	</value>
		public alrinorProjectionType Type
		{
			// Casting the int to the enum succeeds even for a value the enum does not name, so
			// callers see any native value as-is.
			get { return (alrinorProjectionType)GetProperty(IProjection_get_Type); }
		}


		#endregion ---- properties ----

		#region ---- methods ----


		/// <summary>
		/// Method to Project X/Y/Z from one coordinate system to another.   
		/// 	</summary>
		/// <remarks>
		/// 
		/// 	alrinorPointType InPtsType: 	Unknown, Geographic or Geocentric	
		/// 
		/// 	alrinorPointType OutPtsType: 	Unknown, Geographic or Geocentric
		/// 
		/// 	safearray(double) InXYZ: 	Array of doubles defining X/Y/Z
		/// 
		/// 	safearray(double)* OutXYZ: 	Array of doubles to return the results
		/// 	</remarks>
		public void Project( IDatum Datum,  alrinorPointType InPtsType,  alrinorPointType OutPtsType,  double[] arrInXYZ,  double[] arrOutXYZ)
		{
			// Starts at 0 so the check after the finally block sees success unless the native call
			// actually returns a failure code.
			int hr = 0;
			System.IntPtr pInVarPtr = System.IntPtr.Zero, pOutVarPtr = System.IntPtr.Zero;
			try
			{
				
				// Both arrays are marshalled before the call, so the native side receives a buffer
				// for the output as well as the input.
				pInVarPtr = SafeArray.Marshal(ref arrInXYZ);
				pOutVarPtr = SafeArray.Marshal(ref arrOutXYZ);
				// A null Datum throws NullReferenceException here, after both safe arrays exist.
				// The finally block still frees them.
				hr = IProjection_Project(m_ip, Datum.m_ip, (int)InPtsType, (int)OutPtsType, pInVarPtr, pOutVarPtr);
				if (hr >= 0)
				{
					// Results are copied back into arrOutXYZ only on success. On failure the
					// managed output array is left untouched.
					SafeArray.Marshal(ref pOutVarPtr, ref arrOutXYZ);
				}
			}
			finally
			{
				// The zero checks skip any buffer that was never created, for example when the
				// first Marshal call threw. Both buffers are freed on every path.
				if (pInVarPtr != System.IntPtr.Zero) { SafeArray.Free(pInVarPtr); }
				if (pOutVarPtr != System.IntPtr.Zero) { SafeArray.Free(pOutVarPtr); }
			}
			// The exception is raised only after cleanup, so a failed projection releases both
			// safe arrays before throwing.
			if (hr < 0) {throw new COMException("Method call failed", hr);}
		}
		#endregion ---- methods ----
    }
    
    /// <remarks>
    /// 	Normal Projection 
    /// 	</remarks>
    [Guid("A9C12ECA-4EA2-45EC-A51D-F8ABE70CC582")]
    public class IProjection : _IProjection
    {
		#region ---- implicit casting operators ----
        /// <summary>
        /// The implicit conversions let each listed projection wrapper be passed wherever an
        /// IProjection is expected. Null maps to null; otherwise QueryInterface fetches the base
        /// interface from the same native object.
        /// </summary>
        public static implicit operator IProjection(IRSOProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(IMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(IWebMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(ITransverseMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(IObliqueMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(IUTMProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(ICassiniSoldnerProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(ILambertProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static implicit operator IProjection(IStereographicProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        /// <summary>
        /// The predefined projection wrapper converts implicitly the same way as the other listed
        /// projection kinds.
        /// </summary>
        public static implicit operator IProjection(IPredefinedProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        /// <summary>
        /// Unlike the others this conversion is explicit, matching the explicit cast in the
        /// opposite direction declared on IAlrinorProjection.
        /// </summary>
        public static explicit operator IProjection(IAlrinorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
		#endregion ---- implicit casting operators ----
    }
    
    
}
