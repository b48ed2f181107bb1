/*
 * Makes IProjectedCoordinateSystem constructible with new, handing the
 * ProjectedCoordinateSystemClass_CreateInstance export to the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("A4AF2BD1-09D4-4E8B-8B8E-1241B383F2EE")]
    public class ProjectedCoordinateSystemClass : IProjectedCoordinateSystem
    {
        #region Public Constructors

        public ProjectedCoordinateSystemClass()
        {
            // The resulting object accepts an explicit cast to ISpatialReferenceEdit through the
            // IProjectedCoordinateSystem operator, so its Code can then be set.
            CreateInstance<ProjectedCoordinateSystemClass>(ProjectedCoordinateSystemClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 ProjectedCoordinateSystemClass_CreateInstance(out IntPtr ipInterface);


        #endregion
    }
}
