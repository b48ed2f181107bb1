/*
 * Holds the native library name shared by every geometry DllImport.
 */
using System;
using System.Runtime.InteropServices;




namespace ALRINOR.Renvirio.Geometry
{
	#region Guid, DllImport constants and dll import statements
	public static class DllImportConstants
	{
		public const string dllFileName = "Geometry";
	}
	#endregion
}
