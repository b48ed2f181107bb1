/*
 * Wraps the native path interface, which gets Close and IsClosed from _IPath and its curve members
 * from _ICurve. The rest of the class is conversions to and from related interface wrappers:
 * IGeometry, IGeometry2, ICurve, IClone, ITransform, IPointCollection and ISegmentCollection.
 * Every conversion returns null for a null source and otherwise calls QueryInterface on the
 * source.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'IPath' with CLSID {40909D40-2CC4-4CA7-AE51-17519051235A}
	//
	[Guid("40909D40-2CC4-4CA7-AE51-17519051235A")]
	public class IPath : _IPath
	{
		/// <summary>
		/// Conversions into the broader IGeometry, IGeometry2 and ICurve views are implicit, so a
		/// path can be passed wherever those are expected.
		/// </summary>
		public static implicit operator IGeometry(IPath i)
		{ return (i == null) ? null : i.QueryInterface<IGeometry>(); }

		public static implicit operator IGeometry2(IPath i)
		{ return (i == null) ? null : i.QueryInterface<IGeometry2>(); }

		public static implicit operator ICurve(IPath i)
		{ return (i == null) ? null : i.QueryInterface<ICurve>(); }

		/// <summary>
		/// Conversions from a broader view into IPath are explicit and need a cast, because the
		/// source is not tied to being a path.
		/// </summary>
		public static explicit operator IPath(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<IPath>(); }

		public static explicit operator IPath(IGeometry2 i)
		{ return (i == null) ? null : i.QueryInterface<IPath>(); }

		public static explicit operator IPath(ICurve i)
		{ return (i == null) ? null : i.QueryInterface<IPath>(); }

		public static explicit operator IPath(IClone i)
		{ return (i == null) ? null : i.QueryInterface<IPath>(); }

		/// <summary>
		/// Conversions from IPath into the operation interfaces are explicit as well, even though
		/// they start from a path.
		/// </summary>
		public static explicit operator IClone(IPath i)
		{ return (i == null) ? null : i.QueryInterface<IClone>(); }

		public static explicit operator IPath(ITransform i)
		{ return (i == null) ? null : i.QueryInterface<IPath>(); }

		public static explicit operator ITransform(IPath i)
		{ return (i == null) ? null : i.QueryInterface<ITransform>(); }

		public static explicit operator IPath(IPointCollection i)
		{ return (i == null) ? null : i.QueryInterface<IPath>(); }

		public static explicit operator IPointCollection(IPath i)
		{ return (i == null) ? null : i.QueryInterface<IPointCollection>(); }

		public static explicit operator IPath(ISegmentCollection i)
		{ return (i == null) ? null : i.QueryInterface<IPath>(); }

		public static explicit operator ISegmentCollection(IPath i)
		{ return (i == null) ? null : i.QueryInterface<ISegmentCollection>(); }

	};
}
