/*
 * Creatable wrapper for IWebMapServiceLayer whose constructor obtains a new native instance
 * through the exported factory function.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("0800CF77-CE04-4CAC-95BC-9C8DE488FEA5")]
		public class WebMapServiceLayerClass : IWebMapServiceLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int WebMapServiceLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public WebMapServiceLayerClass()
			{
				// The factory writes the new interface pointer to its out parameter and returns an
				// int status.
				CreateInstance<WebMapServiceLayerClass>(WebMapServiceLayerClass_CreateInstance);
			}


			#endregion
		}
}
