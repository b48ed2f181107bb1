/*
 * Wraps the native ring interface. It gets Outside, Boundary, IsOutside and IsClockwise from
 * _IRing and its curve members from _ICurve. Everything else here is conversions, which return
 * null for null and otherwise call QueryInterface. The broader IGeometry, IGeometry2 and ICurve
 * views convert implicitly. IClone, IArea, ITransform, IPointCollection, ISegmentCollection and
 * IRelationalOperator need explicit casts in both directions.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'IRing' with CLSID {54D84C70-445D-4937-B17D-04E615AFA85F}
	//
	[Guid("54D84C70-445D-4937-B17D-04E615AFA85F")]
	public class IRing : _IRing
	{
		/// <summary>
		/// Implicit, so a ring can be passed directly to code that expects a general geometry or
		/// curve.
		/// </summary>
		public static implicit operator IGeometry(IRing i)
		{ return (i == null) ? null : i.QueryInterface<IGeometry>(); }

		public static implicit operator IGeometry2(IRing i)
		{ return (i == null) ? null : i.QueryInterface<IGeometry2>(); }

		public static implicit operator ICurve(IRing i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		/// <summary>
		/// Explicit, because only some geometries and curves are rings; the cast asks the object
		/// for the ring interface.
		/// </summary>
		public static explicit operator IRing(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator IRing(IGeometry2 i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator IRing(ICurve i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator IRing(IClone i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator IClone(IRing i)
		{ return (i == null) ? null : i.QueryInterface<IClone>(); }

		/// <summary>
		/// The IArea pair lets the same native object be used for area queries and then cast back
		/// to a ring.
		/// </summary>
		public static explicit operator IRing(IArea i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator IArea(IRing i)
		{ return (i == null) ? null : i.QueryInterface<IArea>(); }

		public static explicit operator IRing(ITransform i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator ITransform(IRing i)
		{ return (i == null) ? null : i.QueryInterface<ITransform>(); }

		public static explicit operator IRing(IPointCollection i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator IPointCollection(IRing i)
		{ return (i == null) ? null : i.QueryInterface<IPointCollection>(); }

		public static explicit operator IRing(ISegmentCollection i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator ISegmentCollection(IRing i)
		{ return (i == null) ? null : i.QueryInterface<ISegmentCollection>(); }

		/// <summary>
		/// The relational-operator pair works the same way as the other explicit pairs here.
		/// </summary>
		public static explicit operator IRing(IRelationalOperator i)
		{ return (i == null) ? null : i.QueryInterface<IRing>(); }

		public static explicit operator IRelationalOperator(IRing i)
		{ return (i == null) ? null : i.QueryInterface<IRelationalOperator>(); }

	};
}
