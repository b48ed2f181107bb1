using System;
namespace ALRINOR.Renvirio.SurveyComputations
{
	#region ALRINOR_TPSCalculationForms_H

	// Defs
	// parameters for specific observations

	// Kind of TPS Measurement

    /// <summary>
    /// Defines observation usage types for observation import
    /// </summary>
	[System.Runtime.InteropServices.Guid("33DC8AD2-41C0-4E21-934B-CFC83AA69001")]
	public enum alrinorTPSObservationUsageType
	{
        /// <summary>
        /// Observation used for getting the setups orientation
        /// </summary>
		alrinorTPSOrientationObservation	= 1, // used for orientation determination
        /// <summary>
        /// Observation used as side observation
        /// </summary>
        alrinorTPSSideshotObservation		= 0,	 // simple side shot
        alrinorTPSObservationMeasuredTransformed = alrinorTPSSideshotObservation // a measured point (side shot), in other versions' names
	}
	#endregion // ALRINOR_TPSCalculationForms_H
}
