/*
 * Turns binary receiver messages into position, accuracy and satellite-tracking state, keeps a
 * per-system satellite list from NMEA GSV sentences, and sends the receiver commands that start
 * NMEA logging. A best-position message fills or reuses the shared m_CurrentPosition, and a later
 * DOP message adds dilution values to that same object. Binary satellite messages rebuild the
 * per-system tracked counts in m_arrNumTrackedSats, where -1 marks a system with nothing counted,
 * and each changed entry raises an event. A timer check clears these counts when best-position
 * messages stop arriving, using m_dtLastPositionMsg as the shared timestamp.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.NMEA;


namespace ALRINOR.Renvirio.GNSS.Devices
{
    internal partial class GNSSNovatelDevice : 
        IGNSSPositioningSystem,
        IGNSSSatelliteInfoSystem,
        INMEAMessagingSystem,
        IInspectQualityGates
    {
        #region IGNSSPositioningSystem

        #region Custom functions
        /// <summary>
        /// Handles every binary message for the positioning side. It first checks the system time
        /// and the quality gates, then stops if m_bBetaLicenseExpired is set. BestPosition and
        /// PseudoRangeDOP messages are then decoded, and any other type is ignored after these
        /// checks. All exceptions are logged and swallowed, so one bad message never stops the next
        /// one from being handled.
        /// </summary>
        private void GNSSPositioningSystem_OnBinaryMessage(NovatelMessage Msg)
        {
            try
            {
                CheckSystemTime(Msg);

                if (m_QualityGatesInspector != null)
                {
                    // The gates are checked against the position from earlier messages, because
                    // m_CurrentPosition is only replaced further down.
                    m_bLimitsExceeded = !m_QualityGatesInspector.CheckQualityGates(m_CurrentPosition);
                }

                if (m_bBetaLicenseExpired == true)
                {
                    return; //Disable output when beta license has been expired
                }
                // Runs before the switch, so it sees every message that gets past the license
                // check, whatever its type.
                ManageStaticIntervalTime(Msg);
                switch (Msg.Type)
                {
                    case NovatelMessageType.BestPosition:

                        // Stays NaN if no position is available, and that NaN is what
                        // StdDevPosition receives below.
                        double dPosAccuracy = double.NaN;
                        // Uses local wall-clock time. GNSSSatelliteInfoSystem_OnSystemTimer
                        // compares this stamp with its own time argument to detect that position
                        // messages have stopped.
                        m_dtLastPositionMsg = DateTime.Now;
                        GNSSSolutionType eSolType = GNSSSolutionType.NoPosition;
                        NovatelBestPositionMessage bestPosMsg = (NovatelBestPositionMessage)Msg;

                        if (!SysUtil.IsRenvirio20())
                            SendCommand("");

                        // A position type of 0 or any non-zero solution status counts as no
                        // position. The cached position and height deviation are then cleared.
                        if (bestPosMsg.ulPositionType == 0u || bestPosMsg.ulSolutionStatus != 0u)
                        {
                            m_CurrentPosition = null;
                            m_dStdDevHeight = double.NaN;
                            // Satellite counts are reset only when the previous state had a
                            // position, so repeated no-position messages do not fire reset events
                            // again.
                            if (this.PositionType != GNSSSolutionType.NoPosition)
                            {
                                GNSSSatelliteInfoSystem_Reset();
                            }

                            if (OnPositionLost != null)
                            {
                                // OnPositionLost fires only on the change from having a position
                                // to losing it. m_bPositionLost suppresses the event for every
                                // later no-position message until a valid one clears the flag.
                                if (m_bPositionLost == false)
                                {
                                    OnPositionLost.Invoke();
                                }
                            }

                            m_bPositionLost = true;
                            log.Debug("No position available");
                        }
                        else
                        {
                            m_bPositionLost = false;

                            double dVariancePos1 = bestPosMsg.fStdDevLat * bestPosMsg.fStdDevLat;
                            double dVariancePos2 = bestPosMsg.fStdDevLong * bestPosMsg.fStdDevLong;
                            double dVarianceHeight = bestPosMsg.fStdDevHeight * bestPosMsg.fStdDevHeight;
                            // The existing position object is reused once one exists, so listeners
                            // that kept the reference from an earlier OnNewPosition see it change
                            // in place.
                            GNSSPosition position = m_CurrentPosition == null ? new GNSSPosition() : m_CurrentPosition; 

                            // The factor scales standard deviations and is squared before use,
                            // because it is applied to variances. For example, type 16 with a
                            // UHFAlrinor antenna gives 1.2, which squares to 1.44, so a reported
                            // 1.0 m deviation becomes 1.2 m. Type 18 gives 0.5, and other types
                            // below 48 give 0.3. Types 48 and above keep 1.
                            double dFactorStdDev = 1; //Factor used to scale standard deviations
                            if (bestPosMsg.ulPositionType == 16u ||
                                bestPosMsg.ulPositionType == 19u)
                            {
                                dFactorStdDev = m_RoverAntenna.Code == GNSSAntennaCode.UHFAlrinor ? 1.2 : 1.0;
                            }
                            else if (bestPosMsg.ulPositionType == 18u)
                            {
                                dFactorStdDev = 0.5;
                            }
                            else if (bestPosMsg.ulPositionType < 48u)
                            {
                                dFactorStdDev = 0.3;
                            }
                            dFactorStdDev *= dFactorStdDev;

                            dVariancePos1 *= dFactorStdDev;
                            dVariancePos2 *= dFactorStdDev;
                            dVarianceHeight *= dFactorStdDev;

                            //The error estimates are assumed to be 1 sigma (~68% level)
                            if (m_bSingleFrequencyAntenna ||
                                bestPosMsg.ulPositionType == 18u)
                            {
                                // These floors apply to the combined horizontal variance and to
                                // the height variance, which means a minimum accuracy of 0.7 m for
                                // type 18 and 0.4 m otherwise. For example, type 18 with 0.4 m
                                // latitude and 0.3 m longitude deviations scales to variances 0.04
                                // and 0.0225, which sum to 0.0625. The factor is then 0.49 /
                                // 0.0625 = 7.84, which lifts them to 0.3136 and 0.1764, so the
                                // accuracy becomes 0.7 m.
                                double dMinVarPosXY = bestPosMsg.ulPositionType == 18u ? 0.49 : 0.16; // with maxError = 0.7/0.4m
                                double dMinVarHeight = bestPosMsg.ulPositionType == 18u ? 0.49 : 0.16;// with maxError = 0.7/0.4m

                                // Both horizontal variances are scaled by one factor, so their
                                // ratio is kept. A zero sum is left alone so the division cannot
                                // divide by zero.
                                if (dVariancePos1 + dVariancePos2 < dMinVarPosXY && dVariancePos1 + dVariancePos2 != 0)
                                {
                                    dFactorStdDev = dMinVarPosXY / (dVariancePos1 + dVariancePos2);
                                    dVariancePos1 *= dFactorStdDev;
                                    dVariancePos2 *= dFactorStdDev;
                                }

                                if (dVarianceHeight < dMinVarHeight && dVarianceHeight != 0)
                                {
                                    dFactorStdDev = dMinVarHeight / dVarianceHeight;
                                    dVarianceHeight *= dFactorStdDev;
                                }
                            }

                            // Y comes from the latitude variance and X from the longitude
                            // variance. The horizontal accuracy is the root of their sum, for
                            // example the root of 0.49, which is 0.7 m.
                            double dStdDevPosY = Math.Sqrt(dVariancePos1);
                            double dStdDevPosX = Math.Sqrt(dVariancePos2);
                            dPosAccuracy = Math.Sqrt(dVariancePos1 + dVariancePos2);
                            m_dStdDevHeight = Math.Sqrt(dVarianceHeight);

                            eSolType = GNSSSolutionType.NoPosition;
                            // Maps the raw position type to the coarser solution type that
                            // listeners see. Types 68 and 77 count as autonomous and 69 and 78 as
                            // fixed RTK; each of these pairs is also logged. Unlisted types fall
                            // to NoPosition even though coordinates are still written below.
                            switch (bestPosMsg.ulPositionType)
                            {
                                case 16u:
                                case 19u:
                                    eSolType = GNSSSolutionType.Autonomous;
                                    break;
                                case 68u:
                                case 77u:
                                    eSolType = GNSSSolutionType.Autonomous;
                                    log.Debug("PPP position converging");
                                    break;
                                case 17u:
                                case 18u:
                                case 20u:
                                case 64u:
                                case 65u:
                                    eSolType = GNSSSolutionType.DGPS;
                                    break;
                                case 32u:
                                case 33u:
                                case 34u:
                                    eSolType = GNSSSolutionType.FloatRTK;
                                    break;
                                case 48u:
                                case 49u:
                                case 50u:
                                    eSolType = GNSSSolutionType.FixedRTK;
                                    break;
                                case 69u:
                                case 78u:
                                    eSolType = GNSSSolutionType.FixedRTK;
                                    log.Debug("PPP position converged");
                                    break;
                                default:
                                    eSolType = GNSSSolutionType.NoPosition;
                                    break;
                            }                            

                            // Orthometric heights is NOVATEL message: HAE = MSL + Undulation
                            double dAntHgt_h = bestPosMsg.dHeight + bestPosMsg.fUndulation - m_dAntennaHeight; // HAE
                            // The receiver reports degrees, while SetCoordinates and the
                            // occupation list take radians.
                            double dLat_rad = bestPosMsg.dLat * Math.PI / 180.0;
                            double dLon_rad = bestPosMsg.dLong * Math.PI / 180.0;
                            position.SetStandardDeviations(dStdDevPosX, dStdDevPosY, m_dStdDevHeight);
                            position.SetCoordinates(eSolType, dLon_rad, dLat_rad, dAntHgt_h, bestPosMsg.fUndulation);

                            DateTime dtGNSSTime;
                            // Builds the position time from the message header's GPS week and
                            // milliseconds, not from local time.
                            GNSSTime.Convert(bestPosMsg.MsgHdr.MsgTime.unGPSweek, bestPosMsg.MsgHdr.MsgTime.ulGPSMilliSeconds, out dtGNSSTime);
                            position.Time = dtGNSSTime;

                            position.ReferenceStationId = bestPosMsg.strRefStationId;
                            position.NumberOfUsedSatellites = bestPosMsg.byNumSatsUsed;
                            position.NumberOfTrackedSatellites = bestPosMsg.byNumSatsTracked;
                            position.AgeOfDifferentialCorrections = bestPosMsg.fDifferentialAge;

                            // While a point is being occupied, each fix is added to
                            // m_lstCoordinates under a lock on the list itself. This keeps the
                            // collapse and the add below as one step for any code that locks the
                            // same list.
                            if (m_bStartOccupyPoint)
                            {
                                lock (m_lstCoordinates)
                                {
                                    // At 20 entries the list is replaced by a single entry built
                                    // from the Position property, with a weight of the first
                                    // entry's weight plus 19. The first collapse turns 20 entries
                                    // of weight 1 into weight 20. The next one turns that entry
                                    // plus 19 new ones into weight 39, so the weight counts the
                                    // fixes folded in.
                                    if (m_lstCoordinates.Count == 20)
                                    {
                                        IGNSSPosition oldest = Position;
                                        IGNSSPositionQuality q = oldest;
                                        int nWeight = m_lstCoordinates[0].nWeight + 19; // calculate from last and discard weights
                                        m_lstCoordinates.Clear();

                                        GEOCOORD item = new GEOCOORD(oldest.Latitude, oldest.Longitude, oldest.Height,
                                            q.StdDevLatitude, q.StdDevLongitude, q.StdDevHeight, nWeight);
                                        m_lstCoordinates.Add(item);
                                    }

                                    // New entries have weight 1 and take latitude, longitude and
                                    // height in radians and metres, matching the argument order
                                    // used in the collapsed entry.
                                    m_lstCoordinates.Add(new GEOCOORD(dLat_rad, dLon_rad, dAntHgt_h, dStdDevPosY, dStdDevPosX, m_dStdDevHeight, 1));
                                }
                            }

                            if (OnNewPosition != null)
                            {
                                // Listeners are called before m_CurrentPosition is assigned. On
                                // the first fix after a loss, m_CurrentPosition is still null
                                // during the callback.
                                OnNewPosition(position);
                            }

                            m_CurrentPosition = position;

                            log.Debug(String.Format("Position: type: {0} lat: {1} lon: {2} hgt: {3:0.000} StdDevPos: {4:0.000} StdDevHgt: {5:0.000} StdDevNov ({6:0.000} / {7:0.000} / {8:0.000})",
                                bestPosMsg.ulPositionType, dLat_rad, dLon_rad, bestPosMsg.dHeight, dPosAccuracy, m_dStdDevHeight, bestPosMsg.fStdDevLat, bestPosMsg.fStdDevLong, bestPosMsg.fStdDevHeight));
                        }
                        // Runs for both branches, so a lost position publishes NoPosition and a
                        // NaN accuracy.
                        PositionType = eSolType;
                        StdDevPosition = dPosAccuracy;
                        break;
                    case NovatelMessageType.PseudoRangeDOP:

                        // DOP values are attached only to an existing position. DOP messages that
                        // arrive while no position exists are dropped.
                        if (m_CurrentPosition != null)
                        {
                            bool bNotify = false;
                            NovatelPseudoRangeDOPMessage dopMsg = (NovatelPseudoRangeDOPMessage)Msg;
                            if (OnDOPValuesChanged != null)
                            {
                                // The change test has to run before SetDOPValues, because after it
                                // the values would always match. Only HDOP, VDOP and TDOP are
                                // compared, so a change in PDOP or GDOP alone raises no event.
                                bNotify = (m_CurrentPosition.HDOP != dopMsg.dop.fHDOP) || (m_CurrentPosition.VDOP != dopMsg.dop.fVDOP) || (m_CurrentPosition.TDOP != dopMsg.dop.fTDOP);                                
                            }
                            m_CurrentPosition.SetDOPValues(dopMsg.dop.fHDOP, dopMsg.dop.fVDOP, dopMsg.dop.fTDOP, dopMsg.dop.fPDOP, dopMsg.dop.fGDOP);

                            if (bNotify && OnDOPValuesChanged != null)
                            {
                                OnDOPValuesChanged(m_CurrentPosition);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #endregion 

        #region IGNSSSatelliteInfoSystem

        #region Custom functions
        /// <summary>
        /// Tracked counts are reported per system as the enum value. -1 is reported after a reset
        /// and whenever no satellite of that system was counted.
        /// </summary>
        public event GNSSSatelliteInfoSystemEvents.OnTrackedSatellitesChangedEventHandler OnTrackedSatellitesChanged;
        public event GNSSSatelliteInfoSystemEvents.OnVisibleSatellitesChangedEventHandler OnVisibleSatellitesChanged;
        public event GNSSSatelliteInfoSystemEvents.OnSatellitesInfoChangedEventHandler OnSatellitesInfoChanged;

        /// <summary>
        /// Reads a count by enum value minus one, so a system must lie within the counter array. A
        /// single system reports -1 as 0. All sums only the positive entries, so two systems at 5
        /// and one at -1 give 10.
        /// </summary>
        public int QueryNumTrackedSatellites(GNSSSystem System)
        {
            if (System != GNSSSystem.All)
            {
                int value = m_arrNumTrackedSats[((int)System) - 1];
                if (value < 0)
                    value = 0;
                return value;
            }
            else
            {
                int value = 0;
                foreach (int val in m_arrNumTrackedSats)
                {
                    if (val > 0)
                    {
                        value += val;
                    }
                }
                return value;
            }
        }

        public int QueryNumVisibleSatellites(GNSSSystem System)
        {
            if (System != GNSSSystem.All)
                throw new Exception("Not yet supported");
            return m_nNumVisibleSats;
        }

        /// <summary>
        /// Flattens the per-system lists into a new list on each call. If copying fails, the
        /// exception is logged and the list gathered so far is returned.
        /// </summary>
        public IEnumerable<IGNSSSatelliteInfo> GetSatellites()
        {
            List<IGNSSSatelliteInfo> Satellites = null;
            try
            {
                Satellites = new List<IGNSSSatelliteInfo>();
                foreach (KeyValuePair<GNSSSystem, List<IGNSSSatelliteInfo>> kvp in m_dicSatInfo)
                {
                    foreach (IGNSSSatelliteInfo info in kvp.Value)
                    {
                        Satellites.Add(info);
                    }
                }
                return Satellites;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return Satellites;
        }

        /// <summary>
        /// Classifies a PRN by fixed ranges: 1 to 32 is GPS, 38 to 61 is GLONASS and 120 to 138 is
        /// SBAS. Any other PRN returns None, and callers skip it.
        /// </summary>
        private GNSSSystem GetSatelliteSystemFromPRN(uint ulPRN)        
        {
            GNSSSystem eSystem;
            if (ulPRN >= 1u && ulPRN <= 32u)
            {
                eSystem = GNSSSystem.GPS;
            }
            else if (ulPRN >= 38u && ulPRN <= 61u)
            {
                eSystem = GNSSSystem.GLONASS;
            }
            else if (ulPRN >= 120u && ulPRN <= 138u)
            {
                eSystem = GNSSSystem.SBAS;
            }
            else
            {
                eSystem = GNSSSystem.None;
            }
            return eSystem;
        }

        /// <summary>
        /// Sets every tracked counter to -1 and raises OnTrackedSatellitesChanged for each index,
        /// whether or not its value was already -1.
        /// </summary>
        private void GNSSSatelliteInfoSystem_Reset()
        {
            try
            {
                for (int i = 0; i < m_arrNumTrackedSats.Length; i++)
                {
                    m_arrNumTrackedSats[i] = -1;
                    if (OnTrackedSatellitesChanged != null)
                    {
                        OnTrackedSatellitesChanged((GNSSSystem)(i + 1), m_arrNumTrackedSats[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void GNSSSatelliteInfoSystem_OnConnect()
        {
            try
            {
                GNSSSatelliteInfoSystem_Reset();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// After the reset, tracked and visible counts of -1 are also raised for every enum value
        /// from 1 up to, but not including, All.
        /// </summary>
        private void GNSSSatelliteInfoSystem_OnDisconnect()
        {
            try
            {
                GNSSSatelliteInfoSystem_Reset();

                if (OnTrackedSatellitesChanged != null)
                {
                    for (int i = 1; i < (int)GNSSSystem.All; i++)
                    {
                        OnTrackedSatellitesChanged((GNSSSystem)i, -1);
                    }
                }

                if (OnVisibleSatellitesChanged != null)
                {
                    for (int i = 1; i < (int)GNSSSystem.All; i++)
                    {
                        OnVisibleSatellitesChanged((GNSSSystem)i, -1);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Treats more than 2 seconds without a best-position message as lost tracking. The time
        /// check is skipped until the first such message sets the timestamp.
        /// </summary>
        private void GNSSSatelliteInfoSystem_OnSystemTimer(DateTime dt)
        {
            if (m_dtLastPositionMsg != null)
            {
                if ((dt - m_dtLastPositionMsg.Value).TotalSeconds > 2)
                {
                    // Resets and notifications happen only when a count is still non-zero, so each
                    // later timer tick without position messages raises no further events.
                    if (QueryNumTrackedSatellites(GNSSSystem.All) > 0)
                    {
                        GNSSSatelliteInfoSystem_Reset();
                    }

                    if (QueryNumVisibleSatellites(GNSSSystem.All) > 0)
                    {
                        m_nNumVisibleSats = 0;
                        if (OnVisibleSatellitesChanged != null)
                        {
                            OnVisibleSatellitesChanged(GNSSSystem.All, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the visible-satellite total from GSV sentences and rebuilds the satellite list
        /// of each system that appears in the current GSV sequence.
        /// </summary>
        private void GNSSSatelliteInfoSystem_OnNMEAMessage(INMEAMessage Message)
        {
            try
            {
                if (Message is IGSVMessage)
                {
                    IGSVMessage msgGSV = Message as IGSVMessage;

                    int nNumVisSats = msgGSV.TotalNumberOfSatsInView;
                    // The total is taken from every sentence of a sequence, but the event fires
                    // only when the value actually changes.
                    if (m_nNumVisibleSats != nNumVisSats)
                    {
                        m_nNumVisibleSats = nNumVisSats;
                        if (OnVisibleSatellitesChanged != null)
                        {
                            OnVisibleSatellitesChanged(GNSSSystem.All, m_nNumVisibleSats);
                        }
                    }

                    // m_lstSatSys records which systems have appeared since the first sentence of
                    // the current sequence, so clearing it starts a new sequence.
                    if (msgGSV.MessageNumber == 1)
                    {
                        // first clear systems
                        m_lstSatSys.Clear();
                    }

                    foreach (IGNSSSatelliteInfo inf in msgGSV.SatelliteInfo)
                    {
                        GNSSSatelliteInfo info = new GNSSSatelliteInfo(inf.SatelliteNr, inf.Elevation, inf.Azimuth, inf.SignalNoiseRatio);

                        List<IGNSSSatelliteInfo> lstSatellites;
                        // The first time a system appears in a sequence, its old list is dropped
                        // so it is rebuilt from this sequence alone. Systems missing from the
                        // sequence keep their previous satellites.
                        if (m_lstSatSys.Contains(info.Type) == false)
                        {
                            m_lstSatSys.Add(info.Type);

                            if (m_dicSatInfo.ContainsKey(info.Type))
                            {
                                m_dicSatInfo.Remove(info.Type);
                            }
                        }

                        if (m_dicSatInfo.TryGetValue(info.Type, out lstSatellites) == false)
                        {
                            lstSatellites = new List<IGNSSSatelliteInfo>();
                            m_dicSatInfo.Add(info.Type, lstSatellites);
                        }
                        lstSatellites.Add(info);
                    }

                    // The full list is published only after the last sentence of a sequence, so
                    // listeners never get a half-built set.
                    if (OnSatellitesInfoChanged != null && (msgGSV.MessageNumber == msgGSV.TotalNumberOfMessages))                    
                    {
                        OnSatellitesInfoChanged(GetSatellites());
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Rebuilds tracked-satellite counts from binary messages. A GR10 sensor counts PRNs from
        /// PseudoRangeDOP messages into four slots, and other sensors count BestSatellites entries
        /// into six slots. Only the slots whose count differs are written and reported.
        /// </summary>
        private void GNSSSatelliteInfoSystem_OnBinaryMessage(NovatelMessage Msg)
        {
            try
            {
                if (m_eSensorType == GNSSSensorType.GR10)
                {
                    if (Msg.Type == NovatelMessageType.PseudoRangeDOP)
                    {
                        // Slots start at -1. The first satellite of a system sets its slot to 1
                        // and each further one adds 1, so three GPS PRNs give 3, while a system
                        // with none stays at -1.
                        int[] arrNumNewTrackedSats1 = { -1, -1, -1, -1 };
                        NovatelPseudoRangeDOPMessage msg1 = Msg as NovatelPseudoRangeDOPMessage;
                        if (msg1.arrTrackedPRN != null)
                        {
                            for (int i = 0; i < msg1.arrTrackedPRN.Length; i++)
                            {
                                GNSSSystem eSysTmp = GetSatelliteSystemFromPRN(msg1.arrTrackedPRN[i]);
                                if (eSysTmp != GNSSSystem.None)
                                {
                                    int nSys = (int)eSysTmp - 1;
                                    arrNumNewTrackedSats1[nSys] = (arrNumNewTrackedSats1[nSys] <= 0 ? 1 : arrNumNewTrackedSats1[nSys] + 1);
                                }
                            }
                        }

                        // update tracked satellites counters
                        for (int i = 0; i < arrNumNewTrackedSats1.Length; i++)
                        {
                            if (arrNumNewTrackedSats1[i] != m_arrNumTrackedSats[i])
                            {
                                m_arrNumTrackedSats[i] = arrNumNewTrackedSats1[i];
                                if (OnTrackedSatellitesChanged != null)
                                {
                                    OnTrackedSatellitesChanged((GNSSSystem)(i + 1), arrNumNewTrackedSats1[i]);
                                }
                            }
                        }
                    }
                }
                else if (Msg.Type == NovatelMessageType.BestSatellites)
                {
                    int[] arrNumNewTrackedSats2 = { -1, -1, -1, -1, -1, -1 };
                    NovatelBestSatellitesMessage msg2 = Msg as NovatelBestSatellitesMessage;
                    if (msg2.arrSatInfo != null)
                    {
                        for (int i = 0; i < msg2.arrSatInfo.Length; i++)
                        {
                            uint ulStatus = msg2.arrSatInfo[i].ulStatus;
                            // Only entries with status 0, 12 or 26, or system 2 with status 11 or
                            // 17, are counted. All other entries are skipped.
                            if ((ulStatus != 0u) &&
                                (ulStatus != 12u) &&
                                (ulStatus != 26u) &&
                                ((msg2.arrSatInfo[i].ulSystem != 2u) ||
                                    ((ulStatus != 11u) &&
                                    (ulStatus != 17u))))
                            {
                                continue;
                            }

                            GNSSSystem eSys;
                            // Raw system codes other than those listed are skipped without being
                            // counted.
                            switch (msg2.arrSatInfo[i].ulSystem)
                            {
                                case 0u:
                                    eSys = GNSSSystem.GPS;
                                    break;
                                case 1u:
                                    eSys = GNSSSystem.GLONASS;
                                    break;
                                case 2u:
                                    eSys = GNSSSystem.SBAS;
                                    break;
                                case 5u:
                                    eSys = GNSSSystem.Galileo;
                                    break;
                                case 6u:
                                    eSys = GNSSSystem.BeiDou;
                                    break;
                                default:
                                    continue;
                            }
                            // The slot is the enum value minus one, so this relies on GPS through
                            // BeiDou mapping into the six-element array.
                            int nSys = (int)eSys - 1;
                            arrNumNewTrackedSats2[nSys] = (arrNumNewTrackedSats2[nSys] <= 0 ? 1 : arrNumNewTrackedSats2[nSys] + 1);
                        }
                    }

                    // update tracked satellites counters
                    for (int i = 0; i < arrNumNewTrackedSats2.Length; i++)
                    {
                        if (arrNumNewTrackedSats2[i] != m_arrNumTrackedSats[i])
                        {
                            m_arrNumTrackedSats[i] = arrNumNewTrackedSats2[i];
                            if (OnTrackedSatellitesChanged != null)
                            {
                                OnTrackedSatellitesChanged((GNSSSystem)(i + 1), arrNumNewTrackedSats2[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in GNSSSatelliteInfoSystem_OnBinaryMessage: " + ex.Message);
            }
        }
        #endregion

        #endregion 

        #region INMEAMessagingSystem

        #region Custom functions

        /// <summary>
        /// With a null array, returns true if any logging entry is active. Otherwise it returns
        /// true if any entry whose type is in the array is logging. The outer loop stops at the
        /// first true result.
        /// </summary>
        private bool IsLogging(NMEAMessageType[] arrMsgType)
        {
            bool bLogging = false;
            for (int i = 0; i < m_lstMsgLogInfo.Count && (bLogging == false); i++)
            {
                if (arrMsgType == null)
                {
                    bLogging = m_lstMsgLogInfo[i].IsLogging();
                    continue;
                }

                for (int j = 0; j < arrMsgType.Length; j++)
                {
                    if (m_lstMsgLogInfo[i].MessageType == arrMsgType[j])
                    {
                        bLogging = m_lstMsgLogInfo[i].IsLogging();
                    }
                }
            }

            return bLogging;
        }

        /// <summary>
        /// Builds one logging entry per supported NMEA type. StartLoggingEx iterates over these
        /// entries and looks up the GGA entry among them.
        /// </summary>
        private void InitNMEAMessagingSystem()
        {
            m_lstMsgLogInfo = new List<NMEALoggingInfo>();
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GGA));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GSA));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GST));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GSV));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.VTG));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.ZDA));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.RME));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GGQ));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.GGK));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.LLK));
            m_lstMsgLogInfo.Add(new NMEALoggingInfo(NMEAMessageType.LLQ));
        }

        /// <summary>
        /// Opens only the ports marked active. A port that throws is logged and marked inactive, so
        /// later calls skip it, and the remaining ports are still tried.
        /// </summary>
        private void OpenNMEALoggingPorts()
        {
            log.Debug("OpenNMEALoggingPorts");

            string strFailedPorts = "";
            foreach (INMEALoggingPort port in m_nmeaLoggingPorts)
            {
                try
                {
                    if (port.Active == true)
                    {
                        log.Debug("Opening NMEA port: " + port.PortName);
                        port.Open();
                    }
                }
                catch (Exception e)
                {
                    log.Error("Exception: Message: " + e.Message + " StackTrace: " + e.StackTrace);
                    strFailedPorts += port.DisplayName + ", ";
                    port.Active = false;
                }
            }
        }

        private void CloseNMEALoggingPorts()
        {
            log.Debug("CloseNMEALoggingPorts");

            // Closes every port, including ones that are not active.
            foreach (INMEALoggingPort port in m_nmeaLoggingPorts)
            {
                port.Close();
            }
        }

        /// <summary>
        /// Common starts every entry that has a logging rate set. Any other type starts only its
        /// own entry, and the loop stops after that entry is handled. LoggingRate is the interval
        /// passed to the "ontime" command, and NaN means not configured. The configuration is saved
        /// at the end in every case, even when no entry matched.
        /// </summary>
        private void StartLoggingEx(NMEAMessageType eMsgType)
        {
            OutputDataRate eDataRate = GetSupportedPositionDataRate();
            foreach (NMEALoggingInfo logInfo in m_lstMsgLogInfo)
            {
                NMEALoggingInfo info = logInfo;
                if (eMsgType == NMEAMessageType.Common || eMsgType == info.MessageType)
                {
                    if (double.IsNaN(info.LoggingRate) == false)
                    {
                        // The list entry is marked as logging before any command is sent, so
                        // IsLogging reports it even if a command below fails.
                        info.Logging = true;
                        double dRate = info.LoggingRate;
                        switch (info.MessageType)
                        {
                            case NMEAMessageType.RME:
                                // RME only sets a flag. Clearing info means no receiver command is
                                // sent for it.
                                info = null;
                                m_bLogRMEMsg = true;
                                break;
                            case NMEAMessageType.GGA:
                                m_bLogGGAMsg = true;
                                break;
                            case NMEAMessageType.GGQ:
                            case NMEAMessageType.LLQ:
                            case NMEAMessageType.LLK:
                                if (info.MessageType == NMEAMessageType.GGQ)
                                {
                                    m_bLogGGQMsg = true;
                                }
                                else if (info.MessageType == NMEAMessageType.LLK)
                                {
                                    m_bLogLLKMsg = true;
                                }
                                else
                                {
                                    m_bLogLLQMsg = true;
                                }

                                // IndexOf compares with Equals; if no entry matched, it would
                                // return -1 and the indexer would throw.
                                NMEALoggingInfo infoGGA = m_lstMsgLogInfo[m_lstMsgLogInfo.IndexOf(new NMEALoggingInfo(NMEAMessageType.GGA))];
                                // These sentences require GGA. GGA is requested at the same
                                // interval unless it is already logging at an interval no longer
                                // than this one. For example, GGA at 0.5 and GGQ at 1.0 sends
                                // nothing more, while GGA at 2.0 adds GGA at 1.0.
                                info = (infoGGA.IsLogging() == true && infoGGA.LoggingRate <= info.LoggingRate) ? null : //GGA doesn't need to be logged because a faster rate is already set.
                                    new NMEALoggingInfo(NMEAMessageType.GGA, info.LoggingRate); //GGA needed for GGQ, LLQ and LLK
                                break;
                        }

                        if (info != null)
                        {
                            // Intervals shorter than one data epoch are raised to it. At a 5 Hz
                            // data rate, a requested 0.1 s becomes 0.2 s, and dRate follows so the
                            // command uses the raised value.
                            if (info.LoggingRate < 1.0)
                            {
                                double dRateCfx = ConvertDataRateToHz(eDataRate);
                                if (info.LoggingRate < 1.0 / dRateCfx)
                                {
                                    info.LoggingRate = 1.0 / dRateCfx; //Logging rate for NMEA messages has to be the same as GNSS data rate
                                    dRate = info.LoggingRate;
                                }
                            }

                            // Sets GGA altitude, latitude and longitude precision before starting
                            // GGA, except when the model or hardware version string contains one
                            // of the listed identifiers.
                            if ((info.MessageType == NMEAMessageType.GGA) && (m_Version.strModel.IndexOf("GSPE") < 0)
                                && (m_Version.strHardwareVersion.IndexOf("ME4GIS") < 0)
                                && (m_Version.strHardwareVersion.IndexOf("OEM615") < 0))
                            {
                                 SendCommand(String.Format("nmeaformat gga_altitude .3"), COMMAND_RESPONSE_TIMEOUT);
                                 SendCommand(String.Format("nmeaformat gga_latitude 12.7"), COMMAND_RESPONSE_TIMEOUT);
                                 SendCommand(String.Format("nmeaformat gga_longitude 13.7"), COMMAND_RESPONSE_TIMEOUT);
                            }
                            SendCommand(String.Format(CultureInfo.InvariantCulture, "log {0} ontime {1}", GetNMEALoggingCommand(info.MessageType, m_Version), dRate), COMMAND_RESPONSE_TIMEOUT);
                            // GG03 and GG04 sensors also get the same log on usb1, for every type
                            // except GGK and GGA.
                            if (m_eSensorType == GNSSSensorType.GG03 || m_eSensorType == GNSSSensorType.GG04)
                            {
                                if (info.MessageType != NMEAMessageType.GGK && info.MessageType != NMEAMessageType.GGA)
                                {
                                    SendCommand(String.Format(CultureInfo.InvariantCulture, "log usb1 {0} ontime {1}", GetNMEALoggingCommand(info.MessageType, m_Version), dRate), COMMAND_RESPONSE_TIMEOUT);
                                }
                            }
                        }

                        if (eMsgType != NMEAMessageType.Common)
                            break;
                    }
                }
            }

            SendCommand("saveconfig", COMMAND_RESPONSE_TIMEOUT);
        }
        #endregion
        #endregion
    }
}
