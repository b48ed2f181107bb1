/*
 * Concrete oblique Mercator type that inherits every parameter from _IObliqueMercatorProjection
 * and adds only conversions. Each conversion turns null into null and otherwise calls
 * QueryInterface on the source.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [Guid("3C75DAFE-1599-40B2-8A27-5B8F374EE9B7")]
    public class IObliqueMercatorProjection : _IObliqueMercatorProjection
    {
        /// <summary>
        /// This conversion is implicit, so an IRSOProjection, which derives from the same base, can
        /// be used where this type is expected without writing a cast. The result still comes from
        /// QueryInterface rather than from a reference conversion.
        /// </summary>
        public static implicit operator IObliqueMercatorProjection(IRSOProjection i)
        {
            if (i != null)
                return i.QueryInterface<IObliqueMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IObliqueMercatorProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<IObliqueMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IObliqueMercatorProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<IObliqueMercatorProjection>();
            else
                return null;
        }
        public static explicit operator IObliqueMercatorProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<IObliqueMercatorProjection>();
            else
                return null;
        }


    };
}
