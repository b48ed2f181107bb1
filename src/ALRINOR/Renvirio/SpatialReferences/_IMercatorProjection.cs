/*
 * Shared base for the Mercator wrappers. It holds the false easting, false northing and central
 * meridian accessors that IMercatorProjection, ITransverseMercatorProjection and
 * IWebMercatorProjection inherit, as do the oblique and RSO wrappers through
 * _IObliqueMercatorProjection. Each accessor routes an IMercatorProjection_ export through the
 * SetProperty or GetProperty helper from _IProjection, which supplies the native instance pointer.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// _IMercatorProjection Interface.
    /// Project to the Mercator projection
    /// </summary>
    [Guid("BC1647F1-3B26-47AC-A527-2DE0339747E8")]
    public class _IMercatorProjection : _IProjection
    {
        /// <summary>
        /// The exports carry the IMercatorProjection_ prefix rather than this class's name, so
        /// every derived wrapper reaches these three parameters through the same native functions.
        /// Because each import's entry point is its method name, renaming these methods would break
        /// the binding.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 IMercatorProjection_put_FalseEasting(IntPtr ipI, Double dFalseEasting);

        [DllImport("SpatialReferences")]
        private static extern Int32 IMercatorProjection_get_FalseEasting(IntPtr ipI, out Double dFalseEasting);

        [DllImport("SpatialReferences")]
        private static extern Int32 IMercatorProjection_put_FalseNorthing(IntPtr ipI, Double dFalseNorthing);

        [DllImport("SpatialReferences")]
        private static extern Int32 IMercatorProjection_get_FalseNorthing(IntPtr ipI, out Double dFalseNorthing);

        [DllImport("SpatialReferences")]
        private static extern Int32 IMercatorProjection_put_CentralMeridian(IntPtr ipI, Double dCentralMeridian);

        [DllImport("SpatialReferences")]
        private static extern Int32 IMercatorProjection_get_CentralMeridian(IntPtr ipI, out Double dCentralMeridian);


        /// <summary>
        /// Sets/Gets property FalseEasting
        /// </summary>
        public Double FalseEasting
        {
            set
            {
                SetProperty(IMercatorProjection_put_FalseEasting, value);
            }
            get
            {
                return GetProperty(IMercatorProjection_get_FalseEasting);
            }
        }
        /// <summary>
        /// Sets/Gets property FalseNorthing
        /// </summary>
        public Double FalseNorthing
        {
            set
            {
                SetProperty(IMercatorProjection_put_FalseNorthing, value);
            }
            get
            {
                return GetProperty(IMercatorProjection_get_FalseNorthing);
            }
        }
        /// <summary>
        /// Sets/Gets property CentralMeridian
        /// </summary>
        public Double CentralMeridian
        {
            set
            {
                SetProperty(IMercatorProjection_put_CentralMeridian, value);
            }
            get
            {
                return GetProperty(IMercatorProjection_get_CentralMeridian);
            }
        }
    };
}
