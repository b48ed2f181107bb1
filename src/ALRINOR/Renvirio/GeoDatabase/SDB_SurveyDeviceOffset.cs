/*
 * Row model for the SDB_SurveyDeviceOffset table, storing an X, Y, Z offset for the device given
 * by DeviceId; Id is assigned by SQLite on insert.
 */
using SQLite;

namespace ALRINOR.Renvirio.GeoDatabase
{
    [Table ( "SDB_SurveyDeviceOffset" )]
    public class SDB_SurveyDeviceOffset
    {
        [PrimaryKey, AutoIncrement, Column ( "Id" )]
        public int Id { get; set; }

        [Column ( "DeviceId" )]
        public int DeviceId { get; set; }

        [Column ( "X" )]
        public double X { get; set; }

        [Column ( "Y" )]
        public double Y { get; set; }

        [Column ( "Z" )]
        public double Z { get; set; }
    }
}
