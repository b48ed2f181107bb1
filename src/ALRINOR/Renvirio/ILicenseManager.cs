/*
 * Declares the COM-visible, IUnknown-based contract for adding license keys, reading license
 * information from a key or for a product, extracting keys from license text, and fetching or
 * creating a license for an equipment id.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;


namespace ALRINOR.Renvirio
{
	/// <summary>
	/// Adds or queries license keys.
	/// </summary>
	[ComVisible(true)]
	[Guid("2F123ED7-3FCD-4F0B-89EE-EF4E1B0EED6D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ILicenseManager
	{
		bool AddLicense(string strLicenseKey);
		ILicenseInfo GetInfoFromKey(string strKey);
		ILicenseInfo QueryLicense(ProductType eProduct);
		bool GetLicenseFile(uint unEquipmentId, out string strLicense, out string strErrorMsg);
		System.Collections.Generic.List<string> ExtractKeys(ProductType eProduct, string strLicense);
		bool CreateLicense(bool bTransferLicense, uint unEquipmentId, uint unSerialNumber, out string strErrorMsg);
	}
}
