/*
 * Gives the Mercator projection its own concrete type. It inherits false easting, false northing
 * and central meridian from _IMercatorProjection and adds only conversions. Transverse and oblique
 * Mercator wrappers convert to it implicitly, while general projection and spatial-reference types
 * need an explicit cast.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// Project to the Mercator projection
    /// </summary>
    [Guid("EA6332E2-1954-4402-9204-52FE62ECC97D")]
    public class IMercatorProjection : _IMercatorProjection
    {
        /// <summary>
        /// Because this conversion is implicit, a transverse Mercator wrapper can be passed where
        /// this type is expected without a cast. Null maps to null; otherwise the object is
        /// obtained through QueryInterface, not by a reference conversion.
        /// </summary>
        public static implicit operator IMercatorProjection(ITransverseMercatorProjection i)
        {
            if (i != null)
                return i.QueryInterface<IMercatorProjection>();
            else
                return null;
        }
        public static implicit operator IMercatorProjection(IObliqueMercatorProjection i)
        {
            if (i != null)
                return i.QueryInterface<IMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IMercatorProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<IMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IMercatorProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<IMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IMercatorProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<IMercatorProjection>();
            else
                return null;
        }


    };
}
