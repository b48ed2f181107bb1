/*
 * Base wrapper holding the curve members that ICurve, path, ring, segment and polycurve wrappers
 * inherit. It reads and writes the start and end points, reads the length, sets or gets both
 * endpoints at once, reverses orientation, and runs two distance computations. Each member makes
 * one P/Invoke call into the Geometry library. A negative HRESULT from any method becomes a
 * COMException. Point arguments are passed as the wrappers' native pointers, with null sent as
 * IntPtr.Zero.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface '_ICurve' with CLSID {A6600545-6917-4D7E-B9A9-0CBA24D85006}
	//
	[Guid("A6600545-6917-4D7E-B9A9-0CBA24D85006")]
	public class _ICurve : _IGeometry2
	{
		//
		// PInvoke's for methods and properties
		//

		[DllImport("Geometry")]
		static extern int ICurve_putref_StartPoint(IntPtr ipI, IntPtr ipPt);

		[DllImport("Geometry")]
		static extern int ICurve_get_StartPoint(IntPtr ipI, out IntPtr ipPt);

		[DllImport("Geometry")]
		static extern int ICurve_putref_EndPoint(IntPtr ipI, IntPtr ipPt);

		[DllImport("Geometry")]
		static extern int ICurve_get_EndPoint(IntPtr ipI, out IntPtr ipPt);

		[DllImport("Geometry")]
		static extern int ICurve_get_Length(IntPtr ipI, out double dLength);

		[DllImport("Geometry")]
		static extern int ICurve_SetPoints(IntPtr ipI, IntPtr ipStartPt, IntPtr ipEndPt);

		[DllImport("Geometry")]
		static extern int ICurve_GetPoints(IntPtr ipI, out IntPtr ipStartPt, out IntPtr ipEndPt);

		[DllImport("Geometry")]
		static extern int ICurve_ReverseOrientation(IntPtr ipI);

		[DllImport("Geometry")]
		static extern int ICurve_ComputePointAtDistance(IntPtr ipI, double dDistAlongCurve, double dDistFromCurve, int eExtensionType, IntPtr ipPt, IntPtr ipPtOnCurve);

		[DllImport("Geometry")]
		static extern int ICurve_ComputePointPerpendicular(IntPtr ipI, IntPtr ipPt, int eExtensionType, out double dDistAlongCurve, out double dDistFromCurve, IntPtr ipPtOnCurve);

		/// <summary>
		/// The setter hands over the point's own native pointer, so the curve refers to that object
		/// rather than a copy made here; EndPoint works the same way.
		/// </summary>
		public IPoint StartPoint
		{
			set { SetProperty<IPoint>(ICurve_putref_StartPoint, (value == null) ? IntPtr.Zero : value.m_ip); }
			get { return GetProperty<IPoint>(ICurve_get_StartPoint); }
		}

		public IPoint EndPoint
		{
			set { SetProperty<IPoint>(ICurve_putref_EndPoint, (value == null) ? IntPtr.Zero : value.m_ip); }
			get { return GetProperty<IPoint>(ICurve_get_EndPoint); }
		}

		/// <summary>
		/// Read-only, because the length follows from the curve's geometry.
		/// </summary>
		public double Length
		{ get { return GetProperty(ICurve_get_Length); } }

		/// <summary>
		/// Sets both endpoints in one native call. Either argument may be null, which is sent as
		/// IntPtr.Zero; the native side decides what that means.
		/// </summary>
		public void SetPoints(IPoint StartPt, IPoint EndPt)
		{
			int result = ICurve_SetPoints(m_ip, (StartPt == null) ? IntPtr.Zero : StartPt.m_ip, (EndPt == null) ? IntPtr.Zero : EndPt.m_ip);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
		}

		public void GetPoints(out IPoint StartPt, out IPoint EndPt)
		{
			IntPtr __retptr1;
			IntPtr __retptr2;
			// Both pointers come from one call and are wrapped only after the HRESULT check, so on
			// failure the exception is thrown and neither is wrapped.
			int result = ICurve_GetPoints(m_ip, out __retptr1, out __retptr2);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
			StartPt = GetInstance<IPoint>(__retptr1, false);
			EndPt = GetInstance<IPoint>(__retptr2, false);
		}

		public void ReverseOrientation()
		{
			int result = ICurve_ReverseOrientation(m_ip);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
		}

		/// <summary>
		/// Returns nothing. Pt and PtOnCurve are passed as the caller's existing native objects, so
		/// the caller supplies them before the call; null becomes IntPtr.Zero. The extension type
		/// is sent as its underlying int.
		/// </summary>
		public void ComputePointAtDistance(double dDistAlongCurve, double dDistFromCurve, alrinorSegmentExtensionType eExtensionType, IPoint Pt, IPoint PtOnCurve)
		{
			int result = ICurve_ComputePointAtDistance(m_ip, dDistAlongCurve, dDistFromCurve, (int)eExtensionType, (Pt == null) ? IntPtr.Zero : Pt.m_ip, (PtOnCurve == null) ? IntPtr.Zero : PtOnCurve.m_ip);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
		}

		/// <summary>
		/// The two distances come back through out doubles. The input point and PtOnCurve are
		/// passed as existing native objects. A failing HRESULT throws, so callers get the
		/// distances only when the call succeeds.
		/// </summary>
		public void ComputePointPerpendicular(IPoint Pt, alrinorSegmentExtensionType eExtensionType, out double dDistAlongCurve, out double dDistFromCurve, IPoint PtOnCurve)
		{
			int result = ICurve_ComputePointPerpendicular(m_ip, (Pt == null) ? IntPtr.Zero : Pt.m_ip, (int)eExtensionType, out dDistAlongCurve, out dDistFromCurve, (PtOnCurve == null) ? IntPtr.Zero : PtOnCurve.m_ip);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
		}

	};
}
