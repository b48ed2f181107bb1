/*
 * Row model for the SDB_GnssMetadata table, recording the quality figures of one GNSS observation:
 * dilution-of-precision values, antenna height, averaged point count, satellite systems and
 * reference station, tied to an AntennaId and a SurveyPointId. The two observation times sit in
 * backing fields that start at the current UTC time, and their setters pass any non-UTC value
 * through DatabaseEngine.ConvertTimeToUTC.
 */
using System;
using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_GnssMetadata" )]
    public class SDB_GnssMetadata
    {
        /// <summary>
        /// Defaults to the UTC time of construction, so a record built without setting the times
        /// does not hold DateTime.MinValue.
        /// </summary>
        private DateTime m_dtEnd = DateTime.UtcNow;
        private DateTime m_dtStart = DateTime.UtcNow;

        [PrimaryKey, AutoIncrement, Column ( "Id" )]
        public int Id { get; set; }

        [Column ( "AntennaId" )]
        public int AntennaId { get; set; }

        [Column ( "SurveyPointId" )]
        public int SurveyPointId { get; set; }

        /// <summary>
        /// The DOP columns are nullable so a record can be stored when a value was not reported.
        /// </summary>
        [Column ( "PDOP" )]
        public Double? PDOP { get; set; }

        [Column ( "GDOP" )]
        public Double? GDOP { get; set; }

        [Column ( "HDOP" )]
        public Double? HDOP { get; set; }

        [Column ( "TDOP" )]
        public Double? TDOP { get; set; }

        [Column ( "VDOP" )]
        public Double? VDOP { get; set; }

        [Column ( "AntennaHeight" )]
        public Double AntennaHeight { get; set; }

        [Column ( "NumPtsAveraged" )]
        public Int32? NumPtsAveraged { get; set; }

        [Column ( "UsedSatSystems" )]
        public alrinorSatelliteSystems UsedSatSystems { get; set; }

        [Column ( "NumSatsPerSystem" )]
        public Int64 NumSatsPerSystem { get; set; }

        [Column ( "RefStation" )]
        public string RefStation { get; set; }

        [Column ( "DifferentialAge" )]
        public Double? DifferentialAge { get; set; }

        [Column ( "StartObservationTime" )]
        public DateTime StartObservationTime
        {
            get { return m_dtStart; }
            // A value already marked UTC is kept as is; Local or Unspecified values go to
            // DatabaseEngine.ConvertTimeToUTC.
            set { m_dtStart = value.Kind == DateTimeKind.Utc ? value : DatabaseEngine.ConvertTimeToUTC ( value ); }
        }

        [Column ( "EndObservationTime" )]
        public DateTime EndObservationTime
        {
            get { return m_dtEnd; }
            set { m_dtEnd = value.Kind == DateTimeKind.Utc ? value : DatabaseEngine.ConvertTimeToUTC ( value ); }
        }

        [Column ( "Remarks" )]
        public string Remarks { get; set; }
    }
}
