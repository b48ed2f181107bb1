/*
 * Adds conversions between the IGeoObjectClass wrapper and IObjectClass or IDataset. Each one asks
 * the wrapped object for the target interface through QueryInterface. Only the step to
 * IObjectClass is implicit; the other three need an explicit cast.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("CD471549-EA1E-4A8C-B192-CF783F29D8DC")]
    public class IGeoObjectClass : _IGeoObjectClass
    {
        public static implicit operator IObjectClass(IGeoObjectClass i)
        {
            // A null source yields null at once, and no interface query is made.
            if (i != null)
            {
                return i.QueryInterface<IObjectClass>();
            }
            return null;
        }

        public static explicit operator IGeoObjectClass(IObjectClass i)
        {
            if (i != null)
            {
                return i.QueryInterface<IGeoObjectClass>();
            }
            return null;
        }

        public static explicit operator IGeoObjectClass(IDataset i)
        {
            if (i != null)
            {
                return i.QueryInterface<IGeoObjectClass>();
            }
            return null;
        }

        public static explicit operator IDataset(IGeoObjectClass i)
        {
            if (i != null)
            {
                return i.QueryInterface<IDataset>();
            }
            return null;
        }
    }
}
