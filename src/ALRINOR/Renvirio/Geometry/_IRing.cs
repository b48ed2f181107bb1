/*
 * Base wrapper for ring behaviour on top of _ICurve. It has a write-only Outside flag, a Boundary
 * path, and the IsOutside and IsClockwise queries. Each member makes one native call. The methods
 * throw COMException on a negative HRESULT.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface '_IRing' with CLSID {CCCE6288-5C3C-49F1-B12B-1F9D0FE387B5}
	//
	[Guid("CCCE6288-5C3C-49F1-B12B-1F9D0FE387B5")]
	public class _IRing : _ICurve
	{
		//
		// PInvoke's for methods and properties
		//

		[DllImport("Geometry")]
		static extern int IRing_put_Outside(IntPtr ipI, bool bOutside);

		[DllImport("Geometry")]
		static extern int IRing_get_Boundary(IntPtr ipI, out IntPtr Boundary);

		[DllImport("Geometry")]
		static extern int IRing_IsOutside(IntPtr ipI, out bool bOutside);

		[DllImport("Geometry")]
		static extern int IRing_IsClockwise(IntPtr ipI, out bool bClockwise);

		/// <summary>
		/// Write-only: the matching read goes through IsOutside(), which calls a separate native
		/// function.
		/// </summary>
		public bool Outside
		{ set { SetProperty(IRing_put_Outside, value); } }

		/// <summary>
		/// Returned as an IPath wrapper, so the boundary gets the path members such as Close and
		/// IsClosed.
		/// </summary>
		public IPath Boundary
		{ get { return GetProperty<IPath>(IRing_get_Boundary); } }

		public bool IsOutside()
		{
			bool bOutside;
			int result = IRing_IsOutside(m_ip, out bOutside);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
			return bOutside;
		}

		/// <summary>
		/// Answered by the native library each time it is called; nothing is cached here.
		/// </summary>
		public bool IsClockwise()
		{
			bool bClockwise;
			int result = IRing_IsClockwise(m_ip, out bClockwise);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
			return bClockwise;
		}

	};
}
