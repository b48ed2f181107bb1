/*
 * Holds a separation value as text, together with the abbreviation of the length unit read from
 * the application's unit settings, for display beside the value.
 */
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class SeparationViewModel : BaseViewModel
    {
        private string separation;
        private string separationValue;
        private string metricUnitValue;

        public string MetricUnit
        {
            get { return metricUnitValue; }
            set
            {
                metricUnitValue = value;
            }
        }
        public string SeparationValue
        {
            get { return separation; }
            set
            {
                separation = value;
            }
        }
        private IApplication RenvirioApp = Xamarin.Forms.DependencyService.Get<IApplication>();
        private ISystemSettings m_settings;
        private IUnitSettings m_unitSettings;
        public SeparationViewModel()
            : base()
        {
            m_settings = RenvirioApp.SystemSettings;
            m_unitSettings = (IUnitSettings)RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings");
            // The abbreviation is copied once here. Afterwards MetricUnit changes only through its
            // setter.
            metricUnitValue = m_unitSettings.UnitOfLength.Abbreviation;
        }
    }
}
