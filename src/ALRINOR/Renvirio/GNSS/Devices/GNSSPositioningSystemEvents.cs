namespace ALRINOR.Renvirio.GNSS.Devices
{
    public abstract class GNSSPositioningSystemEvents
    {
        protected GNSSPositioningSystemEvents()
        {
        }
        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// antenna height has been changed.
        /// </summary>
        /// <param name="AntennaHeight">New antenna height</param>
        public delegate void OnAntennaHeightChangedEventHandler(double AntennaHeight);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// DOP values have been changed.
        /// </summary>
        /// <param name="DOPValues">New DOP values</param>
        public delegate void OnDOPValuesChangedEventHandler(IGNSSPositionDOP DOPValues);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when a new 
        /// position has been calculated.
        /// </summary>
        /// <param name="NewPosition">New position</param>
        public delegate void OnNewPositionEventHandler(IGNSSPosition NewPosition);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// position accuracy has been changed.
        /// </summary>
        /// <param name="PositionAccuracy">New position accuracy (only valid in kinematic mode)</param>
        public delegate void OnPositionAccuracyChangedEventHandler(double PositionAccuracy);

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// position is lost.
        /// </summary>
        public delegate void OnPositionLostEventHandler();

        /// <summary>
        /// This delegate specifies the function to handle the event that is raised when the
        /// position type has been changed
        /// </summary>
        /// <param name="PositionType">New position type</param>
        public delegate void OnPositionTypeChangedEventHandler(GNSSSolutionType PositionType);
    }
}
