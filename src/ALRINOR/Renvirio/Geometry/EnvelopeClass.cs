/*
 * Lets managed code create an envelope object in the native Geometry library, with construction
 * delegated to the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class EnvelopeClass
    [Guid("A86FE1E4-429D-4CB4-B616-6222C4339C0E")]
    public class EnvelopeClass
        : IEnvelope
    {
        /// <summary>
        /// The factory returns an int status and reports the new interface through its out pointer.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int EnvelopeClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public EnvelopeClass()
		{
			CreateInstance<EnvelopeClass>( EnvelopeClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
