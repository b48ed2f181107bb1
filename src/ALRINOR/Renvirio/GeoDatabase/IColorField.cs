/*
 * Wraps the native color-field interface, whose one property stores or returns an IColor through
 * DataSources entry points, along with conversions to and from clone and field wrappers done by
 * QueryInterface.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;
    using ALRINOR.Renvirio.Map;

    [Guid("1A719940-BC8D-4E37-8526-DA646BD3E8F0")]
    public class IColorField : ComObject<IColorField>
    {
        [DllImport("DataSources", EntryPoint = "IColorField_putref_Color")]
        private static extern int IColorField_putref_Color(IntPtr ipI, IntPtr ipColor);

        [DllImport("DataSources", EntryPoint = "IColorField_get_Color")]
        private static extern int IColorField_get_Color(IntPtr ipI, out IntPtr ipColor);

        /// <summary>
        /// The setter passes the color's raw interface pointer through a putref entry point, or
        /// IntPtr.Zero for null. The getter wraps the returned pointer as IColor.
        /// </summary>
        public IColor Color
        {
            set
            {
                base.SetProperty<IColor>(IColorField_putref_Color, value != null ? value.m_ip : IntPtr.Zero);
            }
            get
            {
                return base.GetProperty<IColor>(IColorField_get_Color);
            }
        }

        #region type casts

        public static explicit operator IColorField(IClone i)
        {
            return i != null ? i.QueryInterface<IColorField>() : null;
        }

        public static explicit operator IClone(IColorField i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }

        public static explicit operator IColorField(IField i)
        {
            return i != null ? i.QueryInterface<IColorField>() : null;
        }

        public static explicit operator IField(IColorField i)
        {
            return i != null ? i.QueryInterface<IField>() : null;
        }

        /// <summary>
        /// This file defines only the outgoing IField2 conversion and no way back; a null input
        /// yields null.
        /// </summary>
        public static explicit operator IField2(IColorField i)
        {
            return i != null ? i.QueryInterface<IField2>() : null;
        }

        #endregion
    }
}
