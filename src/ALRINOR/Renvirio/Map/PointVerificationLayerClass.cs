/*
 * Creatable wrapper for IPointVerificationLayer; its constructor passes the exported native
 * factory to the inherited creation helper.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("3D010307-D658-43EA-AF8A-A28866333BC2")]
		public class PointVerificationLayerClass : IPointVerificationLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int PointVerificationLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public PointVerificationLayerClass()
			{
				// The factory function writes the new native pointer to its out parameter and
				// returns an int status.
				CreateInstance< PointVerificationLayerClass>(PointVerificationLayerClass_CreateInstance);
			}

			#endregion
		}
}
