/*
 * Row model for the GDB_COMP2GCSTR table, pairing a CompId with a GCID plus an integer Type.
 */
using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "GDB_COMP2GCSTR" )]
    public class GDB_COMP2GCSTR
    {
        [Column ( "CompId" )]
        public int CompId { get; set; }

        [Column ( "GCID" )]
        public int GCID { get; set; }

        [Column ( "Type" )]
        public int Type { get; set; }
    }
}
