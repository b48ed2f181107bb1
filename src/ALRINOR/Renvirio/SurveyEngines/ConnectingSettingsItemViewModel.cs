/*
 * Base for settings items whose subtitle mirrors the connection state of the survey engine's
 * current device. The constructor hooks handlers onto the current device and onto the engine's
 * device-changed event, and the finalizer unhooks them. Connect, connected and disconnected events
 * set or clear the connecting flag, then rebuild the subtitle, which raises SubtitleChanged. A
 * device change moves the three device handlers to the new device.
 */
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
                // The engine and its device outlive this item; their handlers reach it only weakly, so that the
                // item can be collected and its finalizer detaches them.
                var weakItem = new WeakReference<ConnectingSettingsItemViewModel>(this);
                m_onConnect = () => { if (weakItem.TryGetTarget(out var item)) item.OnDeviceConnecting(); };
                m_onConnected = () => { if (weakItem.TryGetTarget(out var item)) item.OnDeviceConnected(); };
                m_onDisconnected = () => { if (weakItem.TryGetTarget(out var item)) item.OnDeviceDisconnected(); };
                m_onSurveyDeviceChanged = dev => { if (weakItem.TryGetTarget(out var item)) item.OnSurveyDeviceChanged(dev); };
                // If the device does not implement ISurveyDeviceEvents the cast throws, the catch
                // logs it, and the device-changed subscription below is skipped. A null device
                // casts to null and only skips the device hooks.
                m_surveyDeviceEvents = (ISurveyDeviceEvents)m_zcApp.SurveyEngine.Device;
                if (m_surveyDeviceEvents != null) {
                    // Status is set once here, so the subtitle is right before any device event
                    // arrives.
                    UpdateConnectionStatus();
                    AttachSurveyDeviceEvents(m_surveyDeviceEvents);
                }

                ((ISurveyEngineEvents)m_zcApp.SurveyEngine).OnSurveyDeviceChanged += m_onSurveyDeviceChanged;
            } catch (Exception ex) {
                log.Error(ex);
            }
        }
        
        /// <summary>
        /// Any exception while unhooking is swallowed, so the finalizer never throws.
        /// </summary>
        ~ConnectingSettingsItemViewModel() {
            try {
                DetachSurveyDeviceEvents();
                ((ISurveyEngineEvents)m_zcApp.SurveyEngine).OnSurveyDeviceChanged -= m_onSurveyDeviceChanged;
            } catch {
            }
        }

        protected virtual void UpdateConnectionStatus() {
            try {
                // The default subtitle is set first and stays if reading the device throws. For
                // example, with no device and no connect in progress, IsConnected on null throws,
                // the error is logged and SubtitleChanged is not raised.
                Subtitle = Strings.SetAntennaSubtitle;

                IGNSSDevice _dev = (IGNSSDevice)m_zcApp.SurveyEngine.Device;
                // The connecting flag takes priority over the device's own state. While it is set,
                // the subtitle shows the Connecting text with "..." even if IsConnected would
                // return true.
                if (m_bIsConnecting)
                    Subtitle = string.Format("{0}...", Strings.Connecting);
                else {
                    if (_dev.IsConnected()) {
                        Subtitle = string.Format("{0} ({1})", _dev.Name, Strings.Connected);
                    } else {
                        Subtitle = Strings.NotConnected;
                    }
                }
                // Copying the handler to a local keeps a subscriber removed on another thread from
                // causing a null call between the check and the invoke.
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

        /// <summary>
        /// Attaching first detaches from the old device, so handlers never stay on two devices. A
        /// new device lacking the events interface leaves the item attached to none.
        /// </summary>
        private void OnSurveyDeviceChanged(ISurveyDevice NewDevice) {
            AttachSurveyDeviceEvents(NewDevice as ISurveyDeviceEvents);
        }

        ISurveyDeviceEvents m_surveyDeviceEvents;
        SurveyDeviceEvents.OnConnectEventHandler m_onConnect;
        SurveyDeviceEvents.OnConnectedEventHandler m_onConnected;
        SurveyDeviceEvents.OnDisconnectedEventHandler m_onDisconnected;
        SurveyEngineEvents.OnSurveyDeviceChangedEventHandler m_onSurveyDeviceChanged;
        private void AttachSurveyDeviceEvents(ISurveyDeviceEvents surveyDeviceEvents) {
            DetachSurveyDeviceEvents();
            if (surveyDeviceEvents != null) {
                surveyDeviceEvents.OnConnect += m_onConnect;
                surveyDeviceEvents.OnConnected += m_onConnected;
                surveyDeviceEvents.OnDisconnected += m_onDisconnected;
                m_surveyDeviceEvents = surveyDeviceEvents;
            }
        }

        private void DetachSurveyDeviceEvents() {
            if (m_surveyDeviceEvents != null) {
                m_surveyDeviceEvents.OnConnect -= m_onConnect;
                m_surveyDeviceEvents.OnConnected -= m_onConnected;
                m_surveyDeviceEvents.OnDisconnected -= m_onDisconnected;
            }
            m_surveyDeviceEvents = null;
        }
    }
}
