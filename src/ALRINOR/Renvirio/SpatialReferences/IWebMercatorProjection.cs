/*
 * Concrete Web Mercator type that inherits false easting, false northing and central meridian from
 * _IMercatorProjection and adds no parameters of its own. Its three explicit conversions map null
 * to null and otherwise call QueryInterface on the source. Unlike the transverse and oblique
 * wrappers, it has no implicit conversion to IMercatorProjection.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// Project to the Web Mercator projection
    /// </summary>
    [Guid("B779C13E-106D-45C9-AEB4-EC0746F36028")]
    public class IWebMercatorProjection : _IMercatorProjection
    {
        public static explicit operator IWebMercatorProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<IWebMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IWebMercatorProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<IWebMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IWebMercatorProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<IWebMercatorProjection>();
            else
                return null;
        }
    };
}
