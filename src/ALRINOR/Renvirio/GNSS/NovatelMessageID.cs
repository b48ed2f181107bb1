/*
 * Message IDs of the NovAtel binary logs by the names the command code uses (same values as
 * NovatelMessageType).
 */
namespace ALRINOR.Renvirio.GNSS
{
    internal enum NovatelMessageID : ushort
    {
        NOVATELMSG_ID_VERSION = NovatelMessageType.Version,
    }
}
