/*
 * Wraps a native spatial query filter. Each property forwards to a DataSources export, passing
 * this object's native pointer first. Through _IQueryFilter the filter also carries the inherited
 * WhereClause alongside Geometry, SearchOrder and SpatialRelation. Enum values cross as plain
 * ints, and the geometry crosses as a raw native pointer.
 */
using ALRINOR.Renvirio.Geometry;
using System;
using System.Runtime.InteropServices;
namespace ALRINOR.Renvirio.GeoDatabase
{
	[Guid("BF2C64FC-3BF9-4267-8494-9E3675E771F8")]
	public class ISpatialQueryFilter : _IQueryFilter
	{
		[DllImport("DataSources", EntryPoint = "ISpatialQueryFilter_putref_Geometry")]
		private static extern int ISpatialQueryFilter_putref_Geometry(IntPtr ipI, IntPtr ipGeometry);

		[DllImport("DataSources", EntryPoint = "ISpatialQueryFilter_get_Geometry")]
		private static extern int ISpatialQueryFilter_get_Geometry(IntPtr ipI, out IntPtr ipGeometry);

		[DllImport("DataSources", EntryPoint = "ISpatialQueryFilter_put_SearchOrder")]
		private static extern int ISpatialQueryFilter_put_SearchOrder(IntPtr ipI, int eSearchOrder);

		[DllImport("DataSources", EntryPoint = "ISpatialQueryFilter_get_SearchOrder")]
		private static extern int ISpatialQueryFilter_get_SearchOrder(IntPtr ipI, out int eSearchOrder);

		[DllImport("DataSources", EntryPoint = "ISpatialQueryFilter_put_SpatialRelation")]
		private static extern int ISpatialQueryFilter_put_SpatialRelation(IntPtr ipI, int eSpatialRel);

		[DllImport("DataSources", EntryPoint = "ISpatialQueryFilter_get_SpatialRelation")]
		private static extern int ISpatialQueryFilter_get_SpatialRelation(IntPtr ipI, out int eSpatialRel);

		/// <summary>
		/// Get or sets Geometry. Sets the interface reference.
		/// </summary>
		/// <returns>found geometry</returns>
		/// <param name="value">the geometry to be set</param>
		public IGeometry Geometry
		{
			set
			{
				// A null geometry is sent as IntPtr.Zero; otherwise the wrapper's m_ip is passed,
				// reached by casting through object to ComObjectRoot.
				SetProperty<IGeometry>(ISpatialQueryFilter_putref_Geometry, (value != null) ? ((ComObjectRoot)(object)value).m_ip : IntPtr.Zero);
			}
			get
			{
				return GetProperty<IGeometry>(ISpatialQueryFilter_get_Geometry);
			}
		}

		/// <summary>
		/// Get or sets SearchOrder.
		/// </summary>
		/// <returns>found search order</returns>
		/// <param name="value">alrinorSearchOrder</param>
		public alrinorSearchOrder SearchOrder
		{
			set
			{
				// The enum is passed as its underlying int, which matches the int parameter of the
				// native setter.
				SetProperty(ISpatialQueryFilter_put_SearchOrder, (int)value);
			}
			get
			{
				// The returned int is cast without a range check, so a value outside
				// alrinorSearchOrder's named members still comes back typed as that enum.
				return (alrinorSearchOrder)GetProperty(ISpatialQueryFilter_get_SearchOrder);
			}
		}

		/// <summary>
		/// Get or sets SpatialRelation.
		/// </summary>
		/// <returns>found spatial relation</returns>
		/// <param name="value">alrinorSpatialRelation</param>
		public alrinorSpatialRelation SpatialRelation
		{
			set
			{
				SetProperty(ISpatialQueryFilter_put_SpatialRelation, (int)value);
			}
			get
			{
				return (alrinorSpatialRelation)GetProperty(ISpatialQueryFilter_get_SpatialRelation);
			}
		}

		/// <summary>
		/// A null filter converts to null. Otherwise the native object is asked for its
		/// IQueryFilter interface through QueryInterface. The opposite direction is an explicit
		/// operator on IQueryFilter.
		/// </summary>
		public static implicit operator IQueryFilter(ISpatialQueryFilter i)
		{
			if (i != null)
			{
				return i.QueryInterface<IQueryFilter>();
			}
			return null;
		}
	}
}
