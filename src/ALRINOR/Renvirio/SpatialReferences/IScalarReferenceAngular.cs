using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    #region IScalarReferenceAngular class declaration (extensions and conversions)

    /// <summary>
    /// Angular scalar references interface.
    /// 
    /// This interface is used for the definition of scalar reference classes and
	/// units of measure. Used for angle references.
    /// </summary>
    [Guid("5684A2A7-A3CA-4D62-BA75-1E31BB1A0EEC")]
    public class IScalarReferenceAngular : ComObject<IScalarReferenceAngular>
    {
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReferenceAngular_get_Cycle(System.IntPtr ipI, out double dCycle);


        // Explicit and implicit conversion (type cast) operators 
        public static explicit operator IScalarReferenceAngular (IPersistStream value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReferenceAngular>(); 

            return null;
        }

        public static explicit operator IPersistStream (IScalarReferenceAngular value)
        {
            if (value != null)
                return value.QueryInterface<IPersistStream>(); 

            return null;
        }

        // Explicit and implicit conversion (type cast) operators 
        public static explicit operator IScalarReferenceAngular (IScalarReference value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReferenceAngular>(); 

            return null;
        }

        /// <summary>
        /// Angular scalar reference cycle.
        /// </summary>
        public double Cycle
        {
            get{	return this.GetProperty(IScalarReferenceAngular_get_Cycle);}
        }

}
    #endregion

}
