namespace ALRINOR.Renvirio.SpatialReferences
{
	// Unit and datum names of another version of this library, as CoordUtil names them;
	// the values are the scalar reference types and datum types that the factories take.

	public enum alrinorLinearUnit
	{
		alrinorLinearUnit_Metre = alrinorScalarReferenceType.alrinorUnitMeters,
		alrinorLinearUnit_FootUS = alrinorScalarReferenceType.alrinorUnitUSSurveyFeet,
		alrinorLinearUnit_InternationalFoot = alrinorScalarReferenceType.alrinorUnitInternationalFeet,
	}

	public enum alrinorAngularUnit
	{
		alrinorAngularUnit_Radian = alrinorScalarReferenceType.alrinorUnitRadians,
		alrinorAngularUnit_Degree = alrinorScalarReferenceType.alrinorUnitDegrees,
		alrinorAngularUnit_Gon = alrinorScalarReferenceType.alrinorUnitGrads,
	}

	/// <summary>The datum the GNSS device measures in.</summary>
	public enum alrinorDeviceDatum
	{
		alrinorDeviceDatum_WGS84 = alrinorDatumType.alrinorDatumWGS1984,
	}
}
