/*
 * Edits the time and distance intervals that control position streaming in the shared
 * PositionSettings. The constructor reads the length unit abbreviation and copies both current
 * intervals into bindable properties, so edits stay local until closing. InvokeOnClosed writes
 * them back only for OK, then turns streaming off when both stored intervals are NaN, and raises
 * OnClosed last. Subscribers therefore see the updated settings.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using System;
using System.Reflection;

namespace ALRINOR.Renvirio.AppCore
{
    public class StreamingDialogViewModel : MvxViewModel, IDialogEvents
    {
        #region Fields

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_title;
        private double m_dTimeInterval;
        private double m_dDistanceInterval;
        /// <summary>
        /// Kept so the close handler can reach the same settings the constructor read.
        /// </summary>
        private ISystemSettings m_settings;
        private string m_metricUnit;

        #endregion

        #region Constructors

        public StreamingDialogViewModel() : base()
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

            // Read once; a unit change during the dialog is not reflected.
            m_metricUnit = (m_settings.Get(UnitSettings.Name) as UnitSettings).UnitOfLength.Abbreviation;

            // Values are copied, so edits made before Cancel never reach the settings.
            PositionSettings posSet = m_settings.Get(PositionSettings.Name) as PositionSettings;
            TimeInterval = posSet.Streaming.TimeInterval;
            DistanceInterval = posSet.Streaming.DistanceInterval;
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
        public double TimeInterval
        {
            get { return m_dTimeInterval; }
            set
            {
                m_dTimeInterval = value;
                RaisePropertyChanged(() => TimeInterval);
            }
        }

        public double DistanceInterval
        {
            get { return m_dDistanceInterval; }
            set
            {
                m_dDistanceInterval = value;
                RaisePropertyChanged(() => DistanceInterval);
            }
        }

        public string MetricUnit
        {
            get { return m_metricUnit; }
        }

        #endregion

        #region Events

        public event DialogEvents.OnClosedEventHandler OnClosed;
        protected virtual void InvokeOnClosed(DialogViewResult result)
        {
            try
            {
                // Fetched again at close and changed in place.
                PositionSettings positionSettings = m_settings.Get(PositionSettings.Name) as PositionSettings;
                if (result == DialogViewResult.OK)
                {
                    positionSettings.Streaming.TimeInterval = TimeInterval;
                    positionSettings.Streaming.DistanceInterval = DistanceInterval;
                }

                // Double.Equals treats NaN as equal to NaN, unlike ==, so the nested checks turn
                // streaming off only when both intervals are NaN. For example, time NaN with
                // distance 5 leaves IsActive as it was. The check also runs for Cancel, and the
                // flag is never turned back on here.
                if (positionSettings.Streaming.TimeInterval.Equals(double.NaN))
                {
                    if (positionSettings.Streaming.DistanceInterval.Equals(double.NaN))
                    {
                        positionSettings.Streaming.IsActive = false;
                    }
                }

                // Copied to a local so the null check and the call use the same delegate.
                DialogEvents.OnClosedEventHandler handler = OnClosed;
                if (handler != null)
                {
                    // Event will be null if there are no subscribers
                    handler(result);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the settings lookup or a subscriber are logged; if one happens
                // before the handler runs, OnClosed is not raised.
                log.Error(ex);
            }
        }

        #endregion Events
    }
}
