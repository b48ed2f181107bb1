using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    #region IScalarReferenceLinear class declaration (extensions and conversions)

    /// <summary>
    /// Linear scalar references interface.
    /// 
    /// This interface is used for the definition of scalar reference classes and
	/// units of measure. Used for distance and height references.
    /// </summary>
    [Guid("AD4A1634-F551-423B-951A-4AD415FDD79F")]
    public class IScalarReferenceLinear : ComObject<IScalarReferenceLinear>
    {

        // Explicit and implicit conversion (type cast) operators 
        public static explicit operator IScalarReferenceLinear (IPersistStream value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReferenceLinear>(); 

            return null;
        }

        public static explicit operator IPersistStream (IScalarReferenceLinear value)
        {
            if (value != null)
                return value.QueryInterface<IPersistStream>(); 

            return null;
        }

        // Explicit and implicit conversion (type cast) operators 
        public static explicit operator IScalarReferenceLinear (IScalarReference value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReferenceLinear>(); 

            return null;
        }


}
    #endregion

}
