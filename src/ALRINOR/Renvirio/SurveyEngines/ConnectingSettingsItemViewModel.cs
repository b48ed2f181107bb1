using System;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS.Devices;

using log4net;


namespace ALRINOR.Renvirio.SurveyEngines {
    public abstract class ConnectingSettingsItemViewModel : SettingsItemViewModel {
        IRenvirioApplication m_zcApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();
        public static ILog log = LogManager.GetLogger(typeof(ConnectingSettingsItemViewModel));
        public static Type ParentActivity { get; set; }

        protected bool m_bIsConnecting;
        public event EventHandler<EventArgs> SubtitleChanged;

        public ConnectingSettingsItemViewModel() {
            try {
                m_surveyDeviceEvents = (ISurveyDeviceEvents)m_zcApp.SurveyEngine.Device;
                if (m_surveyDeviceEvents != null) {
                    UpdateConnectionStatus();
                    AttachSurveyDeviceEvents(m_surveyDeviceEvents);
                }

                ((ISurveyEngineEvents)m_zcApp.SurveyEngine).OnSurveyDeviceChanged += OnSurveyDeviceChanged;
            } catch (Exception ex) {
                log.Error(ex);
            }
        }
        
        ~ConnectingSettingsItemViewModel() {
            try {
                DetachSurveyDeviceEvents();
                ((ISurveyEngineEvents)m_zcApp.SurveyEngine).OnSurveyDeviceChanged -= OnSurveyDeviceChanged;
            } catch {
            }
        }

        protected virtual void UpdateConnectionStatus() {
            try {
                Subtitle = Strings.SetAntennaSubtitle;

                IGNSSDevice _dev = (IGNSSDevice)m_zcApp.SurveyEngine.Device;
                if (m_bIsConnecting)
                    Subtitle = string.Format("{0}...", Strings.Connecting);
                else {
                    if (_dev.IsConnected()) {
                        Subtitle = string.Format("{0} ({1})", _dev.Name, Strings.Connected);
                    } else {
                        Subtitle = Strings.NotConnected;
                    }
                }
                var handler = SubtitleChanged;
                if (handler != null)
                    handler(this, new EventArgs());

            } catch (Exception ex) {
                log.Error(ex);
            }
        }

        private void OnDeviceConnected() {
            m_bIsConnecting = false;
            UpdateConnectionStatus();
        }

        private void OnDeviceDisconnected() {
            m_bIsConnecting = false;
            UpdateConnectionStatus();
        }

        private void OnDeviceConnecting() {
            m_bIsConnecting = true;
            UpdateConnectionStatus();
        }

        private void OnSurveyDeviceChanged(ISurveyDevice NewDevice) {
            AttachSurveyDeviceEvents(NewDevice as ISurveyDeviceEvents);
        }

        ISurveyDeviceEvents m_surveyDeviceEvents;
        private void AttachSurveyDeviceEvents(ISurveyDeviceEvents surveyDeviceEvents) {
            DetachSurveyDeviceEvents();
            if (surveyDeviceEvents != null) {
                surveyDeviceEvents.OnConnect += OnDeviceConnecting;
                surveyDeviceEvents.OnConnected += OnDeviceConnected;
                surveyDeviceEvents.OnDisconnected += OnDeviceDisconnected;
                m_surveyDeviceEvents = surveyDeviceEvents;
            }
        }

        private void DetachSurveyDeviceEvents() {
            if (m_surveyDeviceEvents != null) {
                m_surveyDeviceEvents.OnConnect -= OnDeviceConnecting;
                m_surveyDeviceEvents.OnConnected -= OnDeviceConnected;
                m_surveyDeviceEvents.OnDisconnected -= OnDeviceDisconnected;
            }
            m_surveyDeviceEvents = null;
        }
    }
}
