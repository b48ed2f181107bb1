/*
 * Creatable wrapper for IOpenStreetMapLayer whose constructor passes the exported native factory
 * to the inherited creation helper.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("555A748A-906A-4204-A58B-F086572152D9")]
		public class OpenStreetMapLayerClass : IOpenStreetMapLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int OpenStreetMapLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public OpenStreetMapLayerClass()
			{
				// The factory returns an int status and writes the new interface pointer to its
				// out parameter.
				CreateInstance<OpenStreetMapLayerClass>(OpenStreetMapLayerClass_CreateInstance);
			}


			#endregion
		}
}
