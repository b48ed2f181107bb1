using System;
using System.Runtime.InteropServices;
namespace ALRINOR.Renvirio.GeoDatabase
{
	/// <summary>
	/// Proxy class to the interface <see cref="T:ALRINOR.Renvirio.GeoDatabase.IQueryFilterInspector" />.
	/// </summary>
	[Guid("AF417087-099D-4A83-97A4-605ACF5576DA")]
	public class IQueryFilterInspector : ComObject<IQueryFilterInspector>
	{
		[DllImport("DataSources", EntryPoint = "IQueryFilterInspector_CheckObject")]
		private static extern int IQueryFilterInspector_CheckObject(IntPtr ipI, IntPtr ipObject, out bool bValid);

		/// <summary>
		/// Checks Filter
		/// </summary>
		/// <param name="Object">IObject to check</param>
		/// <returns>True if object satifies the filter expression; False if it does not</returns>
		/// <remarks>
		///<para>Checks object against Query Filter</para>
		///</remarks>
		public bool CheckFilter(IObject Object)
		{
			bool bValid = false;
			int hr = IQueryFilterInspector_CheckObject(this.m_ip, (Object != null) ? Object.m_ip : IntPtr.Zero, out bValid);
			if (hr < 0)
			{
				throw new COMException("Failed to call method.", hr);
			}
			return bValid;
		}

		public static explicit operator IQueryFilterInspector(IQueryFilter i)
		{
			if (i != null)
			{
				return i.QueryInterface<IQueryFilterInspector>();
			}
			return null;
		}

		public static explicit operator IQueryFilter(IQueryFilterInspector i)
		{
			if (i != null)
			{
				return i.QueryInterface<IQueryFilter>();
			}
			return null;
		}

		public static explicit operator ISpatialQueryFilter(IQueryFilterInspector i)
		{
			if (i != null)
			{
				return i.QueryInterface<ISpatialQueryFilter>();
			}
			return null;
		}

		public static explicit operator IQueryFilterInspector(ISpatialQueryFilter i)
		{
			if (i != null)
			{
				return i.QueryInterface<IQueryFilterInspector>();
			}
			return null;
		}
	}
}
