/*
 * Wraps the native IPoint2 interface and adds a measure value M to the point members inherited
 * from _IPoint. M can be read and written alone, or together with X, Y, Z and the point type
 * through SetCoordinates and GetCoordinates, each of which makes one native call. Conversions to
 * and from IPoint, IClone, IGeometry, IRelationalOperator and ITransform return null for null and
 * otherwise go through QueryInterface.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface 'IPoint2' with CLSID {5BC09786-4211-4912-B03A-6B9F9AC248DB}
	//
	[Guid("5BC09786-4211-4912-B03A-6B9F9AC248DB")]
	public class IPoint2 : _IPoint
	{
		//
		// PInvoke's for methods and properties
		//

		[DllImport("Geometry")]
		static extern int IPoint2_put_M(IntPtr ipI, double dM);

		[DllImport("Geometry")]
		static extern int IPoint2_get_M(IntPtr ipI, out double dM);

		[DllImport("Geometry")]
		static extern int IPoint2_SetCoordinates(IntPtr ipI, int eType, double dX, double dY, double dZ, double dM);

		[DllImport("Geometry")]
		static extern int IPoint2_GetCoordinates(IntPtr ipI, out double dX, out double dY, out double dZ, out double dM, out int eType);

		/// <summary>
		/// The getter and setter each go through the inherited property helpers, so M is read and
		/// written separately from the other coordinates.
		/// </summary>
		public double M
		{
			get { return GetProperty(IPoint2_get_M); }
			set { SetProperty(IPoint2_put_M, (double)value); }
		}

		/// <summary>
		/// Z and M default to 0.0, so a call such as SetCoordinates(type, 3.0, 4.0) sends the
		/// native side (3.0, 4.0, 0.0, 0.0).
		/// </summary>
		public void SetCoordinates(alrinorPointType Type, double X, double Y, double Z = 0.0, double M = 0.0)
		{
			// The point type enum crosses the native boundary as its underlying int value. A
			// negative HRESULT is turned into a COMException.
			int result = IPoint2_SetCoordinates(m_ip, (int)Type, X, Y, Z, M);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
		}

		/// <summary>
		/// Fills all five outputs from a single native call, so the coordinates and type read
		/// together in one step.
		/// </summary>
		public void GetCoordinates(out double X, out double Y, out double Z, out double M, out alrinorPointType Type)
		{
			int __retType;
			int result = IPoint2_GetCoordinates(m_ip, out X, out Y, out Z, out M, out __retType);
			if(result < 0)
				throw new COMException("Failed to call method.", result);
			// The native int is cast straight to alrinorPointType. C# does not check enum casts,
			// so a value that no enum member names passes through unchanged.
			Type = (alrinorPointType)__retType;
		}

		public static implicit operator IPoint(IPoint2 i)
		{ return (i == null) ? null : i.QueryInterface<IPoint>(); }

		public static explicit operator IPoint2(IPoint i)
		{ return (i == null) ? null : i.QueryInterface<IPoint2>(); }

		public static explicit operator IClone(IPoint2 i)
		{ return (i == null) ? null : i.QueryInterface<IClone>(); }

		public static explicit operator IPoint2(IClone i)
		{ return (i == null) ? null : i.QueryInterface<IPoint2>(); }

		public static explicit operator IPoint2(IGeometry i)
		{ return (i == null) ? null : i.QueryInterface<IPoint2>(); }

		public static explicit operator IPoint2(IRelationalOperator i)
		{ return (i == null) ? null : i.QueryInterface<IPoint2>(); }

		public static explicit operator IPoint2(ITransform i)
		{ return (i == null) ? null : i.QueryInterface<IPoint2>(); }

	};
}
