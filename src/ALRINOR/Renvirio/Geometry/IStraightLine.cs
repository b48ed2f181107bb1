/*
 * Wraps the native straight-line interface with no members beyond those inherited through
 * _ISegment and _ICurve. It adds only explicit conversions from IGeometry, ICurve, ISegment and
 * ITransform. Each conversion returns null for null and otherwise calls QueryInterface.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'IStraightLine' with CLSID {1224A87B-CC3E-4414-AC64-BB3A06014D8E}
	//
	[Guid("1224A87B-CC3E-4414-AC64-BB3A06014D8E")]
	public class IStraightLine : _ISegment
	{
		public static explicit operator IStraightLine(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<IStraightLine>(); }

		public static explicit operator IStraightLine(ICurve i)
		{ return (i == null) ? null : i.QueryInterface<IStraightLine>(); }

		/// <summary>
		/// A segment may be a circular arc or spline instead, so this cast is explicit.
		/// </summary>
		public static explicit operator IStraightLine(ISegment i)
		{ return (i == null) ? null : i.QueryInterface<IStraightLine>(); }

		public static explicit operator IStraightLine(ITransform i)
		{ return (i == null) ? null : i.QueryInterface<IStraightLine>(); }

	};
}
