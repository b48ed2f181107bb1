/*
 * Builds a new native measurement when constructed. The constructor hands the exported factory
 * function to the inherited CreateInstance helper, and the object is then used through the members
 * it inherits from ITPSMeasurement.
 */
namespace ALRINOR.Renvirio.SurveyComputations {
    using System;
    using System.Runtime.InteropServices;
    
    //*COM InterfaceID: {0E2F7D29-D6DE-4DC3-B4B2-DCBD29D71207}
    /// <summary>
    /// Compound object.
    /// </summary>
    [GuidAttribute("0E2F7D29-D6DE-4DC3-B4B2-DCBD29D71207")]
    public class TPSMeasurementClass : ITPSMeasurement
    {
        #region Create Instance COM API
        [DllImport("SurveyComputations")]
        private extern static int TPSMeasurementClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        public TPSMeasurementClass()
            : base()
        {
            CreateInstance<TPSMeasurementClass>(TPSMeasurementClass_CreateInstance);
        }

    }
}
