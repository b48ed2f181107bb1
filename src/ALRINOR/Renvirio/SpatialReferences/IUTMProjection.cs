/*
 * Wraps a native UTM projection, exposing zone number, hemisphere, scale and a read-only central
 * meridian through exports of the SpatialReferences native library. The class derives directly
 * from _IProjection, so it shares no entry points with the Mercator wrappers. Instances come from
 * explicit casts that call QueryInterface on a general projection or spatial-reference object.
 * Each accessor passes its export to the inherited SetProperty or GetProperty helper, which
 * supplies the native instance pointer.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    ///<summary>
    /// IUTMProjection Interface.
    /// Project to the UTM projection
    /// </summary>
    [Guid("3BC63787-CDF0-460F-A42D-46E5BC0A7ECD")]
    public class IUTMProjection : _IProjection
    {
        /// <summary>
        /// The zone number is passed through as a raw Int32, and nothing on the managed side checks
        /// its range before it reaches the native call.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 IUTMProjection_put_ZoneNumber(IntPtr ipI, Int32 lZoneNumber);

        [DllImport("SpatialReferences")]
        private static extern Int32 IUTMProjection_get_ZoneNumber(IntPtr ipI, out Int32 lZoneNumber);

        [DllImport("SpatialReferences")]
        private static extern Int32 IUTMProjection_put_Hemisphere(IntPtr ipI, Int32 eHemisphere);

        [DllImport("SpatialReferences")]
        private static extern Int32 IUTMProjection_get_Hemisphere(IntPtr ipI, out Int32 eHemisphere);

        /// <summary>
        /// Only a get export is declared for the central meridian, so the CentralMeridian property
        /// has no setter and always reports whatever the native object holds.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 IUTMProjection_get_CentralMeridian(IntPtr ipI, out Double dCentralMeridian);

        [DllImport("SpatialReferences")]
        private static extern Int32 IUTMProjection_put_Scale(IntPtr ipI, Double dScale);

        [DllImport("SpatialReferences")]
        private static extern Int32 IUTMProjection_get_Scale(IntPtr ipI, out Double dScale);


        public static explicit operator IUTMProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<IUTMProjection>();
            else
                return null;
        }
        public static explicit operator IUTMProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<IUTMProjection>();
            else
                return null;
        }
        public static explicit operator IUTMProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<IUTMProjection>();
            else
                return null;
        }
        /// <summary>
        /// Sets/Gets property ZoneNumber
        /// </summary>
        public int ZoneNumber
        {
            set
            {
                SetProperty(IUTMProjection_put_ZoneNumber, value);
            }
            get
            {
                return GetProperty(IUTMProjection_get_ZoneNumber);
            }
        }
        /// <summary>
        /// Sets/Gets property Hemisphere
        /// </summary>
        public alrinorHemisphere Hemisphere
        {
            set
            {
                // Hemisphere is sent as the enum's underlying integer and read back by an
                // unchecked cast. An integer with no named alrinorHemisphere member therefore
                // still comes back as a value of that type.
                SetProperty(IUTMProjection_put_Hemisphere, (Int32)value);
            }
            get
            {
                return (alrinorHemisphere)GetProperty(IUTMProjection_get_Hemisphere);
            }
        }
        /// <summary>
        /// Gets property CentralMeridian
        /// </summary>
        public Double CentralMeridian
        {
            get
            {
                return GetProperty(IUTMProjection_get_CentralMeridian);
            }
        }
        /// <summary>
        /// Sets/Gets property Scale
        /// </summary>
        public Double Scale
        {
            set
            {
                SetProperty(IUTMProjection_put_Scale, value);
            }
            get
            {
                return GetProperty(IUTMProjection_get_Scale);
            }
        }
    };
}
