/*
 * Wraps a native scalar reference object, a unit of measure, that is reached through functions
 * exported by the SpatialReferences library. Each property passes that library's getter to
 * GetProperty, and each getter reads one value of the object through its interface pointer m_ip.
 * The explicit operators call QueryInterface to move the same object between its IPersistStream,
 * linear, angular and general scalar reference views. Convert sends this object and a target unit
 * to the native side and returns the converted number.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    #region IScalarReference class declaration (extensions and conversions)

    /// <summary>
	/// Scalar reference interface.
    /// </summary>
    [Guid("0F91AB70-32CD-46EE-82E0-99148A4776BD")]
    public class IScalarReference : ComObject<IScalarReference>
    {
        /// <summary>
        /// Each native entry point takes the interface pointer first, returns a status code and
        /// hands its result back through an out parameter; string results arrive as BSTRs.
        /// </summary>
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_get_Name(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]out string strName);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_get_Code(System.IntPtr ipI, out int lCode);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_get_Abbreviation(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]out string strAbbreviation);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_get_Description(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)]out string strDescription);
        /// <summary>
        /// Hands back a raw interface pointer rather than a value; the Base property turns it into
        /// a wrapper.
        /// </summary>
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_get_Base(System.IntPtr ipI, out System.IntPtr ipBase);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_get_Offset(System.IntPtr ipI, out double dOffset);
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_get_ConversionFactor(System.IntPtr ipI, out double dConversionFactor);
        /// <summary>
        /// Both the source unit (ipI) and the target unit (ipTgtUnit) are passed as interface
        /// pointers, so the conversion runs entirely on the native side.
        /// </summary>
        [DllImport("SpatialReferences")] 
        private static extern int IScalarReference_Convert(System.IntPtr ipI, double dSrcValue, System.IntPtr ipTgtUnit, out double dTgtValue);


        // Explicit and implicit conversion (type cast) operators 
        public static explicit operator IScalarReference (IPersistStream value)
        {
            // A null input returns null without calling QueryInterface; every operator in this
            // class follows the same pattern.
            if (value != null)
                return value.QueryInterface<IScalarReference>(); 

            return null;
        }

        /// <summary>
        /// Lets a scalar reference be handled through its persistence view while it stays the same
        /// native object.
        /// </summary>
        public static explicit operator IPersistStream (IScalarReference value)
        {
            if (value != null)
                return value.QueryInterface<IPersistStream>(); 

            return null;
        }

        /// <summary>
        /// Widens the linear view back to the general scalar reference interface so that Name,
        /// Convert and the other members can be used.
        /// </summary>
        public static explicit operator IScalarReference (IScalarReferenceLinear value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReference>(); 

            return null;
        }

        /// <summary>
        /// The same widening for the angular view, which adds Cycle on its own side.
        /// </summary>
        public static explicit operator IScalarReference (IScalarReferenceAngular value)
        {
            if (value != null)
                return value.QueryInterface<IScalarReference>(); 

            return null;
        }

        /// <summary>
        /// Scalar reference object name.
        /// </summary>
        public string Name
        {
            get{	return this.GetProperty(IScalarReference_get_Name);}
        }
        /// <summary>
        /// Scalar reference object abbreviation.
        /// </summary>
        public string Abbreviation
        {
            get{	return this.GetProperty(IScalarReference_get_Abbreviation);}
        }
        /// <summary>
        /// Scalar reference base.
        /// </summary>
        public IScalarReferenceBase Base
        {
            // The generic GetProperty overload wraps the returned pointer as an
            // IScalarReferenceBase, the unit group this unit belongs to.
            get{	return this.GetProperty<IScalarReferenceBase>(IScalarReference_get_Base);}
        }
        /// <summary>
        /// Scalar reference object code.
        /// </summary>
        public int Code
        {
            get{	return this.GetProperty(IScalarReference_get_Code);}
        }
        /// <summary>
        /// Scalar reference object conversion factor.
        /// </summary>
        public double ConversionFactor
        {
            get{	return this.GetProperty(IScalarReference_get_ConversionFactor);}
        }
        /// <summary>
        /// Scalar reference object description.
        /// </summary>
        public string Description
        {
            get{	return this.GetProperty(IScalarReference_get_Description);}
        }
        /// <summary>
        /// Scalar reference object offset. (For Angles, mathematical sense)
        /// </summary>
        public double Offset
        {
            get{	return this.GetProperty(IScalarReference_get_Offset);}
        }
        /// <summary>
        /// Converts scalar value from source unit to target unit.
        /// </summary>
        /// <param name="SrcValue">Value to be converted from the source unit.</param>
		/// <param name="TgtUnit">Scalar reference target unit for conversion.</param>
        public double Convert(double SrcValue, IScalarReference TgtUnit)
        {
            double varRetVal;
            int sresult;
            // Reading TgtUnit.m_ip on a null TgtUnit throws NullReferenceException before the
            // native call is made.
            sresult = IScalarReference_Convert(this.m_ip, SrcValue, TgtUnit.m_ip, out varRetVal);

            // A negative status is a failed HRESULT and is passed on as the COMException error
            // code; zero or a positive status counts as success, and varRetVal is returned.
            if(sresult < 0) throw new COMException("Method call failed", unchecked(sresult));
            return varRetVal;
        }

}
    #endregion

}
