/*
 * Wraps the native ray interface on top of the _IGeometry2 members. A ray has a start point and a
 * direction, each readable and writable. It also has a read-only intermediate point and a method
 * that computes a point at a given distance. Each member is a direct P/Invoke into the Geometry
 * library. Conversions to and from IClone, IGeometry, IGeometry2 and ITopologicalOperator return
 * null for null and otherwise call QueryInterface.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'IRay' with CLSID {DDE37C94-5FB1-4CB4-94B5-2067940EFC2D}
	//
	[Guid("DDE37C94-5FB1-4CB4-94B5-2067940EFC2D")]
	public class IRay : _IGeometry2
	{
		//
		// PInvoke's for methods and properties
		//

		[DllImport("Geometry")]
		static extern int IRay_putref_StartPoint(IntPtr ipI, IntPtr ipPt);

		[DllImport("Geometry")]
		static extern int IRay_get_StartPoint(IntPtr ipI, out IntPtr ipPt);

		[DllImport("Geometry")]
		static extern int IRay_put_Direction(IntPtr ipI, double dDirection);

		[DllImport("Geometry")]
		static extern int IRay_get_Direction(IntPtr ipI, out double dDirection);

		[DllImport("Geometry")]
		static extern int IRay_get_IntermediatePoint(IntPtr ipI, out IntPtr ipPt);

		[DllImport("Geometry")]
		static extern int IRay_ComputeIntermediatePoint(IntPtr ipI, double dDistance, out IntPtr ipPts);

		public IPoint StartPoint
		{
			// The setter passes the wrapped point's own native pointer, so the ray refers to that
			// object and no copy is made here. A null value is sent as IntPtr.Zero.
			set { SetProperty<IPoint>(IRay_putref_StartPoint, (value == null) ? IntPtr.Zero : value.m_ip); }
			get { return GetProperty<IPoint>(IRay_get_StartPoint); }
		}

		public double Direction
		{
			get { return GetProperty(IRay_get_Direction); }
			set { SetProperty(IRay_put_Direction, (double)value); }
		}

		/// <summary>
		/// Read-only: the native library has no matching put call.
		/// </summary>
		public IPoint IntermediatePoint
		{ get { return GetProperty<IPoint>(IRay_get_IntermediatePoint); } }

		/// <summary>
		/// Unlike the IntermediatePoint property, this method takes the distance from the caller
		/// and returns a newly wrapped point.
		/// </summary>
		public IPoint ComputeIntermediatePoint(double dDistance)
		{
			IntPtr __retptr;
			int result = IRay_ComputeIntermediatePoint(m_ip, dDistance, out __retptr);
			// A negative HRESULT throws before the returned pointer is wrapped, so a failed call
			// never produces an IPoint.
			if(result < 0)
				throw new COMException("Failed to call method.", result);
			return GetInstance<IPoint>(__retptr, false);
		}

		public static explicit operator IClone(IRay i)
		{ return (i == null) ? null : i.QueryInterface<IClone>(); }

		public static explicit operator IRay(IClone i)
		{ return (i == null) ? null : i.QueryInterface<IRay>(); }

		public static explicit operator IRay(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<IRay>(); }

		public static explicit operator IRay(IGeometry2 i)
		{ return (i == null) ? null : i.QueryInterface<IRay>(); }

		public static explicit operator IRay(ITopologicalOperator i)
		{ return (i == null) ? null : i.QueryInterface<IRay>(); }

		public static explicit operator ITopologicalOperator(IRay i)
		{ return (i == null) ? null : i.QueryInterface<ITopologicalOperator>(); }

	};
}
