/*
 * Declares notifications for raw data logging: logging started and stopped, point occupation
 * started, stopped and aborted, new observations, and changes of the estimated position accuracy.
 */
namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Description of IGNSSRawdataLoggingEvents
    /// </summary>
    public interface IGNSSRawDataLoggingEvents
    {
        event GNSSRawDataLoggingEvents.OnLoggingStartedEventHandler OnLoggingStarted;

        event GNSSRawDataLoggingEvents.OnLoggingStoppedEventHandler OnLoggingStopped;

        event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationStarted;

        /// <summary>
        /// The stopped and aborted events reuse the started delegate type, so all three share one
        /// handler signature.
        /// </summary>
        event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationStopped;

        event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationAborted;

        event GNSSRawDataLoggingEvents.OnNewObservationsEventHandler OnNewObservations;

        event GNSSRawDataLoggingEvents.OnEstimatedPositionAccuracyChangedEventHandler OnEstimatedPositionAccuracyChanged;
    }
}
