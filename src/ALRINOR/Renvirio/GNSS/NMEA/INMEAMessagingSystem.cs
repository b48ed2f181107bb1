using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    [ComVisible(true)]
    [Guid("DB82F138-1F61-44d4-B381-35F1110FC1D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INMEAMessagingSystem
    {
        INMEALoggingPort[] LoggingPorts { get; set; }

        /// <summary>
        /// Returns if any logging is active
        /// </summary>
        bool IsLogging();

        /// <summary>
        /// Returns if any logging is active
        /// </summary>
        bool IsLogging(NMEAMessageType MsgType);

        /// <summary>
        /// Stops logging of all messages
        /// </summary>
        void StopLogging();

        void StopLogging(NMEAMessageType MsgType);

        void StartLogging();

        void StartLogging(NMEAMessageType MsgType);

        /// <summary>
        /// Sets the constant logging rate for a specific NMEA message type
        /// </summary>
        /// <param name="MsgType">NMEA Message Type</param>
        /// <param name="Rate">Logging Rate in Hz</param>
        void SetLoggingRate(NMEAMessageType MsgType, double Rate);

        INMEALoggingInfo GetLoggingInfo(NMEAMessageType MsgType);
        
        [ComVisible(false)]
        IEnumerable<INMEALoggingInfo> GetLoggingInfo();
    }
}
