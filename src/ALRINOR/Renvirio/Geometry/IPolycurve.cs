/*
 * Wraps the native polycurve interface and gets its curve members from _IPolycurve and _ICurve.
 * Polylines and polygons convert into it implicitly. Conversions from ICurve or IGeometry need an
 * explicit cast. Each conversion returns null for null and otherwise uses QueryInterface.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'IPolycurve' with CLSID {A63F01B4-6F29-45E1-BD8B-EDB7229F42D0}
	//
	[Guid("A63F01B4-6F29-45E1-BD8B-EDB7229F42D0")]
	public class IPolycurve : _IPolycurve
	{
		public static implicit operator IPolycurve(IPolyline i)
		{ return (i == null) ? null : i.QueryInterface<IPolycurve>(); }

		public static implicit operator IPolycurve(IPolygon i)
		{ return (i == null) ? null : i.QueryInterface<IPolycurve>(); }

		/// <summary>
		/// Explicit because a general curve or geometry cannot be assumed to be a polycurve.
		/// </summary>
		public static explicit operator IPolycurve(ICurve i)
		{ return (i == null) ? null : i.QueryInterface<IPolycurve>(); }

		public static explicit operator IPolycurve(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<IPolycurve>(); }

	};
}
