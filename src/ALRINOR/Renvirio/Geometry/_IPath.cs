/*
 * Base wrapper for path behaviour on top of _ICurve: Close and IsClosed, each one native call that
 * throws COMException on a negative HRESULT.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface '_IPath' with CLSID {2A652D8D-E2FB-4276-B21D-BA6DEB45CBA4}
	//
	[Guid("2A652D8D-E2FB-4276-B21D-BA6DEB45CBA4")]
	public class _IPath : _ICurve
	{
		//
		// PInvoke's for methods and properties
		//

		[DllImport("Geometry")]
		static extern int IPath_Close(IntPtr ipI);

		[DllImport("Geometry")]
		static extern int IPath_IsClosed(IntPtr ipI, out bool bClosed);

		public void Close()
		{
			int result = IPath_Close(m_ip);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
		}

		public bool IsClosed()
		{
			// The false starting value is only a default, because the out argument is overwritten
			// by the native call. The bool is marshalled by the default P/Invoke rule as a 4-byte
			// BOOL.
			bool bClosed = false;
			int result = IPath_IsClosed(m_ip, out bClosed);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
			return bClosed;
		}

	};
}
