/*
 * Creatable wrapper for IWebMapLayer; its constructor obtains a new native instance through the
 * exported factory function.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("E996B8D4-6407-46ED-85E7-EA7959874835")]
		public class WebMapLayerClass : IWebMapLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int WebMapLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public WebMapLayerClass()
			{
				// The factory writes the interface pointer to its out parameter and returns an int
				// status.
				CreateInstance<WebMapLayerClass>(WebMapLayerClass_CreateInstance);
			}


			#endregion
		}
}
