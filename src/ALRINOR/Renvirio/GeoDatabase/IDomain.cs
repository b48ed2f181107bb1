/*
 * Wraps native attribute domain interfaces from the DataSources library. IDomain holds the shared
 * id, name, description, kind and field type and validates values, IListDomain manages indexed
 * values with alias names, and ISymbolDomain manages indexed symbols. Values cross the boundary
 * inside a ComVariant created per call and released in a finally block, so a failing native call
 * still reaches Release. Every method turns a negative HRESULT into a COMException, and every
 * operator here queries the same native object and returns null for a null source.
 */
using System;

using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
	/// <summary>
	/// Base view of a domain: the concrete domain classes convert to it implicitly and the typed
	/// domain interfaces convert to it explicitly.
	/// </summary>
	[Guid("269A6215-D75E-4D30-B654-794EDC788A73")]
	public class IDomain : ComObject<IDomain>
	{
		#region Native Method Calls
		[DllImport("DataSources")]
		private static extern int IDomain_put_Id(IntPtr ipI, int nId);
		[DllImport("DataSources")]
		private static extern int IDomain_get_Id(IntPtr ipI, out int nId);
		[DllImport("DataSources")]
		private static extern int IDomain_put_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);
		[DllImport("DataSources")]
		private static extern int IDomain_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);
		[DllImport("DataSources")]
		private static extern int IDomain_put_Description(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strDescription);
		[DllImport("DataSources")]
		private static extern int IDomain_get_Description(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string Description);
		[DllImport("DataSources")]
		private static extern int IDomain_put_Type(IntPtr ipI, int eType);
		[DllImport("DataSources")]
		private static extern int IDomain_get_Type(IntPtr ipI, out int eType);
		[DllImport("DataSources")]
		private static extern int IDomain_put_DataType(IntPtr ipI, int eType);
		[DllImport("DataSources")]
		private static extern int IDomain_get_DataType(IntPtr ipI, out int eType);
		/// <summary>
		/// The value to check arrives as a pointer to a variant built from a managed object, and
		/// the verdict comes back through bValid.
		/// </summary>
		[DllImport("DataSources")]
		private static extern int IDomain_Validate(IntPtr ipI, IntPtr ipValue, out bool bValid);
		/// <summary>
		/// Unlike the setters, this export takes the alrinorFieldType enum itself, which P/Invoke
		/// marshals as its underlying integer type.
		/// </summary>
		[DllImport("DataSources")]
		private static extern int IDomain_SupportsDataType(IntPtr ipI, alrinorFieldType eFieldType, out bool bSupportsDataType);
		#endregion

		/// <summary>
		/// Id, Name and Description go straight to the native getters and setters through the
		/// inherited helpers, with strings marshalled as BSTR.
		/// </summary>
		public int				Id { set { SetProperty(IDomain_put_Id, value); } get { return GetProperty(IDomain_get_Id); } }
		public string			Name { set { SetProperty(IDomain_put_Name, value); } get { return GetProperty(IDomain_get_Name); } }
		public string			Description { set { SetProperty(IDomain_put_Description, value); } get { return GetProperty(IDomain_get_Description); } }
		/// <summary>
		/// Enums cross as int: the setter casts the value and the getter casts the returned int
		/// back, so members must keep the native numbering. An int that matches no member is still
		/// returned, without an error.
		/// </summary>
		public alrinorDomainType	Type { set { SetProperty(IDomain_put_Type, (int)value); } get { return (alrinorDomainType)GetProperty(IDomain_get_Type); } }
		public alrinorFieldType	DataType { set { SetProperty(IDomain_put_DataType, (int)value); } get { return (alrinorFieldType)GetProperty(IDomain_get_DataType); } }


		/// <summary>
		/// Converts objValue into a temporary ComVariant, passes its pointer to the native check
		/// and returns the answer; the variant lives only for this call.
		/// </summary>
		public bool Validate(object objValue)
		{
			bool bValid;
			ComVariant comV = new ComVariant();
			try
			{
				// FromObject fills the variant and ToIntPtr yields the pointer for native code.
				// The HRESULT is checked inside try, so finally still releases the variant when
				// the check throws.
				int hr = IDomain_Validate(m_ip, comV.FromObject(objValue).ToIntPtr(), out bValid);
				if (hr < 0)
					throw new COMException("Failed to call method.", hr);
			}
			finally
			{
				comV.Release();
			}
			// bValid is read only after the try completes, so a thrown COMException never returns
			// a verdict.
			return bValid;
		}
		/// <summary>
		/// Returns the native answer for the given field type directly; no variant is involved.
		/// </summary>
		public bool SupportsDataType(alrinorFieldType eFieldType)
		{
			bool bSupportsDataType;
			int hr = IDomain_SupportsDataType(m_ip, eFieldType, out bSupportsDataType);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);


			return bSupportsDataType;
		}

		#region Implicit Operators
		/// <summary>
		/// Implicit conversions let a concrete domain class be used wherever an IDomain is
		/// expected; each maps null to null.
		/// </summary>
		public static implicit operator IDomain(ListDomainClass i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		public static implicit operator IDomain(NumericDomainClass i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		public static implicit operator IDomain(DateTimeDomainClass i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		public static implicit operator IDomain(ContentDomainClass i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		#endregion
		
		#region Explicit Operators
		/// <summary>
		/// Explicit conversions between IDomain, IClone and the typed domain interfaces, each a
		/// QueryInterface on the same native object.
		/// </summary>
		public static explicit operator IDomain(IClone i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		public static explicit operator IClone(IDomain i) { return i != null ? i.QueryInterface<IClone>() : null; }

		public static explicit operator IDomain(IListDomain i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		public static explicit operator IDomain(INumericDomain i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		public static explicit operator IDomain(IDateTimeDomain i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		public static explicit operator IDomain(IContentDomain i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		#endregion
	}

	/// <summary>
	/// Holds values with alias names, addressed by an integer index. The managed code checks no
	/// index, so an out-of-range index shows up only as whatever HRESULT the native call returns.
	/// </summary>
	[Guid("805E19EC-1BD2-466D-873E-ED4FB0526F02")]
	public class IListDomain : ComObject<IListDomain>
	{
		#region Native Method Calls
		[DllImport("DataSources")]
		private static extern int IListDomain_get_NumItems(IntPtr ipI, out int nNumItems);
		/// <summary>
		/// ipValue is an input pointer to a variant that the native call fills, which is why it is
		/// not declared out; only the alias comes back as an out BSTR.
		/// </summary>
		[DllImport("DataSources")]
		private static extern int IListDomain_GetItem(IntPtr ipI, int nIndex, IntPtr ipValue, [MarshalAs(UnmanagedType.BStr)] out string AliasName);
		[DllImport("DataSources")]
		private static extern int IListDomain_AddItem(IntPtr ipI, IntPtr Value, [MarshalAs(UnmanagedType.BStr)] string AliasName);
		[DllImport("DataSources")]
		private static extern int IListDomain_DeleteItem(IntPtr ipI, int nIndex);
		[DllImport("DataSources")]
		private static extern int IListDomain_put_Type(IntPtr ipI, int eType);
		[DllImport("DataSources")]
		private static extern int IListDomain_get_Type(IntPtr ipI, out int peType);
		#endregion

		/// <summary>
		/// Returns the native item count, the number of entries that GetItem and DeleteItem index
		/// into.
		/// </summary>
		public int NumFields { get { return GetProperty(IListDomain_get_NumItems); } }

		/// <summary>
		/// Uses an empty ComVariant as an output buffer: its pointer goes to native code, and after
		/// a successful call the filled variant is converted back to a managed object.
		/// </summary>
		public void GetItem(int nIndex, out object Value, out string strAliasName)
		{
			ComVariant comV = new ComVariant();
			try
			{
				int hr = IListDomain_GetItem(m_ip, nIndex, comV.ToIntPtr(), out strAliasName);
				if (hr < 0)
					throw new COMException("Failed to call method.", hr);


				// The conversion must run before finally releases the variant; otherwise the value
				// would be read from a released variant.
				Value = comV.ToObject();
			}
			finally
			{
				comV.Release();
			}
		}
		/// <summary>
		/// Wraps Value in a temporary variant for the native call and releases it afterwards, even
		/// on failure; the managed side checks no duplicate values or aliases.
		/// </summary>
		public void AddItem(object Value, string strAliasName)
		{
			ComVariant comV = new ComVariant();
			try
			{
				int hr = IListDomain_AddItem(m_ip, comV.FromObject(Value).ToIntPtr(), strAliasName);
				if (hr < 0)
					throw new COMException("Failed to call method.", hr);
			}
			finally
			{
				comV.Release();
			}
		}
		public void DeleteItem(int nIndex)
		{
			int hr = IListDomain_DeleteItem(m_ip, nIndex);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);
		}

		/// <summary>
		/// Cast to and from int like IDomain.Type, but this list domain type is read and written
		/// through its own native exports.
		/// </summary>
		public alrinorListDomainType Type { set { SetProperty(IListDomain_put_Type, (int)value); } get { return (alrinorListDomainType)GetProperty(IListDomain_get_Type); } }

		#region Explicit Operators
		public static explicit operator IListDomain(IClone i) { return i != null ? i.QueryInterface<IListDomain>() : null; }
		public static explicit operator IClone(IListDomain i) { return i != null ? i.QueryInterface<IClone>() : null; }
		
		/// <summary>
		/// Only the IDomain to IListDomain direction is declared here; the reverse conversion lives
		/// in IDomain.
		/// </summary>
		public static explicit operator IListDomain(IDomain i) { return i != null ? i.QueryInterface<IListDomain>() : null; }
		#endregion
	}


	/// <summary>
	/// Holds an integer-indexed list of Map symbols that can be read, appended, inserted, updated
	/// or deleted. As with IListDomain, index checks are left to the native calls.
	/// </summary>
	[Guid("4B6DA7F0-A83C-46F1-9AA8-8AF3D31415DA")]
	public class ISymbolDomain : ComObject<ISymbolDomain>
	{
		#region Native Method Calls
		[DllImport("DataSources")]
		private static extern int ISymbolDomain_get_NumSymbols(IntPtr ipI, out int nNumSymbols);
		[DllImport("DataSources")]
		private static extern int ISymbolDomain_GetSymbol(IntPtr ipI, int nIndex, out IntPtr ipSymbol);
		[DllImport("DataSources")]
		private static extern int ISymbolDomain_AddSymbol(IntPtr ipI, IntPtr ipSymbol);
		[DllImport("DataSources")]
		private static extern int ISymbolDomain_DeleteSymbol(IntPtr ipI, int nIndex);
		[DllImport("DataSources")]
		private static extern int ISymbolDomain_UpdateSymbol(IntPtr ipI, int nIndex, IntPtr ipSymbol);
		[DllImport("DataSources")]
		private static extern int ISymbolDomain_InsertSymbol(IntPtr ipI, int nIndex, IntPtr ipSymbol);
		#endregion

		public int NumSymbols { get { return GetProperty(ISymbolDomain_get_NumSymbols); } }

		/// <summary>
		/// Wraps the returned native pointer with GetInstance and false, as
		/// IAutoCADWorkspace.GetPredefinedPointSymbols does.
		/// </summary>
		public ALRINOR.Renvirio.Map.ISymbol GetSymbol(int nIndex)
		{
			IntPtr ipSymbol;
			int hr = ISymbolDomain_GetSymbol(m_ip, nIndex, out ipSymbol);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);


			return GetInstance<ALRINOR.Renvirio.Map.ISymbol>(ipSymbol, false);
		}
		/// <summary>
		/// A null symbol is forwarded as IntPtr.Zero rather than dereferenced; UpdateSymbol and
		/// InsertSymbol do the same.
		/// </summary>
		public void AddSymbol(ALRINOR.Renvirio.Map.ISymbol Symbol)
		{
			int hr = ISymbolDomain_AddSymbol(m_ip, Symbol != null ? Symbol.m_ip : IntPtr.Zero);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);
		}
		public void DeleteSymbol(int nIndex)
		{
			int hr = ISymbolDomain_DeleteSymbol(m_ip, nIndex);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);
		}
		public void UpdateSymbol(int nIndex, ALRINOR.Renvirio.Map.ISymbol Symbol)
		{
			int hr = ISymbolDomain_UpdateSymbol(m_ip, nIndex, Symbol != null ? Symbol.m_ip : IntPtr.Zero);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);
		}
		public void InsertSymbol(int nIndex, ALRINOR.Renvirio.Map.ISymbol Symbol)
		{
			int hr = ISymbolDomain_InsertSymbol(m_ip, nIndex, Symbol != null ? Symbol.m_ip : IntPtr.Zero);
			if (hr < 0)
				throw new COMException("Failed to call method.", hr);
		}

		#region Explicit Operators
		public static explicit operator ISymbolDomain(IClone i) { return i != null ? i.QueryInterface<ISymbolDomain>() : null; }
		public static explicit operator IClone(ISymbolDomain i) { return i != null ? i.QueryInterface<IClone>() : null; }

		/// <summary>
		/// Unlike IListDomain, this view converts both ways with IDomain.
		/// </summary>
		public static explicit operator ISymbolDomain(IDomain i) { return i != null ? i.QueryInterface<ISymbolDomain>() : null; }
		public static explicit operator IDomain(ISymbolDomain i) { return i != null ? i.QueryInterface<IDomain>() : null; }
		#endregion
	}
}
