/*
 * Drives the settings-list entry for smart positioning. It mirrors the active flag stored in the
 * smart-position section of the system settings and shows the stored server as the entry's
 * subtitle. The entry is enabled only while the current survey device supports smart positioning,
 * and this is checked again whenever the survey engine reports a device change. Toggling the entry
 * writes the flag back and saves the settings, and selecting it opens the detailed settings view.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using System.Linq.Expressions;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class SmartPositionsSettingsItemViewModel : ActivatableSettingsItemViewModel
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SmartPositionsSettingsItemViewModel));

        private IPositionSettings m_posSettings;
        private ISmartPositionSettings m_smartPosSettings;

        private IApplication RenvirioApp;

        public SmartPositionsSettingsItemViewModel()
        {
            RenvirioApp = Xamarin.Forms.DependencyService.Get<IApplication>();
            m_posSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.PositionSettings") as IPositionSettings;
            m_smartPosSettings = m_posSettings.SmartPositions;
            ((IPropertySetEvents)m_smartPosSettings).OnPropertyChanged += (IProperty o) =>
            {
                SetSubtitle();
            };

            ISurveyEngine surveyEngine = ((IRenvirioApplication)RenvirioApp).SurveyEngine;
            this.IsEnabled = ALRINOR.Renvirio.GNSS.SurveyUtilities.IsSmartPositioningSupported(surveyEngine?.Device);
            // Writing base.IsActive skips the overriding setter below, so an unsupported device
            // makes the entry inactive while the stored flag stays untouched.
            base.IsActive = this.IsEnabled ? m_smartPosSettings.IsActive : false;
            SetSubtitle();
            // Without a survey engine, no device-change handler is attached, so the enabled state
            // set above stays as it is.
            if (surveyEngine != null)
                ((ISurveyEngineEvents)surveyEngine).OnSurveyDeviceChanged += delegate (ISurveyDevice newDevice)
                {
                    IsEnabled = ALRINOR.Renvirio.GNSS.SurveyUtilities.IsSmartPositioningSupported(newDevice);
                    base.IsActive = IsEnabled ? m_smartPosSettings.IsActive : false;
                    SetSubtitle();
                };

        }

        public override bool IsActive
        {
            get => base.IsActive;
            set
            {
                base.IsActive = value;
                // Saves only when the value really differs, so setting the current state again
                // causes no write to the settings.
                if (m_smartPosSettings.IsActive != value)
                {
                    m_smartPosSettings.IsActive = value;
                    RenvirioApp.SystemSettings.Save();
                }
                SetSubtitle();
            }
        }

        /// <summary>
        /// When the entry is inactive, the subtitle shows the not-available text. Otherwise it
        /// shows the stored server name as it is, which may be empty.
        /// </summary>
        private void SetSubtitle()
        {
            if (!IsActive)
                Subtitle = string.Format(Strings.NotAvailable);
            else
                Subtitle = m_smartPosSettings.Server;
        }

        protected override void Selected()
        {
            ShowView<SmartPositionsSettingsViewModel>();
        }
    }
}
