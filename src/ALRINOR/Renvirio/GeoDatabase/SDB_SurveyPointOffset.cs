/*
 * Row model for the SDB_SurveyPointOffset table, holding an X, Y, Z offset for a survey point.
 */
using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_SurveyPointOffset" )]
    public class SDB_SurveyPointOffset
    {
        /// <summary>
        /// Primary key without AutoIncrement: one offset per point, with the id supplied by the
        /// caller.
        /// </summary>
        [PrimaryKey, Column ( "SurveyPointId" )]
        public int SurveyPointId { get; set; }

        [Column ( "X" )]
        public double X { get; set; }

        [Column ( "Y" )]
        public double Y { get; set; }

        [Column ( "Z" )]
        public double Z { get; set; }
    }
}
