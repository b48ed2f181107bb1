/*
 * Row model for the SDB_GnssPostProcessingData table, tracking a raw observation file for one
 * computation through a processing State, with position, time span, result text and remarks. Both
 * time setters store UTC: an Unspecified value keeps its ticks and is relabelled UTC, while any
 * other kind is converted with ToUniversalTime.
 */
using SQLite;

using System;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_GnssPostProcessingData" )]
    public class SDB_GnssPostProcessingData
    {
        /// <summary>
        /// Unlike the other tables' time fields, these start as default(DateTime) until set.
        /// </summary>
        private DateTime m_dtEnd;
        private DateTime m_dtStart;

        public enum State
        {
            Unknown = 0,

            New = 1,

            Uploaded = 2,

            Downloaded = 3,

            Processed = 4,

            Invalid = 5,

            ProcessingRequired = 6
        }

        [PrimaryKey, AutoIncrement, Column ( "Id" )]
        public int Id { get; set; }

        [Column ( "ComputationId" )]
        public long ComputationId { get; set; }

        [Column ( "ProcessingState" )]
        public State ProcessingState { get; set; }

        [Column ( "RawObservationFile" )]
        public string RawObservationFile { get; set; }

        [Column ( "Latitude" )]
        public Double Latitude { get; set; }

        [Column ( "Longitude" )]
        public Double Longitude { get; set; }

        [Column ( "StartObservationTime" )]
        public DateTime StartObservationTime
        {
            get { return m_dtStart; }
            // Example: Unspecified 10:00 is stored as 10:00 UTC, while Local 10:00 at UTC+2
            // becomes 08:00 UTC.
            set { m_dtStart = value.Kind == DateTimeKind.Unspecified ? new DateTime ( value.Ticks, DateTimeKind.Utc ) : value.ToUniversalTime (); }
        }

        [Column ( "EndObservationTime" )]
        public DateTime EndObservationTime
        {
            get { return m_dtEnd; }
            set { m_dtEnd = value.Kind == DateTimeKind.Unspecified ? new DateTime ( value.Ticks, DateTimeKind.Utc ) : value.ToUniversalTime (); }
        }


        [Column ( "Result" )]
        public string Result { get; set; }

        [Column ( "Remarks" )]
        public string Remarks { get; set; }
    }
}
