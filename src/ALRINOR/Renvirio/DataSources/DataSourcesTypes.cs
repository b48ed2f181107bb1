/*
 * Enumerations for AutoCAD drawing formats, drawing versions, and linear and angular units, each
 * with a fixed Guid attribute that gives it a stable COM identity.
 */
namespace ALRINOR.Renvirio.DataSources
{
	/// <summary>
	/// alrinorAutoCADFormat
	/// </summary>
	[System.Runtime.InteropServices.Guid("74A8B5A3-E8CB-400A-A957-3329B1CD6814")]
	public enum alrinorAutoCADFormat
	{
		alrinorAutoCADFormatDWG = 0,
		alrinorAutoCADFormatDXF = 1
	}

	/// <summary>
	/// alrinorAutoCADVersion
	/// </summary>
	[System.Runtime.InteropServices.Guid("870DFABD-6AFD-49D9-B804-88B3FB82DCAE")]
	public enum alrinorAutoCADVersion
	{
		alrinorAutoCADVersionUnknown = 0,
		/// <summary>
		/// The numeric values are not the version numbers in the member names and have gaps, so
		/// code must cast through these names rather than from a plain version number.
		/// </summary>
		alrinorAutoCADVersion9 = 11,
		alrinorAutoCADVersion10 = 13,		
		alrinorAutoCADVersion12 = 16,
		alrinorAutoCADVersion13 = 19,
		alrinorAutoCADVersion14 = 21,
		alrinorAutoCADVersion15 = 23,
		alrinorAutoCADVersion18 = 25,
		alrinorAutoCADVersion21 = 27,
		alrinorAutoCADVersion24 = 29,
		alrinorAutoCADVersion27 = 31,
		alrinorAutoCADVersion33 = 33,
		/// <summary>
		/// Latest is an alias of Version33, so both have the value 33; ToString on that value may
		/// print either name.
		/// </summary>
		alrinorAutoCADVersionLatest = alrinorAutoCADVersion33
	}

	/// <summary>
	/// alrinorLinearUnitAutoCAD
	/// </summary>
	[System.Runtime.InteropServices.Guid("8A03FC1C-1904-46F9-809F-1C5AD97DEF1D")]
	public enum alrinorLinearUnitAutoCAD
	{
		/// <summary>
		/// Zero is both Unknown and the default of an unset field of this type.
		/// </summary>
		alrinorAutoCADLinearUnitUnknown = 0,
		alrinorAutoCADUnitInches = 1,
		alrinorAutoCADUnitFeet = 2,
		alrinorAutoCADUnitMiles = 3,
		alrinorAutoCADUnitMillimeters = 4,
		alrinorAutoCADUnitCentimeters = 5,
		alrinorAutoCADUnitMeters = 6,
		alrinorAutoCADUnitKilometers = 7,
		alrinorAutoCADUnitMicroinches = 8,
		alrinorAutoCADUnitMils = 9,
		alrinorAutoCADUnitYards = 10,
		alrinorAutoCADUnitAngstroms = 11,
		alrinorAutoCADUnitNanometers = 12,
		alrinorAutoCADUnitMicrons = 13,
		alrinorAutoCADUnitDecimeters = 14,
		alrinorAutoCADUnitDekameters = 15,
		alrinorAutoCADUnitHectometers = 16,
		alrinorAutoCADUnitGigameters = 17,
		alrinorAutoCADUnitAstronomicalUnits = 18,
		alrinorAutoCADUnitLightYears = 19,
		alrinorAutoCADUnitParsecs = 20,
		/// <summary>
		/// SurveyFeet drops the "Unit" part used in every other member name here, so searches by
		/// that prefix miss it.
		/// </summary>
		alrinorAutoCADSurveyFeet = 21		
	}

	/// <summary>
	/// alrinorAngularUnitAutoCAD
	/// </summary>
	[System.Runtime.InteropServices.Guid("660E9713-36CD-47FF-A24D-20500E18EF5E")]
	public enum alrinorAngularUnitAutoCAD
	{
		/// <summary>
		/// Zero here is DecimalDegree, not an unknown marker, so an unset value of this type reads
		/// as decimal degrees.
		/// </summary>
		alrinorAutoCADUnitDecimalDegree = 0,
		alrinorAutoCADUnitSexagesimalDegree = 1,
		alrinorAutoCADUnitGrads = 2,
		alrinorAutoCADUnitRadians = 3,
		alrinorAutoCADUnitSurveyor = 4		
	}
}
