using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Map;
namespace ALRINOR.Renvirio.GeoDatabase
{
	/// <summary>
	/// Proxy class to the interface <see cref="T:ALRINOR.Renvirio.GeoDatabase.ICadObject" />.
	/// </summary>
	[Guid("F84A9C8C-296B-47C7-9F86-4615CD95182B")]
	public class ICadObject : _IGeoObject
	{
		[DllImport("DataSources", EntryPoint = "ICadObject_putref_Symbol")]
		private static extern int ICadObject_putref_Symbol(IntPtr ipI, IntPtr ipSymbol);

		[DllImport("DataSources", EntryPoint = "ICadObject_get_Symbol")]
		private static extern int ICadObject_get_Symbol(IntPtr ipI, out IntPtr ipSymbol);

		[DllImport("DataSources", EntryPoint = "ICadObject_get_ObjectType")]
		private static extern int ICadObject_get_ObjectType(IntPtr ipI, out int eObjType);

		/// <summary>
		/// Get or sets Symbol. Sets the interface reference.
		/// </summary>
		/// <returns>found symbol</returns>
		/// <param name="value">symbol to set.</param>
		/// <remarks>If the symbol is not set, then the geographical object cannot be represented in a map.</remarks>
		public ISymbol Symbol
		{
			set
			{
				SetProperty<ISymbol>(ICadObject_putref_Symbol, (value != null) ? ((ComObjectRoot)(object)value).m_ip : IntPtr.Zero);
			}
			get
			{
				return GetProperty<ISymbol>(ICadObject_get_Symbol);
			}
		}

		/// <summary>
		/// Returns the CAD Object type.
		/// </summary>
		public alrinorCadObjectType ObjectType
		{
			get
			{
				return (alrinorCadObjectType)GetProperty(ICadObject_get_ObjectType);
			}
		}

		[DllImport("DataSources", EntryPoint = "ICadObject_IsColorDefinedByLayer")]
		private static extern int ICadObject_IsColorDefinedByLayer(IntPtr ip, out bool bByLayer);

		/// <summary>
		/// Checks if Color is defined by layer
		/// </summary>
		/// <returns>true if color is defined by layer</returns>
		/// <remarks>
		///<para>If true, a layer lookup is required to retrieve the color</para>
		///</remarks>
		public bool IsColorDefinedByLayer()
		{
			bool bByLayer;
			int hr = ICadObject_IsColorDefinedByLayer(this.m_ip, out bByLayer);
			if (hr < 0)
			{
				throw new COMException("Failed to call method.", hr);
			}
			return bByLayer;
		}

		[DllImport("DataSources", EntryPoint = "ICadObject_IsWidthDefinedByLayer")]
		private static extern int ICadObject_IsWidthDefinedByLayer(IntPtr ip, out bool bByLayerr);

		/// <summary>
		/// Checks if Width is defined by layer
		/// </summary>
		/// <returns>true if width is defined by layer</returns>
		/// <remarks>
		///<para>If true, a layer lookup is required to retrieve the width.</para>
		///</remarks>
		public bool IsWidthDefinedByLayer()
		{
			bool bByLayerr;
			int hr = ICadObject_IsWidthDefinedByLayer(this.m_ip, out bByLayerr);
			if (hr < 0)
			{
				throw new COMException("Failed to call method.", hr);
			}
			return bByLayerr;
		}

		public static implicit operator IGeoObject(ICadObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<IGeoObject>();
			}
			return null;
		}

		public static implicit operator IObject(ICadObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<IObject>();
			}
			return null;
		}

		public static explicit operator ICadObject(IRow i)
		{
			if (i != null)
			{
				return i.QueryInterface<ICadObject>();
			}
			return null;
		}

		public static explicit operator IRow(ICadObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<IRow>();
			}
			return null;
		}

		public static explicit operator ICadObject(IObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<ICadObject>();
			}
			return null;
		}

		public static explicit operator ICadObject(IGeoObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<ICadObject>();
			}
			return null;
		}

		public static explicit operator ICadObject(IFields i)
		{
			if (i != null)
			{
				return i.QueryInterface<ICadObject>();
			}
			return null;
		}

		public static explicit operator IFields(ICadObject i)
		{
			if (i != null)
			{
				return i.QueryInterface<IFields>();
			}
			return null;
		}
	}
}
