/*
 * Creatable wrapper for IRasterLayer; its constructor obtains a new native instance through the
 * exported factory function.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("A5810688-E580-4FE7-A5EA-6B339C2AA5A6")]
		public class RasterLayerClass : IRasterLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int RasterLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public RasterLayerClass()
			{
				// The factory writes the interface pointer to its out parameter and returns an int
				// status.
				CreateInstance<RasterLayerClass>(RasterLayerClass_CreateInstance);
			}

			#endregion
		}
}
