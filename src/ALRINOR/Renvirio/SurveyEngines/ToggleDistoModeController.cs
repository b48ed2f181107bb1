/*
 * The state and work behind the laser meter mode of ToggleDistoModeViewModel. The search and the
 * connection go to the Disto survey engine (StartSearch, Device), the network to the hosted network
 * provider (the phone's own Wi-Fi access point, or the Wi-Fi network it is joined to), and each
 * measurement to the engine's station setup: the first one after a station is placed orients the
 * setup on the chosen orientation point (CreateSetupOnGPSPosition or CreateSetupOnKnownPoint with
 * the compass azimuth in radians, then ComputeOrientation), each later one becomes a target point
 * (ComputeTargetPoint). The reference station is shared with the view model.
 * Not derivable from the repo, so kept plainest: a measurement whose horizontal and vertical angles
 * are both zero counts as one without angles, one equal in all three observations to the last one
 * counts as a duplicate, and the orientation point goes into the measurement's own target.
 */
using System;
using ALRINOR.Renvirio.Disto;
using ALRINOR.Renvirio.Disto.Devices;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.SurveyComputations;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class ToggleDistoModeController
    {
        /// <summary>The station the laser meter stands on, as the map shows it.</summary>
        public class ReferenceStation
        {
            public string m_strGreenRefereneStationImage;
            public string m_strRedReferenceStationImage;
            public string m_strRedGnssReferenceStationImage;
            public string m_strReferenceStationImage;
            public IGNSSPosition m_gnssPosition;
            public float m_gnssAzimuth;
            public IPoint m_position;
            public bool m_isValid;
            public bool m_bIsOrientated;
        }

        public enum WifiMode
        {
            ApStarted,
            ApAlreadyStarted,
            ConnectedToNetwork
        }

        public enum MeasurmentInfo
        {
            NoOrientationTarget,
            ReferenceStationNotPositionedCorrectly,
            AddedOrientation,
            AddedMeasurement,
            Error,
            ErrorNoAnglesMeasured,
            DuplicateMeasurment
        }

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ISurveyEngineDisto m_distoEngine;
        private readonly ReferenceStation m_referenceStation;
        private readonly HostedNetworkProvider m_hostedNetwork = (HostedNetworkProvider)HostedNetworkProvider.Instance;
        private bool m_bApStartedHere;
        private double[] m_lastObservations;

        public ToggleDistoModeController(ISurveyEngineDisto distoEngine, ReferenceStation referenceStation)
        {
            m_distoEngine = distoEngine;
            m_referenceStation = referenceStation;
            ((ISurveyEngineDistoEvents)distoEngine).OnSearchCompleted += devices => OnSearchCompleted?.Invoke(devices);
        }

        public event SurveyEngineDistoEvents.OnSearchCompletedEventHandler OnSearchCompleted;

        public event HostedNetworkEvents.EventHandler OnConnectionError
        {
            add { m_hostedNetwork.OnConnectionError += value; }
            remove { m_hostedNetwork.OnConnectionError -= value; }
        }

        public bool IsReferenceStationOrientated
        {
            get { return m_referenceStation.m_bIsOrientated; }
            set { m_referenceStation.m_bIsOrientated = value; }
        }

        public float LastAzimuth { get; set; }

        public IPoint LastTargetMeasurement { get; set; }

        public IPoint SelectedOrientationPoint { get; set; }

        public string HostedNetworkSSID
        {
            get { return m_hostedNetwork.HostedNetworkSSID; }
        }

        public void SearchForDisto()
        {
            m_distoEngine.StartSearch();
        }

        /// <summary>The engine takes the device (and so its events), then the device connects.</summary>
        public void ConnectDevice(IDistoDevice device)
        {
            ((ISurveyEngine)m_distoEngine).Device = device;
            device.Connect();
        }

        /// <summary>Stops the search, disconnects the device and stops an access point this controller started.</summary>
        public void Disable()
        {
            m_distoEngine.StopSearch();
            ISurveyDevice device = ((ISurveyEngine)m_distoEngine).Device;
            if (device != null && device.IsConnected())
                device.Disconnect();
            if (m_bApStartedHere)
            {
                m_bApStartedHere = false;
                m_hostedNetwork.Stop();
            }
        }

        /// <summary>A completed setup of an earlier activation can be taken again.</summary>
        public bool UseExistingSetup()
        {
            return m_distoEngine.Setup != null && m_distoEngine.IsSetupCompleted();
        }

        public string GetCurrentNetwork()
        {
            return m_hostedNetwork.GetCurrentNetwork();
        }

        /// <summary>A joined Wi-Fi network is used as it is; else the phone's access point, started if off.</summary>
        public WifiMode EnableWirelessConnection()
        {
            if (m_hostedNetwork.IsWifiConnected())
                return WifiMode.ConnectedToNetwork;
            if (m_hostedNetwork.IsProviderEnabled())
                return WifiMode.ApAlreadyStarted;
            m_hostedNetwork.Start();
            m_bApStartedHere = true;
            return WifiMode.ApStarted;
        }

        public MeasurmentInfo HandleMeasurement(ITPSMeasurement tpsMeas, byte[] bytes)
        {
            try
            {
                double[] observations = { tpsMeas.Hz, tpsMeas.V, tpsMeas.Distance };
                if (observations[0] == 0 && observations[1] == 0)
                    return MeasurmentInfo.ErrorNoAnglesMeasured;

                if (!IsReferenceStationOrientated)
                {
                    if (!m_referenceStation.m_isValid)
                        return MeasurmentInfo.ReferenceStationNotPositionedCorrectly;
                    if (SelectedOrientationPoint == null)
                        return MeasurmentInfo.NoOrientationTarget;

                    if (m_referenceStation.m_gnssPosition != null)
                        m_distoEngine.CreateSetupOnGPSPosition(m_referenceStation.m_gnssPosition, m_referenceStation.m_gnssAzimuth);
                    else
                        m_distoEngine.CreateSetupOnKnownPoint(m_referenceStation.m_position, LastAzimuth);

                    tpsMeas.Target.Point = SelectedOrientationPoint;
                    m_distoEngine.Setup.Measurements.Add(tpsMeas);
                    m_distoEngine.Setup.ComputeOrientation();
                    m_distoEngine.SetupCompleted();
                    m_lastObservations = observations;
                    return MeasurmentInfo.AddedOrientation;
                }

                if (m_lastObservations != null && m_lastObservations[0] == observations[0] && m_lastObservations[1] == observations[1] && m_lastObservations[2] == observations[2])
                    return MeasurmentInfo.DuplicateMeasurment;

                m_distoEngine.Setup.ComputeTargetPoint(tpsMeas);
                LastTargetMeasurement = tpsMeas.Target.Point;
                m_lastObservations = observations;
                return MeasurmentInfo.AddedMeasurement;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return MeasurmentInfo.Error;
            }
        }
    }
}
