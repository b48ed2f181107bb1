/*
 * Row model for the SDB_SurveyPoint table, a surveyed position with name, height, standard
 * deviations and remarks. A new instance starts as SyncState.New with PositionType.Unknown and a
 * Date of the construction-time UTC now, while SyncId and ObjectState carry its synchronization
 * status. Date passes non-UTC values through DatabaseEngine.ConvertTimeToUTC.
 */
using System;

using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_SurveyPoint" )]
    public class SDB_SurveyPoint
    {
        private DateTime m_dt = DateTime.UtcNow;

        /// <summary>
        /// sqlite-net also runs this constructor when reading rows, after which the stored column
        /// values overwrite these defaults.
        /// </summary>
        public SDB_SurveyPoint ()
        {
            ObjectState = ALRINOR.Renvirio.Survey.SyncState.New;
            PositionType = ALRINOR.Renvirio.Survey.PositionType.Unknown;
        }

        [PrimaryKey, AutoIncrement, Column ( "Id" )]
        public int Id { get; set; }

        [Column ( "SyncId" )]
        public Int64 SyncId { get; set; }

        [Column ( "ObjectState" )]
        public ALRINOR.Renvirio.Survey.SyncState ObjectState { get; set; }

        [Column ( "PositionType" )]
        public ALRINOR.Renvirio.Survey.PositionType PositionType { get; set; }

        [Column ( "Name" )]
        public String Name { get; set; }

        [Column ( "Latitude" )]
        public Double Latitude { get; set; }

        [Column ( "Longitude" )]
        public Double Longitude { get; set; }

        [Column ( "Height" )]
        public Double? Height { get; set; }

        [Column ( "StdDevV" )]
        public Double? StdDevV { get; set; }

        [Column ( "StdDevHz" )]
        public Double? StdDevHz { get; set; }

        [Column ( "Date" )]
        public DateTime Date
        {
            get { return m_dt; }
            set { m_dt = value.Kind == DateTimeKind.Utc ? value : DatabaseEngine.ConvertTimeToUTC ( value ); }
        }

        [Column ( "Remarks" )]
        public String Remarks { get; set; }

        public override String ToString ()
        {
            // Shows only the Date, in the current culture's default format.
            return Date.ToString ();
        }
    }
}
