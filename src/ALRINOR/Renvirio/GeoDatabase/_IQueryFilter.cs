/*
 * Holds the where clause shared by the query filter proxies. _IQueryFilter exposes it through a
 * BSTR-marshalled get and put pair. IQueryFilter, the type given as ComObject's argument, adds
 * only the explicit cast to ISpatialQueryFilter.
 */
using System;
using System.Runtime.InteropServices;
namespace ALRINOR.Renvirio.GeoDatabase
{
	[Guid("D997BF69-873A-482E-97E9-212C727B5A10")]
	public class _IQueryFilter : ComObject<IQueryFilter>
	{
		/// <summary>
		/// ISpatialQueryFilter inherits these imports, so its WhereClause goes through the same
		/// IQueryFilter exports.
		/// </summary>
		[DllImport("DataSources", EntryPoint = "IQueryFilter_put_WhereClause")]
		private static extern int IQueryFilter_put_WhereClause(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strWhere);

		[DllImport("DataSources", EntryPoint = "IQueryFilter_get_WhereClause")]
		private static extern int IQueryFilter_get_WhereClause(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strWhere);

		/// <summary>
		/// Get or sets WhereClause.
		/// </summary>
		/// <remarks>
		///<para>Specifies the WhereClause for the actual query.</para>
		///</remarks>
		/// <returns>found where clause string</returns>
		/// <param name="value">string</param>
		public string WhereClause
		{
			set
			{
				SetProperty(IQueryFilter_put_WhereClause, value);
			}
			get
			{
				return GetProperty(IQueryFilter_get_WhereClause);
			}
		}
	}
	[Guid("CB854EA7-65EF-4FA1-BA6D-12AFE3B6B356")]
	public class IQueryFilter : _IQueryFilter
	{
		/// <summary>
		/// A null filter gives null. Otherwise QueryInterface asks the native object for the
		/// spatial interface.
		/// </summary>
		public static explicit operator ISpatialQueryFilter(IQueryFilter i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISpatialQueryFilter>();
			}
			return null;
		}
	}
}
