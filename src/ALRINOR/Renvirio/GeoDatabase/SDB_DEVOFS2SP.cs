/*
 * Row model for the SDB_DEVOFS2SP table, pairing a DevCfgId with an SPID.
 */
using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_DEVOFS2SP" )]
    public class SDB_DEVOFS2SP
    {
        [Column ( "DevCfgId" )]
        public int DevCfgId { get; set; }

        [Column ( "SPID" )]
        public int SPID { get; set; }
    }
}
