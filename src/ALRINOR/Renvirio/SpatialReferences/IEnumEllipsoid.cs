using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Enumerator of pre-defined ellipsoids.  Call Next to prime the
    /// 	the first ellipsoid, use Next to advance through each ellipsoid
    /// 	until a nullptr is returned.
    /// 	</remarks>
    [Guid("9DAA5885-BC28-40DD-85D7-2079138791BE")]
    public class IEnumEllipsoid : ComObject<IEnumEllipsoid>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IEnumEllipsoid_Reset( System.IntPtr ipI);
		[DllImport("SpatialReferences")] private static extern int IEnumEllipsoid_Next( System.IntPtr ipI, out System.IntPtr ipEllipsoid);
		#endregion ---- DLLImports  ----


		#region ---- methods ----


		/// <summary>
		/// 
		/// 	Reset the enumeration process.  Start all over again.
		/// 	</summary>
		/// <remarks>
		/// 	none
		/// 	</remarks>
		public void Reset()
		{
			int hr = IEnumEllipsoid_Reset(m_ip);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}

		/// <summary>
		/// Get the next ellipsoid in the list of ellipsoids
		/// 	</summary>
		/// <remarks>
		/// 	IEllipsoid** Ellipsoid:  Next ellipsoid in list or nullptr when done
		/// 	</remarks>
		public IEllipsoid Next ()
		{
			System.IntPtr tempVar;
			int hr = IEnumEllipsoid_Next(m_ip, out tempVar);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
			return ComObject<IEnumEllipsoid>.GetInstance<IEllipsoid>(tempVar, false);
		}
		#endregion ---- methods ----
    }
    
    
}
