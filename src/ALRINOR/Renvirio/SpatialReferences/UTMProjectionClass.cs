/*
 * Creates the native object behind IUTMProjection by giving CreateInstance an imported factory
 * from the SpatialReferences library.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("ED54CBB5-FA45-4514-ADCA-CE0624F12027")]
    public class UTMProjectionClass : IUTMProjection
    {
        #region Public Constructors

        public UTMProjectionClass()
        {
            CreateInstance<UTMProjectionClass>(UtmProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        /// <summary>
        /// The export is named UtmProjectionClass_CreateInstance, so its casing, not the class
        /// name's, has to match the library.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 UtmProjectionClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
