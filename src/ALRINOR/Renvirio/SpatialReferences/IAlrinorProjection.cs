/*
 * Wraps the native Alrinor projection interface exported by the "SpatialReferences" library. Each
 * instance works through the inherited native pointer m_ip. The explicit conversions obtain this
 * interface from other projection wrappers by calling QueryInterface on them. SetParameters hands
 * a caller-built parameter block to the native side and turns a failing HRESULT into a
 * COMException.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Alrinor Projection 
    /// 	</remarks>
    [Guid("BBCB4E6C-5244-4CCE-AB82-478D7701DB80")]
    public class IAlrinorProjection : ComObject<IAlrinorProjection>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IAlrinorProjection_SetParameters( System.IntPtr ipI, System.IntPtr pParams);
		#endregion ---- DLLImports  ----

		#region ---- explicit casting operators ----
        /// <summary>
        /// A null source converts to null without touching native code. Otherwise the source object
        /// is asked for this interface through QueryInterface, so whether the conversion yields a
        /// usable wrapper depends on the native object behind it.
        /// </summary>
        public static explicit operator IAlrinorProjection(IProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        /// <summary>
        /// The same null-then-QueryInterface pattern is repeated for each projection wrapper type
        /// listed below.
        /// </summary>
        public static explicit operator IAlrinorProjection(ICassiniSoldnerProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IAlrinorProjection(ILambertProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IAlrinorProjection(IMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IAlrinorProjection(IWebMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        /// <summary>
        /// An explicit cast is required at the call site because the native object may not expose
        /// this interface.
        /// </summary>
        public static explicit operator IAlrinorProjection(IObliqueMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IAlrinorProjection(IPredefinedProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IAlrinorProjection(IRSOProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IAlrinorProjection(IStereographicProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IAlrinorProjection(ITransverseMercatorProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        /// <summary>
        /// This is the last source type handled. A wrapper type not listed here cannot be cast to
        /// this interface directly.
        /// </summary>
        public static explicit operator IAlrinorProjection(IUTMProjection i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IAlrinorProjection>();
       		}
            else
   			{		
		    	return null;
            } 
        }
		#endregion ---- explicit casting operators ----

		#region ---- methods ----


		/// <summary>
		/// Functions to set parameters on a alrinor projection.
		/// 	</summary>
		/// <remarks>
		/// 	safearray of doubles.  See Geo Office XML for projection parameters.
		/// 
		/// 	index[0] = Central Meridian
		/// 	index[1] = Latitude Origin
		/// 	index[2] = Standard Parallel 1
		/// 	index[3] = Standard Parallel 2
		/// 	index[4] = false origin easting
		/// 	index[5] = false origin northing
		/// 	index[6] = Scale factor
		/// 	index[7] = Azimuth
		/// 	</remarks>
		public void SetParameters( System.IntPtr Parameters)
		{
			// Parameters is passed through unchanged as a raw pointer. Per the remarks above, the
			// caller must build a safe array of eight doubles in the documented index order and
			// keep it alive until this call returns.
			int hr = IAlrinorProjection_SetParameters(m_ip, Parameters);
			// HRESULT convention: only negative codes are failures, so success codes such as
			// S_FALSE return normally.
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}
		#endregion ---- methods ----
    }
    
    
}
