/*
 * Creatable wrapper for ICadDrawingLayer whose constructor asks the native RenderEngine library
 * for a new instance through an exported factory function.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("BF80280F-5FA2-41DF-9E04-33567CCDE50B")]
		public class CadDrawingLayerClass : ICadDrawingLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int CadDrawingLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public CadDrawingLayerClass()
			{
				// The factory is passed, not called, here; the inherited CreateInstance helper
				// receives it, including its int status and out pointer.
				CreateInstance<CadDrawingLayerClass>(CadDrawingLayerClass_CreateInstance);
			}

			#endregion
		}
}
