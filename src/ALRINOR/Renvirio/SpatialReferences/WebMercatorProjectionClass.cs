/*
 * Makes IWebMercatorProjection constructible with new. The parameterless constructor passes the
 * WebMercatorProjectionClass_CreateInstance export to CreateInstance, which receives the native
 * entry point rather than a value computed here.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("A5E8048A-2D8B-4E35-8218-9B859029009C")]
    public class WebMercatorProjectionClass : IWebMercatorProjection
    {
        #region Public Constructors

        public WebMercatorProjectionClass()
        {
            CreateInstance<WebMercatorProjectionClass>(WebMercatorProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 WebMercatorProjectionClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
