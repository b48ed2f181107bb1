namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// Defines the state of the MeasuringDeviceManager.
    /// </summary>
    public struct MeasuringDeviceManagerState
    {
        public enum MeasuringDeviceManagerStatus
        {
            /// <summary>
            /// Started to search for sensors.
            /// </summary>
            SearchStarted,

            /// <summary>
            /// Search for sensors done.
            /// </summary>
            SearchDone,

            /// <summary>
            /// Found a sensor.
            /// </summary>
            SensorFound
        }

        public MeasuringDeviceManagerStatus Status { get; set; }
        public MeasuringDeviceViewModel Sensor { get; set; }
    }
}
