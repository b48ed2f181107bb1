using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    #region IScalarReferenceSquare class declaration (extensions and conversions)

    /// <summary>
    /// Square scalar references interface.
    /// 
    /// This interface is used for the definition of scalar reference classes and
	/// units of measure. Used for area references.
    /// </summary>
    [Guid("024941E0-F288-425D-9227-36FFA4F754C9")]
    public class IScalarReferenceSquare : ComObject<IScalarReferenceSquare>
    {

        // Explicit and implicit conversion (type cast) operators 
        public static explicit operator IScalarReferenceSquare (IPersistStream value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReferenceSquare>(); 

            return null;
        }

        public static explicit operator IPersistStream (IScalarReferenceSquare value)
        {
            if (value != null)
                return value.QueryInterface<IPersistStream>(); 

            return null;
        }

        // Explicit and implicit conversion (type cast) operators 
        public static explicit operator IScalarReferenceSquare (IScalarReference value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReferenceSquare>(); 

            return null;
        }


}
    #endregion

}
