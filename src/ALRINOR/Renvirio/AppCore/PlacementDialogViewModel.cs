/*
 * Edits an X/Y placement offset whose starting values come in through the constructor, showing the
 * length unit abbreviation from the system settings. Nothing is written to settings here: OK and
 * Cancel both just raise OnClosed with their result, so OffsetX and OffsetY on this instance are
 * the dialog's only output. A failing subscriber is logged rather than rethrown.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using System.Reflection;

namespace ALRINOR.Renvirio.AppCore
{
    public class PlacementDialogViewModel : MvxViewModel, IDialogEvents
    {
        #region Fields

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_title;
        private double m_dOffsetX;
        private double m_dOffsetY;
        /// <summary>
        /// Used only by the constructor to look up the length unit.
        /// </summary>
        private ISystemSettings m_settings;
        private string m_metricUnit;

        #endregion

        #region Constructors

        public PlacementDialogViewModel(double offsetX, double offsetY) : base()
        {
            m_settings = RenvirioApp.GetInstance().SystemSettings;

            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();

            AcceptCancelMenubarViewModel.Apply = new MvxCommand(() =>
            {
                InvokeOnClosed(DialogViewResult.OK);
            });

            AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() => 
            {
                InvokeOnClosed(DialogViewResult.Cancel);
            });

            m_metricUnit = (m_settings.Get(UnitSettings.Name) as UnitSettings).UnitOfLength.Abbreviation;
            // Cancel does not restore these starting values; any edits remain on the instance
            // whatever the result.
            OffsetX = offsetX;
            OffsetY = offsetY;
        }

        #endregion Constructors

        #region Properties

        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }
        public string Title
        {
            get { return m_title; }
            set
            {
                m_title = value;
                RaisePropertyChanged(() => Title);
            }
        }
        public double OffsetX
        {
            get { return m_dOffsetX; }
            set
            {
                m_dOffsetX = value;
                RaisePropertyChanged(() => OffsetX);
            }
        }
        public double OffsetY
        {
            get { return m_dOffsetY; }
            set
            {
                m_dOffsetY = value;
                RaisePropertyChanged(() => OffsetY);
            }
        }
        public string MetricUnit
        {
            get { return m_metricUnit; }
        }

        #endregion

        #region Events

        public event DialogEvents.OnClosedEventHandler OnClosed;
        /// <summary>
        /// Exceptions from subscribers are logged and swallowed, so neither menubar command throws.
        /// </summary>
        protected virtual void InvokeOnClosed(DialogViewResult result)
        {
            try
            {
                DialogEvents.OnClosedEventHandler handler = OnClosed;
                if (handler != null)
                {
                    // Event will be null if there are no subscribers
                    handler(result);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion Events
    }
}
