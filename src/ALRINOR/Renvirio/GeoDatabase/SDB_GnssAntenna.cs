/*
 * Row model for the SDB_GnssAntenna table, holding an antenna's name, model, type code, maker,
 * serial numbers and versions, with Id assigned by SQLite on insert.
 */
using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_GnssAntenna" )]
    public class SDB_GnssAntenna
    {
        [PrimaryKey, AutoIncrement, Column ( "Id" )]
        public int Id { get; set; }

        [Column ( "Name" )]
        public string Name { get; set; }

        [Column ( "Model" )]
        public string Model { get; set; }

        [Column ( "Type" )]
        public int Type { get; set; }

        [Column ( "Description" )]
        public string Description { get; set; }

        [Column ( "Manufacturer" )]
        public string Manufacturer { get; set; }

        [Column ( "SerialNo" )]
        public string SerialNo { get; set; }

        [Column ( "SerialNoBoard" )]
        public string SerialNoBoard { get; set; }

        /// <summary>
        /// The property name differs from its column: EngineVersion is stored as MEVersion.
        /// </summary>
        [Column ( "MEVersion" )]
        public string EngineVersion { get; set; }

        /// <summary>
        /// Stored in the FWVersion column.
        /// </summary>
        [Column ( "FWVersion" )]
        public string FirmwareVersion { get; set; }
    }
}
