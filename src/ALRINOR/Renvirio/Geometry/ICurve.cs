/*
 * Wraps the native curve interface and adds conversions into ICurve from the segment, polycurve,
 * straight line, circular arc, polyline and polygon wrappers, and an explicit one from IGeometry.
 * Each conversion maps null to null and otherwise asks the source object for ICurve through
 * QueryInterface. The class makes no native calls of its own; its curve members come from _ICurve.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'ICurve' with CLSID {BB47E8CB-C614-40F3-A471-47E21CA52F6E}
	//
	[Guid("BB47E8CB-C614-40F3-A471-47E21CA52F6E")]
	public class ICurve : _ICurve
	{
		public static implicit operator ICurve(ISegment i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		public static implicit operator ICurve(IPolycurve i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		public static implicit operator ICurve(IStraightLine i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		public static implicit operator ICurve(ICircularArc i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		public static implicit operator ICurve(IPolyline i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		public static implicit operator ICurve(IPolygon i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		/// <summary>
		/// Unlike the conversions above, this one from a general geometry is explicit, so it
		/// happens only when the caller writes a cast.
		/// </summary>
		public static explicit operator ICurve(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

	};
}
