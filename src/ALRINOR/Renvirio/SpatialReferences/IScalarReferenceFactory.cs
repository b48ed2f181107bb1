using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
	#region IScalarReferenceFactory class declaration

	/// <summary>
	/// Scalar reference factory.
	/// 
	/// This interface is used for the definition of scalar reference classes and
	/// units of measure.
	/// </summary>
    [Guid("504951AC-21B4-40F5-ADFB-9E35609B5554")]
    public class IScalarReferenceFactory : ComObject<IScalarReferenceFactory>
	{
        [DllImport("SpatialReferences")]
        private static extern int IScalarReferenceFactory_GetScalarReferenceBase(System.IntPtr ipI, int lType, out System.IntPtr ipScalarRef);
        [DllImport("SpatialReferences")]
        private static extern int IScalarReferenceFactory_GetScalarReferenceByType(System.IntPtr ipI, int lType, out System.IntPtr ipScalarRef);
        [DllImport("SpatialReferences")]
        private static extern int IScalarReferenceFactory_CreateScalarReferenceFromString(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strFromString, out System.IntPtr ipScalarRef);
        [DllImport("SpatialReferences")]
        private static extern int IScalarReferenceFactory_SaveScalarReferenceToString(System.IntPtr ipI, System.IntPtr pScalarRef, [MarshalAs(UnmanagedType.BStr)] out string strToString);


        /// <summary>
        /// Creates a scalar reference from a string.
        /// </summary>
        /// <remarks>
        /// Initialisation string is specific for each scalar reference class.<br></br>
        /// see e.g. 'ALRINOR.Renvirio.SpatialReferences.IDatumTransformation.Reference'.
        /// </remarks>
        public IScalarReference CreateScalarReferenceFromString(string strFromString)
		{
			System.IntPtr ipScalarRef;
			int sresult = IScalarReferenceFactory_CreateScalarReferenceFromString(this.m_ip, strFromString, out ipScalarRef);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
			return ComObject<IScalarReferenceFactory>.GetInstance<IScalarReference>(ipScalarRef, false);
		}

        /// <summary>
        /// Gets a scalar reference base object.
        /// </summary>
        /// <remarks>
        /// Scalar references are groupped as follows:<br></br>
        /// • <see cref="ALRINOR.Renvirio.SpatialReferences.alrinorScalarReferenceType.scalarreftypeLinear"/> holds distance scalar reference unit objects. 
        /// Used for distance and height references<br></br>
        /// • <see cref="ALRINOR.Renvirio.SpatialReferences.alrinorScalarReferenceType.scalarreftypeAngular"/> holds angular scalar reference unit objects.
        /// Used for angle references<br></br>
        /// • <see cref="ALRINOR.Renvirio.SpatialReferences.alrinorScalarReferenceType.scalarreftypeSquare"/> holds area scalar reference unit objects. Used for area references
        /// </remarks>
        /// <param name="Type">Scalar reference object group type.</param>
        /// <returns>
        /// • <see cref="ALRINOR.Renvirio.SpatialReferences.IScalarReferenceBase"/> interface when successful or<br></br>
        /// • null if an exception occured.
        /// </returns>
        public IScalarReferenceBase GetScalarReferenceBase(int Type)
		{
			System.IntPtr ipScalarRef;
			int sresult = IScalarReferenceFactory_GetScalarReferenceBase(this.m_ip, Type, out ipScalarRef);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
			return ComObject<IScalarReferenceFactory>.GetInstance<IScalarReferenceBase>(ipScalarRef, false);
		}

        /// <summary>
        /// Gets a predefined scalar reference member object by it&apos;s type.
        /// </summary>
        /// <remarks>
        /// Each member of scalar reference group has a predefined enumerated (Type).<br></br>
        /// • e.g. <see cref="ALRINOR.Renvirio.SpatialReferences.alrinorDistanceRefType.drefTypeMeter"/> is the meter metric distance scalar reference<br></br>
        /// • e.g. <see cref="ALRINOR.Renvirio.SpatialReferences.alrinorAngleRefType.arefTypeSex360"/> is the sexagesimal angle scalar reference<br></br>
        /// • e.g. <see cref="ALRINOR.Renvirio.SpatialReferences.alrinorAngleRefType.arefTypeGon"/> is the gons angle scalar reference
        /// </remarks>
        /// <param name="Type">Scalar reference object type.</param>
        /// <returns>
        /// • <see cref="ALRINOR.Renvirio.SpatialReferences.IScalarReference"/> interface when successful or<br></br>
        /// • null if an exception occured
        /// </returns>
        public IScalarReference GetScalarReferenceByType(int Type)
		{
			System.IntPtr ipScalarRef;
			int sresult = IScalarReferenceFactory_GetScalarReferenceByType(this.m_ip, Type, out ipScalarRef);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
			return ComObject<IScalarReferenceFactory>.GetInstance<IScalarReference>(ipScalarRef, false);
		}


        /// <summary>
        /// Saves scalar reference to an initialization string.
        /// </summary>
        /// <remarks>
        /// Initialisation string is specific for each scalar reference class.<br></br>
        /// e.g. see <see cref="ALRINOR.Renvirio.SpatialReferences.scalRefLinearMetric">distance scalar reference</see> and
        /// <see cref="ALRINOR.Renvirio.SpatialReferences.scalRefAngularSexagesimal">angular scalar reference</see>
        /// </remarks>
        public void IScalarReferenceFactory_SaveScalarReferenceToString(IScalarReference ScalarRef, out string strToString)
		{
			int sresult = IScalarReferenceFactory_SaveScalarReferenceToString(this.m_ip, ScalarRef.m_ip, out strToString);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
		}
	}
	#endregion
}
