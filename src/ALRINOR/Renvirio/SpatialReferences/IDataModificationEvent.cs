/*
 * Wraps the native change-notification interface from the "SpatialReferences" library. Listener
 * objects are registered with Advise and removed with Unadvise, and each is passed by its native
 * pointer. OnDataChanged raises a notification that carries the object reporting the change and
 * the object that caused it. The explicit conversions let datum, ellipsoid, geoid, transformation
 * and coordinate-system wrappers be viewed as this event interface through QueryInterface.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Data modification interface
    /// 	</remarks>
    [Guid("A378871B-F740-4CBF-8F95-89F4E43FA0F7")]
    public class IDataModificationEvent : ComObject<IDataModificationEvent>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IDataModificationEvent_Advise( System.IntPtr ipI, System.IntPtr ipSink);
		/// <summary>
		/// Takes the same kind of listener pointer as Advise, so removal is keyed by the native
		/// pointer that was handed in.
		/// </summary>
		[DllImport("SpatialReferences")] private static extern int IDataModificationEvent_Unadvise( System.IntPtr ipI, System.IntPtr ipSink);
		/// <summary>
		/// Takes two object pointers after the target, the reporting object and the modifying
		/// object, both read from ComObjectRoot wrappers.
		/// </summary>
		[DllImport("SpatialReferences")] private static extern int IDataModificationEvent_OnDataChanged( System.IntPtr ipI, System.IntPtr ipObj, System.IntPtr ipModObj);
		#endregion ---- DLLImports  ----

		#region ---- explicit casting operators ----
        /// <summary>
        /// Null converts to null. Otherwise the native object is queried for the event interface,
        /// so a modifiable spatial-reference object can be used to register listeners.
        /// </summary>
        public static explicit operator IDataModificationEvent(IBursaWolfTransformation i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IDatum i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IEllipsoid i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IGeographicCoordinateSystem i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IGeoid i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IGridBasedTransformationModel i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        /// <summary>
        /// Transformation wrappers convert the same way as the datum and coordinate-system
        /// wrappers.
        /// </summary>
        public static explicit operator IDataModificationEvent(IDatumTransformation i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IGeoidModels i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IMolodenskyBadekasTransformation i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
        public static explicit operator IDataModificationEvent(IProjectedCoordinateSystem i)
        {
           	if (i != null)
   			{		
				return i.QueryInterface<IDataModificationEvent>();
       		}
            else
   			{		
		    	return null;
            } 
        }
		#endregion ---- explicit casting operators ----

		#region ---- methods ----


		/// <summary>
		/// Connection point method Advise.  Receive listener to this interface
		/// 	</summary>
		/// <remarks>
		/// 	IUnknown* Listener:  Listener to interface	
		/// 	</remarks>
		public void Advise(IDataModificationEvent Listener)
		{
			// Reading Listener.m_ip throws NullReferenceException for a null listener before any
			// native call is made.
			int hr = IDataModificationEvent_Advise(m_ip, Listener.m_ip);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}

		/// <summary>
		/// On Data Changed.  Data modified
		/// 	</summary>
		/// <remarks>
		/// 	object* Obj:  	Object calling this method	
		/// 	object* ModObj:  	which created event	
		/// 	</remarks>
		public void OnDataChanged( System.Object Obj,  System.Object ModObj)
		{
			// Both arguments are typed as object but must be ComObjectRoot instances. Any other
			// type throws InvalidCastException, and null throws NullReferenceException when m_ip
			// is read, both before the native call.
			int hr = IDataModificationEvent_OnDataChanged(m_ip, ((ComObjectRoot)Obj).m_ip,((ComObjectRoot)ModObj).m_ip);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}

		/// <summary>
		/// Connection point method Unadvise.  Remove listener from this interface
		/// 	</summary>
		/// <remarks>
		/// 	IUnknown* Listener:  Listener to interface	
		/// 	</remarks>
		public void Unadvise(IDataModificationEvent Listener)
		{
			// A null listener fails the same way as in Advise, before reaching native code.
			int hr = IDataModificationEvent_Unadvise(m_ip, Listener.m_ip);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}


		#endregion ---- methods ----
    }
    
    
}
