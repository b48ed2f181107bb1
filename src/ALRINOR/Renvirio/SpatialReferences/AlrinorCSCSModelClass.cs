/*
 * Makes IGridBasedTransformationModel constructible with new. The constructor passes the imported
 * native factory to the inherited CreateInstance helper, which receives the entry point itself
 * rather than a result computed here.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("4BABD6C8-2F4E-4132-BB82-EF6DAC1E2C8C")]
    public class AlrinorCSCSModelClass : IGridBasedTransformationModel
    {
        #region Public Constructors

        public AlrinorCSCSModelClass()
        {
            CreateInstance<AlrinorCSCSModelClass>(AlrinorCSCSModelClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 AlrinorCSCSModelClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
