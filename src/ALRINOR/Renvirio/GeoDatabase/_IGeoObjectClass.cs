/*
 * Extends the object-class wrapper with two DataSources calls on the wrapped pointer: the shape
 * geometry type and whether Z values are required.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;
    using ALRINOR.Renvirio.Geometry;

    [Guid("AB1F0BFF-2D83-4643-83C5-D08EF1012462")]
    public class _IGeoObjectClass : _IObjectClass
    {
        [DllImport("DataSources", EntryPoint="IGeoObjectClass_get_ShapeType")]
        private static extern int IGeoObjectClass_get_ShapeType(IntPtr ipI, out int eType);
        public alrinorGeometryType ShapeType
        {
            get
            {
                // The native int reaches the base GetProperty helper, and the cast to
                // alrinorGeometryType does not check that the enum names the value.
                return ((alrinorGeometryType) (base.GetProperty(new ComObject<IObjectClass>.dlgGetIntProperty(_IGeoObjectClass.IGeoObjectClass_get_ShapeType))));
            }
        }

        [DllImport("DataSources", EntryPoint="IGeoObjectClass_IsZRequired")]
        private static extern int IGeoObjectClass_IsZRequired(IntPtr ipI, out bool bRequired);
        public bool IsZRequired()
        {
            bool required = false;
            int hr = _IGeoObjectClass.IGeoObjectClass_IsZRequired(this.m_ip, out required);
            // A negative HRESULT becomes a COMException carrying that code, so the default false
            // is never returned on failure.
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
            return required;
        }
    }
}
