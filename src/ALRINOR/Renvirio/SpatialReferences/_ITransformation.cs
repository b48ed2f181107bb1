using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    #region ITransformation class declaration

    /// <summary>
    /// 3D datum transformation and 2D Helmert transformation interface.
    /// </summary>
    [Guid("1D712652-5087-486E-B906-34D318BC3F86")]
    public class _ITransformation : ComObject<ITransformation>
    {
        [DllImport("SpatialReferences")] 
        private static extern int ITransformation_put_Name(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]string strName);
        [DllImport("SpatialReferences")]
        private static extern int ITransformation_get_Name(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string sbstrName);
        [DllImport("SpatialReferences")]
        private static extern int ITransformation_put_Description(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]string strDescription);
        [DllImport("SpatialReferences")]
        private static extern int ITransformation_get_Description(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string bstrDescription);
        [DllImport("SpatialReferences")] 
        private static extern int ITransformation_put_Created(System.IntPtr ipI, double dCreated);
        [DllImport("SpatialReferences")]
        private static extern int ITransformation_get_Created(System.IntPtr ipI, out double dCreated);

        [DllImport("SpatialReferences")]
        private static extern int ITransformation_Transform(System.IntPtr ipI, int eDirection, System.IntPtr saInXYZ, System.IntPtr saOutXYZ);


        /// <summary>
        /// Holds the name.
        /// </summary>
        public string Name 
        {
            set
            {
                this.SetProperty(ITransformation_put_Name, value);
            }

            get
            {
                return this.GetProperty(ITransformation_get_Name);
            }
        }

        /// <summary>
        /// Holds the description.
        /// </summary>
        public string Description
        {
            set
            {
                this.SetProperty(ITransformation_put_Description, value);
            }

            get
            {
                return this.GetProperty(ITransformation_get_Description);
            }
        }

        /// <summary>
        /// Holds the creation date.
        /// </summary>
        public DateTime Created
        {
            set
            {
                this.SetProperty(ITransformation_put_Created, DateTimeExtensions.ToOADate(value));
            }

            get
            {
                return DateTimeExtensions.FromOADate((double)this.GetProperty(ITransformation_get_Created));
            }
        }
        /// <summary>
        /// Performs the transformation of an array of Cartesian coordinates.
        /// </summary>
        /// <param name="eDirection">Indicates if the transformation is forward or inverse.</param>
        /// <param name="arrInXYZ">Contains the input coordinates. If eDirection 
        /// is 'alrinorFWD', the coordinates are expected to be in the local
        /// coordinate system. If eDirection is 'alrinorINV', the coordinates are
        /// expected to be in the target coordinate system.
        /// The array dimension must be (3,n) for _IDatumTransformation and (2,n)
        /// for _IHelmertTransformation2D.</param>
        /// <param name="arrOutXYZ">Contains the transformed coordinates. If eDirection 
        /// is 'alrinorFWD', the coordinates are expressed in the target coordinate
        /// system. If eDirection is 'alrinorINV', the coordinates are expressed in
        /// the local coordinate system. The array dimension will be (3,n) for
        /// _IDatumTransformation and (2,n) for _IHelmertTransformation2D.</param>
        public void Transform(alrinorTransformationDirection eDirection, double[] arrInXYZ, double[] arrOutXYZ)
        {
            int sresult = 0;
            System.IntPtr saInXYZ = System.IntPtr.Zero;
            System.IntPtr saOutXYZ = System.IntPtr.Zero;
            try
            {
                saInXYZ = ALRINOR.Renvirio.SafeArray.Marshal(ref arrInXYZ);
                saOutXYZ = ALRINOR.Renvirio.SafeArray.Marshal(ref arrOutXYZ);
                sresult = ITransformation_Transform(this.m_ip, (int)eDirection, saInXYZ, saOutXYZ);
                if (sresult >= 0)
                {
                    ALRINOR.Renvirio.SafeArray.Marshal(ref saOutXYZ, ref arrOutXYZ);
                }
            }
            finally
            {
                if (saInXYZ != System.IntPtr.Zero)
                {
                    ALRINOR.Renvirio.SafeArray.Free(saInXYZ);
                }
                if (saOutXYZ != System.IntPtr.Zero)
                {
                    ALRINOR.Renvirio.SafeArray.Free(saOutXYZ);
                }
            }
            if (sresult < 0) 
            {
                throw new COMException("Method call failed", unchecked(sresult));
            }
        }
    }
    #endregion
}
