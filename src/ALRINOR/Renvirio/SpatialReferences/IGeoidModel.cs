using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
	#region IGeoidModel class declaration

    /// <summary>
	/// Geoid model management interface.
    /// 
    /// This interface is used for the definition and use of geoid models.
    /// Models can be base on a the local ellipsoid or not.
    /// The geoid separation of local ellipsoid or geoid model is interpolated
	/// with a bilinear interpolation scheme.
    /// </summary>
    [Guid("F6C7D99E-1811-404E-BA81-038CC8507227")]
    public class IGeoidModel : ComObject<IGeoidModel>
	{
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_get_Name(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_get_Description(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strDescription);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_get_Created(System.IntPtr ipI, out double dtCreated);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_put_Dataset(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strDataset);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_get_Dataset(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strDataset);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_get_CoordinateSystemType(System.IntPtr ipI, out int eCoordinateSystemType);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_IsValid(System.IntPtr ipI, out bool bIsValid);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_IsBasedOnLocalEllipsoid(System.IntPtr ipI, out bool bBasedOnLocalEllipsoid);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_ToBeAppliedOnLocalEllipsoid(System.IntPtr ipI, out bool bApplyOnLocalEllipsoid);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModel_InterpolateSeparation(System.IntPtr ipI, [MarshalAs(UnmanagedType.LPArray)] double[] arrXY, out double dSeparation);
        public alrinorCoordinateSystemType CoordinateSystemType
        {
            get
            {
                return (alrinorCoordinateSystemType)this.GetProperty(IGeoidModel_get_CoordinateSystemType);
            }
        }
        /// <summary>
        /// Creation date.
        /// </summary>
        public DateTime Created
        {
            get
            {
                return DateTimeExtensions.FromOADate(this.GetProperty(IGeoidModel_get_Created));
            }
        }
        /// <summary>Geoid file name.</summary>
        /// <remarks>
        /// Geoid file should be compliant to the specification provided in ESRI ArcGIS Geostatistical 
        /// Analyst software (http://download.esri.com/downloads/ess/geostat/geostat.exe).
        /// </remarks>
        public string Dataset
        {
            set
            {
                this.SetProperty(IGeoidModel_put_Dataset, value);
            }
            get
            {
                return this.GetProperty(IGeoidModel_get_Dataset);
            }
        }
        /// <summary>Geoid object description.</summary>
        public string Description
        {
            get
            {
                return this.GetProperty(IGeoidModel_get_Description);
            }
        }
        /// <summary>Geoid object name.</summary>
        public string Name
        {
            get
            {
                return this.GetProperty(IGeoidModel_get_Name);
            }
        }

        /// <summary>Interpolates the vertical separation between the geoid and the ellipsoid at the provided horizontal coordinates.
        /// <para>
        /// The spatial interpolation of the point location within the geoid &apos;grid&apos; uses 
        /// a bilinear interpolation of the neighbouring nodes of the geoid model.As such the
        /// performance and interpolation result depend on the grid resolution and the size of
        /// of data set.As a consequence the performance speed of the interpolation is inversely
        /// proportional to the site of the geoid model and its grid resolution.If performance
        /// is an issue,use a lower resolution/smaller geoid model.
        /// </para>
        /// </summary>
        /// <remarks>
        /// A rough adjustment is automatically applied in the interpolation so
        /// as to check if the coordinates of the geoid model match the provided ones.
        /// This will enable the use of geoid models in local networks.However you
        /// must ensure that the shape of the geoid model is almost planar and that
        /// the provided heights are ellispoidal.
        /// </remarks>
        ///<param name="XY">Coordinates to be used for the vertical separation interpolation.</param>
        ///<param name="Separation">Interpolated vertical separation.</param> 
        public void InterpolateSeparation(double[] XY, out double Separation)
		{
			int sresult = IGeoidModel_InterpolateSeparation(this.m_ip, XY, out Separation);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
		}

        /// <summary>
        /// Indicates if the interpolation result is base on the local ellipsoid.
        /// </summary>
        /// <remarks>
        /// If this method returns <see langword="true"/> then the interpolation
        /// scheme uses the semi-major axis of the local ellipsoid. 
        /// If this method returns <see langword="false"/> then the interpolation
        /// scheme uses the geoid model(grid data set).
        /// </remarks>
        public bool IsBasedOnLocalEllipsoid()
		{
			return this.GetProperty(IGeoidModel_IsBasedOnLocalEllipsoid);
		}

        /// <summary>
        /// Indicates if the geoid object is valid.
        /// </summary>
        public bool IsValid()
		{
			return this.GetProperty(IGeoidModel_IsValid);
		}

        /// <summary>
        /// Indicates if the geoid has to be applied.
        /// </summary>
        /// <remarks>
        /// If the geoid object is based on the local ellipsoid, the method indicates if the 
        /// semi-major axis of the local ellipsoid has to be applied. 
        /// If the geoid model(grid data set) is used, the method indicates if the geoid
        /// separation should be re-applied or removed.
        /// </remarks>
        public bool ToBeAppliedOnLocalEllipsoid()
		{
			return this.GetProperty(IGeoidModel_ToBeAppliedOnLocalEllipsoid);
		}

		public static explicit operator IGeoidModel(IClone value)
		{
			if (value != null)
				return value.QueryInterface<IGeoidModel>();
			return null;
		}
		public static explicit operator IClone(IGeoidModel value)
		{
			if (value != null)
				return value.QueryInterface<IClone>();
			return null;
		}
	}
	#endregion
}
