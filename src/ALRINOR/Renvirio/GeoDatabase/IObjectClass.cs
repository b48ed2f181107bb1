/*
 * Adds explicit casts both ways between the IObjectClass wrapper and IDataset. Each passes a null
 * source through as null and otherwise queries the wrapped object for the target interface.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("A50417BE-D2B3-47C2-AE39-65BEAE02992C")]
    public class IObjectClass : _IObjectClass
    {
        public static explicit operator IObjectClass(IDataset i)
        {
            if (i != null)
            {
                return i.QueryInterface<IObjectClass>();
            }
            return null;
        }

        public static explicit operator IDataset(IObjectClass i)
        {
            if (i != null)
            {
                return i.QueryInterface<IDataset>();
            }
            return null;
        }
    }
}
