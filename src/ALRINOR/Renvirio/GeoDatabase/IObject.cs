/*
 * Extends the row wrapper with a read-only link to the object's class. IObject adds conversions
 * between the object and row interfaces, each returning null for a null source.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Guid("E7013EF0-D74A-4729-B345-6AB6E1FF1E02")]
    public class _IObject : _IRow
    {
        #region Externals
        [DllImport("DataSources", EntryPoint = "IObject_get_ObjectClass")]
        static extern int IObject_get_ObjectClass(IntPtr ipI, out IntPtr ipObjectClass);
        #endregion
        public IObjectClass ObjectClass
        {
            // Only a get entry point exists, so the class cannot be changed through this wrapper.
            get { return GetProperty<IObjectClass>(IObject_get_ObjectClass); }
        }
    }
    /// <summary>
    /// Object
    /// </summary>
    [Guid("C5F06FBF-9F0E-4EB6-B196-7DE9B479C39A")]
    public class IObject : _IObject
    {
        /// <summary>
        /// Conversion toward IRow is implicit, but going from a row back to an object needs an
        /// explicit cast.
        /// </summary>
        public static implicit operator IRow(IObject i) { return i != null ? i.QueryInterface<IRow>() : null; }
        public static explicit operator IObject(IRow i) { return i != null ? i.QueryInterface<IObject>() : null; }
    }
}
