/*
 * Edits the 2D, 3D and height accuracy limits kept in the shared PositionSettings. The constructor
 * gets the application's system settings, reads the length unit abbreviation for display and
 * copies the current limits into bindable properties, so edits stay local to the dialog. On close,
 * InvokeOnClosed writes the three values back only for OK, then turns the limits off when all
 * three stored values are NaN, and only then raises OnClosed. Subscribers therefore always see
 * settings that are already updated.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using System;
using System.Reflection;

namespace ALRINOR.Renvirio.AppCore
{
    public class LimitsDialogViewModel : MvxViewModel, IDialogEvents
    {
        #region Fields

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_title;
        private double m_AccuravyLimit2D;
        private double m_AccuracyLimit3D;
        private double m_AccuracyLimitHeight;
        private ISystemSettings m_settings;
        private SolutionTypeViewModel m_currentSolutionType;
        private string m_metricUnit;
        /// <summary>
        /// Display precision offered to the view; nothing in this class rounds the limits with it.
        /// </summary>
        public int NumberOfDecimals { get; } = 2;

        #endregion

        #region Constructors

        public LimitsDialogViewModel() : base()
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

            // The unit abbreviation is read once, so a unit change while the dialog is open does
            // not appear here.
            m_metricUnit = (m_settings.Get(UnitSettings.Name) as UnitSettings).UnitOfLength.Abbreviation;

            // The doubles are copied rather than bound to the settings object, so Cancel leaves
            // PositionSettings exactly as it was.
            PositionSettings posSet = m_settings.Get(PositionSettings.Name) as PositionSettings;
            AccuracyLimit2D = posSet.Limits.AccuracyLimit2D;
            AccuracyLimit3D = posSet.Limits.AccuracyLimit3D;
            AccuracyLimitHeight = posSet.Limits.AccuracyLimitHeight;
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
        public double AccuracyLimit2D
        {
            get { return m_AccuravyLimit2D; }
            set
            {
                m_AccuravyLimit2D = value;
                RaisePropertyChanged(() => AccuracyLimit2D);
            }
        }

        public double AccuracyLimit3D
        {
            get { return m_AccuracyLimit3D; }
            set
            {
                m_AccuracyLimit3D = value;
                RaisePropertyChanged(() => AccuracyLimit3D);
            }
        }

        public double AccuracyLimitHeight
        {
            get { return m_AccuracyLimitHeight; }
            set
            {
                m_AccuracyLimitHeight = value;
                RaisePropertyChanged(() => AccuracyLimitHeight);
            }
        }

        public string MetricUnit
        {
            get { return m_metricUnit; }
        }
        /// <summary>
        /// Only stored and announced to bindings; no logic in this class reads it.
        /// </summary>
        public SolutionTypeViewModel CurrentSolutionType
        {
            get { return m_currentSolutionType; }
            set
            {
                m_currentSolutionType = value;
                RaisePropertyChanged(() => CurrentSolutionType);
            }
        }

        #endregion

        #region Events

        public event DialogEvents.OnClosedEventHandler OnClosed;
        /// <summary>
        /// The settings object is looked up again at close time and changed in place rather than
        /// replaced.
        /// </summary>
        protected virtual void InvokeOnClosed(DialogViewResult result)
        {
            try
            {
                PositionSettings positionSettings = m_settings.Get(PositionSettings.Name) as PositionSettings;
                if (result == DialogViewResult.OK)
                {
                    positionSettings.Limits.AccuracyLimit2D = AccuracyLimit2D;
                    positionSettings.Limits.AccuracyLimit3D = AccuracyLimit3D;
                    positionSettings.Limits.AccuracyLimitHeight = AccuracyLimitHeight;
                }

                // This also runs for Cancel, against whatever the settings already hold. IsNaN is
                // needed because NaN == NaN is false. The flag is only ever turned off here: 2D =
                // NaN, 3D = NaN, height = 0.5 leaves IsActive unchanged, while all three NaN sets
                // it false.
                if (double.IsNaN(positionSettings.Limits.AccuracyLimit2D) && double.IsNaN(positionSettings.Limits.AccuracyLimit3D) && double.IsNaN(positionSettings.Limits.AccuracyLimitHeight))
                {
                    positionSettings.Limits.IsActive = false;
                }


                // The delegate is copied to a local so the null check and the call use the same
                // delegate.
                DialogEvents.OnClosedEventHandler handler = OnClosed;
                if (handler != null)
                {
                    // Event will be null if there are no subscribers
                    handler(result);
                }
            }
            catch (Exception ex)
            {
                // An exception from the settings lookup or from a handler is logged; if it happens
                // before the handler runs, OnClosed is not raised at all.
                log.Error(ex);
            }
        }

        #endregion Events
    }
}
