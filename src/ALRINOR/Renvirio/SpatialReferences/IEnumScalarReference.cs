using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
	#region IEnumScalarReference class declaration

	/// <summary>
	/// Scalar reference object list access interface.
	/// </summary>
    [Guid("C6005D09-F555-4884-82F7-2853F3D6A4B1")]
    public class IEnumScalarReference : ComObject<IEnumScalarReference>
	{
        [DllImport("SpatialReferences")]
        private static extern int IEnumScalarReference_Reset(System.IntPtr ipI);
        [DllImport("SpatialReferences")]
        private static extern int IEnumScalarReference_Next(System.IntPtr ipI, out System.IntPtr ipScalarRef);
        /// <summary>
        /// Resets the enumeration.
        /// </summary>
        public void Reset()
		{
			int sresult = IEnumScalarReference_Reset(this.m_ip);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
		}

        /// <summary>
        /// Returns the next item in the enumeration.
        /// </summary>
        /// <returns>
        /// • <see cref="ALRINOR.Renvirio.SpatialReferences.IScalarReference"/> interface when successful or<br></br>
        /// • null at the end of enumeration
        /// </returns>
        public IScalarReference Next()
		{
			System.IntPtr ipScalarRef;
			int sresult = IEnumScalarReference_Next(this.m_ip, out ipScalarRef);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
			return ComObject<IEnumScalarReference>.GetInstance<IScalarReference>(ipScalarRef, false);
		}
	}
	#endregion
}
