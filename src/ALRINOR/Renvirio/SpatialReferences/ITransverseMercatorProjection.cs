/*
 * Wraps the native transverse Mercator projection. False easting, false northing and central
 * meridian come from _IMercatorProjection through its IMercatorProjection_ exports, while latitude
 * of origin and scale are added here with their own ITransverseMercatorProjection_ exports.
 * Instances are obtained by explicit cast from general projection or spatial-reference types
 * through QueryInterface, and can then be converted implicitly to IMercatorProjection.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// ITransverseMercatorProjection Interface Project to the Transverse Mercator projection
    /// </summary>
    [Guid("5D63B63E-6256-4A74-A825-F6FFB2B9C0EA")]
    public class ITransverseMercatorProjection : _IMercatorProjection
    {
        /// <summary>
        /// These imports add only what the Mercator base lacks. As with the inherited ones, the
        /// instance pointer is supplied by the inherited helper, and the returned status is handled
        /// there.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 ITransverseMercatorProjection_put_LatitudeOfOrigin(IntPtr ipI, Double dLatitudeOfOrigin);

        [DllImport("SpatialReferences")]
        private static extern Int32 ITransverseMercatorProjection_get_LatitudeOfOrigin(IntPtr ipI, out Double dLatitudeOfOrigin);

        [DllImport("SpatialReferences")]
        private static extern Int32 ITransverseMercatorProjection_put_Scale(IntPtr ipI, Double dScale);

        [DllImport("SpatialReferences")]
        private static extern Int32 ITransverseMercatorProjection_get_Scale(IntPtr ipI, out Double dScale);



        /// <summary>
        /// A null source yields null. Any other source is queried through QueryInterface, and its
        /// result is returned as is.
        /// </summary>
        public static explicit operator ITransverseMercatorProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<ITransverseMercatorProjection>();
            else
                return null;
        }
        public static explicit operator ITransverseMercatorProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<ITransverseMercatorProjection>();
            else
                return null;
        }
        public static explicit operator ITransverseMercatorProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<ITransverseMercatorProjection>();
            else
                return null;
        }

        /// <summary>
        /// Sets/Gets property LatitudeOfOrigin
        /// </summary>
        public Double LatitudeOfOrigin
        {
            set
            {
                SetProperty(ITransverseMercatorProjection_put_LatitudeOfOrigin, value);
            }
            get
            {
                return GetProperty(ITransverseMercatorProjection_get_LatitudeOfOrigin);
            }
        }
        /// <summary>
        /// Sets/Gets property Scale
        /// </summary>
        public Double Scale
        {
            set
            {
                SetProperty(ITransverseMercatorProjection_put_Scale, value);
            }
            get
            {
                return GetProperty(ITransverseMercatorProjection_get_Scale);
            }
        }
    };
}
