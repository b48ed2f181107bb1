/*
 * Creatable wrapper for IShapefileLayer; its constructor obtains a new native instance through the
 * exported factory function.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Map
{

[System.Runtime.InteropServices.Guid("3D6EF1E3-949F-4C4F-A128-469E7D1E95BB")]
		public class ShapefileLayerClass : IShapefileLayer
		{
			
			#region Import
			[DllImport(DllImportConstants.dllFileName)]
			private static extern int ShapefileLayerClass_CreateInstance(out IntPtr ipInterface);
			#endregion
			#region CreateInstance
	
			public ShapefileLayerClass()
			{
				// The factory writes the interface pointer to its out parameter and returns an int
				// status.
				CreateInstance<ShapefileLayerClass>(ShapefileLayerClass_CreateInstance);
			}

			#endregion
		}
}
