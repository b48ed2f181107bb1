/*
 * Base for the oblique Mercator wrappers, adding latitude of origin, an oblique-axis flag, an
 * angle and a scale to the Mercator parameters inherited from _IMercatorProjection.
 * IObliqueMercatorProjection and IRSOProjection both derive from it, so they share these exports.
 * Each accessor passes its export to the inherited SetProperty or GetProperty helper, which
 * supplies the native instance pointer.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// _IObliqueMercatorProjection Interface.
    /// Project to the Oblique Mercator projection
    /// </summary>
    [Guid("0A7A8BAE-6418-4969-8C6F-1FA179B65815")]
    public class _IObliqueMercatorProjection : _IMercatorProjection
    {
        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_put_LatitudeOfOrigin(IntPtr ipI, Double dLatitudeOfOrigin);

        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_get_LatitudeOfOrigin(IntPtr ipI, out Double dLatitudeOfOrigin);

        /// <summary>
        /// With no MarshalAs attribute, the bool parameter is marshaled as a four-byte Win32 BOOL,
        /// with nonzero meaning true. This declaration therefore matches a native 32-bit integer
        /// flag, not a one-byte bool.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_put_ObliqueAxis(IntPtr ipI, bool bObliqueAxis);

        /// <summary>
        /// Reading back uses the same four-byte BOOL marshaling, so any nonzero value the native
        /// side writes arrives as true.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_get_ObliqueAxis(IntPtr ipI, out bool bObliqueAxis);

        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_put_Angle(IntPtr ipI, Double dAngle);

        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_get_Angle(IntPtr ipI, out Double dAngle);

        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_put_Scale(IntPtr ipI, Double dScale);

        [DllImport("SpatialReferences")]
        private static extern Int32 IObliqueMercatorProjection_get_Scale(IntPtr ipI, out Double dScale);

        /// <summary>
        /// Sets/Gets property LatitudeOfOrigin
        /// </summary>
        public Double LatitudeOfOrigin
        {
            set
            {
                SetProperty(IObliqueMercatorProjection_put_LatitudeOfOrigin, value);
            }
            get
            {
                return GetProperty(IObliqueMercatorProjection_get_LatitudeOfOrigin);
            }
        }
        /// <summary>
        /// Sets/Gets property ObliqueAxis
        /// 
        /// set = true then is the Oblique Axis to the X else the Oblique Axis to the Y
        /// </summary>
        public bool ObliqueAxis
        {
            set
            {
                // Because the property is a bool, the flag has only two states, and no unset value
                // can be expressed through it.
                SetProperty(IObliqueMercatorProjection_put_ObliqueAxis, value);
            }
            get
            {
                return GetProperty(IObliqueMercatorProjection_get_ObliqueAxis);
            }
        }
        /// <summary>
        /// Sets/Gets property Angle
        /// </summary>
        public Double Angle
        {
            set
            {
                SetProperty(IObliqueMercatorProjection_put_Angle, value);
            }
            get
            {
                return GetProperty(IObliqueMercatorProjection_get_Angle);
            }
        }
        /// <summary>
        /// Sets/Gets property Scale
        /// </summary>
        public Double Scale
        {
            set
            {
                SetProperty(IObliqueMercatorProjection_put_Scale, value);
            }
            get
            {
                return GetProperty(IObliqueMercatorProjection_get_Scale);
            }
        }
    };
}
