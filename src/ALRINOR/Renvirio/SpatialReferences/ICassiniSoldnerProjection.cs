/*
 * Wraps a native Cassini-Soldner projection object behind five read/write double properties, each
 * bound to a put/get pair exported by the SpatialReferences native library. Instances come from
 * the explicit conversion operators, which ask an existing projection or spatial-reference object
 * for this type through QueryInterface. Each accessor hands its native entry point to the
 * SetProperty or GetProperty helper inherited from _IProjection, so no call here passes the native
 * instance pointer itself. This class imposes no order for setting the properties.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// ICassiniSoldnerProjection Interface Project to the Cassini-Soldner projection.
    /// </summary>
    [Guid("9ED3BFC5-7041-4F38-A6D0-9B1AA8100891")]
    public class ICassiniSoldnerProjection : _IProjection
    {
        /// <summary>
        /// No EntryPoint is given, so each import binds to the native export with exactly its
        /// method name, and renaming one of these methods breaks that binding. Each import takes
        /// the instance pointer first and returns an Int32 status, and each getter delivers its
        /// value through an out parameter.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_put_FalseEasting(IntPtr ipI, Double dFalseEasting);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_get_FalseEasting(IntPtr ipI, out Double dFalseEasting);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_put_FalseNorthing(IntPtr ipI, Double dFalseNorthing);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_get_FalseNorthing(IntPtr ipI, out Double dFalseNorthing);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_put_CentralMeridian(IntPtr ipI, Double dCentralMeridian);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_get_CentralMeridian(IntPtr ipI, out Double dCentralMeridian);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_put_LatitudeOfOrigin(IntPtr ipI, Double dLatitudeOfOrigin);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_get_LatitudeOfOrigin(IntPtr ipI, out Double dLatitudeOfOrigin);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_put_Scale(IntPtr ipI, Double dScale);

        [DllImport("SpatialReferences")]
        private static extern Int32 ICassiniSoldnerProjection_get_Scale(IntPtr ipI, out Double dScale);


        /// <summary>
        /// A null source yields null without touching native code. Otherwise the result is whatever
        /// the source's QueryInterface returns for this type, so any failure or null result comes
        /// from QueryInterface. The three operators differ only in their source type.
        /// </summary>
        public static explicit operator ICassiniSoldnerProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<ICassiniSoldnerProjection>();
            else
                return null;
        }
        public static explicit operator ICassiniSoldnerProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<ICassiniSoldnerProjection>();
            else
                return null;
        }
        public static explicit operator ICassiniSoldnerProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<ICassiniSoldnerProjection>();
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
                // The import is passed as a method group together with the new value; SetProperty
                // fills in the instance pointer that the import needs and decides what to do with
                // the returned Int32 status.
                SetProperty(ICassiniSoldnerProjection_put_FalseEasting, value);
            }
            get
            {
                // Each read goes to the native object and nothing is cached on the managed side,
                // so a read after a set reflects whatever the native object kept.
                return GetProperty(ICassiniSoldnerProjection_get_FalseEasting);
            }
        }
        /// <summary>
        /// Sets/Gets property FalseNorthing
        /// </summary>
        public Double FalseNorthing
        {
            set
            {
                SetProperty(ICassiniSoldnerProjection_put_FalseNorthing, value);
            }
            get
            {
                return GetProperty(ICassiniSoldnerProjection_get_FalseNorthing);
            }
        }
        /// <summary>
        /// Sets/Gets property CentralMeridian
        /// </summary>
        public Double CentralMeridian
        {
            set
            {
                SetProperty(ICassiniSoldnerProjection_put_CentralMeridian, value);
            }
            get
            {
                return GetProperty(ICassiniSoldnerProjection_get_CentralMeridian);
            }
        }
        /// <summary>
        /// Sets/Gets property LatitudeOfOrigin
        /// </summary>
        public Double LatitudeOfOrigin
        {
            set
            {
                SetProperty(ICassiniSoldnerProjection_put_LatitudeOfOrigin, value);
            }
            get
            {
                return GetProperty(ICassiniSoldnerProjection_get_LatitudeOfOrigin);
            }
        }
        /// <summary>
        /// Sets/Gets property Scale
        /// </summary>
        public Double Scale
        {
            set
            {
                SetProperty(ICassiniSoldnerProjection_put_Scale, value);
            }
            get
            {
                return GetProperty(ICassiniSoldnerProjection_get_Scale);
            }
        }
    };
}
