/*
 * Creatable wrapper for IGraphicLayer; constructing it hands the exported native factory function
 * to the inherited creation helper.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("4543EA6E-A266-48C8-8FC3-65614F254B3D")]
		public class GraphicLayerClass : IGraphicLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int GraphicLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public GraphicLayerClass()
			{
				// The factory writes the new interface pointer to its out parameter and returns an
				// int status.
				CreateInstance<GraphicLayerClass>(GraphicLayerClass_CreateInstance);
			}

			#endregion
		}
}
