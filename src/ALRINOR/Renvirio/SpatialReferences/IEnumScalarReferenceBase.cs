using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
	#region IEnumScalarReferenceBase class declaration

	/// <summary>
	/// Scalar reference group list access interface.
	/// </summary>
    [Guid("A557E740-D2FC-43F6-8D14-3646458E86D3")]
    public class IEnumScalarReferenceBase : ComObject<IEnumScalarReferenceBase>
	{
        [DllImport("SpatialReferences")]
        private static extern int IEnumScalarReferenceBase_Reset(System.IntPtr ipI);
        [DllImport("SpatialReferences")]
        private static extern int IEnumScalarReferenceBase_Next(System.IntPtr ipI, out System.IntPtr ipScalarRefBase);
        /// <summary>
        /// Resets the enumeration.
        /// </summary>
        public void Reset()
		{
			int sresult = IEnumScalarReferenceBase_Reset(this.m_ip);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
		}

        /// <summary>
        /// Gets next object in the enumeration.
        /// </summary>
        /// <returns>
        /// • <see cref="ALRINOR.Renvirio.SpatialReferences.IScalarReferenceBase"/> interface when successful or<br></br>
        /// • null at the end of enumeration.
        /// </returns>
        public IScalarReferenceBase Next()
		{
			System.IntPtr ipScalarRefBase;
			int sresult = IEnumScalarReferenceBase_Next(this.m_ip, out ipScalarRefBase);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
			return ComObject<IEnumScalarReferenceBase>.GetInstance<IScalarReferenceBase>(ipScalarRefBase, false);
		}
	}
	#endregion
}
