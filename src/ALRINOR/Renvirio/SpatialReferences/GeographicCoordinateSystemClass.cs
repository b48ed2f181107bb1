/*
 * Creates the native object behind IGeographicCoordinateSystem when the class is constructed,
 * using CreateInstance and an export from the SpatialReferences library.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("83BD43E8-4BA7-41A3-9C6B-8FBC6BD96674")]
    public class GeographicCoordinateSystemClass : IGeographicCoordinateSystem
    {
        #region Public Constructors

        public GeographicCoordinateSystemClass()
        {
            // Instances can be cast to ISpatialReferenceEdit through its
            // IGeographicCoordinateSystem operator, so their Code can then be set.
            CreateInstance<GeographicCoordinateSystemClass>(GeographicCoordinateSystemClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 GeographicCoordinateSystemClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
