/*
 * Exposes the parameters of a stereographic projection held by the native SpatialReferences
 * library: false easting and northing, central meridian, latitude of origin, scale, and a
 * projection-type enum. Each property is a get/set pair over two native exports and is routed
 * through the shared GetProperty and SetProperty helpers. The object is reached by explicit cast
 * from IProjection, IAlrinorProjection or ISpatialReferenceEdit, and it derives from _IProjection.
 */
using System;

using System.Runtime.InteropServices;

using System.Windows;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("A766327E-7C6E-4F52-B05A-B49D61EB4B8D")]
    public class IStereographicProjection : _IProjection
    {
        /// <summary>
        /// Each of the three casts returns null for a null source and otherwise queries the same
        /// native object, so one projection can be viewed through any of these interfaces.
        /// </summary>
        public static explicit operator IStereographicProjection(IProjection i)
        {
            if (i != null)
            {
                return i.QueryInterface<IStereographicProjection>();
            }
            else
            {
                return null;
            }
        }

        public static explicit operator IStereographicProjection(IAlrinorProjection i)
        {
            if (i != null)
            {
                return i.QueryInterface<IStereographicProjection>();
            }
            else
            {
                return null;
            }
        }

        public static explicit operator IStereographicProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
            {
                return i.QueryInterface<IStereographicProjection>();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Each parameter has a put export that takes the value directly and a get export that
        /// writes it through an out parameter; the int pair carries the enum.
        /// </summary>
        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_put_StereographicProjectionType")]
        private static extern int IStereographicProjection_put_StereographicProjectionType(IntPtr ipI, int eType);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_get_StereographicProjectionType")]
        private static extern int IStereographicProjection_get_StereographicProjectionType(IntPtr ipI, out int eType);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_put_FalseEasting")]
        private static extern int IStereographicProjection_put_FalseEasting(IntPtr ipI, double dFalseEasting);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_get_FalseEasting")]
        private static extern int IStereographicProjection_get_FalseEasting(IntPtr ipI, out double dFalseEasting);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_put_FalseNorthing")]
        private static extern int IStereographicProjection_put_FalseNorthing(IntPtr ipI, double dFalseNorthing);
 
        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_get_FalseNorthing")]
        private static extern int IStereographicProjection_get_FalseNorthing(IntPtr ipI, out double dFalseNorthing);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_put_CentralMeridian")]
        private static extern int IStereographicProjection_put_CentralMeridian(IntPtr ipI, double dCentralMeridian);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_get_CentralMeridian")]
        private static extern int IStereographicProjection_get_CentralMeridian(IntPtr ipI, out double dCentralMeridian);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_put_LatitudeOfOrigin")]
        private static extern int IStereographicProjection_put_LatitudeOfOrigin(IntPtr ipI, double dLatitudeOfOrigin);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_get_LatitudeOfOrigin")]
        private static extern int IStereographicProjection_get_LatitudeOfOrigin(IntPtr ipI, out double dLatitudeOfOrigin);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_put_Scale")]
        private static extern int IStereographicProjection_put_Scale(IntPtr ipI, double dScale);

        [DllImport("SpatialReferences", EntryPoint = "IStereographicProjection_get_Scale")]
        private static extern int IStereographicProjection_get_Scale(IntPtr ipI, out double dScale);

        /// <summary>
        /// The double-valued parameters pass through unchanged, with no range or unit checks on
        /// this side, so only the native library decides which values it accepts.
        /// </summary>
        public double FalseEasting
        {
            set
            {
                SetProperty(IStereographicProjection_put_FalseEasting, value);
            }
            get
            {
                return GetProperty(IStereographicProjection_get_FalseEasting);
            }
        }
        public double FalseNorthing
        {
            set
            {
                SetProperty(IStereographicProjection_put_FalseNorthing, value);
            }
            get
            {
                return GetProperty(IStereographicProjection_get_FalseNorthing);
            }
        }
        public double CentralMeridian
        {
            set
            {
                SetProperty(IStereographicProjection_put_CentralMeridian, value);
            }
            get
            {
                return GetProperty(IStereographicProjection_get_CentralMeridian);
            }
        }
        public double LatitudeOfOrigin
        {
            set
            {
                SetProperty(IStereographicProjection_put_LatitudeOfOrigin, value);
            }
            get
            {
                return GetProperty(IStereographicProjection_get_LatitudeOfOrigin);
            }
        }
        public double Scale
        {
            set
            {
                SetProperty(IStereographicProjection_put_Scale, value);
            }
            get
            {
                return GetProperty(IStereographicProjection_get_Scale);
            }
        }
        /// <summary>
        /// The enum crosses the native boundary as an int. Setting casts the value to int, and
        /// reading casts the int back without validation, so a native value with no matching member
        /// still comes back as an unnamed alrinorStereographicProjectionType value.
        /// </summary>
        public alrinorStereographicProjectionType StereographicProjectionType
        {
            set
            {
                SetProperty(IStereographicProjection_put_StereographicProjectionType, (int)value);
            }
            get
            {
                return (alrinorStereographicProjectionType)GetProperty(IStereographicProjection_get_StereographicProjectionType);
            }
        }
    }
}
