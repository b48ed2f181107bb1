/*
 * Gives write access to a spatial reference's Code through the native ISpatialReferenceEdit
 * interface. That interface is reached from other wrapper types by explicit casts. Each cast asks
 * the source object for this interface with QueryInterface. The Code setter then forwards the
 * value through SetProperty to ISpatialReferenceEdit_put_Code. Typical use is a cast such as
 * (ISpatialReferenceEdit)datum followed by assigning Code.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("C489AC48-EBF3-4210-A18E-38760CB28B1A")]
    public class ISpatialReferenceEdit : ComObject<ISpatialReferenceEdit>
    {
        #region Public Properties

        /// <summary>
        /// Write-only: there is no getter, so a value set here cannot be read back through this
        /// class. The Int32 reaches the native put function unchanged.
        /// </summary>
        public Int32 Code
        {
            set
            {
                SetProperty(ISpatialReferenceEdit_put_Code, value);
            }
        }

        #endregion

        #region Public Static Operators
        
        /// <summary>
        /// A null source gives null with no native call. Otherwise the result is whatever
        /// QueryInterface on the source yields. Because the operators are explicit, the cast must
        /// be written out. All fifteen operators here share this shape and differ only in source
        /// type.
        /// </summary>
        public static explicit operator ISpatialReferenceEdit(ICassiniSoldnerProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IGeographicCoordinateSystem i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(ILambertProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IDatumTransformation i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IMercatorProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IObliqueMercatorProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IPredefinedProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IProjectedCoordinateSystem i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IRSOProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IStereographicProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(ITransverseMercatorProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IUTMProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        /// <summary>
        /// Datums and ellipsoids are accepted as well as projections and coordinate systems. Their
        /// Code can therefore be set the same way, provided their native object answers the query.
        /// </summary>
        public static explicit operator ISpatialReferenceEdit(IDatum i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IEllipsoid i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        public static explicit operator ISpatialReferenceEdit(IProjection i)
        {
            return i != null ? i.QueryInterface<ISpatialReferenceEdit>() : null;
        }

        #endregion
        
        #region DLL Import

        /// <summary>
        /// The Int32 result goes back to SetProperty and is not checked in this class.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 ISpatialReferenceEdit_put_Code(IntPtr ipI, Int32 lCode);

        #endregion
    }
}
