/*
 * Adds a geometry Shape to the row and object wrapper chain. _IGeoObject carries the property, and
 * IGeoObject adds conversions to and from IRow and IObject by QueryInterface, with a null source
 * giving null.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Guid("2B245A1C-23FC-4522-983A-14248A1BEB7B")]
    public class _IGeoObject : _IObject
    {
        #region Externals
        [DllImport("DataSources", EntryPoint = "IGeoObject_putref_Shape")]
        static extern int IGeoObject_putref_Shape(IntPtr ipI, IntPtr ipShape);
        [DllImport("DataSources", EntryPoint = "IGeoObject_get_Shape")]
        static extern int IGeoObject_get_Shape(IntPtr ipI, out IntPtr ipShape);
        #endregion
        /// <summary>
        /// The setter passes the geometry's raw pointer, or IntPtr.Zero for null. The getter wraps
        /// the geometry pointer that the native side returns.
        /// </summary>
        public ALRINOR.Renvirio.Geometry.IGeometry Shape
        {
            set { SetProperty<ALRINOR.Renvirio.Geometry.IGeometry>(IGeoObject_putref_Shape, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<ALRINOR.Renvirio.Geometry.IGeometry>(IGeoObject_get_Shape); }
        }
    }
    /// <summary>
    /// GeoObject
    /// </summary>
    [Guid("65890654-CEA6-48AC-86A6-232CA4ADF6BF")]
    public class IGeoObject : _IGeoObject
    {
        /// <summary>
        /// Conversions up to IObject and IRow are implicit. The conversions back into IGeoObject
        /// need an explicit cast.
        /// </summary>
        public static implicit operator IObject(IGeoObject i) { return i != null ? i.QueryInterface<IObject>() : null; }
        public static implicit operator IRow(IGeoObject i) { return i != null ? i.QueryInterface<IRow>() : null; }
        public static explicit operator IGeoObject(IRow i) { return i != null ? i.QueryInterface<IGeoObject>() : null; }
        public static explicit operator IGeoObject(IObject i) { return i != null ? i.QueryInterface<IGeoObject>() : null; }
    }
}
