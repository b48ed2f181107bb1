/*
 * Declares raw GNSS observation logging as a COM-visible dual interface, plus a second interface
 * that extends it with tracks. Logging runs between StartLogging and StopLogging, with separate
 * rates for static and kinematic work. A point occupation is started and then either aborted or
 * stopped. Stopping it takes a point number and ID and hands back the resulting position and
 * observation through out parameters.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;
using ALRINOR.Renvirio.GNSS.Utilities;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Description of interface IGNSSRawdataLogging
    /// </summary>
    [ComVisible(true)]
    [Guid("1579E353-E024-44DF-8A64-9774230E41A9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSRawDataLogging
    {
        /// <summary>
        /// Description for property StorageName in IGNSSRawdataLogging
        /// </summary>
        string StorageName { get; set; }

        double LoggingRateStatic { get; set; }

        double LoggingRateKinematic { get; set; }

        double EstimatedPositionAccuracy { get; }

        GNSSObservationLoggingState LoggingState { get; }

        GNSSMessageFormat[] SupportedMessageFormats { get; }

        GNSSLoggingFormat[] SupportedLoggingFormats { get; }

        GNSSLoggingFormat CurrentLoggingFormat { get; set; }

        bool IsLogging();

        void StartLogging();

        void StopLogging();

        void StartPointOccupation();

        void AbortPointOccupation();

        void StopPointOccupation(UInt32 ulPointNum, string strPointID, out IGNSSPosition Pos, out IGNSSObservation Obs);

    }

    /// <summary>
    /// Extends the first interface, so an implementation must also provide all of its logging and
    /// occupation members.
    /// </summary>
    public interface IGNSSRawDataLogging2 : IGNSSRawDataLogging
    {
        /// <summary>
        /// Returns true if the track is running.
        /// </summary>
        bool IsTrackStarted();

        void StartTrack();

        void StopTrack();

        void StoreIntermediatePoint(UInt32 ulPointNum, string strPointID, IGNSSPosition Pos);
    }
}
