/*
 * Wraps a native row: its object ID, owning table, saving and deleting, copying values to another
 * row, new and deleted checks, and field values by index. Direct calls check the HRESULT and throw
 * a COMException for negative values. Field values pass through a ComVariant that is released in a
 * finally block on every path. _IRow holds all of these members, and IRow adds only the implicit
 * conversion from IFeatureObject.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// Row
    /// </summary>
    [Guid("063AF306-4F01-4BC5-8377-EDAADBBA0FF9")]
    public class _IRow : ComObject<IRow>
    {
        #region Externals
        /// <summary>
        /// The ID crosses as a 64-bit integer, which matches the Int64 type of ObjId.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "IRow_get_ObjId")]
        static extern int IRow_get_ObjId(IntPtr ipI, out Int64 nId);
        [DllImport("DataSources", EntryPoint = "IRow_get_Table")]
        static extern int IRow_get_Table(IntPtr ipI, out IntPtr ipTable);
        [DllImport("DataSources", EntryPoint = "IRow_Save")]
        static extern int IRow_Save(IntPtr ipI);
        [DllImport("DataSources", EntryPoint = "IRow_Delete")]
        static extern int IRow_Delete(IntPtr ipI);
        [DllImport("DataSources", EntryPoint = "IRow_Copy")]
        static extern int IRow_Copy(IntPtr ipI, IntPtr ipTgtRow);
        [DllImport("DataSources", EntryPoint = "IRow_IsNew")]
        static extern int IRow_IsNew(IntPtr ipI, out bool bIsNew);
        [DllImport("DataSources", EntryPoint = "IRow_IsDeleted")]
        static extern int IRow_IsDeleted(IntPtr ipI, out bool bIsDeleted);
        [DllImport("DataSources", EntryPoint = "IRow_SetValue")]
        static extern int IRow_SetValue(IntPtr ipI, Int32 nIndex, IntPtr Value);
        [DllImport("DataSources", EntryPoint = "IRow_GetValue")]
        static extern int IRow_GetValue(IntPtr ipI, Int32 nIndex, IntPtr Value);
        #endregion

        /// <summary>
        /// ObjId and Table are read-only and are fetched through the inherited GetProperty helper.
        /// </summary>
        public Int64 ObjId
        {
            get { return GetProperty(IRow_get_ObjId); }
        }
        public ITable Table
        {
            get { return GetProperty<ITable>(IRow_get_Table); }
        }

        /// <summary>
        /// Save has no arguments and reports only through its HRESULT, and any negative value
        /// becomes a COMException.
        /// </summary>
        public void Save()
        {
            int hr = IRow_Save(m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>
        /// Deletes the row.
        /// </summary>
        public void Delete()
        {
            int hr = IRow_Delete(m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>
        /// Copies its values to another Row.
        /// </summary>
        /// <param name="TgtRow">Target Row.</param>
        public void Copy(IRow TgtRow)
        {
            // A null target row is sent as IntPtr.Zero rather than dereferenced, and how that is
            // handled is left to the native call.
            int hr = IRow_Copy(m_ip, TgtRow == null ? IntPtr.Zero : TgtRow.m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>
        /// Checks if the row is new.
        /// </summary>
        /// <returns>true if the row is new otherwise false.</returns>
        public bool IsNew()
        {
            bool bIsNew;
            // The flag arrives through an out bool and is returned only when the HRESULT is not
            // negative.
            int hr = IRow_IsNew(m_ip, out bIsNew);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return bIsNew;
        }

        /// <summary>
        /// Checks if the row is already deleted.
        /// </summary>
        /// <returns>true if the row was already deleted, otherwise false.</returns>
        public bool IsDeleted()
        {
            bool bIsDeleted;
            // The same pattern as IsNew, using its own native entry point.
            int hr = IRow_IsDeleted(m_ip, out bIsDeleted);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return bIsDeleted;
        }

        public void SetValue(Int32 nIndex, object val)
        {
            ComVariant valueV = new ComVariant();
            try
            {
                // A wrapper value is first replaced by its IUnknown interface from QueryInterface.
                // FromObject therefore receives an IUnknown wrapper instead of the specific
                // interface type.
                if (val is ComObjectRoot) val = (val as ComObjectRoot).QueryInterface<IUnknown>();
                // nIndex is passed on with no range check in managed code. Any failure the native
                // call reports as a negative HRESULT becomes a COMException.
                int hr = IRow_SetValue(m_ip, nIndex, valueV.FromObject(val).ToIntPtr());
                if (hr < 0) throw new COMException("Failed to call method.", hr);
            }
            finally
            {
                // Releasing in finally frees the variant even when the conversion or the native
                // call throws.
                valueV.Release();
            }
        }
        public object GetValue(Int32 nIndex)
        {
            ComVariant valueV = new ComVariant();
            try
            {
                // The native side fills the caller's variant, and ToObject turns it into the
                // returned object before finally releases the variant.
                int hr = IRow_GetValue(m_ip, nIndex, valueV.ToIntPtr());
                if (hr < 0) throw new COMException("Failed to call method.", hr);
                return valueV.ToObject();
            }
            finally
            {
                valueV.Release();
            }
        }
    }

    /// <summary>
    /// Row
    /// </summary>
    [Guid("71E13AE2-4EFA-4C00-A2E6-77E858652E37")]
    public class IRow : _IRow
    {
        /// <summary>
        /// A null feature object gives null without a QueryInterface call.
        /// </summary>
        public static implicit operator IRow(IFeatureObject i) { return i != null ? i.QueryInterface<IRow>() : null; }
    }
}
