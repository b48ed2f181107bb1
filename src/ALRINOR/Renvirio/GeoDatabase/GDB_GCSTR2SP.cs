/*
 * Row model for the GDB_GCSTR2SP table, linking a GCID to an SPID with a typed usage.
 */
using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "GDB_GCSTR2SP" )]
    public class GDB_GCSTR2SP
    {
        /// <summary>
        /// Only Unknown, value 0, is declared here.
        /// </summary>
        public enum PointUsageType
        {
            Unknown = 0,
        }

        [Column ( "GCID" )]
        public int GCID { get; set; }

        [Column ( "SPID" )]
        public int SPID { get; set; }

        [Column ( "Type" )]
        public PointUsageType Type { get; set; }
    }
}
