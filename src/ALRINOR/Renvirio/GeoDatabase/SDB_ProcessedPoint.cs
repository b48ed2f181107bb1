/*
 * Row model for the SDB_ProcessedPoint table, holding a processed position for a SurveyPointId
 * with its PositionType, optional height and standard deviations, and a State that moves from New
 * to Synchronized. Date starts at the construction-time UTC now and is passed through
 * DatabaseEngine.ConvertTimeToUTC when set with a non-UTC kind.
 */
using SQLite;

using System;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_ProcessedPoint" )]
    public class SDB_ProcessedPoint
    {
        private DateTime m_dt = DateTime.UtcNow;

        /// <summary>
        /// The numeric values are what the ProcessingState column holds, so they must stay stable.
        /// </summary>
        public enum State
        {
            Unknown = 0,

            New = 1,

            Synchronized = 2
        }

        [PrimaryKey, AutoIncrement, Column ( "Id" )]
        public int Id { get; set; }

        [Column ( "SurveyPointId" )]
        public int SurveyPointId { get; set; }

        [Column ( "ProcessingState" )]
        public State ProcessingState { get; set; }

        [Column ( "PositionType" )]
        public ALRINOR.Renvirio.Survey.PositionType PositionType { get; set; }

        [Column ( "Latitude" )]
        public Double Latitude { get; set; }

        [Column ( "Longitude" )]
        public Double Longitude { get; set; }

        /// <summary>
        /// Nullable, so a row may omit the height and either standard deviation.
        /// </summary>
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
    }
}
