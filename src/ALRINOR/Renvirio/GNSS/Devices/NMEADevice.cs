/*
 * Turns the receiver's NMEA text sentences into device state and events, and runs the logging of
 * selected sentence types. Incoming frames start with "$G" or "$B" and end in CR LF. OnTextMessage
 * parses each sentence and updates the current position, DOP values, standard deviations and
 * per-system satellite lists from GGA, GSA, GST and GSV. It then passes every parsed message to
 * OnNMEAMessage. That method may rewrite a GGA into the configured spatial reference, builds the
 * derived GGQ, LLK and LLQ sentences from it, and raises OnNewNMEAMessage for the types being
 * logged. StartLogging, StopLogging and SetLoggingRate keep m_lstMsgLogInfo and the m_bLog* flags
 * in step, and tell the device through the OnStart/OnStopLoggingNMEAMessage hooks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using System.Text;

using ALRINOR.Renvirio.AppCore;

using SpatialReferences = ALRINOR.Renvirio.SpatialReferences;
using Geometry = ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.GNSS.NMEA;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    /// <summary>
    /// Base class for all NMEA type devices.
    /// </summary>
    internal class NMEADevice : GNSSDevice, INMEAMessagingSystem
    {
        #region Constants / Fields

        private const double c_dDegToRadFactor = 0.017453292519943295;
        /// <summary>
        /// The logger is named after the declaring type, found through reflection at static
        /// initialization.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// DOP values from the latest GSA sentence. They stay NaN until one arrives and are copied
        /// into every new position.
        /// </summary>
        protected double m_dHDOP = double.NaN;
        protected double m_dVDOP = double.NaN;
        protected double m_dTDOP = double.NaN;
        protected double m_dPDOP = double.NaN;
        protected double m_dGDOP = double.NaN;

        /// <summary>
        /// Mirror whether GGA, LLK, LLQ or GGQ logging is on, so OnNMEAMessage can test them
        /// without searching m_lstMsgLogInfo for every sentence.
        /// </summary>
        private bool m_bLogGGAMsg = false;
        private bool m_bLogLLKMsg = false;
        private bool m_bLogLLQMsg = false;
        private bool m_bLogGGQMsg = false;
        /// <summary>
        /// True after an invalid GGA has been handled, so FireOnPositionLost runs once per loss and
        /// not for every invalid sentence that follows.
        /// </summary>
        private bool m_bPositionLost = false;
        private bool m_bLimitsExceeded = false;
        /// <summary>
        /// For each satellite system, the time the current GSV cycle began. OnTextMessage uses it
        /// to tell a new cycle from the next page of the same one.
        /// </summary>
        private Dictionary<GNSSSystem, DateTime> m_dicSatSys = new Dictionary<GNSSSystem, DateTime>();

        /// <summary>
        /// Meter unit, created on first need and reused to convert projected coordinates whose
        /// units are not meters.
        /// </summary>
        private IScalarReference m_UnitMeter = null;
        /// <summary>
        /// Time of the last valid GGA. It is set each time a position is accepted.
        /// </summary>
        private DateTime? m_dtLastPositionReceived = null;

        //INMEAMessagingSystem members
        private IQualityGatesInspector m_QualityGatesInspector = null;
        /// <summary>
        /// One entry per sentence type that can be logged, filled by InitNMEAMessagingSystem. Its
        /// Logging and LoggingRate values are the source of truth that IsLogging reads.
        /// </summary>
        private List<NMEALoggingInfo> m_lstMsgLogInfo;
        /// <summary>
        /// Output ports for logged sentences. The LoggingPorts setter replaces the whole list.
        /// </summary>
        private IList<INMEALoggingPort> m_nmeaLoggingPorts = new List<INMEALoggingPort>();

        #endregion

        #region Construction & Init

        /// <summary>
        /// The two Message entries only differ in start marker. Both are text frames that always
        /// verify and count as complete once IsMessageComplete sees the CR LF ending.
        /// </summary>
        public NMEADevice()
        {
            m_lstMessages = new List<Message>()
            {
                new Message()
                {
                    IsBinaryMessage = false,
                    StartMarker = Encoding.ASCII.GetBytes("$G"),
                    VerifyMessage = (byte[] arrMsg, int nSize) => { return true; },
                    IsMessageComplete = (byte[] arrMsg, int nSize) => { return IsMessageComplete(arrMsg, nSize); },
                },
                new Message()
                {
                    IsBinaryMessage = false,
                    StartMarker = Encoding.ASCII.GetBytes("$B"),
                    VerifyMessage = (byte[] arrMsg, int nSize) => { return true; },
                    IsMessageComplete = (byte[] arrMsg, int nSize) => { return IsMessageComplete(arrMsg, nSize); },
                }
            };

            m_strName = "NMEA";
            SerialNumber = "";
            FirmwareVersion = "";
            SensorType = GNSSSensorType.Unknown;
            DriverID = AlrinorSurveyDeviceDriverIDs.GNSS.GeneralNMEAAntenna;
            SupportedSatelliteSystems = GNSSSystemFlag.Galileo | GNSSSystemFlag.Glonass | GNSSSystemFlag.Gps | GNSSSystemFlag.Sbas;
            InitNMEAMessagingSystem();

            // Losing the connection resets the visible-satellite counts, so a later reconnect
            // starts from the -1 sentinels and announces fresh totals.
            OnConnectionLost += () =>
            {
                ResetSatelliteInfoSystem();
            };
        }

        protected override void OnResetDevice()
        {
        }

        #endregion 

        #region Virtual methods      

        /// <summary>
        /// Clears the satellite counts on connect so the first full GSV cycle fires change events.
        /// </summary>
        protected override void OnConnectDevice()
        {
            ResetSatelliteInfoSystem();
        }

        /// <summary>
        /// On disconnect, every log entry is marked as not logging and all ports are closed. A
        /// failure here is logged and not passed on to the caller.
        /// </summary>
        protected override void OnDisconnectDevice()
        {
            try
            {
                ResetSatelliteInfoSystem();
                //NMEALogging: stop logging
                foreach (NMEALoggingInfo logInfo in m_lstMsgLogInfo)
                    logInfo.Logging = false;
                m_bLogGGAMsg = m_bLogLLKMsg = m_bLogLLQMsg = m_bLogGGQMsg = false;
                CloseNMEALoggingPorts();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
       
        #region OnTextMessage

        protected override void OnTextMessage(string strMsg)
        {
            try
            {
                // Sentences that fail to parse return null and are dropped here. Every parsed
                // sentence, whatever its type, reaches OnNMEAMessage after the switch below.
                INMEAMessage nmeaMsg = NMEAMessage.CreateObject(strMsg);
                if (nmeaMsg == null)
                    return;

                switch (nmeaMsg.MessageType)
                {
                    case NMEAMessageType.GGA:
                        {
                            GGAMessage ggaMsg = nmeaMsg as GGAMessage;

                            // An invalid fix clears the current position, its deviations and
                            // solution type, and resets the satellite counts.
                            if (ggaMsg.PositionSolution == NMEAPosSolutionType.Invalid)
                            {
                                //no position available
                                m_CurrentPosition = null;
                                StdDevHeight = double.NaN;
                                StdDevPosition = double.NaN;
                                PositionType = GNSSSolutionType.SolutionTypeNone;
                                ResetSatelliteInfoSystem();

                                // FireOnPositionLost fires only on the change from valid to
                                // invalid, because m_bPositionLost stays true until the next valid
                                // GGA.
                                if (m_bPositionLost == false)
                                    FireOnPositionLost();
                                m_bPositionLost = true;
                                log.Debug("No position available");
                            }
                            else
                            {
                                m_bPositionLost = false;
                                // The antenna-offset hook runs before the GNSSPosition is built,
                                // so any change it makes to the GGA is part of the new position.
                                ApplyAntennaOffsets(ggaMsg);

                                m_dtLastPositionReceived = DateTime.Now;

                                GNSSPosition pos = new GNSSPosition(ggaMsg);
                                // Antenna height is taken off to give the height of the ground
                                // point. For example, a GGA height of 352.40 with an antenna
                                // height of 1.80 gives 350.60.
                                pos.Height -= AntennaHeight;
                                // The latest GSA DOP and GST deviation values are attached,
                                // because GGA carries neither.
                                pos.SetDOPValues(m_dHDOP, m_dVDOP, m_dTDOP, m_dPDOP, m_dGDOP);
                                pos.SetStandardDeviations(m_dStdDevLon, m_dStdDevLat, m_dStdDevHeight);

                                // The count excludes SBAS. For example, 14 visible in total with 2
                                // SBAS gives 12.
                                pos.NumberOfUsedSatellites = (byte)(QueryNumVisibleSatellites(GNSSSystem.All) - QueryNumVisibleSatellites(GNSSSystem.Sbas));
                                pos.NumberOfTrackedSatellites = (byte)(QueryNumTrackedSatellites(GNSSSystem.All) - QueryNumVisibleSatellites(GNSSSystem.Sbas));

                                PositionType = pos.Type;

                                // While a point is occupied, each valid position is added to
                                // m_lstCoordinates with weight 1. All changes happen under the
                                // list's lock.
                                if (m_bStartOccupyPoint)
                                {
                                    lock (m_lstCoordinates)
                                    {
                                        // The list is capped at 20 entries. When it is full, it is
                                        // cut down to one entry that holds the device's Position
                                        // and its deviations, and the new fix is then appended.
                                        if (m_lstCoordinates.Count == 20)
                                        {
                                            // Position is read before the list is cleared and
                                            // refilled.
                                            IGNSSPosition ppos = this.Position;
                                            IGNSSPositionQuality posquality = ppos;
                                            // The first entry's weight plus the 19 others gives
                                            // the number of fixes the compacted entry stands for.
                                            // On the first fill all weights are 1, so the weight
                                            // is 1 + 19 = 20. On the next fill the first entry
                                            // holds 20, so the weight is 20 + 19 = 39.
                                            int nWeight = m_lstCoordinates[0].nWeight + 19;

                                            m_lstCoordinates.Clear();
                                            m_lstCoordinates.Add(new GEOCOORD(ppos.Latitude, ppos.Longitude, ppos.Height,
                                                                              posquality.StdDevLatitude, posquality.StdDevLongitude, posquality.StdDevHeight,
                                                                              nWeight));
                                        }

                                        m_lstCoordinates.Add(new GEOCOORD(pos.Latitude, pos.Longitude, pos.Height,
                                                                          m_dStdDevLat, m_dStdDevLon, m_dStdDevHeight,
                                                                          1));
                                    }
                                }


                                // The position is published only after the occupy list has been
                                // updated.
                                m_CurrentPosition = pos;

                                FireOnNewPosition(pos);
                            }
                        }
                        break;

                    case NMEAMessageType.GSA:
                        {
                            GSAMessage gsaMsg = nmeaMsg as GSAMessage;
                            // DOP events only fire when a value changes. NaN compares unequal to
                            // everything, so a GSA carrying NaN values passes this test every
                            // time.
                            if ((m_dHDOP != gsaMsg.HDOP) || (m_dVDOP != gsaMsg.VDOP) || (m_dPDOP != gsaMsg.PDOP))
                            {
                                m_dHDOP = gsaMsg.HDOP;
                                m_dVDOP = gsaMsg.VDOP;
                                m_dPDOP = gsaMsg.PDOP;

                                if (m_CurrentPosition != null)
                                {
                                    lock (m_CurrentPosition)
                                    {
                                        // GSA does not supply TDOP or GDOP, so those are set to
                                        // NaN on the current position.
                                        m_CurrentPosition.SetDOPValues(m_dHDOP, m_dVDOP, double.NaN, m_dPDOP, double.NaN);
                                        FireOnDOPValuesChanged(m_CurrentPosition);
                                    }
                                }
                            }
                        }
                        break;

                    case NMEAMessageType.GST:
                        {
                            GSTMessage gstMsg = nmeaMsg as GSTMessage;

                            // The accuracy hook runs before the values are copied, so an
                            // override's changes are stored and reach later positions.
                            AdjustAccuracyValues(gstMsg);

                            m_dStdDevLat = gstMsg.StdDevLat;
                            m_dStdDevLon = gstMsg.StdDevLon;
                            m_dStdDevHeight = gstMsg.StdDevHeight;
                            if (m_CurrentPosition != null)
                            {
                                lock (m_CurrentPosition)
                                {
                                    m_CurrentPosition.SetStandardDeviations(m_dStdDevLon, m_dStdDevLat, m_dStdDevHeight);
                                    // StdDevPosition only updates while a position exists. After
                                    // an invalid GGA it stays NaN until a new position and GST
                                    // arrive.
                                    StdDevPosition = m_CurrentPosition.StdDevPos2D;
                                }
                            }
                        }
                        break;

                    case NMEAMessageType.GSV:
                        {
                            GSVMessage gsvMsg = nmeaMsg as GSVMessage;

                            DateTime lastRun;
                            bool bSinglePass = true;
                            // The system type of the first satellite in the sentence stands for
                            // the whole sentence when tracking cycles.
                            IGNSSSatelliteInfo tempInfo = gsvMsg.SatelliteInfo.Any() ? gsvMsg.SatelliteInfo.First() : null;
                            if (tempInfo != null && m_dicSatSys.TryGetValue(tempInfo.Type, out lastRun))
                            {
                                // A new GSV cycle for a system means page 1 arriving more than 500
                                // ms after the last cycle began. For example, pages 1 to 3 at 0,
                                // 40 and 80 ms form one cycle, and page 1 at 1000 ms starts the
                                // next. A system with no recorded time always starts a cycle.
                                bSinglePass = DateTime.Now.Subtract(lastRun).TotalMilliseconds > 500 && gsvMsg.MessageNumber == 1;
                                if (bSinglePass)
                                    m_dicSatSys.Remove(tempInfo.Type);
                            }

                            if (bSinglePass == true && tempInfo != null)
                            {
                                // The start time of the new cycle is recorded. The old entry was
                                // removed above, so Add does not meet a duplicate key.
                                m_dicSatSys.Add(tempInfo.Type, DateTime.Now);

                                // The first cycle for a system has no list yet, so nothing is
                                // flushed. After that, the satellites gathered in the previous
                                // cycle are published before the list is emptied.
                                if (m_dicSatInfo.ContainsKey(tempInfo.Type))
                                {
                                    FireOnSatellitesInfoChanged(GetSatellites());

                                    int nSatSysNumVis = 0;
                                    foreach (KeyValuePair<GNSSSystem, List<IGNSSSatelliteInfo>> kvp in m_dicSatInfo)
                                    {
                                        int nNumVisibleSats = kvp.Value.Count;
                                        // Per-system counts are stored at the system's enum value
                                        // minus one. Slot 6 holds the total of all systems.
                                        int arrIndex = (int)kvp.Key - 1;
                                        if (m_arrNumVisibleSats[arrIndex] != nNumVisibleSats)
                                        {
                                            m_arrNumVisibleSats[arrIndex] = nNumVisibleSats;
                                        }

                                        nSatSysNumVis += nNumVisibleSats;
                                    }

                                    // The total event fires only when the sum changes. The -1
                                    // written by ResetSatelliteInfoSystem makes sure the first sum
                                    // after a reset always fires.
                                    if (m_arrNumVisibleSats[6] != nSatSysNumVis)
                                    {
                                        m_arrNumVisibleSats[6] = nSatSysNumVis;
                                        FireOnVisibleSatellitesChanged(GNSSSystem.All, nSatSysNumVis);
                                    }

                                    // Only this system's list is emptied. The loop below then
                                    // refills it from the current page.
                                    m_dicSatInfo[tempInfo.Type].Clear();
                                }
                            }

                            foreach (IGNSSSatelliteInfo sat in gsvMsg.SatelliteInfo)
                            {
                                if (sat.Type == GNSSSystem.SystemUndefined)
                                    continue;

                                List<IGNSSSatelliteInfo> lstSatInfo;
                                if (m_dicSatInfo.TryGetValue(sat.Type, out lstSatInfo) == false)
                                {
                                    lstSatInfo = new List<IGNSSSatelliteInfo>();
                                    m_dicSatInfo.Add(sat.Type, lstSatInfo);
                                }

                                // Satellites are keyed by number within their system, so the same
                                // satellite on a later page replaces the stored entry and is not
                                // added twice.
                                int index = lstSatInfo.FindIndex(x => x.SatelliteNr == sat.SatelliteNr);
                                if (index < 0)
                                    lstSatInfo.Add(sat);
                                else
                                    lstSatInfo[index] = sat;
                            }
                        }
                        break;

                    case NMEAMessageType.GLL:
                        break;
                }

                //OnNewNMEAMessage
                OnNMEAMessage(nmeaMsg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Hook called with every valid GGA before the position is built. By default it does
        /// nothing.
        /// </summary>
        protected virtual void ApplyAntennaOffsets(GGAMessage ggaMsg)
        {
        }

        /// <summary>
        /// Hook called with every GST before its deviations are stored. By default it does nothing.
        /// </summary>
        protected virtual void AdjustAccuracyValues(GSTMessage gstMsg)
        {
        }
        #endregion

        #region NMEALogging

        /// <summary>
        /// Hook called with each GGA, GGQ, LLQ or LLK message after it has been rewritten and
        /// before it is raised through OnNewNMEAMessage.
        /// </summary>
        protected virtual void OnNMEAMessageModified(NMEAMessage msg)
        {
        }

        /// <summary>
        /// Hook through which StartLogging asks the receiver to output a sentence type at a given
        /// logging rate.
        /// </summary>
        protected virtual void OnStartLoggingNMEAMessage(NMEAMessageType eType, double dLoggingRate)
        {
        }

        protected virtual void OnStopLoggingNMEAMessage(NMEAMessageType eType)
        {
        }

        /// <summary>
        /// Opens every active port. A port that throws is logged and marked inactive, and the loop
        /// carries on with the rest.
        /// </summary>
        private void OpenNMEALoggingPorts()
        {
            string strMsg = "";
            foreach (INMEALoggingPort port in (m_nmeaLoggingPorts as IEnumerable<INMEALoggingPort>))
            {
                try
                {
                    if (port.Active == true)
                    {
                        port.Open();
                    }
                }
                catch(Exception ex)
                {
                    log.Error(ex);
                    strMsg = strMsg + port.DisplayName + ", ";
                    port.Active = false;
                }
            }
        }

        /// <summary>
        /// Closes every port, whether or not it is active.
        /// </summary>
        private void CloseNMEALoggingPorts()
        {
            foreach (INMEALoggingPort port in (m_nmeaLoggingPorts as IEnumerable<INMEALoggingPort>))
            {
                port.Close();
            }
        }

        #endregion
        #endregion

        #region INMEAMessagingSystem members

        public IQualityGatesInspector QualityGatesInspector
        {
            get { return m_QualityGatesInspector; }
            set { m_QualityGatesInspector = value; }
        }

        /// <summary>
        /// Returns copies of the port references in a new array. When there are no ports it returns
        /// null, not an empty array.
        /// </summary>
        INMEALoggingPort[] INMEAMessagingSystem.LoggingPorts
        {
            get
            {
                INMEALoggingPort[] retVal = null;

                int len = m_nmeaLoggingPorts == null ? 0 : m_nmeaLoggingPorts.Count;
                if (len > 0)
                {
                    retVal = new INMEALoggingPort[len];
                    for (int i = 0; i < len; i++)
                        retVal[i] = m_nmeaLoggingPorts[i];
                }

                return retVal;
            }

            set
            {
                // The given array is copied into a new list, so later changes to the caller's
                // array do not affect the device.
                INMEALoggingPort[] lst = value;
                m_nmeaLoggingPorts = new List<INMEALoggingPort>();
                for (int i = 0; i < lst.Length; i++)
                    m_nmeaLoggingPorts.Add(lst[i]);
            }
        }


        public event NMEAMessagingSystemEvents.OnNewNMEAMessageEventHandler OnNewNMEAMessage;

        /// <summary>
        /// A null argument can only bind to the array overload, because null cannot convert to an
        /// enum. The result is true if any type is logging.
        /// </summary>
        public bool IsLogging()
        {
            return IsLogging(null);
        }

        public bool IsLogging(NMEAMessageType eMsgType)
        {
            NMEAMessageType[] types = new NMEAMessageType[] { eMsgType };
            return IsLogging(types);
        }

        public void StopLogging()
        {
            // Unknown means every entry.
            StopLogging(NMEAMessageType.Unknown);
        }

        /// <summary>
        /// For GGA and the derived GGQ, LLK and LLQ types, the receiver is only asked to stop GGA
        /// once none of the four still needs it. ZDA never reaches the hook. Other types are
        /// stopped as they are.
        /// </summary>
        public void StopLogging(NMEAMessageType eMsgType)
        {
            foreach (NMEALoggingInfo info in m_lstMsgLogInfo)
            {
                NMEALoggingInfo loggingInfoNew = info;

                // Logging is set to false before the switch, so the IsLogging checks below no
                // longer count this entry.
                if (eMsgType == NMEAMessageType.Unknown || eMsgType == loggingInfoNew.MessageType)
                {
                    loggingInfoNew.Logging = false;

                    switch (loggingInfoNew.MessageType)
                    {
                        case NMEAMessageType.ZDA:
                            loggingInfoNew = null;
                            break;

                        // GGA output stays on at the receiver while any derived sentence still
                        // needs it. Only the m_bLogGGAMsg flag is cleared, so OnNMEAMessage stops
                        // forwarding GGA itself.
                        case NMEAMessageType.GGA:
                            m_bLogGGAMsg = false;
                            if (IsLogging(new NMEAMessageType[] { NMEAMessageType.GGQ, NMEAMessageType.LLK, NMEAMessageType.LLQ }) == true)
                                loggingInfoNew = null;
                            break;

                        // GGQ is built from GGA. Stopping the last derived type sends a stop for
                        // GGA unless GGA or another derived type is still logging.
                        case NMEAMessageType.GGQ:
                            {
                                m_bLogGGQMsg = false;
                                if (IsLogging(new NMEAMessageType[] { NMEAMessageType.GGA, NMEAMessageType.LLK, NMEAMessageType.LLQ }) == true)
                                    loggingInfoNew = null;
                                else
                                    loggingInfoNew = new NMEALoggingInfo(NMEAMessageType.GGA);
                            }
                            break;

                        case NMEAMessageType.LLK:
                            {
                                m_bLogLLKMsg = false;
                                if (IsLogging(new NMEAMessageType[] { NMEAMessageType.GGA, NMEAMessageType.GGQ, NMEAMessageType.LLQ }) == true)
                                    loggingInfoNew = null;
                                else
                                    loggingInfoNew = new NMEALoggingInfo(NMEAMessageType.GGA);
                            }
                            break;

                        case NMEAMessageType.LLQ:
                            {
                                m_bLogLLQMsg = false;
                                if (IsLogging(new NMEAMessageType[] { NMEAMessageType.GGA, NMEAMessageType.GGQ, NMEAMessageType.LLK }) == true)
                                    loggingInfoNew = null;
                                else
                                    loggingInfoNew = new NMEALoggingInfo(NMEAMessageType.GGA);
                            }
                            break;

                        case NMEAMessageType.GST:
                            break;
                    }

                    if (loggingInfoNew != null)
                    {
                        OnStopLoggingNMEAMessage(loggingInfoNew.MessageType);
                    }

                    // With a single type, the loop ends at the first matching entry.
                    if (eMsgType != NMEAMessageType.Unknown)
                        break;
                }
            }

            // Ports are closed only when everything is stopped through Unknown, not when a single
            // type is stopped.
            if (eMsgType == NMEAMessageType.Unknown)
                CloseNMEALoggingPorts();
        }

        public void StartLogging()
        {
            StartLogging(NMEAMessageType.Unknown);
        }

        /// <summary>
        /// Unknown starts every entry that has a rate. Entries whose rate is NaN are skipped and
        /// keep their Logging state.
        /// </summary>
        public void StartLogging(NMEAMessageType eMsgType)
        {
            //check satellite output rate and if the logging rate is smaller than the output rate -> set it anyway
            OutputDataRate eDataRate = GetSupportedPositionRate();

            // The receiver's position rate is read once, before the loop, and used to limit
            // logging rates below one second.
            foreach (NMEALoggingInfo info in m_lstMsgLogInfo)
            {
                NMEALoggingInfo loggingInfoNew = info;

                if (eMsgType == NMEAMessageType.Unknown || eMsgType == loggingInfoNew.MessageType)
                {
                    if (double.IsNaN(loggingInfoNew.LoggingRate))
                        continue;

                    loggingInfoNew.Logging = true;

                    switch (loggingInfoNew.MessageType)
                    {
                        case NMEAMessageType.ZDA:
                            loggingInfoNew = null;
                            break;

                        case NMEAMessageType.GGA:
                            m_bLogGGAMsg = true;
                            break;

                        case NMEAMessageType.GGQ:
                        case NMEAMessageType.LLK:
                        case NMEAMessageType.LLQ:
                            {
                                if (loggingInfoNew.MessageType == NMEAMessageType.GGQ)
                                    m_bLogGGQMsg = true;
                                else if (loggingInfoNew.MessageType == NMEAMessageType.LLK)
                                    m_bLogLLKMsg = true;
                                else
                                    m_bLogLLQMsg = true;

                                //auto enable GGA
                                NMEALoggingInfo ggaInfo = m_lstMsgLogInfo[m_lstMsgLogInfo.IndexOf(new NMEALoggingInfo(NMEAMessageType.GGA))];	// take old info
                                // GGQ, LLK and LLQ are derived from GGA, so GGA output is
                                // requested at the derived rate. No request is sent when GGA is
                                // already logging at an equal or smaller rate. The new info object
                                // only carries the request and is not added to m_lstMsgLogInfo.
                                if (ggaInfo.IsLogging() && ggaInfo.LoggingRate <= loggingInfoNew.LoggingRate)
                                    loggingInfoNew = null;	// no change needed
                                else
                                    loggingInfoNew = new NMEALoggingInfo(NMEAMessageType.GGA, loggingInfoNew.LoggingRate);
                            }
                            break;

                        case NMEAMessageType.GST:
                            break;
                    }

                    if (loggingInfoNew != null)
                    {
                        // For entries taken straight from the list, this limit also changes the
                        // stored LoggingRate. For example, at 1 Hz a rate of 0.5 gives 1 / 1.0 =
                        // 1.0, and at 5 Hz a rate of 0.1 gives 1 / 5.0 = 0.2.
                        if (loggingInfoNew.LoggingRate < 1.0)    // for a satellite's lower output rate
                        {
                            double dDataRate = ConvertDataRate(eDataRate);
                            if (loggingInfoNew.LoggingRate < 1.0 / dDataRate)
                            {
                                loggingInfoNew.LoggingRate = 1.0 / dDataRate;
                            }
                        }

                        OnStartLoggingNMEAMessage(loggingInfoNew.MessageType, loggingInfoNew.LoggingRate);
                    }

                    if (eMsgType != NMEAMessageType.Unknown)
                        break;
                }
            }
        }

        /// <summary>
        /// Changing a rate restarts logging of that type so the receiver takes the new rate.
        /// Setting NaN stops it and leaves it stopped. An equal rate does nothing, but because NaN
        /// never equals NaN, setting NaN again still goes through the stop path.
        /// </summary>
        public void SetLoggingRate(NMEAMessageType MsgType, double Rate)
        {
            foreach (NMEALoggingInfo info in m_lstMsgLogInfo)
            {
                if (MsgType == info.MessageType)
                {
                    if (info.LoggingRate == Rate)
                        break;

                    // The previous state is captured before StopLogging clears it, so only a type
                    // that was logging is restarted.
                    bool bLogging = info.IsLogging();
                    if (bLogging == true)
                        StopLogging(MsgType);

                    info.LoggingRate = Rate;

                    if (bLogging == true && double.IsNaN(Rate) == false)
                        StartLogging(MsgType);

                    break;
                }
            }
        }

        /// <summary>
        /// Returns the list entry itself, not a copy, or null when the type is not in the list.
        /// </summary>
        public INMEALoggingInfo GetLoggingInfo(NMEAMessageType MsgType)
        {
            INMEALoggingInfo retVal = null;
            foreach (NMEALoggingInfo info in m_lstMsgLogInfo)
            {
                if (MsgType == info.MessageType)
                {
                    retVal = info;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// ConvertAll builds a new list, so callers cannot add or remove entries. The entries in it
        /// are still the same objects held by the device.
        /// </summary>
        public IEnumerable<INMEALoggingInfo> GetLoggingInfo()
        {
            Converter<NMEALoggingInfo, INMEALoggingInfo> ConvertLoggingInfo;
            ConvertLoggingInfo = delegate (NMEALoggingInfo li)
            {
                return li;
            };
            //do a 'light' copy to the IEnumerable prior to avoid unwanted modifications of interface directly.
            return m_lstMsgLogInfo.ConvertAll<INMEALoggingInfo>(ConvertLoggingInfo);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fixes the set and order of loggable types. Search-based lookups such as GetLoggingInfo,
        /// and the IndexOf lookup of GGA in StartLogging, depend on each type being present exactly
        /// once.
        /// </summary>
        private void InitNMEAMessagingSystem()
        {
            m_lstMsgLogInfo = new List<NMEALoggingInfo>();
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GGA));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GSA));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GSV));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GLL));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.RMC));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.VTG));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.ZDA));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GGQ));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GST));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.LLK));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.LLQ));
        }

        /// <summary>
        /// GGA is always handled here, even when GGA itself is not logging, because GGQ, LLK and
        /// LLQ are derived from it. Other types return early unless their entry is logging.
        /// </summary>
        private void OnNMEAMessage(INMEAMessage msgNMEA)	// Modification of GPGGA message for using with custom grids 
        {
            try
            {
                NMEAMessageType eMsgType = msgNMEA.MessageType;

                NMEALoggingInfo logInfo = m_lstMsgLogInfo.Find(x => x.MessageType == eMsgType && x.IsLogging() == true);
                if (logInfo == null && eMsgType != NMEAMessageType.GGA)
                    return;

                // When m_bLimitsExceeded is set, the position of every forwarded sentence is
                // invalidated, and GGA-derived LLQ/LLK messages are built from the invalidated
                // GGA.
                if (m_bLimitsExceeded == true)
                {
                    ((NMEAMessage)msgNMEA).InvalidatePosition();
                }

                LLKMessage llkMessage = null;
                LLQMessage llqMessage = null;
                double dHeightWGS84 = double.NaN;

                #region "GGA message"

                if (eMsgType == NMEAMessageType.GGA)
                {
                    GGAMessage msgGGA = msgNMEA as GGAMessage;

                    if (m_bLimitsExceeded == true)
                    {
                        msgGGA.InvalidatePosition();

                        if (m_bLogLLQMsg)
                            llqMessage = new LLQMessage(msgGGA);

                        if (m_bLogLLKMsg)
                            llkMessage = new LLKMessage(msgGGA);
                    }
                    else
                    {
                        try
                        {
                            // Ellipsoidal height is the GGA height plus geoid undulation. For
                            // example, 400.0 + 48.0 gives 448.0. When the undulation is missing,
                            // the GGA height is used as it is.
                            dHeightWGS84 = double.IsNaN(msgGGA.GeoidUndulation) == true ? msgGGA.Height : msgGGA.Height + msgGGA.GeoidUndulation;

                            // A projection is needed for LLK or LLQ, or when GGA or GGQ is logged
                            // with a custom or file geoid or a datum transformation.
                            if (m_bLogLLKMsg || m_bLogLLQMsg || (m_bLogGGAMsg && (m_eGeoidModelType == GeoidModelType.GeoidModelCustom || m_eGeoidModelType == GeoidModelType.GeoidModelFile || m_DatumTransformation != null)) ||
                     (m_bLogGGQMsg && (m_eGeoidModelType == GeoidModelType.GeoidModelCustom || m_eGeoidModelType == GeoidModelType.GeoidModelFile || m_DatumTransformation != null)))
                            {
                                if (m_SpatialReference == null)
                                {
                                    // With GGQ as the only requester and no geoid model, a missing
                                    // spatial reference is not reported.
                                    if (m_bLogGGQMsg == false || m_eGeoidModelType != GeoidModelType.GeoidModelNone)
                                    {
                                        log.Debug("GGA/GGQ or LLQ message could not be modified because there is no SpatialReference set.");
                                    }
                                }
                                else
                                {
                                    // LLK and LLQ need a projected coordinate system. With any
                                    // other reference they are emitted with an invalid position,
                                    // and the GGA is left as it is.
                                    if ((m_bLogLLKMsg || m_bLogLLQMsg) && trycast<SpatialReferences.IProjectedCoordinateSystem>.obj(m_SpatialReference) == false)
                                    {
                                        if (m_bLogLLKMsg)
                                        {
                                            llkMessage = new LLKMessage(msgGGA);
                                            llkMessage.InvalidatePosition();
                                        }
                                        if (m_bLogLLQMsg)
                                        {
                                            llqMessage = new LLQMessage(msgGGA);
                                            llqMessage.InvalidatePosition();
                                        }
                                    }
                                    else
                                    {
                                        double[] outPoint = new double[3];
                                        double[] posHWGS84 = new double[3] { msgGGA.Longitude, msgGGA.Latitude, dHeightWGS84 };

                                        // A missing latitude or longitude throws here, so the
                                        // catch below invalidates the GGA and any LLK/LLQ.
                                        if (double.IsNaN(posHWGS84[0]) || double.IsNaN(posHWGS84[1]))
                                            throw new Exception("no position");

                                        // The output type is projected (grid) for LLK/LLQ and
                                        // geographic otherwise. The height is orthometric for an
                                        // orthometric transformation or a custom/file geoid, and
                                        // ellipsoidal otherwise.
                                        SpatialReferences.alrinorPointType type = (m_bLogLLKMsg || m_bLogLLQMsg ? SpatialReferences.alrinorPointType.AlrinorPointType2DCart : SpatialReferences.alrinorPointType.AlrinorPointTypeGeographic);
                                        type |= (((m_eTrfHeightKind != alrinorHeightKind.HeightKindBaseEllipsoidal) || m_eGeoidModelType == GeoidModelType.GeoidModelCustom || m_eGeoidModelType == GeoidModelType.GeoidModelFile) ? alrinorPointType.AlrinorPointType3DOrtho : alrinorPointType.AlrinorPointType3DSimple);

                                        // The WGS84 input is given as longitude, latitude and
                                        // ellipsoidal height, in that order: geographic with
                                        // ellipsoidal height whatever output is chosen.
                                        m_CrdSysWGS84.Project(alrinorPointType.AlrinorPointTypeGeographic | alrinorPointType.AlrinorPointType3DSimple, type,
                                                              m_SpatialReference, m_DatumTransformation, posHWGS84, outPoint);

                                        if (m_bLogLLKMsg || m_bLogLLQMsg)
                                        {
                                            if (m_bLogLLQMsg)
                                                llqMessage = new LLQMessage(msgGGA);
                                            if (m_bLogLLKMsg)
                                                llkMessage = new LLKMessage(msgGGA);

                                            SpatialReferences.IScalarReference zUnit = m_SpatialReference.ZUnit;
                                            SpatialReferences.IScalarReference xyUnit = m_SpatialReference.XYUnit;

                                            // LLK and LLQ coordinates are expressed in meters.
                                            // Plane and height values are only converted when
                                            // their unit is something other than meters, and the
                                            // two checks are made separately.
                                            if (xyUnit.Code != (int)alrinorScalarType.AlrinorDistanceMeter ||
                                                zUnit.Code != (int)alrinorScalarType.AlrinorDistanceMeter)
                                            {
                                                if (m_UnitMeter == null)
                                                {
                                                    SpatialReferences.IScalarReferenceFactory unitFactory = new SpatialReferences.ScalarReferenceFactoryClass();
                                                    m_UnitMeter = unitFactory.GetScalarReferenceByType((int)alrinorScalarType.AlrinorDistanceMeter);
                                                }

                                                if (xyUnit.Code != (int)alrinorScalarType.AlrinorDistanceMeter)
                                                {
                                                    outPoint[0] = xyUnit.Convert(outPoint[0], m_UnitMeter);
                                                    outPoint[1] = xyUnit.Convert(outPoint[1], m_UnitMeter);
                                                }

                                                if (zUnit.Code != (int)alrinorScalarType.AlrinorDistanceMeter)
                                                {
                                                    outPoint[2] = zUnit.Convert(outPoint[2], m_UnitMeter);
                                                }
                                            }

                                            // With the receiver's own geoid model, the height
                                            // written to LLK/LLQ is the untouched GGA height, not
                                            // the projected one.
                                            if (m_eGeoidModelType == GeoidModelType.GeoidModelSensor)
                                                outPoint[2] = msgGGA.Height;

                                            if (m_bLogLLQMsg)
                                                llqMessage.SetCoordinates(ref outPoint);
                                            if (m_bLogLLKMsg)
                                                llkMessage.SetCoordinates(ref outPoint);
                                        }

                                        // The GGA is rewritten for every projected case, not only
                                        // when LLK/LLQ are logged.
                                        if (m_eTrfHeightKind != alrinorHeightKind.HeightKindBaseEllipsoidal || m_eGeoidModelType == GeoidModelType.GeoidModelCustom || m_eGeoidModelType == GeoidModelType.GeoidModelFile)
                                        {
                                            msgGGA.Height = outPoint[2];
                                            // The custom model stores its average separation.
                                            // Otherwise the undulation is the gap between the two
                                            // heights, for example 448.0 - 400.0 = 48.0.
                                            msgGGA.GeoidUndulation = m_eGeoidModelType == GeoidModelType.GeoidModelCustom ? m_SpatialReference.Datum.Geoid.AverageGeoidSeparation : dHeightWGS84 - outPoint[2]; //Average separation
                                        }
                                        else if (m_eGeoidModelType == GeoidModelType.GeoidModelNone)
                                        {
                                            // dHeightWGS84 is updated too, so the GGQ built below
                                            // takes the projected height.
                                            msgGGA.Height = dHeightWGS84 = outPoint[2];
                                            msgGGA.GeoidUndulation = 0.0;  //It is already included in the height because of modification.
                                        }
                                    }
                                }
                            }
                            else if (m_SpatialReference != null && m_eGeoidModelType == GeoidModelType.GeoidModelNone)
                            {
                                // With a spatial reference but no geoid model and no projection
                                // needed, the GGA carries the ellipsoidal height and zero
                                // undulation.
                                msgGGA.Height = dHeightWGS84;
                                msgGGA.GeoidUndulation = 0.0;  //It is already included in the height because of modification.
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure during projection, including the missing-position
                            // exception above, invalidates the GGA and every LLK/LLQ being built,
                            // so no partly converted sentence is logged.
                            if (m_bLogLLQMsg)
                            {
                                llqMessage = new LLQMessage(msgGGA);
                                llqMessage.InvalidatePosition();
                            }
                            if (m_bLogLLKMsg)
                            {
                                llkMessage = new LLKMessage(msgGGA);
                                llkMessage.InvalidatePosition();
                            }
                            msgGGA.InvalidatePosition();
                            log.Debug("Failed to project the WGS84 coordinates. Possible reason: interpolation on geoid model and/or CSCS model failed.");
                        }
                    }

                    // The GGA hook only runs when GGA itself is logged.
                    if (m_bLogGGAMsg == true)
                        OnNMEAMessageModified(msgGGA);
                }
                #endregion

                // A GGA is forwarded only when GGA logging is on. Other types reaching this point
                // already passed the logging filter above.
                if (m_bLogGGAMsg == true || eMsgType != NMEAMessageType.GGA)
                {
                    OnNewNMEAMessage?.Invoke(msgNMEA);
                }

                if (msgNMEA.MessageType == NMEAMessageType.GGA)
                {
                    #region GGAQ Message

                    // Derived sentences are built after the GGA has been forwarded and from the
                    // same message, so they share any rewrite or invalidation applied above.
                    GGQMessage ggqMessage = null;
                    if (m_bLogGGQMsg)
                    {
                        //GGQMessage
                        ggqMessage = new GGQMessage(msgNMEA as GGAMessage);
                        // StdDev3D is left unset when limits are exceeded or no position is held.
                        if (m_bLimitsExceeded == false)
                        {
                            if (m_CurrentPosition != null)
                                ggqMessage.StdDev3D = m_CurrentPosition.StdDevPos3D;
                        }

                        //if no projection has been applied, then assign current wgs84 height, otherwise has been assigned before
                        if (m_bLimitsExceeded == false && m_eGeoidModelType == GeoidModelType.GeoidModelNone)
                            ggqMessage.Height = dHeightWGS84;

                        OnNMEAMessageModified(ggqMessage);
                        OnNewNMEAMessage?.Invoke(ggqMessage);
                    }

                    // An LLQ or LLK only goes out if one was built above. With no spatial
                    // reference set, none is built.
                    if (m_bLogLLQMsg && llqMessage != null)
                    {
                        if (m_CurrentPosition != null)
                            llqMessage.StdDev3D = m_CurrentPosition.StdDevPos3D;
                        OnNMEAMessageModified(llqMessage);
                        OnNewNMEAMessage?.Invoke(llqMessage);
                    }

                    if (m_bLogLLKMsg && llkMessage != null)
                    {
                        if (m_CurrentPosition != null)
                            llkMessage.GDOP = m_CurrentPosition.GDOP;
                        OnNMEAMessageModified(llkMessage);
                        OnNewNMEAMessage?.Invoke(llkMessage);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Returns true as soon as one matching entry is logging. A null array matches every entry.
        /// </summary>
        private bool IsLogging(NMEAMessageType[] arrMsgType)
        {
            bool retVal = false;

            for (int i = 0; i < m_lstMsgLogInfo.Count && retVal == false; i++)
            {
                if (arrMsgType == null)
                {
                    retVal = m_lstMsgLogInfo[i].IsLogging();
                }
                else
                {
                    for (int j = 0; j < arrMsgType.Length; j++)
                    {
                        if (m_lstMsgLogInfo[i].MessageType == arrMsgType[j])
                        {
                            retVal = m_lstMsgLogInfo[i].IsLogging();
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets every per-system count to -1, below any real count, so the next GSV cycle always
        /// reports new totals. It then announces zero satellites for all systems.
        /// </summary>
        private void ResetSatelliteInfoSystem()
        {
            try
            {
                for (int i = 0; i < m_arrNumVisibleSats.Length; i++)
                {
                    m_arrNumVisibleSats[i] = -1;
                }

                FireOnVisibleSatellitesChanged(GNSSSystem.All, 0);
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }

            
        }

        /// <summary>
        /// Turns the receiver's output rate into Hz. Any value not listed falls back to 1.0 Hz.
        /// </summary>
        private double ConvertDataRate(OutputDataRate eDataRate)
        {
            double dDataRate = 1.0;
            switch (eDataRate)
            {
                case OutputDataRate.OutputDataRate10Hz:
                    dDataRate = 10.0; break;

                case OutputDataRate.OutputDataRate5Hz:
                    dDataRate = 5.0; break;

                case OutputDataRate.OutputDataRate2Hz:
                    dDataRate = 2.0; break;

                case OutputDataRate.OutputDataRate1Hz:
                    dDataRate = 1.0; break;

                case OutputDataRate.OutputDataRate0dot2Hz:
                    dDataRate = 0.2; break;

                case OutputDataRate.OutputDataRate0dot1Hz:
                    dDataRate = 0.1; break;

                case OutputDataRate.OutputDataRate0dot05Hz:
                    dDataRate = 0.05; break;

                case OutputDataRate.OutputDataRate0dot02Hz:
                    dDataRate = 0.02; break;

                case OutputDataRate.OutputDataRate0dot01Hz:
                    dDataRate = 0.01; break;
            }

            return dDataRate;
        }

        #endregion

        /// <summary>
        /// A frame is complete once it holds more than two bytes and ends in CR (13) LF (10), which
        /// ends every NMEA sentence.
        /// </summary>
        private bool IsMessageComplete(byte[] arrMsg, int nSize)
        {
            return (arrMsg != null && nSize > 2 && arrMsg[nSize - 2] == 13 && arrMsg[nSize - 1] == 10) ? true : false;
        }
    }
}
