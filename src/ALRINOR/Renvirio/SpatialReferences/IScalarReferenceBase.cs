using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    #region IScalarReferenceBase class declaration (extensions and conversions)

    /// <summary>
    /// Scalar reference base.
    /// 
    /// This interface is used for the definition of scalar reference classes and
	/// units of measure. Unit group.
    /// </summary>
    [Guid("B1237C79-0EA3-4A62-AD70-B0888A133B4F")]
    public class IScalarReferenceBase : ComObject<IScalarReferenceBase>
    {
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReferenceBase_get_Name(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]out string strName);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReferenceBase_get_Code(System.IntPtr ipI, out int lCode);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReferenceBase_get_Description(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]out string strDescription);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReferenceBase_get_Abbreviation(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]out string strAbbreviation);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReferenceBase_GetScalarReferences(System.IntPtr ipI, out System.IntPtr ipScalarRefs);


        /// <summary>
        /// Scalar reference group abbreviation.
        /// </summary>
        public string Abbreviation
        {
            get{	return this.GetProperty(IScalarReferenceBase_get_Abbreviation);}
        }
        /// <summary>
        /// Scalar reference group code.
        /// </summary>
        public int Code
        {
            get{	return this.GetProperty(IScalarReferenceBase_get_Code);}
        }
        /// <summary>
        /// Scalar reference description.
        /// </summary>
        public string Description
        {
            get{	return this.GetProperty(IScalarReferenceBase_get_Description);}
        }
        /// <summary>
        /// Scalar reference group name.
        /// </summary>
        public string Name
        {
            get{	return this.GetProperty(IScalarReferenceBase_get_Name);}
        }


        /// <summary>
        /// Enumerates scalar reference objects in a scalar reference base.
        /// </summary>
        public IEnumScalarReference GetScalarReferences()
        {
            return this.GetProperty<IEnumScalarReference>(IScalarReferenceBase_GetScalarReferences); 
        }


}
    #endregion

}
