using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// 	<remarks>
    /// 	Enumerator of pre-defined datums.  Call Next to prime the
    /// 	the first datum, use Next to advance through each datum
    /// 	until a nullptr is returned.
    /// 	</remarks>
    [Guid("59A4D1DC-8439-4F83-AFD6-25DE8287DEE3")]
    public class IEnumDatum : ComObject<IEnumDatum>
    {

		// Interface Member Functions
		#region ---- DLLImports ----

		[DllImport("SpatialReferences")] private static extern int IEnumDatum_Reset( System.IntPtr ipI);
		[DllImport("SpatialReferences")] private static extern int IEnumDatum_Next( System.IntPtr ipI, out System.IntPtr ipDatum);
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
			int hr = IEnumDatum_Reset(m_ip);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
		}

		/// <summary>
		/// Get the next datum in the list of datums
		/// 	</summary>
		/// <remarks>
		/// 	IDatum** Datum:  Next datum in list or nullptr when done
		/// 	</remarks>
		public IDatum Next ()
		{
			System.IntPtr tempVar;
			int hr = IEnumDatum_Next(m_ip, out tempVar);
			if (hr < 0) { throw new COMException("Failed to call method.", hr); }
			return ComObject<IEnumDatum>.GetInstance<IDatum>(tempVar, false);
		}
		#endregion ---- methods ----
    }
    
    
}
