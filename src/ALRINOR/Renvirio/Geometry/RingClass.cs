/*
 * Wraps a native ring in a managed object. The constructor passes the native
 * RingClass_CreateInstance export, which fills an out pointer and returns an Int32 status, to the
 * inherited CreateInstance.
 */
using System;
using System.Runtime.InteropServices;



namespace ALRINOR.Renvirio.Geometry{
	#region Coclasses:
	[Guid("1BFDC46E-6E54-4215-8D6F-F8244C3DA88F")]
	public class RingClass : IRing
	{

		// Calls onto nativ C++ code to retrieve the ipunkown of the COM component (VTable)
		[DllImport(DllImportConstants.dllFileName, EntryPoint = "RingClass_CreateInstance")]
		private static extern Int32 RingClass_CreateInstance(out IntPtr ipInterface);

		public RingClass()
		{
			// Construction only succeeds if the Geometry library named in DllImportConstants can
			// be loaded.
			base.CreateInstance<RingClass>(RingClass_CreateInstance);  // Calls Base class to setup the needed remaining objects for other C# code. The basic building block is to setup a managed wrapper for the COM object.
		}


	}
	#endregion


}
