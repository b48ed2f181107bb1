using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
	/// <summary>
	/// Specifies the direction of a transformation
	/// </summary>
	[Guid("B75443FF-ECCE-4AF6-8164-1DDB7C63822D")]
	public enum alrinorTransformationDirection
	{
		/// <summary>
		/// Transformation from projected to geographic or vertical datum 1 to vertical datum 2
		/// </summary>
		alrinorTransformForward = 0,

		/// <summary>
		/// Transformation from geographic to projected or vertical datm 2 to vertical datum 1
		/// </summary>
		alrinorTransformReverse = 1,

		/// <summary>
		/// Name used by the GNSS utilities: WGS84 (datum 1) to the local datum, the forward direction
		/// </summary>
		alrinorTransform_GeocentricToLocal = alrinorTransformForward,

		/// <summary>
		/// Name used by the GNSS utilities: the local datum to WGS84 (datum 1), the reverse direction
		/// </summary>
		alrinorTransform_LocalToGeocentric = alrinorTransformReverse,

		/// <summary>From the device datum (WGS 84, Datum1) to the local datum (Datum2): name of another version</summary>
		alrinorTransformationDirection_FromDevice = alrinorTransformForward,
		// names of another version
		alrinorTransformationForward = alrinorTransformForward,
	}

	/// <summary>
	/// Lists the possible types of spatial reference projections
	/// </summary>
	[Guid("F0C5B626-C856-40AA-8115-34268CAD0529")]
	public enum alrinorProjectionType
	{
		/// <summary>
		/// An unsupported projection
		/// </summary>
		alrinorUnknownProjection = 0x00000000,

		/// <summary>
		/// @copydoc alrinorIMercatorProjection
		/// </summary>
		alrinorMercatorProjection = 0x00000001,

		/// <summary>
		/// @copydoc alrinorITransverseMercatorProjection
		/// </summary>
		alrinorTransverseMercatorProjection = 0x00000002,

		/// <summary>
		/// @copydoc alrinorIObliqueMercatorProjection
		/// </summary>
		alrinorObliqueMercatorProjection = 0x00000003,

		/// <summary>
		/// @copydoc alrinorIUTMProjection
		/// </summary>
		alrinorUTMProjection = 0x00000004,

		/// <summary>
		/// @copydoc alrinorICassiniSoldnerProjection
		/// </summary>
		alrinorCassiniSoldnerProjection = 0x00000005,

		/// <summary>
		/// @copydoc alrinorILambertProjection
		/// </summary>
		alrinorLambertProjection = 0x00000006,

		/// <summary>
		/// @copydoc alrinorIStereographicProjection
		/// </summary>
		alrinorStereographicProjection = 0x00000007,

		/// <summary>
		/// @copydoc alrinorIRSOProjection
		/// </summary>
		alrinorRSOProjection = 0x00000008,

		/// <summary>
		/// @copydoc alrinorIPredefinedProjection
		/// </summary>
		alrinorPredefinedProjection = 0x00000009,

		/// <summary>
		/// @copydoc alrinorIWebMercatorProjection
		/// </summary>
		alrinorWebMercatorProjection = 0x0000000A,

		/// <summary>Name of another version</summary>
		alrinorProjectionType_TransverseMercator = alrinorTransverseMercatorProjection,
		// names of another version
		alrinorProjectionMercator = alrinorMercatorProjection,
		alrinorProjectionTransverseMercator = alrinorTransverseMercatorProjection,
		alrinorProjectionObliqueMercator = alrinorObliqueMercatorProjection,
		alrinorProjectionUTM = alrinorUTMProjection,
		alrinorProjectionCassiniSoldner = alrinorCassiniSoldnerProjection,
		alrinorProjectionStereographic = alrinorStereographicProjection,
		alrinorProjectionRSO = alrinorRSOProjection,
		alrinorProjectionPredefined = alrinorPredefinedProjection,
		alrinorProjectionWebMercator = alrinorWebMercatorProjection,
	}

	/// <summary>
	/// Enumerates the two types of projection recification.
	/// </summary>
	[Guid("6A919D5B-9BA0-4341-B6EC-9A051E42E1E2")]
	public enum alrinorRectifyProjectionType
	{
		/// <summary>
		/// Skew Rectification uses a skew angle between the false and real northwards directions
		/// for a joint on a spatial reference projection. The rectified coordinates will then be 
		/// northings and eastings as definde by the skew offset, the origin of the false east and 
		/// north offsets is unchanged.
		/// </summary>
		alrinorRectifyTypeSkew = 0x00000001,

		/// <summary>
		/// Azimuth Rectification uses a rotation angle between the false and real northwards directions
		/// for a joint in a spatial reference projection. The rectified coordinates will then be 
		/// eastings and northings relative to the origin of the projection derived from the old false 
		/// east and north offsets with azimuth rotation applied to them.
		/// </summary>
		alrinorRectifyTypeAzimuth = 0x00000002,

		/// <summary>Name of another version: the RSO natural-origin rectification (origin unchanged)</summary>
		alrinorRectifyProjectionType_Online = alrinorRectifyTypeSkew,
		// names of another version
		alrinorRectifyProjectionSkew = alrinorRectifyTypeSkew,
	}

	/// <summary>
	/// Lists the possible base scalar reference types that can be used for 
	/// manupulating scalar values between disperate reference types
	/// </summary>
	[Guid("B016EC76-CCDD-4D3A-B9A4-CA7736750DAA")]
	public enum alrinorScalarReferenceBaseType
	{
		/// <summary>
		/// An invalid or uninitialised base type.
		/// </summary>
		alrinorScalarRefUnknown = 0x0,

		/// <summary>
		/// Representation of length
		/// </summary>
		alrinorScalarRefLength = 100,

		/// <summary>
		/// Representation of angles
		/// </summary>
		alrinorScalarRefAngles = 500,

		/// <summary>
		/// Representation of temperatures
		/// </summary>
		alrinorScalarRefTemperatures = 1000,

		/// <summary>
		/// Representation of pressures
		/// </summary>
		alrinorScalarRefPressures = 1500,

		/// <summary>
		/// Representation of areas.
		/// </summary>
		alrinorScalarRefAreas = 2000
	}

	/// <summary>
	/// Scalar types by the names of another version (values of alrinorScalarReferenceType)
	/// </summary>
	public enum alrinorScalarType
	{
		AlrinorDistanceMeter = alrinorScalarReferenceType.alrinorUnitMeters,
	}

	/// <summary>
	/// Lists the possible scalar reference types supported by the system
	/// </summary>
	[Guid("3FAE717C-6253-4E5C-BD1D-0593B2334FA7")]
	[Flags]
	public enum alrinorScalarReferenceType
	{
		/// <summary>
		/// An unknown scalar reference type
		/// </summary>
		alrinorUnitUnknown = 0x00000000,

		/// <summary>
		/// Length in metres, base unit of all distance calculations.
		/// </summary>
		alrinorUnitMeters = 0x00000065,

		/// <summary>
		/// Length in US survey feet
		/// </summary>
		alrinorUnitUSSurveyFeet = 0x00000066,

		/// <summary>
		/// Length in Inernational feet
		/// </summary>
		alrinorUnitInternationalFeet = 0x00000067,

		/// <summary>
		/// Length in centimetres
		/// </summary>
		alrinorUnitCentimeters = 0x00000068,

		/// <summary>
		/// Length in inches
		/// </summary>
		alrinorUnitInches = 0x00000069,

		/// <summary>
		/// Angles in radians, base unit of all internal angle calculations.
		/// </summary>
		alrinorUnitRadians = 0x000001F5,

		/// <summary>
		/// Angles in degrees.
		/// </summary>
		alrinorUnitDegrees = 0x000001F6,

		/// <summary>
		/// Angles in Modern Gons. Gon, Centigon, Gradian or gradiands, defined as 1⁄400 of a full turn.
		/// </summary>
		alrinorUnitGrads = 0x000001F7,

		/// <summary>
		/// Areas in square metres.
		/// </summary>
		alrinorUnitSquareMeters = 0x000007D1,

		/// <summary>
		/// Areas in square feet.
		/// </summary>
		alrinorUnitSquareFeet = 0x000007D2,
		// names of another version
		alrinorScalarReferenceMetre = alrinorUnitMeters,
	}

	/// <summary>
	/// Specifies the type of Stereographic projection
	/// </summary>
	[Guid("04F05712-BFBB-44D5-AFE1-CF2B23DED108")]
	public enum alrinorStereographicProjectionType
	{
		/// <summary>
		/// This is a polar stereographic projection
		/// </summary>
		alrinorStereographicProjectionTypePolar = 0x00000001,

		/// <summary>
		/// This is a double stereographic projection
		/// </summary>
		alrinorStereographicProjectionTypeDouble = 0x00000002,

		/// <summary>Names of another version</summary>
		alrinorStereographicProjectionType_Stereographic = alrinorStereographicProjectionTypePolar,
		alrinorStereographicProjectionType_DoubleStereographic = alrinorStereographicProjectionTypeDouble,
		// names of another version
		alrinorProjectionStereographic = alrinorStereographicProjectionTypePolar,
	}

	/// <summary>
	/// Lists the possible types of predefined projection
	/// </summary>
	[Guid("604173CD-904E-4704-9EA5-7035BE065672")]
	public enum alrinorPredefinedProjectionType
	{
		/// <summary>
		/// Swiss Grid (EPSG code 2021)  
		/// </summary>
		alrinorSwissProjection = 1,

		/// <summary>
		/// New Zealand Map Grid (EPSG codes 2193 (Post Nov 1999) and 27200 (Pre Nov 1999)) 
		/// </summary>
		alrinorNewZealandProjection = 2,

		/// <summary>
		/// Malayan RSO Grid (EPSG code 29849)  
		/// </summary>
		alrinorMalayanRsoProjection = 3,

		/// <summary>
		/// Hungarian National Rectangular Coordinates System 72 (EPSG code 23700)  
		/// </summary>
		alrinorHungarianProjection = 4,

		/// <summary>
		/// Berlin Special Grid (EPSG code 31495)
		/// </summary>
		alrinorBerlinSoldnerProjection = 5,

		/// <summary>
		/// The Rijksdriehoek Grid (EPSG code 28992)
		/// </summary>
		alrinorDutchProjection = 6,

		/// <summary>
		/// Finnish coordinate system KKJ/Finland Uniform Coordinate System (EPSG code 2393)	
		/// </summary>
		alrinorFinnishKKJProjection = 7,

		/// <summary>
		/// Swiss CH 1903/95 (EPSG code 21781)
		/// </summary>
		alrinorSwiss95Projection = 8,

		/// <summary>
		/// Bornholm System 1934 (EPSG 99996)
		/// </summary>
		alrinorDenmarkBornholmProjection = 9,

		/// <summary>
		/// Jylland-Fyn System (EPSG 99992)
		/// </summary>
		alrinorDenmarkJyllandProjection = 10,

		/// <summary>
		/// Sjælland-Møn System (EPSG 99999)
		/// </summary>
		alrinorDenmarkSjellandProjection = 11,

		/// <summary>
		/// S-JTSK Krovak system (EPSG 5514)
		/// </summary>
		alrinorSlovakKrovakProjection = 12,

		/// <summary>
		/// Stereo70 Romania (EPSG11319)
		/// </summary>
		alrinorRomaniaStereo70Projection = 13,

		/// <summary>
		/// Datum 1934 system of the Bornholm projection area. Use version with S34 to avoid being clipped when transforming
		/// </summary>
		alrinorDenmarkBornholmS34Projection = 14,

		/// <summary>
		/// Datum 1934 system of the Jylland-Fyn projection area.Use version with S34 to avoid being clipped when transforming
		/// </summary>
		alrinorDenmarkJyllandS34Projection = 15,

		/// <summary>
		/// Datum 1934 system of the Sjælland-Møn projection area. Use version with S34 to avoid being clipped when transforming
		/// </summary>
		alrinorDenmarkSjellandS34Projection = 16,

		/// <summary>
		/// Czech S-JTSK Krovak (xy) (EPSG 5513)
		/// </summary>
		alrinorCzechJTSKProjection = 17,

		/// <summary>
		/// Slovak S-JTSK Krovak reverse East North (EPSG 8353)
		/// </summary>
		alrinorSlovakKrovakEastNorthProjection = 912,

		/// <summary>
		/// Czech S-JTSK Krovak (yx) (EPSG 5516)
		/// </summary>
		alrinorCzechJTSKEastNorthProjection = 917,
		// names of another version
		alrinorPredefinedProjectionSwiss = alrinorSwissProjection,
		alrinorPredefinedProjectionNewZealand = alrinorNewZealandProjection,
		alrinorPredefinedProjectionMalayan = alrinorMalayanRsoProjection,
		alrinorPredefinedProjectionHungarian = alrinorHungarianProjection,
		alrinorPredefinedProjectionBerlin = alrinorBerlinSoldnerProjection,
		alrinorPredefinedProjectionDutchRD = alrinorDutchProjection,
		alrinorPredefinedProjectionFinnishKKJ = alrinorFinnishKKJProjection,
		alrinorPredefinedProjectionSwiss95 = alrinorSwiss95Projection,
		alrinorPredefinedProjectionDenmarkBornhomlS25 = alrinorDenmarkBornholmProjection,
		alrinorPredefinedProjectionDenmarkJylllandS25 = alrinorDenmarkJyllandProjection,
		alrinorPredefinedProjectionDenmarkSjelland = alrinorDenmarkSjellandProjection,
		alrinorPredefinedProjectionSlovakKrovak = alrinorSlovakKrovakProjection,
		alrinorPredefinedProjectionRomaniaStereo70 = alrinorRomaniaStereo70Projection,
		alrinorPredefinedProjectionDenmarkBornholmS34 = alrinorDenmarkBornholmS34Projection,
		alrinorPredefinedProjectionDenmarkJyllandS34 = alrinorDenmarkJyllandS34Projection,
		alrinorPredefinedProjectionDenmarkSjellandS34 = alrinorDenmarkSjellandS34Projection,
		alrinorPredefinedProjectionCzechJTSK = alrinorCzechJTSKProjection,
	}
}
