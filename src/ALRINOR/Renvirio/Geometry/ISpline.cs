/*
 * Wraps the native spline interface as a segment, through _ISegment and _ICurve. It adds two
 * read-only views: the control points and an approximating curve. Conversions from IGeometry,
 * ICurve, ISegment and ITransform are all explicit. Each returns null for null and otherwise calls
 * QueryInterface.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'ISpline' with CLSID {43617035-6C34-4407-BAEF-23DC326A0F06}
	//
	[Guid("43617035-6C34-4407-BAEF-23DC326A0F06")]
	public class ISpline : _ISegment
	{
		//
		// PInvoke's for methods and properties
		//

		[DllImport("Geometry")]
		static extern int ISpline_get_ControlPoints(IntPtr ipI, out IntPtr ipControlPts);

		[DllImport("Geometry")]
		static extern int ISpline_get_ApproximateCurve(IntPtr ipI, out IntPtr ipApproximateCurve);

		/// <summary>
		/// Returned as an IPointCollection wrapper around the pointer the native getter hands back.
		/// </summary>
		public IPointCollection ControlPoints
		{ get { return GetProperty<IPointCollection>(ISpline_get_ControlPoints); } }

		/// <summary>
		/// Typed as the general ICurve, so callers cast it if they need a more specific curve.
		/// </summary>
		public ICurve ApproximateCurve
		{ get { return GetProperty<ICurve>(ISpline_get_ApproximateCurve); } }

		public static explicit operator ISpline(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<ISpline>(); }

		public static explicit operator ISpline(ICurve i)
		{ return (i == null) ? null : i.QueryInterface<ISpline>(); }

		/// <summary>
		/// Even a segment needs an explicit cast, because not every segment is a spline.
		/// </summary>
		public static explicit operator ISpline(ISegment i)
		{ return (i == null) ? null : i.QueryInterface<ISpline>(); }

		public static explicit operator ISpline(ITransform i)
		{ return (i == null) ? null : i.QueryInterface<ISpline>(); }

	};
}
