/*
 * Records a GNSS device's raw binary messages to the file StorageName while logging runs, and
 * marks surveyed points in a companion points file. StartLogging opens the file, subscribes to the
 * device's binary messages and starts device logging at the kinematic rate.
 * Device_OnNewBinaryMessage appends each message under m_objLock, which it shares with
 * Start/StopLogging. A point occupation switches the device to the static rate, and stopping or
 * aborting it switches back. Stopping an occupation, or storing a track point, appends one line to
 * StorageName + ".pts" through WritePoint.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using ALRINOR.Renvirio.GNSS.Devices;
using log4net;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Raw data logger of the survey engine: while logging, every binary message of the device's
    /// IGNSSDataLoggingSystem goes to the file StorageName (byte arrays as they come, other
    /// messages as one text line each). A point occupation switches the device to the static
    /// logging rate; stopping it returns the device's position and marks the point in the
    /// points file StorageName + ".pts", as StoreIntermediatePoint does for track points.
    /// </summary>
    internal class GNSSDataLogger : IGNSSRawDataLogging2, IGNSSRawDataLoggingEvents
    {
        /// <summary>
        /// One logger for the class; Device_OnNewBinaryMessage reports write failures here instead
        /// of throwing back into the device.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Guards m_stream, so a message arriving from the device is never written while
        /// StartLogging or StopLogging opens or closes the file.
        /// </summary>
        private readonly object m_objLock = new object();
        /// <summary>
        /// Open only while logging; null otherwise, which makes late messages a no-op.
        /// </summary>
        private Stream m_stream;
        private bool m_bLogging;
        /// <summary>
        /// Chooses which of the two rates applies: static while true, kinematic while false.
        /// </summary>
        private bool m_bOccupation;
        private bool m_bTrackStarted;
        private DateTime m_dtOccupationStart;
        /// <summary>
        /// Both rates start at 1.0 and are passed to the device's LoggingRate unchanged.
        /// </summary>
        private double m_dLoggingRateStatic = 1.0;
        private double m_dLoggingRateKinematic = 1.0;
        private GNSSLoggingFormat m_eLoggingFormat = GNSSLoggingFormat.Novatel;

        public ProductType ApplicationType { get; set; }

        /// <summary>
        /// The device whose raw messages are logged.
        /// </summary>
        public IGNSSDevice Device { get; set; }

        public string StorageName { get; set; }

        public event GNSSRawDataLoggingEvents.OnLoggingStartedEventHandler OnLoggingStarted;
        public event GNSSRawDataLoggingEvents.OnLoggingStoppedEventHandler OnLoggingStopped;
        public event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationStarted;
        public event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationStopped;
        public event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationAborted;
        public event GNSSRawDataLoggingEvents.OnNewObservationsEventHandler OnNewObservations;
        public event GNSSRawDataLoggingEvents.OnEstimatedPositionAccuracyChangedEventHandler OnEstimatedPositionAccuracyChanged;

        private IGNSSDataLoggingSystem LoggingSystem
        {
            get
            {
                IGNSSDataLoggingSystem system = Device as IGNSSDataLoggingSystem;
                if (system == null)
                    throw new Exception("Device does not support IGNSSDataLoggingSystem");
                return system;
            }
        }

        /// <summary>
        /// The new value reaches the device at once only while logging in an occupation; otherwise
        /// it is stored and applied when StartPointOccupation next switches to static.
        /// </summary>
        public double LoggingRateStatic
        {
            get { return m_dLoggingRateStatic; }
            set
            {
                m_dLoggingRateStatic = value;
                if (m_bLogging && m_bOccupation)
                    LoggingSystem.LoggingRate = value;
            }
        }

        /// <summary>
        /// Mirror of LoggingRateStatic: applied at once only while logging outside an occupation.
        /// </summary>
        public double LoggingRateKinematic
        {
            get { return m_dLoggingRateKinematic; }
            set
            {
                m_dLoggingRateKinematic = value;
                if (m_bLogging && !m_bOccupation)
                    LoggingSystem.LoggingRate = value;
            }
        }

        /// <summary>
        /// The position standard deviation the device reports, NaN without a positioning device.
        /// </summary>
        public double EstimatedPositionAccuracy
        {
            get
            {
                IGNSSPositioningSystem pos = Device as IGNSSPositioningSystem;
                return pos != null ? pos.StdDevPosition : double.NaN;
            }
        }

        /// <summary>
        /// Unknown when not logging, even if an occupation flag were left set.
        /// </summary>
        public GNSSObservationLoggingState LoggingState
        {
            get
            {
                if (!m_bLogging)
                    return GNSSObservationLoggingState.Unknown;
                return m_bOccupation ? GNSSObservationLoggingState.Static : GNSSObservationLoggingState.Kinematic;
            }
        }

        public GNSSMessageFormat[] SupportedMessageFormats
        {
            get
            {
                IGNSSDataLoggingSystem system = Device as IGNSSDataLoggingSystem;
                return system != null ? system.SupportedMessageFormats : new GNSSMessageFormat[0];
            }
        }

        public GNSSLoggingFormat[] SupportedLoggingFormats
        {
            // Only Novatel is offered, so CurrentLoggingFormat can never hold anything else.
            get { return new GNSSLoggingFormat[] { GNSSLoggingFormat.Novatel }; }
        }

        public GNSSLoggingFormat CurrentLoggingFormat
        {
            get { return m_eLoggingFormat; }
            set
            {
                if (Array.IndexOf(SupportedLoggingFormats, value) < 0)
                    throw new ArgumentException("Logging format not supported: " + value);
                m_eLoggingFormat = value;
            }
        }

        public bool IsLogging()
        {
            return m_bLogging;
        }

        /// <summary>
        /// A second call while logging returns at once, leaving the open file and the subscription
        /// untouched.
        /// </summary>
        public void StartLogging()
        {
            lock (m_objLock)
            {
                if (m_bLogging)
                    return;
                if (String.IsNullOrEmpty(StorageName))
                    throw new Exception("No storage name for the raw data");

                // Fetched before any directory or file is created, so a device without
                // IGNSSDataLoggingSystem throws before anything is written to disk.
                IGNSSDataLoggingSystem system = LoggingSystem;
                string strDir = Path.GetDirectoryName(StorageName);
                if (!String.IsNullOrEmpty(strDir))
                    Directory.CreateDirectory(strDir);
                // Append keeps any earlier data in the same file, and FileShare.Read lets other
                // readers open it while logging.
                m_stream = new FileStream(StorageName, FileMode.Append, FileAccess.Write, FileShare.Read);

                if (Device is IGNSSDataLoggingSystemEvents)
                    ((IGNSSDataLoggingSystemEvents)Device).OnNewBinaryMessage += Device_OnNewBinaryMessage;
                // The rate is set before the device starts logging, so logging begins in the
                // kinematic state.
                system.LoggingRate = m_dLoggingRateKinematic;
                system.StartLogging();
                m_bOccupation = false;
                m_bLogging = true;
            }
            // Raised after the lock is released, so handlers never run while holding it.
            OnLoggingStarted?.Invoke();
        }

        public void StopLogging()
        {
            lock (m_objLock)
            {
                if (!m_bLogging)
                    return;
                // The flags are cleared first, so the object reads as not logging even if the
                // device call below throws.
                m_bLogging = false;
                m_bOccupation = false;
                m_bTrackStarted = false;
                try
                {
                    if (Device is IGNSSDataLoggingSystemEvents)
                        ((IGNSSDataLoggingSystemEvents)Device).OnNewBinaryMessage -= Device_OnNewBinaryMessage;
                    (Device as IGNSSDataLoggingSystem)?.StopLogging();
                }
                finally
                {
                    // The finally block closes the file even when unsubscribing or stopping the
                    // device fails, but in that case the exception propagates and OnLoggingStopped
                    // is not raised.
                    m_stream?.Dispose();
                    m_stream = null;
                }
            }
            OnLoggingStopped?.Invoke();
        }

        public void StartPointOccupation()
        {
            // An occupation implies logging, so logging is started in the kinematic state first
            // and then switched to static.
            if (!m_bLogging)
                StartLogging();
            LoggingSystem.LoggingRate = m_dLoggingRateStatic;
            // Kept in UTC; WritePoint writes it as the occupation's start time.
            m_dtOccupationStart = DateTime.UtcNow;
            m_bOccupation = true;
            OnPointOccupationStarted?.Invoke();
            // Hands listeners the current accuracy once at the start of the occupation; this class
            // raises no later updates.
            OnEstimatedPositionAccuracyChanged?.Invoke(EstimatedPositionAccuracy);
        }

        public void AbortPointOccupation()
        {
            // Without an occupation there is nothing to undo, and no event is raised.
            if (!m_bOccupation)
                return;
            m_bOccupation = false;
            if (m_bLogging)
                LoggingSystem.LoggingRate = m_dLoggingRateKinematic;
            // Nothing is written to the points file; only StopPointOccupation records an occupied
            // point.
            OnPointOccupationAborted?.Invoke();
        }

        /// <summary>
        /// Ends the occupation: Pos is the device's current position, Obs stays null (the
        /// observations are in the raw data file between the occupation's start and end marks).
        /// </summary>
        public void StopPointOccupation(UInt32 ulPointNum, string strPointID, out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            if (!m_bOccupation)
                throw new Exception("No point occupation started");
            Pos = (Device as IGNSSPositioningSystem)?.Position;
            Obs = null;
            // The point line is written while the occupation is still marked active; if the write
            // throws, the state and rate stay static.
            WritePoint("O", ulPointNum, strPointID, Pos, m_dtOccupationStart);
            m_bOccupation = false;
            if (m_bLogging)
                LoggingSystem.LoggingRate = m_dLoggingRateKinematic;
            OnPointOccupationStopped?.Invoke();
        }

        public bool IsTrackStarted()
        {
            return m_bTrackStarted;
        }

        public void StartTrack()
        {
            // Like a point occupation, a track needs logging running.
            if (!m_bLogging)
                StartLogging();
            m_bTrackStarted = true;
        }

        public void StopTrack()
        {
            m_bTrackStarted = false;
        }

        /// <summary>
        /// Throws unless StartTrack has been called since the last StopTrack or StopLogging.
        /// </summary>
        public void StoreIntermediatePoint(UInt32 ulPointNum, string strPointID, IGNSSPosition Pos)
        {
            if (!m_bTrackStarted)
                throw new Exception("No track started");
            // A track point is instantaneous, so its start and end times both come from the
            // current UTC clock.
            WritePoint("T", ulPointNum, strPointID, Pos, DateTime.UtcNow);
        }

        /// <summary>
        /// Writes one line of the form kind;number;ID;start;end;latitude;longitude;height, where
        /// kind is "O" for an occupation and "T" for a track point.
        /// </summary>
        private void WritePoint(string strKind, UInt32 ulPointNum, string strPointID, IGNSSPosition Pos, DateTime dtStart)
        {
            // Without a storage name the point is silently not recorded.
            if (String.IsNullOrEmpty(StorageName))
                return;
            // The invariant culture fixes '.' as the decimal mark and the round-trip format "o"
            // for times. A null position gives NaN in all three coordinate fields.
            string strLine = String.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3:o};{4:o};{5};{6};{7}",
                strKind, ulPointNum, strPointID, dtStart, DateTime.UtcNow,
                Pos != null ? Pos.Latitude : double.NaN, Pos != null ? Pos.Longitude : double.NaN,
                Pos != null ? Pos.Height : double.NaN);
            // The points file is opened, appended and closed on each call, independently of the
            // raw data stream.
            File.AppendAllText(StorageName + ".pts", strLine + Environment.NewLine);
        }

        /// <summary>
        /// Byte arrays are written unchanged. Any other message becomes an ASCII line made of the
        /// UTC time in round-trip format, a space and the message's ToString, ended by CRLF.
        /// </summary>
        private void Device_OnNewBinaryMessage(object objMsg)
        {
            try
            {
                lock (m_objLock)
                {
                    // Messages after StopLogging, or null messages, are dropped.
                    if (m_stream == null || objMsg == null)
                        return;
                    byte[] data = objMsg as byte[];
                    if (data == null)
                        data = Encoding.ASCII.GetBytes(String.Format(CultureInfo.InvariantCulture, "{0:o} {1}\r\n", DateTime.UtcNow, objMsg));
                    m_stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so a write error never reaches the device's
                // event source.
                log.Error(null, e);
            }
        }
    }
}
