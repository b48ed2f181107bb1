/*
 * Row model for the SDB_SurveyDevice table, describing a survey instrument by name,
 * Survey.SurveyDeviceType, maker, serial number and accuracy, with an auto-incremented Id.
 */
using SQLite;

using System;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_SurveyDevice" )]
    public class SDB_SurveyDevice
    {
        [PrimaryKey, AutoIncrement, Column ( "Id" )]
        public int Id { get; set; }

        [Column ( "Name" )]
        public String Name { get; set; }

        [Column ( "Type" )]
        public ALRINOR.Renvirio.Survey.SurveyDeviceType Type { get; set; }

        [Column ( "Description" )]
        public String Description { get; set; }

        [Column ( "Manufacturer" )]
        public String Manufacturer { get; set; }

        [Column ( "SerialNo" )]
        public String SerialNo { get; set; }

        /// <summary>
        /// Kept as text, so any format the caller writes is stored unchanged.
        /// </summary>
        [Column ( "Accuracy" )]
        public String Accuracy { get; set; }
    }
}
