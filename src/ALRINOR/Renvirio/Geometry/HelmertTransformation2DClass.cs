/*
 * Wraps a native 2D Helmert transformation in a managed object, following the same pattern as
 * RingClass. The parameterless constructor hands the exported
 * HelmertTransformation2DClass_CreateInstance to the inherited CreateInstance, with its own type
 * as the type argument.
 */
using System;
using System.Runtime.InteropServices;



namespace ALRINOR.Renvirio.Geometry{
	#region Coclasses:
	[Guid("4248EF0C-2986-4F0B-B102-221330EC2B77")]
	public class HelmertTransformation2DClass : IHelmertTransformation2D
	{

		// Calls onto nativ C++ code to retrieve the ipunkown of the COM component (VTable)
		[DllImport(DllImportConstants.dllFileName, EntryPoint = "HelmertTransformation2DClass_CreateInstance")]
		private static extern Int32 HelmertTransformation2DClass_CreateInstance(out IntPtr ipInterface);

		/// <summary>
		/// If the native library or this export cannot be found, the call fails here when the
		/// object is constructed, not later.
		/// </summary>
		public HelmertTransformation2DClass()
		{
			base.CreateInstance<HelmertTransformation2DClass>(HelmertTransformation2DClass_CreateInstance);  // Calls Base class to setup the needed remaining objects for other C# code. The basic building block is to setup a managed wrapper for the COM object.
		}


	}
	#endregion


}
