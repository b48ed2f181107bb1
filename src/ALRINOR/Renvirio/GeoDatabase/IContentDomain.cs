/*
 * Wraps a native content domain whose single setting is its content type, stored natively as an
 * int and exposed as an enum, with QueryInterface-based conversions from clone and domain
 * wrappers.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("A71589B5-A998-4516-95A4-53560F85C28E")]
    public class IContentDomain : ComObject<IContentDomain>
    {
        [DllImport("DataSources", EntryPoint = "IContentDomain_put_Type")]
        private static extern int IContentDomain_put_Type(IntPtr ipI, int nType);

        [DllImport("DataSources", EntryPoint = "IContentDomain_get_Type")]
        private static extern int IContentDomain_get_Type(IntPtr ipI, out int nType);

        /// <summary>
        /// The enum is cast to int for the setter and back for the getter, so unnamed codes pass
        /// through without error.
        /// </summary>
        public alrinorContentDomainType Type
        {
            set
            {
                base.SetProperty(IContentDomain_put_Type, (int)value);
            }
            get
            {
                return (alrinorContentDomainType)base.GetProperty(IContentDomain_get_Type);
            }
        }

        #region type casts

        public static explicit operator IContentDomain(IClone i)
        {
            return i != null ? i.QueryInterface<IContentDomain>() : null;
        }

        public static explicit operator IClone(IContentDomain i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }

        /// <summary>
        /// Converting from IDomain yields null for a null input and otherwise the QueryInterface
        /// result.
        /// </summary>
        public static explicit operator IContentDomain(IDomain i)
        {
            return i != null ? i.QueryInterface<IContentDomain>() : null;
        }

        #endregion
    }
}
