/*
 * Wraps a native Lambert projection object, exposing a projection-type selector and seven double
 * parameters through put/get exports of the SpatialReferences native library. The class derives
 * directly from _IProjection, so its properties use their own ILambertProjection_ entry points and
 * share none with the Mercator wrappers. Conversions from IProjection, IAlrinorProjection or
 * ISpatialReferenceEdit obtain an instance through QueryInterface. Each accessor routes its export
 * through the inherited SetProperty or GetProperty helper, which supplies the native instance
 * pointer.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// ILambertProjection Interface Project to the Lambert projection.
    /// </summary>
    [Guid("B0A640C3-B680-4D3E-A8CD-51B83DEC18CC")]
    public class ILambertProjection : _IProjection
    {
        /// <summary>
        /// The projection type crosses the native boundary as a plain Int32 rather than as the
        /// managed enum. The LambertProjectionType property converts it in both directions.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_LambertProjectionType(IntPtr ipI, Int32 eType);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_LambertProjectionType(IntPtr ipI, out Int32 eType);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_FalseEasting(IntPtr ipI, Double dFalseEasting);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_FalseEasting(IntPtr ipI, out Double dFalseEasting);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_FalseNorthing(IntPtr ipI, Double dFalseNorthing);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_FalseNorthing(IntPtr ipI, out Double dFalseNorthing);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_CentralMeridian(IntPtr ipI, Double dCentralMeridian);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_CentralMeridian(IntPtr ipI, out Double dCentralMeridian);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_LatitudeOfOrigin(IntPtr ipI, Double dLatitudeOfOrigin);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_LatitudeOfOrigin(IntPtr ipI, out Double dLatitudeOfOrigin);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_Parallel1(IntPtr ipI, Double dParallel1);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_Parallel1(IntPtr ipI, out Double dParallel1);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_Parallel2(IntPtr ipI, Double dParallel2);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_Parallel2(IntPtr ipI, out Double dParallel2);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_put_Scale(IntPtr ipI, Double dScale);

        [DllImport("SpatialReferences")]
        private static extern Int32 ILambertProjection_get_Scale(IntPtr ipI, out Double dScale);


        /// <summary>
        /// An explicit cast is required. A null source gives null; any other source is asked
        /// through QueryInterface, and its answer is returned unchanged.
        /// </summary>
        public static explicit operator ILambertProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<ILambertProjection>();
            else
                return null;
        }
        public static explicit operator ILambertProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<ILambertProjection>();
            else
                return null;
        }
        public static explicit operator ILambertProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<ILambertProjection>();
            else
                return null;
        }
        /// <summary>
        /// Sets/Gets property FalseEasting
        /// </summary>
        public Double FalseEasting
        {
            set
            {
                SetProperty(ILambertProjection_put_FalseEasting, value);
            }
            get
            {
                // Getters read through to the native object on every call, so two reads can differ
                // if native code changes the value between them.
                return GetProperty(ILambertProjection_get_FalseEasting);
            }
        }
        /// <summary>
        /// Sets/Gets property FalseNorthing
        /// </summary>
        public Double FalseNorthing
        {
            set
            {
                SetProperty(ILambertProjection_put_FalseNorthing, value);
            }
            get
            {
                return GetProperty(ILambertProjection_get_FalseNorthing);
            }
        }
        /// <summary>
        /// Sets/Gets property CentralMeridian
        /// </summary>
        public Double CentralMeridian
        {
            set
            {
                SetProperty(ILambertProjection_put_CentralMeridian, value);
            }
            get
            {
                return GetProperty(ILambertProjection_get_CentralMeridian);
            }
        }
        /// <summary>
        /// Sets/Gets property LambertProjectionType
        /// </summary>
        public alrinorLambertProjectionType LambertProjectionType
        {
            set
            {
                // Casting to Int32 sends the enum member's underlying number, not its name, so
                // renumbering members of alrinorLambertProjectionType changes the value that is
                // stored.
                SetProperty(ILambertProjection_put_LambertProjectionType, (Int32)value);
            }
            get
            {
                // The cast back performs no range check, so any integer the native side reports
                // becomes an alrinorLambertProjectionType value, even one with no named member.
                // Code that switches on this property should handle unnamed values.
                return (alrinorLambertProjectionType)GetProperty(ILambertProjection_get_LambertProjectionType);
            }
        }
        /// <summary>
        /// Sets/Gets property LatitudeOfOrigin
        /// </summary>
        public Double LatitudeOfOrigin
        {
            set
            {
                SetProperty(ILambertProjection_put_LatitudeOfOrigin, value);
            }
            get
            {
                return GetProperty(ILambertProjection_get_LatitudeOfOrigin);
            }
        }
        /// <summary>
        /// Sets/Gets property Parallel1
        /// </summary>
        public Double Parallel1
        {
            set
            {
                // Parallel1 and Parallel2 are stored through separate exports, and this wrapper
                // neither compares nor orders the two values.
                SetProperty(ILambertProjection_put_Parallel1, value);
            }
            get
            {
                return GetProperty(ILambertProjection_get_Parallel1);
            }
        }
        /// <summary>
        /// Sets/Gets property Parallel2
        /// </summary>
        public Double Parallel2
        {
            set
            {
                SetProperty(ILambertProjection_put_Parallel2, value);
            }
            get
            {
                return GetProperty(ILambertProjection_get_Parallel2);
            }
        }
        /// <summary>
        /// Sets/Gets property Scale
        /// </summary>
        public Double Scale
        {
            set
            {
                SetProperty(ILambertProjection_put_Scale, value);
            }
            get
            {
                return GetProperty(ILambertProjection_get_Scale);
            }
        }
    };
}
