/*
 * Values of the NovAtel binary header: the GPS reference time status byte (header offset 13).
 */
namespace ALRINOR.Renvirio.GNSS
{
    internal static class NovatelHeader
    {
        internal enum NovatelTimeStatus : byte
        {
            Unknown = 20,
            Approximate = 60,
            CoarseAdjusting = 80,
            Coarse = 100,
            CoarseSteering = 120,
            FreeWheeling = 130,
            FineAdjusting = 140,
            Fine = 160,
            FineBackupSteering = 170,
            FineSteering = 180,
            SatTime = 200,
        }
    }
}
