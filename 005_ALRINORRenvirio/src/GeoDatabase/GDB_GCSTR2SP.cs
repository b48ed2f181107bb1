using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "GDB_GCSTR2SP" )]
    public class GDB_GCSTR2SP
    {
        [Column ( "GCID" )]
        public int GCID { get; set; }

        [Column ( "SPID" )]
        public int SPID { get; set; }

        [Column ( "Type" )]
        public int Type { get; set; }
    }
}
