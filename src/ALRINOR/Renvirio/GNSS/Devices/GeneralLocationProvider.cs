/*
 * Turns fixes from the Android GPS location provider into this program's GNSS device model, and
 * turns raw satellite measurements into observation messages. Connect registers this object for
 * fixes on the main looper, and Disconnect removes it. Each fix goes through OnLocationChanged,
 * which stores it in radians with an antenna-corrected height and split accuracy, then raises
 * change and new-position events. Between StartPointOccupation and StopPointOccupation (or
 * AbortPointOccupation), fixes are also collected in a lock-guarded list; Position averages that
 * list by weight and StopPointOccupation packages the result with an observation record. The
 * nested raw-measurement handler builds a per-satellite message with pseudorange, carrier cycles
 * and Doppler for each measurement batch and hands it on through its own event.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ALRINOR.Renvirio.GNSS.Utilities;
using ALRINOR.Renvirio.GNSS;


namespace ALRINOR.Renvirio.GNSS.Devices
{
    /// <summary>
    /// One object serves as the location listener and as every device interface, so the fields
    /// written by OnLocationChanged are the same ones read by Position and the occupation methods.
    /// </summary>
    internal class GeneralLocationProvider : Java.Lang.Object, 
                                             ILocationListener,IGNSSDevice, ISurveyDevice2, ISurveyDeviceEvents, IGNSSPositioningSystem, IGNSSPositioningSystemEvents, ICoordinateSystemSupport, IGNSSSatelliteInfoSystem, IGNSSSatelliteInfoSystemEvents
	#region	general location handler
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Equals π/180 and converts degrees to radians, so every stored latitude and longitude is
        /// in radians.
        /// </summary>
        private const double c_dDegToRadFactor = 0.017453292519943295;

        /// <summary>
        /// One averaging entry: weighted coordinates and standard deviations, where nWeight is the
        /// number of fixes the entry stands for.
        /// </summary>
        struct GEOCOORD
        {
            /// <summary>
            /// A default-constructed GEOCOORD has weight 0, so Position uses it as a zeroed
            /// accumulator for the weighted sums.
            /// </summary>
            public int nWeight;
            public double dLatitude;
            public double dLongitude;
            public double dHeight;
            public double dStdDevLatitude;
            public double dStdDevLongitude;
            public double dStdDevHeight;

            public GEOCOORD(double dLat, double dLong, double dHgt, double dStdDevLat, double dStdDevLong, double dStdDevHgt, int nW=1)
            {
                nWeight = nW;
                dLatitude = dLat;
                dLongitude = dLong;
                dHeight = dHgt;
                dStdDevLatitude = dStdDevLat;
                dStdDevLongitude = dStdDevLong;
                dStdDevHeight = dStdDevHgt;
            }
        }

        double m_dObsLoggingRate = 1.0;
        GNSSTime m_EndTime;
        GNSSTime m_StartTime;
        private int m_nNumVisibleSats;
        private bool m_bConnected;
        double m_dAntennaHeight;
        /// <summary>
        /// NaN means no accuracy has been reported yet; the StdDevPosition setter compares against
        /// it when deciding whether to raise an event.
        /// </summary>
        double m_dStdDevPosition = double.NaN;

        bool m_bIsLogging;
        bool m_bSetStartTime;
        bool m_bStartOccupyPoint;
        ALRINOR.Renvirio.Ports.IVirtualPort m_Port;
        ALRINOR.Renvirio.GNSS.IGNSSAntenna m_RoverAntenna;
        ALRINOR.Renvirio.GNSS.IGNSSAntenna m_ReferenceAntenna;

        GNSSPosition m_CurrentPosition;
        GNSSSolutionType m_ePositionType;

        LocationManager m_lm;

        /// <summary>
        /// Occupation samples, shared by the main-looper fix callback and Position or occupation
        /// calls from other threads, which is why every access locks on the list itself.
        /// </summary>
        List<GEOCOORD> m_lstCoordinates = new List<GEOCOORD>();
        System.Timers.Timer m_tmOccupyPt;
        
        public bool UseSensorGeoidModel { get; set; }

        public SpatialReferences.ISpatialReference SpatialReference { get; set; }

        public SpatialReferences.IDatumTransformation DatumTransformation { get; set; }

        public string Name
        {
            get
            {
                return ALRINOR.Renvirio.SystemInfo.GetSystemName();
            }
        }

        public ALRINOR.Renvirio.Ports.IVirtualPort Port
        {
            get
            {
                // If no port has been set, the first read creates a Bluetooth port and keeps it
                // for later reads.
                if (m_Port == null)
                    m_Port = new ALRINOR.Renvirio.Ports.BluetoothPort();
                return m_Port;
            }

            set
            {
                m_Port = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return Android.OS.Build.Serial;
            }
        }

        /// <summary>
        /// OnConnect is raised before any checks, so subscribers see it even when the location
        /// service is disabled and the method throws before OnConnected.
        /// </summary>
        public void Connect()
        {
            FireOnConnect();
            // The LocationManager is kept in m_lm because Disconnect needs it to unregister this
            // listener.
            m_lm = Android.App.Application.Context.GetSystemService("location") as LocationManager;

            // On this throw, m_bConnected stays false and OnConnected is not raised.
            if (!SystemInfo.IsLocationEnabled())
                throw new Exception("GPS provider not enabled.");
          
            // Register for location callbacks:
            m_lm.RequestLocationUpdates(LocationManager.GpsProvider, 1000, 0, this, Looper.MainLooper);

            // Reached only after registration: fixes are requested from the GPS provider every
            // 1000 ms with no minimum distance, delivered on the main looper.
            m_bConnected = true;

            FireOnConnected();
        }

        /// <summary>
        /// Needs a prior Connect that got as far as obtaining the LocationManager, since it calls
        /// RemoveUpdates on m_lm. After unregistering, it raises OnPositionLost before
        /// OnDisconnected.
        /// </summary>
        public void Disconnect()
        {
            FireOnDisconnect();
            m_lm.RemoveUpdates(this);
            m_bConnected = false;
            FireOnPositionLost();

            FireOnDisconnected();
        }

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public System.Guid DriverID
        {
            get
            {
                return AlrinorSurveyDeviceDriverIDs.GNSS.GeneralAntenna;
            }
        }

        public string FirmwareVersion
        {
            get
            {
                return "";
            }
        }

        public IGNSSAntenna ReferenceAntenna
        {
            get
            {
                return m_ReferenceAntenna;
            }
            set
            {
                m_ReferenceAntenna = value;
                FireOnReferenceAntennaChanged();
            }
        }

        public IGNSSAntenna RoverAntenna
        {
            get
            {
                return m_RoverAntenna;
            }
            set
            {
                m_RoverAntenna = value;

                FireOnRoverAntennaChanged();
            }
        }

        public GNSSSensorType SensorType
        {
            get { return GNSSSensorType.INTEGRATED_GPS; }
        }

        public GNSSSystemFlag SupportedSatelliteSystems
        {
            get { return GNSSSystemFlag.GPS; }
        }

        public void Reset()
        {
        }

        public double AntennaHeight
        {
            get
            {
                return m_dAntennaHeight;
            }
            set
            {
                m_dAntennaHeight = value;
                FireOnAntennaHeightChanged(m_dAntennaHeight);
            }
        }

        /// <summary>
        /// Returns null until the first fix arrives. Otherwise it returns a clone of the current
        /// fix; during an occupation, coordinates and standard deviations in the clone are replaced
        /// by the weighted mean of the collected samples.
        /// </summary>
        public IGNSSPosition Position
        {
            get
            {
                IGNSSPosition pos = null;

                try
                {
                    if (m_CurrentPosition != null)
                    {
                        // get new position
                        pos = (IGNSSPosition)((ICloneable)m_CurrentPosition).Clone();

                        // Reentrant locking is fine here: OnLocationChanged already holds this
                        // lock when it calls Position to compact the list.
                        lock (m_lstCoordinates)
                        {
                            // Averaging happens only while an occupation runs and at least one
                            // sample exists, so the division by nWeight below never sees zero.
                            if (m_bStartOccupyPoint && m_lstCoordinates.Count > 0)
                            {
                                // averaging
                                GEOCOORD c = new GEOCOORD();
                                {
                                    // Each entry adds weight times value. For entries of weight 20
                                    // with latitude a and weight 1 with latitude b, the sums are
                                    // 21 and 20a+b, giving a mean of (20a+b)/21. A NaN in any
                                    // entry, such as a missing height, makes that averaged
                                    // component NaN.
                                    foreach (var g in m_lstCoordinates)
                                    {
                                        c.nWeight += g.nWeight;
                                        c.dLatitude += g.nWeight * g.dLatitude;
                                        c.dLongitude += g.nWeight * g.dLongitude;
                                        c.dHeight += g.nWeight * g.dHeight;
                                        c.dStdDevLatitude += g.nWeight * g.dStdDevLatitude;
                                        c.dStdDevLongitude += g.nWeight * g.dStdDevLongitude;
                                        c.dStdDevHeight += g.nWeight * g.dStdDevHeight;
                                    }
                                }

                                // Standard deviations are averaged linearly by weight like the
                                // coordinates, not combined by error propagation.
                                pos.Latitude = c.dLatitude / c.nWeight;
                                pos.Longitude = c.dLongitude / c.nWeight;
                                pos.Height = c.dHeight / c.nWeight;

                                pos.StdDevLatitude = c.dStdDevLatitude / c.nWeight;
                                pos.StdDevLongitude = c.dStdDevLongitude / c.nWeight;
                                pos.StdDevHeight = c.dStdDevHeight / c.nWeight;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }

                return pos;
            }
        }

        public GNSSSolutionType PositionType
        {
            get
            {
                return m_ePositionType;
            }
            set
            {
                // Raises the event only on an actual change. OnLocationChanged sets AUTONOMOUS on
                // every fix, so the event fires on the first fix and again after
                // OnProviderDisabled has set NONE.
                if (m_ePositionType != value)
                {
                    m_ePositionType = value;
                    FireOnPositionTypeChanged(m_ePositionType);
                }
            }
        }

        public double StdDevHeight
        {
            get { return double.NaN; }
        }

        /// <summary>
        /// Horizontal accuracy in the provider's units, NaN when the fix has none.
        /// </summary>
        public double StdDevPosition
        {
            get
            {
                return m_dStdDevPosition;
            }
            set
            {
                double d = value;

                // Raises the event when the value moves between NaN and a number, or changes by
                // more than 0.005. For example, 3.000 to 3.004 is silent and 3.000 to 3.006 fires.
                // NaN to NaN is silent because the NaN difference fails the comparison.
                if ((double.IsNaN(d) && !double.IsNaN(m_dStdDevPosition)) ||
                    (!double.IsNaN(d) && double.IsNaN(m_dStdDevPosition)) ||
                    Math.Abs(m_dStdDevPosition - d) > 0.005)

                {
                    m_dStdDevPosition = d;
                    FireOnPositionAccuracyChanged(m_dStdDevPosition);
                }
            }
        }
        
        /// <summary>
        /// Setting m_bSetStartTime before the occupation flag makes the first fix that sees the
        /// flag record the start time. The list is cleared before the flag turns on, so no stale
        /// sample enters the new average.
        /// </summary>
        public void StartPointOccupation()
        {
            m_bSetStartTime = true;

            lock (m_lstCoordinates)
                m_lstCoordinates.Clear();

            m_bStartOccupyPoint = true;

        }

        /// <summary>
        /// Drops the collected samples without producing a result; the start-time flag is left as
        /// it was.
        /// </summary>
        public void AbortPointOccupation()
        {
            m_bStartOccupyPoint = false;
            lock (m_lstCoordinates)
                m_lstCoordinates.Clear();
        }

        /// <summary>
        /// When no occupation is running, both outputs stay null. Otherwise Pos is the averaged
        /// position (null if no fix exists yet) and Obs is always created; afterwards the samples
        /// are cleared and occupation ends.
        /// </summary>
        public void StopPointOccupation(out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            Pos = null;
            Obs = null;

            if (!m_bStartOccupyPoint)
                return;

            //get clock values 

            DateTime endTime, startTime;


            // Start and end times come from the first and latest fixes seen during the occupation,
            // as set in OnLocationChanged.
            GNSSTime.Convert(m_EndTime.unGPSweek, m_EndTime.ulGPSMilliSeconds, out endTime);
            GNSSTime.Convert(m_StartTime.unGPSweek, m_StartTime.ulGPSMilliSeconds, out startTime);
            // Position is read while m_bStartOccupyPoint is still true, so it returns the weighted
            // average rather than the last single fix.
            Pos = this.Position;
            if (Pos != null)
            {
                Pos.Time = endTime;
                Pos.Type = this.PositionType;
            }

            Obs = new GNSSObservation();
            Obs.Solution = this.PositionType;
            Obs.AntennaHeight = this.AntennaHeight;
            Obs.Antenna = this.RoverAntenna;
            Obs.ObsStartTime = startTime;
            // The static occupation duration is the span from the first to the latest fix received
            // during the occupation.
            Obs.ObsTimeStatic = m_StartTime.TimeSpan(m_EndTime);

            int nTrackedGPS = this.QueryNumTrackedSatellites(GNSSSystem.GPS);
            int nTrackedGLONASS = this.QueryNumTrackedSatellites(GNSSSystem.GLONASS);

            int nNumTrackedSats = nTrackedGPS + nTrackedGLONASS;
            // Packs satellite counts into bytes: total in bits 24–31, GPS in 16–23, GLONASS in
            // 8–15. With 5 GPS and 3 GLONASS this gives 0x08050300. Since
            // QueryNumTrackedSatellites returns 0 here, the packed value is 0 and System below
            // becomes GPS.
            Obs.NumUsedSatellites = (nNumTrackedSats << 24) | (nTrackedGPS << 16) | (nTrackedGLONASS << 8);
            // The visible count goes into the top byte only, matching the total byte of the
            // used-satellite field.
            Obs.NumVisibleSatellites = this.QueryNumVisibleSatellites(GNSSSystem.GPSANDGLONASS) << 24;
            Obs.System = (nTrackedGLONASS) == 0 ? GNSSSystemFlag.GPS : GNSSSystemFlag.GPS | GNSSSystemFlag.GLONASS;
            // The same DOP values from the latest fix are written to both Pos and Obs through
            // chained assignment.
            if(m_CurrentPosition != null && Pos != null)
            {
                (Pos as IGNSSPositionDOP).HDOP = (Obs as IGNSSPositionDOP).HDOP = m_CurrentPosition.HDOP;
                (Pos as IGNSSPositionDOP).TDOP = (Obs as IGNSSPositionDOP).TDOP = m_CurrentPosition.TDOP;
                (Pos as IGNSSPositionDOP).VDOP = (Obs as IGNSSPositionDOP).VDOP = m_CurrentPosition.VDOP;
                (Pos as IGNSSPositionDOP).PDOP = (Obs as IGNSSPositionDOP).PDOP = m_CurrentPosition.PDOP;
                (Pos as IGNSSPositionDOP).GDOP = (Obs as IGNSSPositionDOP).GDOP = m_CurrentPosition.GDOP;
            }

            // get back to normal...
            lock (m_lstCoordinates)
                m_lstCoordinates.Clear();

            // Cleared last, so Position above still averages with the flag set.
            m_bStartOccupyPoint = false;
        }


        public void MeasurePoint(int lNumObsToAverage, out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int QueryNumTrackedSatellites(GNSSSystem System)
        {
            return 0;
        }

        /// <summary>
        /// Only the combined GPS-and-GLONASS query is answered; any other system throws.
        /// </summary>
        public int QueryNumVisibleSatellites(GNSSSystem System)
        {
            if (System == GNSSSystem.GPSANDGLONASS)
                return m_nNumVisibleSats;

            throw new Exception("Not yet supported");
        }

        public IEnumerable<IGNSSSatelliteInfo> GetSatellites()
        {
            return null;
        }

        #region Events
        public event GNSSDeviceEvents.OnRoverAntennaChangedEventHandler OnRoverAntennaChanged;

        public event GNSSDeviceEvents.OnReferenceAntennaChangedEventHandler OnReferenceAntennaChanged;

        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnConnectEventHandler OnConnect;

        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnConnectedEventHandler OnConnected;

        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnDisconnectEventHandler OnDisconnect;

        public event ALRINOR.Renvirio.SurveyDeviceEvents.OnDisconnectedEventHandler OnDisconnected;


        public event GNSSPositioningSystemEvents.OnAntennaHeightChangedEventHandler OnAntennaHeightChanged;

        public event GNSSPositioningSystemEvents.OnDOPValuesChangedEventHandler OnDOPValuesChanged;

        public event GNSSPositioningSystemEvents.OnNewPositionEventHandler OnNewPosition;

        public event GNSSPositioningSystemEvents.OnPositionAccuracyChangedEventHandler OnPositionAccuracyChanged;

        public event GNSSPositioningSystemEvents.OnPositionLostEventHandler OnPositionLost;

        public event GNSSPositioningSystemEvents.OnPositionTypeChangedEventHandler OnPositionTypeChanged;

        public event GNSSDataLoggingSystemEvents.OnNewBinaryMessageEventHandler OnNewBinaryMessage;

        public event GNSSSatelliteInfoSystemEvents.OnTrackedSatellitesChangedEventHandler OnTrackedSatellitesChanged;

        public event GNSSSatelliteInfoSystemEvents.OnVisibleSatellitesChangedEventHandler OnVisibleSatellitesChanged;

        public event GNSSSatelliteInfoSystemEvents.OnSatellitesInfoChangedEventHandler OnSatellitesInfoChanged;


        /// <summary>
        /// Every Fire helper follows this pattern: it does nothing without subscribers, and it logs
        /// and swallows a handler's exception so the caller, such as Connect or a fix callback,
        /// carries on.
        /// </summary>
        private void FireOnConnect()
        {
            if (OnConnect != null)
            {
                try { OnConnect(); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnConnected()
        {
            if (OnConnected != null)
            {
                try { OnConnected(); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnDisconnect()
        {
            if (OnDisconnect != null)
            {
                try { OnDisconnect(); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnDisconnected()
        {
            if (OnDisconnected != null)
            {
                try { OnDisconnected(); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnPositionLost()
        {
            if (OnPositionLost != null)
            {
                try { OnPositionLost(); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnRoverAntennaChanged()
        {
            if (OnRoverAntennaChanged != null)
            {
                try { OnRoverAntennaChanged(); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnReferenceAntennaChanged()
        {
            if (OnReferenceAntennaChanged != null)
            {
                try { OnReferenceAntennaChanged(); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnNewPosition(IGNSSPosition pos)
        {
            if (OnNewPosition != null)
            {
                try { OnNewPosition(pos); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnAntennaHeightChanged(double dAntHeight)
        {
            if (OnAntennaHeightChanged != null)
            {
                try { OnAntennaHeightChanged(dAntHeight); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnPositionTypeChanged(GNSSSolutionType ePosType)
        {
            if (OnPositionTypeChanged != null)
            {
                try { OnPositionTypeChanged(ePosType); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        private void FireOnPositionAccuracyChanged(double dStdDev)
        {
            if (OnPositionAccuracyChanged != null)
            {
                try { OnPositionAccuracyChanged(dStdDev); }
                catch (Exception ex) { log.Error(ex); }
            }
        }

        #endregion

        #region Location Handlers

        /// <summary>
        /// Runs on the main looper for each GPS fix. It updates type, accuracy, coordinates and
        /// time in one shared GNSSPosition, adds a sample while occupying, then raises
        /// OnNewPosition. Any exception is logged and that fix is dropped.
        /// </summary>
        public void OnLocationChanged(Location loc)
        {
            try
            {
                // Fixes flagged as coming from a mock provider are ignored entirely, so they
                // change no state and raise no events.
                if (loc.IsFromMockProvider)
                    return;

                // The same GNSSPosition instance is reused and overwritten for every fix; Position
                // hands out clones of it.
                if (m_CurrentPosition == null)
                    m_CurrentPosition = new GNSSPosition();

                // set type
                this.PositionType = GNSSSolutionType.AUTONOMOUS;
               
                // StdDevPosition - 2D/3D alowed
                this.StdDevPosition = loc.HasAccuracy ? loc.Accuracy : double.NaN;

                // calculate stddevs
                // (StdDevPosition is a circle. first lets split these devs into two orthogonal ones and than we use the standard deviation error propagation)
                double dStdDev = loc.HasAccuracy ? (loc.Accuracy / Math.Sqrt(2.0)) : double.NaN;
                // A circular accuracy r is split into two equal orthogonal components r/√2. For
                // example, 5.0 gives about 3.536 for both latitude and longitude. Height deviation
                // is unknown and stays NaN.
                m_CurrentPosition.SetStandardDeviations(dStdDev, dStdDev, double.NaN);

                // set new position
                double dLatitude = c_dDegToRadFactor * loc.Latitude;
                // Coordinates are stored in radians; note that SetCoordinates below takes
                // longitude before latitude.
                double dLongitude = c_dDegToRadFactor * loc.Longitude;
                // Antenna height is subtracted from the reported altitude, for example 120.0 − 1.8
                // = 118.2. A fix without altitude gives NaN, which also enters any occupation
                // average.
                double dHeight = loc.HasAltitude ? (loc.Altitude - m_dAntennaHeight) : double.NaN;
                m_CurrentPosition.SetCoordinates(GNSSSolutionType.AUTONOMOUS,
                                                 dLongitude,
                                                 dLatitude,
                                                 dHeight,
                                                 double.NaN);

                // set time
                DateTime time;
                // The fix time is taken from the current GNSSTime clock, not from the Location
                // object.
                GNSSTime.Now().ConvertTo(GNSSTime.Type.STANDARD_TIME, out time);
                m_CurrentPosition.Time = time;

                // handle occupation
                if (m_bStartOccupyPoint)
                {
                    // Every fix during an occupation moves the end time forward; only the first
                    // one after StartPointOccupation also sets the start time.
                    m_EndTime = GNSSTime.Now();
                    if (m_bSetStartTime)
                    {
                        m_StartTime = m_EndTime;
                        m_bSetStartTime = false;
                    }

                    lock (m_lstCoordinates)
                    {
                        // Keeps the list at no more than 20 entries by collapsing it into one
                        // entry holding the current weighted mean. At this point the head entry's
                        // weight plus 19 one-fix entries equals the total weight: the first
                        // collapse gives 1+19=20, and the next gives 20+19=39. The list then holds
                        // two entries after the new sample is added.
                        if (m_lstCoordinates.Count == 20)
                        {
                            // remove old...
                            IGNSSPosition p = this.Position;
                            IGNSSPositionQuality pq = p;
                            int nW = m_lstCoordinates[0].nWeight + 19;
                            m_lstCoordinates.Clear();
                            m_lstCoordinates.Add(new GEOCOORD(p.Latitude, p.Longitude, p.Height, pq.StdDevLatitude, pq.StdDevLongitude, pq.StdDevHeight, nW));
                        }

                        // A new sample always has weight 1 and NaN height deviation.
                        m_lstCoordinates.Add(new GEOCOORD(dLatitude, dLongitude, dHeight, dStdDev, dStdDev, double.NaN));
                    }
                }

                // fire event
                if (OnNewPosition != null)
                    FireOnNewPosition(m_CurrentPosition);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Marks the solution as NONE and raises the type-change event; the next accepted fix sets
        /// it back to AUTONOMOUS.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
           this.PositionType = GNSSSolutionType.NONE;
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }
        #endregion
        #endregion
        #region IGNSSDataLoggingSystem
        static readonly GNSSMessageFormat[] s_SupportedMessageFormats = new GNSSMessageFormat[] {GNSSMessageFormat.NMEA};

        public double LoggingRate
        {
            get
            {
                return m_dObsLoggingRate;
            }
            set
            {
                m_dObsLoggingRate = value;
            }
        }

        public GNSSMessageFormat[] SupportedMessageFormats
        {
            get
            {
                return s_SupportedMessageFormats;
            }
        }

        public GNSSMessageFormat CurrentMessageFormat
        {
            get
            {
                return GNSSMessageFormat.NMEA;
            }
            set
            {
                // Only NMEA can be set; any other format throws ArgumentException and nothing
                // changes.
                if (value != GNSSMessageFormat.NMEA)
                    throw new System.ArgumentException();
            }
        }

        public bool IsLogging()
        {
            return m_bIsLogging;
        }

        /// <summary>
        /// Only sets the flag; no data flow starts or stops here.
        /// </summary>
        public void StartLogging()
        {
            // we start automatically...
            m_bIsLogging = true;

        }

        public void StopLogging()
        {
            m_bIsLogging = false;
        }
        #endregion

        #region GNSS status handler
        /// <summary>
        /// Receives GNSS status callbacks and writes them to the debug log.
        /// </summary>
        internal class GnssStatusHandler : GnssStatus.Callback
        {
            private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            public override void OnFirstFix(int ttffMillis)
            {
                log.Debug(string.Format("GNSSRawObs: GnssStatusHandler::OnFirstFix: {0}", ttffMillis));
            }

            public override void OnSatelliteStatusChanged(GnssStatus status)
            {
                log.Debug(string.Format("GNSSRawObs: GnssStatusHandler::OnSatelliteStatusChanged: NumSats:{0}", status.SatelliteCount));
            }

            public override void OnStarted()
            {
                log.Debug("GNSSRawObs: GnssStatusHandler::OnStarted");
            }

            public override void OnStopped()
            {
                log.Debug("GNSSRawObs: GnssStatusHandler::OnStopped");
            }
        }
        #endregion

        #region GNSS raw observation handler
        /// <summary>
        /// Converts each raw measurement batch into one observation message. It derives receiver
        /// time in the GPS scale, filters measurements by system, frequency and carrier-phase
        /// state, then computes pseudorange, cycles, Doppler and uncertainties per satellite
        /// signal.
        /// </summary>
        internal class GnssRawObservationHandler : GnssMeasurementsEvent.Callback
        {
            private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            /// <summary>
            /// Speed of light in m/s, used to turn nanoseconds into metres and to derive carrier
            /// wavelength as c/frequency.
            /// </summary>
            private const double c_dSpeedOfLight = 2.99792458e8;

            public delegate void OnNewRawObservationEventHandler(NovatelObservationMessage obsMsg);

            public event OnNewRawObservationEventHandler OnNewRawObservation;

            private List<int> m_arrGlonasChannelNumbers;

            public GnssRawObservationHandler()
            {
                m_arrGlonasChannelNumbers = new List<int> { 1, -4, 5, 6, 1, -4, 5, 6, -2, -7, 0, -1, -2, -7, 0, -1, 4, 3, 2, 4, -3, 3, 2 };
            }

            public override void OnStatusChanged(GnssMeasurementCallbackStatus status)
            {
                log.Debug(string.Format("GNSSRawObs: GnssRawObservationHandler::OnStatusChanged: {0}", status));
            }

            /// <summary>
            /// A failure in one measurement skips just that satellite. A failure outside the loop
            /// discards the whole message, and no event is raised.
            /// </summary>
            public override void OnGnssMeasurementsReceived(GnssMeasurementsEvent eventArgs)
            {
                NovatelObservationMessage obsMsg = null;

                try
                {
                    obsMsg = new NovatelObservationMessage();
                    obsMsg.MsgHdr.byTimeStatus = 180;
                    obsMsg.m_lstSatInfo = new List<NovatelObservationMessage.SatelliteRangeInfo>();

                    // receiver time in GPS time scale [ns]
                    long lRxTimeNanos = eventArgs.Clock.TimeNanos - (eventArgs.Clock.FullBiasNanos + (long)eventArgs.Clock.BiasNanos);
                    // Receiver nanoseconds are divided by 8.64e13 (nanoseconds per day) and offset
                    // by a fixed day count before GNSSTime.Convert fills the message's week and
                    // millisecond fields; the later time steps rely on these fields.
                    GNSSTime.Convert(44244.0 + lRxTimeNanos / 8.64e13, out obsMsg.MsgHdr.MsgTime.unGPSweek, out obsMsg.MsgHdr.MsgTime.ulGPSMilliSeconds);

                    log.Debug(string.Format("GNSSRawObs: GnssRawObservationHandler::OnGnssMeasurementsReceived: GPSTime: {0}/{1}", obsMsg.MsgHdr.MsgTime.unGPSweek, obsMsg.MsgHdr.MsgTime.ulGPSMilliSeconds));

                    // The message is raised even if every measurement is skipped, in which case it
                    // carries an empty satellite list.
                    foreach (GnssMeasurement meas in eventArgs.Measurements)
                    {
                        try
                        {
                            NovatelObservationMessage.SatelliteRangeInfo satInfo = new NovatelObservationMessage.SatelliteRangeInfo();
                            NovatelBinaryMsgFormat.ChannelTrackingStatus trackingStatus = new NovatelBinaryMsgFormat.ChannelTrackingStatus();

                            satInfo.unPRN = (ushort)meas.Svid;

                            // satellite system
                            SatelliteSystem eSatSys = SatelliteSystem.UNKNOWN;
                            // Each constellation maps to the message's system code; any other
                            // constellation is skipped.
                            switch (meas.ConstellationType)
                            {
                                case GnssConstellationType.Gps:
                                    eSatSys = SatelliteSystem.GPS;
                                    trackingStatus.bySatelliteSystem = 0;
                                    break;
                                case GnssConstellationType.Sbas:
                                    eSatSys = SatelliteSystem.SBAS;
                                    trackingStatus.bySatelliteSystem = 2;
                                    break;
                                case GnssConstellationType.Glonass:
                                    eSatSys = SatelliteSystem.GLONASS;
                                    trackingStatus.bySatelliteSystem = 1;
                                    break;
                                case GnssConstellationType.Qzss:
                                    eSatSys = SatelliteSystem.QZSS;
                                    trackingStatus.bySatelliteSystem = 5;
                                    break;
                                case GnssConstellationType.Beidou:
                                    eSatSys = SatelliteSystem.BEIDOU;
                                    trackingStatus.bySatelliteSystem = 4;
                                    break;
                                case GnssConstellationType.Galileo:
                                    eSatSys = SatelliteSystem.GALILEO;
                                    trackingStatus.bySatelliteSystem = 3;
                                    break;
                                default:
                                    log.Debug(string.Format("OnGnssMeasurementsReceived: SVID: {0} sat sys unknown.", meas.Svid));
                                    continue;
                            }

                            // frequency and signal type
                            double dFrequency = 0.0;
                            FrequencyType eFrequency = FrequencyType.UNKNOWN;
                            // GLONASS measurements never enter this block, so their frequency
                            // stays UNKNOWN and the check below skips them.
                            if (eSatSys != SatelliteSystem.GLONASS)
                            {
                                // A measurement without a carrier frequency is treated as 1575.42
                                // MHz, the L1 band.
                                dFrequency = meas.HasCarrierFrequencyHz ? meas.CarrierFrequencyHz : 1575.42e6;
                                // Truncation to whole MHz selects the band; each branch then sets
                                // the exact nominal frequency. For example, 1176.45e6 Hz gives
                                // 1176 (L5), while a 1561 MHz carrier matches no branch and is
                                // skipped.
                                int nFrequencyMHz = (int)(dFrequency / 1e6);

                                if (nFrequencyMHz == 1575)
                                {
                                    eFrequency = FrequencyType.L1;
                                    dFrequency = 1575.42e6;
                                    trackingStatus.bySignalType = (byte)(eSatSys == SatelliteSystem.GALILEO ? 2 : 0);
                                }
                                else if (nFrequencyMHz == 1227)
                                {
                                    eFrequency = FrequencyType.L2;
                                    dFrequency = 1227.6e6;
                                    trackingStatus.bySignalType = (byte)(eSatSys == SatelliteSystem.BEIDOU ? 1 : 17);
                                }
                                else if (nFrequencyMHz == 1176)
                                {
                                    eFrequency = FrequencyType.L5;
                                    dFrequency = 1176.45e6;
                                    if (eSatSys == SatelliteSystem.GPS || eSatSys == SatelliteSystem.QZSS)
                                        trackingStatus.bySignalType = 14;
                                    else if (eSatSys == SatelliteSystem.GALILEO)
                                        trackingStatus.bySignalType = 12;
                                }
                                else if (nFrequencyMHz == 1191)
                                {
                                    trackingStatus.bySignalType = 20;
                                    eFrequency = FrequencyType.E5;
                                    dFrequency = 1191.795e6;
                                }
                                else if (nFrequencyMHz == 1207)
                                {
                                    trackingStatus.bySignalType = 17;
                                    eFrequency = FrequencyType.E5B;
                                    dFrequency = 1207.14e6;
                                }
                            }

                            if (eFrequency == FrequencyType.UNKNOWN)
                            {
                                log.Debug(string.Format("OnGnssMeasurementsReceived: SatSys: {0} SVID: {1} Freq: {2} unknown frequency.", eSatSys, meas.Svid, dFrequency));
                                continue;
                            }

                            AccumulatedDeltaRangeState eAdrState = meas.AccumulatedDeltaRangeState;
                            // After masking out the half-cycle-resolved bit, the state must be
                            // exactly Valid. Any other bit, such as reset or cycle slip, skips the
                            // measurement, so every emitted entry has usable carrier phase.
                            if ((eAdrState & ~AccumulatedDeltaRangeState.HalfCycleResolved) != AccumulatedDeltaRangeState.Valid)
                            {
                                log.Debug(string.Format("OnGnssMeasurementsReceived: observation not valid for SatSys: {0} SVID: {1} Freq: {2} State: {3}.", eSatSys, meas.Svid, dFrequency, eAdrState));
                                continue;
                            }

                            // times [ns]
                            GnssState eState = meas.State;
                            long lSvTimeNanos = meas.ReceivedSvTimeNanos;
                            // Receive time for this measurement adds its own offset to the batch
                            // receiver time, still in nanoseconds of the GPS scale.
                            long lRxNanos = lRxTimeNanos + (long)meas.TimeOffsetNanos;
                            // Start of the current GPS week in ns: week × 604800 s × 1e9.
                            long lWeekNanos = obsMsg.MsgHdr.MsgTime.unGPSweek * 3600 * 24 * 7 * 1000000000L;
                            // Adds whole days: the millisecond field divided by 8.64e7 and
                            // truncated gives the day of week. For example, 200,000,000 ms gives
                            // day 2, so this is the start of that day.
                            long lDayNanos = lWeekNanos + (long)(obsMsg.MsgHdr.MsgTime.ulGPSMilliSeconds / 8.64e7) * 3600L * 24L * 1000000000L;

                            // Receive time is brought into the same time base as
                            // ReceivedSvTimeNanos for the satellite's system and lock state. A
                            // measurement without a matching state is skipped, since its
                            // pseudorange would be meaningless.
                            if (eSatSys == SatelliteSystem.GALILEO && (eState & GnssState.GalE1c2ndCodeLock) != 0)
                            {
                                // Both times are reduced modulo 100 ms. If the receive time wraps
                                // below the satellite time, 100 ms is added back so their
                                // difference stays positive.
                                lRxNanos %= 100000000L;
                                lSvTimeNanos %= 100000000L;
                                if (lRxNanos < lSvTimeNanos)
                                    lRxNanos += 100000000L;
                            }
                            else if (eSatSys == SatelliteSystem.GPS && (eState & (GnssState.TowDecoded | GnssState.TowKnown)) != 0)
                            {
                                // Turns GPS receive time into time of week, the scale of the
                                // satellite's transmitted time.
                                lRxNanos -= lWeekNanos;
                            }
                            else if (eSatSys == SatelliteSystem.BEIDOU && (eState & (GnssState.TowDecoded | GnssState.TowKnown)) != 0)
                            {
                                // Time of week shifted back by 14 s, the fixed offset between
                                // BeiDou time and GPS time.
                                lRxNanos = lRxNanos - lWeekNanos - 14L * 1000000000L;
                            }
                            else if (eSatSys == SatelliteSystem.GLONASS && (eState & (GnssState.GloTodDecoded | GnssState.GloTodKnown)) != 0)
                            {
                                // Time of day after removing the day start, moved to GLONASS time
                                // by adding 3 h and removing the leap seconds from the clock.
                                lRxNanos = lRxNanos - lDayNanos + 3L * 3600L * 1000000000L - eventArgs.Clock.LeapSecond * 1000000000L;
                            }
                            else
                            {
                                log.Debug(string.Format("OnGnssMeasurementsReceived: SVID: {0} state not valid {1}.", meas.Svid, eState));
                                continue;
                            }

                            // pseudorange
                            trackingStatus.bCodeLockedFlag = true;
                            // Pseudorange is the travel time times c. For example, a 70 ms
                            // difference gives 0.07 × 299792458 ≈ 20,985,472 m.
                            satInfo.dPseudorange = (lRxNanos - lSvTimeNanos) / 1e9 * c_dSpeedOfLight;

                            // carrier phase
                            trackingStatus.bPhaseLockFlag = true;
                            // Accumulated delta range in metres divided by wavelength gives
                            // cycles; at L1 the wavelength is c/1575.42e6 ≈ 0.1903 m.
                            satInfo.dCycles = meas.AccumulatedDeltaRangeMeters / (c_dSpeedOfLight / dFrequency);

                            satInfo.fStdDevPseudorange = (float)(meas.ReceivedSvTimeUncertaintyNanos / 1e9 * c_dSpeedOfLight);
                            // Carrier-phase uncertainty is used when reported; otherwise the ADR
                            // uncertainty in metres is converted to cycles with the same
                            // wavelength.
                            satInfo.fStdDevCycles = (float)(meas.HasCarrierPhaseUncertainty ? meas.CarrierPhaseUncertainty : meas.AccumulatedDeltaRangeUncertaintyMeters / (c_dSpeedOfLight / dFrequency));
                            trackingStatus.bParityKnownFlag = true;

                            // Doppler is the negated range rate over wavelength. At L1, −100 m/s
                            // gives about +525.5 Hz.
                            satInfo.fDopplerFrequency = (float)(-meas.PseudorangeRateMetersPerSecond / (c_dSpeedOfLight / dFrequency));
                            satInfo.fCarrierToNoiseRatio = (float)meas.Cn0DbHz;

                            // The tracking-status fields set above are packed into the entry's
                            // status word before the entry is stored.
                            NovatelBinaryMsgFormat.ConvertChannelTrackingStatus(trackingStatus, ref satInfo.ulChannelTrackingStatus);

                            obsMsg.m_lstSatInfo.Add(satInfo);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Setting the message to null suppresses the event for a batch whose setup or
                    // time conversion failed.
                    obsMsg = null;
                    log.Error(ex);
                }

                if (obsMsg != null)
                {
                    try
                    {
                        // Exceptions from subscribers are logged so they do not propagate back
                        // into the Android callback.
                        OnNewRawObservation?.Invoke(obsMsg);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
            }
        }
        #endregion

        #region GNSS navigation message handler
        internal class GnssNavObservationHandler : GnssNavigationMessage.Callback
        {
            private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            public override void OnGnssNavigationMessageReceived(GnssNavigationMessage e)
            {
            }
        }
        #endregion

    }
}
