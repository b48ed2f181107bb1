/*
 * Wraps the native segment interface, with direction members from _ISegment and curve members from
 * _ICurve. Straight lines and circular arcs convert into it implicitly. Conversions from ICurve,
 * IGeometry and ITransform are explicit. Each conversion returns null for null and otherwise calls
 * QueryInterface.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'ISegment' with CLSID {C5184AFD-9BC8-4833-A5C0-A96848E6DEC9}
	//
	[Guid("C5184AFD-9BC8-4833-A5C0-A96848E6DEC9")]
	public class ISegment : _ISegment
	{
		public static implicit operator ISegment(IStraightLine i)
		{ return (i == null) ? null : i.QueryInterface<ISegment>(); }

		public static implicit operator ISegment(ICircularArc i)
		{ return (i == null) ? null : i.QueryInterface<ISegment>(); }

		/// <summary>
		/// Explicit because a curve may be a path, ring or polycurve rather than a segment.
		/// </summary>
		public static explicit operator ISegment(ICurve i)
		{ return (i == null) ? null : i.QueryInterface<ISegment>(); }

		public static explicit operator ISegment(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<ISegment>(); }

		public static explicit operator ISegment(ITransform i)
		{ return (i == null) ? null : i.QueryInterface<ISegment>(); }

	};
}
