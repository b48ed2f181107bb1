/*
 * Declares a raw byte write that takes a buffer, a start offset and a length.
 */
namespace ALRINOR.Renvirio.GNSS.NMEA
{
    internal interface INMEALoggingPort2
     {
         void Write(byte[] arr, int nOffset, int nSize);
     }
}
