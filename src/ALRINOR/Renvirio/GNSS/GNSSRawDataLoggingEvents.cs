/*
 * Declares only delegate types for raw-data logging notifications: a new observation record, an
 * accuracy change, and the start, stop or abort of logging and point occupation. The abstract
 * class itself holds no events or state.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives

    //System 
    #endregion

    public abstract class GNSSRawDataLoggingEvents
    {
        /// <summary>
        /// Protected, so only derived classes can create an instance.
        /// </summary>
        protected GNSSRawDataLoggingEvents()
        { 
        
        }

        public delegate void OnNewObservationsEventHandler(AlrinorMdbNewObservationRecord obs);
        public delegate void OnEstimatedPositionAccuracyChangedEventHandler(double NewAccuracy);
        public delegate void OnLoggingStartedEventHandler();
        public delegate void OnLoggingStoppedEventHandler();
        public delegate void OnPointOccupationStartedEventHandler();
        public delegate void OnPointOccupationAbortedEventHandler();
        public delegate void OnPointOccupationStoppedEventHandler();

    }
}
