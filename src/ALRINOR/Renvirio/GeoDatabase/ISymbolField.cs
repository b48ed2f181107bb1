/*
 * Wraps the native symbol-field interface, whose single property stores or returns an ISymbol
 * through DataSources entry points, along with QueryInterface-based conversions to and from clone
 * and field wrappers.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;
    using ALRINOR.Renvirio.Map;

    [Guid("DFFF9A98-FF4A-4A03-92B4-E7ECCF6309AF")]
    public class ISymbolField : ComObject<ISymbolField>
    {
        [DllImport("DataSources", EntryPoint = "ISymbolField_putref_Symbol")]
        private static extern int ISymbolField_putref_Symbol(IntPtr ipI, IntPtr ipSymbol);

        [DllImport("DataSources", EntryPoint = "ISymbolField_get_Symbol")]
        private static extern int ISymbolField_get_Symbol(IntPtr ipI, out IntPtr ipSymbol);

        /// <summary>
        /// The setter sends the symbol's raw interface pointer, or IntPtr.Zero for null, through
        /// putref, and the getter wraps the returned pointer as ISymbol.
        /// </summary>
        public ISymbol Symbol
        {
            set
            {
                base.SetProperty<ISymbol>(ISymbolField_putref_Symbol, value != null ? value.m_ip : IntPtr.Zero);
            }
            get
            {
                return base.GetProperty<ISymbol>(ISymbolField_get_Symbol);
            }
        }

        #region type casts

        public static explicit operator ISymbolField(IClone i)
        {
            return i != null ? i.QueryInterface<ISymbolField>() : null;
        }

        public static explicit operator IClone(ISymbolField i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }

        public static explicit operator ISymbolField(IField i)
        {
            return i != null ? i.QueryInterface<ISymbolField>() : null;
        }

        public static explicit operator IField(ISymbolField i)
        {
            return i != null ? i.QueryInterface<IField>() : null;
        }

        /// <summary>
        /// This file defines only the outgoing IField2 conversion and no way back; a null input
        /// gives null.
        /// </summary>
        public static explicit operator IField2(ISymbolField i)
        {
            return i != null ? i.QueryInterface<IField2>() : null;
        }

        #endregion
    }
}
