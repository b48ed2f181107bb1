/*
 * Extends the oblique Mercator wrapper with one enum property, RectifyType, which is stored
 * natively as an Int32 through its own put/get exports. All other parameters come from
 * _IObliqueMercatorProjection. Explicit casts from general projection and spatial-reference types
 * obtain an instance via QueryInterface, and a null source stays null.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [Guid("E51057CE-40A9-4DFA-ACF6-13B94688EA9D")]
    public class IRSOProjection : _IObliqueMercatorProjection
    {
        [DllImport("SpatialReferences")]
        private static extern Int32 IRSOProjection_put_RectifyType(IntPtr ipI, Int32 eRectifyType);

        [DllImport("SpatialReferences")]
        private static extern Int32 IRSOProjection_get_RectifyType(IntPtr ipI, out Int32 eRectifyType);

        public static explicit operator IRSOProjection(IProjection i)
        {
            if (i != null)
                return i.QueryInterface<IRSOProjection>();
            else
                return null;
        }
        public static explicit operator IRSOProjection(IAlrinorProjection i)
        {
            if (i != null)
                return i.QueryInterface<IRSOProjection>();
            else
                return null;
        }
        public static explicit operator IRSOProjection(ISpatialReferenceEdit i)
        {
            if (i != null)
                return i.QueryInterface<IRSOProjection>();
            else
                return null;
        }

        /// <summary>
        /// Sets/Gets property RectifyType
        /// </summary>
        public alrinorRectifyProjectionType RectifyType
        {
            set
            {
                // The enum travels as its underlying integer, and the getter casts it back without
                // checking. Any integer the native side reports therefore yields an
                // alrinorRectifyProjectionType value, even when no member is named for it.
                SetProperty(IRSOProjection_put_RectifyType, (Int32)value);
            }
            get
            {
                return (alrinorRectifyProjectionType)GetProperty(IRSOProjection_get_RectifyType);
            }
        }
    };
}
