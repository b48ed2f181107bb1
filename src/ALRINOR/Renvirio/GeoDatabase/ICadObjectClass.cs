/*
 * Wraps a native CAD object class handle so callers can read and replace its default symbol, reach
 * the CAD dataset it belongs to, and switch to related interface wrappers. Each property forwards
 * the wrapped pointer to an entry point in the native DataSources library through the inherited
 * SetProperty and GetProperty helpers. Each conversion operator calls QueryInterface on the same
 * object, and a null source gives null without a native call.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// CadObjectClass
    /// </summary>
    [Guid("D7FB4962-C3F4-4085-A81A-15D925733184")]
    public class ICadObjectClass : _IGeoObjectClass
    {
        #region Externals
        /// <summary>
        /// The putref entry point takes the symbol's raw pointer, and the get entry point returns
        /// one through an out parameter for GetProperty to wrap.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "ICadObjectClass_putref_Symbol")]
        static extern int ICadObjectClass_putref_Symbol(IntPtr ipI, IntPtr ipSymbol);
        [DllImport("DataSources", EntryPoint = "ICadObjectClass_get_Symbol")]
        static extern int ICadObjectClass_get_Symbol(IntPtr ipI, out IntPtr ipSymbol);
        [DllImport("DataSources", EntryPoint = "ICadObjectClass_get_Dataset")]
        static extern int ICadObjectClass_get_Dataset(IntPtr ipI, out IntPtr Dataset);
        #endregion

        /// <summary>
        /// default symbol of this class
        /// </summary>
        public ALRINOR.Renvirio.Map.ISymbol Symbol
        {
            // A null symbol is sent as IntPtr.Zero rather than dereferenced, so clearing and
            // setting use the same native call.
            set { SetProperty<ALRINOR.Renvirio.Map.ISymbol>(ICadObjectClass_putref_Symbol, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<ALRINOR.Renvirio.Map.ISymbol>(ICadObjectClass_get_Symbol); }
        }

        /// <summary>
        /// dataset this class belongs to
        /// </summary>
        public ICadDataset Dataset
        {
            // Read-only: only a get entry point is declared for the dataset.
            get { return GetProperty<ICadDataset>(ICadObjectClass_get_Dataset); }
        }
        /// <summary>
        /// Conversions toward IObjectClass and IGeoObjectClass are implicit, while every conversion
        /// into ICadObjectClass is explicit.
        /// </summary>
        public static implicit operator IObjectClass(ICadObjectClass i) { return i != null ? i.QueryInterface<IObjectClass>() : null; }
        public static implicit operator IGeoObjectClass(ICadObjectClass i) { return i != null ? i.QueryInterface<IGeoObjectClass>() : null; }
        public static explicit operator ICadObjectClass(IObjectClass i) { return i != null ? i.QueryInterface<ICadObjectClass>() : null; }
        public static explicit operator ICadObjectClass(IGeoObjectClass i) { return i != null ? i.QueryInterface<ICadObjectClass>() : null; }
        public static explicit operator ICadObjectClass(ITable i) { return i != null ? i.QueryInterface<ICadObjectClass>() : null; }
        public static explicit operator ITable(ICadObjectClass i) { return i != null ? i.QueryInterface<ITable>() : null; }
        public static explicit operator ICadObjectClass(IDataset i) { return i != null ? i.QueryInterface<ICadObjectClass>() : null; }
        public static explicit operator IDataset(ICadObjectClass i) { return i != null ? i.QueryInterface<IDataset>() : null; }
    }
}
