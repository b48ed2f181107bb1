using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    #region ITransformation class declaration (extensions and conversions)

    /// <summary>
    /// 3D datum transformation and 2D Helmert transformation interface.
    /// </summary>
    [Guid("4E18829D-9183-43E0-ADC2-F99E1DE6C8AA")]
	public class ITransformation : _ITransformation
    {
        /// <summary>
        /// Assigns a IDatumTransformation to a ITransformation
        /// </summary>
        /// <param name="i">IDatumTransformation to convert</param>
        /// <returns>
        /// null if the conversion failed or the converted ITransformation when the conversion succeeded.
        /// </returns>
        public static implicit operator ITransformation (IDatumTransformation i)
        {
            if (i != null)
                return i.QueryInterface<ITransformation>(); 

            return null;
        }

        /// <summary>
        /// Assigns a IHelmertTransformation2D to a ITransformation
        /// </summary>
        /// <param name="i">IHelmertTransformation2D to convert</param>
        /// <returns>
        /// null if the conversion failed or the converted ITransformation when the conversion succeeded.
        /// </returns>
        public static explicit operator ITransformation (ALRINOR.Renvirio.Geometry.IHelmertTransformation2D i)
        {
            if (i != null)
                return i.QueryInterface<ITransformation>(); 

            return null;
        }
    }
    #endregion

}
