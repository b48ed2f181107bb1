/*
 * Wraps a native date domain that holds a minimum, a maximum and a domain type. The native entry
 * points exchange dates as doubles, so each date property converts through DateTimeExtensions on
 * the way in and out. The type crosses as an int cast to and from an enum. Conversions to and from
 * clone and domain wrappers go through QueryInterface.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("CBBA73C9-8523-4AF1-9F14-B73D7AE40A4A")]
    public class IDateTimeDomain : ComObject<IDateTimeDomain>
    {
        [DllImport("DataSources", EntryPoint = "IDateTimeDomain_put_MinValue")]
        private static extern int IDateTimeDomain_put_MinValue(IntPtr ipI, double dValue);

        [DllImport("DataSources", EntryPoint = "IDateTimeDomain_get_MinValue")]
        private static extern int IDateTimeDomain_get_MinValue(IntPtr ipI, out double dValue);

        /// <summary>
        /// The setter turns the DateTime into a double with ToOADate before calling native code and
        /// the getter rebuilds it with FromOADate, so the stored value is limited to what that
        /// double encoding can represent.
        /// </summary>
        public DateTime MinValue
        {
            set
            {
                base.SetProperty(IDateTimeDomain_put_MinValue, DateTimeExtensions.ToOADate(value));
            }
            get
            {
                return DateTimeExtensions.FromOADate(base.GetProperty(IDateTimeDomain_get_MinValue));
            }
        }

        [DllImport("DataSources", EntryPoint = "IDateTimeDomain_put_MaxValue")]
        private static extern int IDateTimeDomain_put_MaxValue(IntPtr ipI, double dValue);

        [DllImport("DataSources", EntryPoint = "IDateTimeDomain_get_MaxValue")]
        private static extern int IDateTimeDomain_get_MaxValue(IntPtr ipI, out double dValue);

        /// <summary>
        /// Uses the same double conversion as MinValue; the wrapper does not compare the two
        /// bounds, so keeping them in order is left to the native side or the caller.
        /// </summary>
        public DateTime MaxValue
        {
            set
            {
                base.SetProperty(IDateTimeDomain_put_MaxValue, DateTimeExtensions.ToOADate(value));
            }
            get
            {
                return DateTimeExtensions.FromOADate(base.GetProperty(IDateTimeDomain_get_MaxValue));
            }
        }

        [DllImport("DataSources", EntryPoint = "IDateTimeDomain_put_Type")]
        private static extern int IDateTimeDomain_put_Type(IntPtr ipI, int eType);

        [DllImport("DataSources", EntryPoint = "IDateTimeDomain_get_Type")]
        private static extern int IDateTimeDomain_get_Type(IntPtr ipI, out int eType);

        /// <summary>
        /// The enum crosses as an int in both directions, with no check that the value is a named
        /// member.
        /// </summary>
        public alrinorDateDomainType Type
        {
            set
            {
                base.SetProperty(IDateTimeDomain_put_Type, (int)value);
            }
            get
            {
                return (alrinorDateDomainType)base.GetProperty(IDateTimeDomain_get_Type);
            }
        }

        #region type casts

        public static explicit operator IDateTimeDomain(IClone i)
        {
            return i != null ? i.QueryInterface<IDateTimeDomain>() : null;
        }

        public static explicit operator IClone(IDateTimeDomain i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }

        public static explicit operator IDateTimeDomain(IDomain i)
        {
            return i != null ? i.QueryInterface<IDateTimeDomain>() : null;
        }

        #endregion
    }
}
