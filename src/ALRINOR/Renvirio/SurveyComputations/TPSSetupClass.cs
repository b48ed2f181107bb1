/*
 * Builds a new native setup object when constructed. The constructor passes the exported factory
 * to the inherited CreateInstance helper, and the object is then used through the members it
 * inherits from ITPSSetup.
 */
namespace ALRINOR.Renvirio.SurveyComputations {
    using System;
    using System.Runtime.InteropServices;
    
    //*COM InterfaceID: {20BD3322-1F76-452F-875D-871812F89E8C}
    /// <summary>
    /// Compound object.
    /// </summary>
    [GuidAttribute("20BD3322-1F76-452F-875D-871812F89E8C")]
    public class TPSSetupClass : ITPSSetup
    {
        #region Create Instance COM API
        [DllImport("SurveyComputations")]
        private extern static int TPSSetupClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        public TPSSetupClass()
            : base()
        {
            CreateInstance<TPSSetupClass>(TPSSetupClass_CreateInstance);
        }

    }
}
