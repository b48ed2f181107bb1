using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
	/// <summary>
	/// A ProductType indicates what product a license key is valid for.
	/// </summary>
	[ComVisible(true)]
	[Guid("D45FF5DB-2279-4D12-AFC1-FCF2C134AE22")]
	public enum ProductType
	{
		/// <summary>
		/// An invalid license key
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Use for Renvirio Field GIS
		/// </summary>
		RenvirioField = 1,

		/// <summary>
		/// Use for Renvirio Connect GIS
		/// </summary>
		RenvirioConnect = 2,

		/// <summary>
		/// Use for Renvirio Mobile GIS
		/// </summary>
		RenvirioMobile = 3,

		/// <summary>
		/// Names used by callers: aliases of the products above, then other products (never returned for this program's licences)
		/// </summary>
		None = Unknown,
		Undefined = Unknown,
		Field = RenvirioField,
		RENVIRIO_CONNECT = RenvirioConnect,
		Mobile = RenvirioMobile,
		RenvirioCapture = RenvirioConnect,		// its update component is UpdateCode.UPDZC_AD = RenvirioConnect_Android
		RenvirioModelClassic = RenvirioMobile,	// UPDZM_AD = RenvirioMobile_Android
		// The coordinate system screens (SpatialReferenceViewModel) take their Forms page flow for this product.
		Office = RenvirioConnect,
		Core = 10,
		Football = 12,
		RenvirioController,
		// The transformation list (DatumTransformationSelectionViewModel) takes its Forms page flow for this product: the page has
		// no OK, so a tap or an edit there applies the transformation and reports it to the coordinate system screen; later values kept.
		RenvirioSmartNetGPS = RenvirioConnect,
		// The location service's notification opens this app's own screens (its MainActivity) for this product; on the
		// vendor's handheld its status notification asks for this product's licence; later values kept.
		Renvirio_AntennaSettings = RenvirioConnect,
		Renvirio_RealtimeSettings = RenvirioController + 3,
		ManualGNSS,
		SmartGNSS,
		GNSSBase,
		GeoMax,
		FlexAntenna,
		Flexline,
		Emlid,
		Renvirio20,
		// The geoid list (GeoidsViewModel) edits and applies the engine's system for this product, as the Office flow
		// of SpatialReferenceViewModel expects (it hands the list no system and reads the engine's back); later values kept.
		ProductTypeZV = RenvirioConnect,
		LD350 = Renvirio20 + 2,
		PA2A,
		Pegasus,
		PegasusAndroid,
		RenvirioTouch,
		RenvirioTouchLite
	}

	/// <summary>
	/// A LicenseType indicates what kind of license a license key represents. 
	/// </summary>
	[ComVisible(true)]
	[Guid("F8BB7F88-E946-4221-BDA0-09537AB38E8C")]
	public enum LicenseType
	{
        /// <summary>
        /// An invalid license key 
        /// </summary>
        Unknown = 0,

		/// <summary>
		/// An unlimited usage base license
		/// </summary>
		Unlimited = 1,

		/// <summary>
		/// A demonstration license
		/// </summary>
		Demonstration = 2,

		/// <summary>
		/// An evaluation base license
		/// </summary>
		Evaluation = 3,

		/// <summary>
		/// A limited base license for students
		/// </summary>
		Education = 4,

        /// <summary>
        /// A maintenance license
        /// </summary>
        Maintenance = 5,

        /// <summary>
        /// Names used by callers: aliases of the types above, then other licence types
        /// </summary>
        Demo = Demonstration,
        Trial = Evaluation,
        EVALUATION = Evaluation,
        MaintenanceOnly = Maintenance,
        NoTimeLimit = Unlimited,
        Lifetime = Unlimited,
        NORMAL = Unlimited,
        TimeLimit = 6,
        Concurrent_Nodelock = 7,
        Concurrent_Floating = 8,
        OemUnlimited = 9,
        DEVELOPER = 10,
        TEST = 11,

    }

    /// <summary>
    /// Provides information about a license.
    /// </summary>
    /// <remarks>
    /// ILicenseInfo objects are created by the ILicenseManager method QueryLicense.
    /// </remarks>
    [ComVisible(true)]
	[Guid("CFA39C14-8A2A-4955-BC4D-DD3D1DDB4A83")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ILicenseInfo
	{
		/// <summary>
		/// The product to which this license applies.
		/// </summary>
		ProductType Product { get; }

		/// <summary>
		/// The edition of the included product to which this license applies.
		/// </summary>
		EditionType Edition { get; }

		/// <summary>
		/// The license type of the associated license key.
		/// </summary>
		LicenseType License { get; }

		/// <summary>
		/// The expiration date of the product's license.
		/// </summary>
		DateTime ExpiryDate { get; }

		/// <summary>
		/// The serial number of this license.
		/// </summary>
		uint SerialNumber { get; }

		/// <summary>
		/// The optional maintenance info for this license
		/// </summary>
		IMaintenanceInfo MaintenanceInfo { get; }


        /// <summary>
		/// Checks if license is expired or not
		/// </summary>
        /// <returns>true if it is expired, false otherwise</returns>
		bool IsExpired();
    }

    /// <summary>
    /// Provides maintenance information about a license.
    /// </summary>
    [ComVisible(true)]
	[Guid("65D124D9-594F-4909-9163-3A19FB299099")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMaintenanceInfo
	{
		/// <summary>
		/// The expiration date of the product's maintenance license key.
		/// </summary>
		DateTime ExpiryDate { get; }

        /// <summary>
		/// Checks if license is expired or not
		/// </summary>
        /// <returns>true if it is expired, false otherwise</returns>
		bool IsExpired();
    }

}
