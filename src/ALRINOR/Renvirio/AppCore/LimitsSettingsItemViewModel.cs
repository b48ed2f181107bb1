/*
 * Shows a settings row for accuracy limits whose checkbox mirrors the Limits.IsActive flag in the
 * shared position settings. The constructor reads the unit and position settings from the
 * application's system settings, builds the subtitle, and subscribes to settings change messages
 * so that a 'Streaming' change disables the row and unchecks it while streaming is active.
 * Selecting the row opens a dialog holding a LimitsViewModel. Closing that dialog writes the three
 * accuracy limits back, clears the active flag when none is set, saves, and refreshes the
 * subtitle. Checking the box while no limit is set opens the same dialog.
 */
using System;
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Xamarin.Forms;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.AppCore
{
    public class LimitsSettingsItemViewModel : ActivatableSettingsItemViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LimitsSettingsItemViewModel));
        private IMvxMessenger m_Messenger = null;
        /// <summary>
        /// Static, so it holds the subscription of the most recently built instance. Each
        /// constructor drops the previous subscription, which leaves only the newest row listening
        /// for changes.
        /// </summary>
        private static MvxSubscriptionToken m_mvxSubToken = null;
        private ISystemSettings m_Settings;
        IUnitSettings m_unitSettings;
        private IPositionSettings m_limitSettings;
        /// <summary>
        /// True when at least one of the three accuracy limits is not NaN. SetSubtitle recomputes
        /// it, and the IsActive setter reads it to decide whether to open the dialog.
        /// </summary>
        private bool m_bAnyLimitsSet;
        IApplication RenvirioApp = DependencyService.Get<IApplication>();
        public LimitsSettingsItemViewModel()
        {
            Title = Strings.SetLimitsTitle;
            m_Settings = RenvirioApp.SystemSettings;
            m_unitSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings") as IUnitSettings;
            m_limitSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.PositionSettings") as IPositionSettings;
            SetSubtitle();

            m_Messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();

            if (null != m_mvxSubToken)
            {
                m_Messenger.Unsubscribe<ChangeNotification<ISystemSettings>>(m_mvxSubToken);
            }

            // Only messages whose Cookie is 'Streaming' matter. Setting IsActive to false goes
            // through the overridden setter, which also writes false into the limits settings and
            // saves them. The weak reference means the subscription does not keep this instance
            // alive.
            m_mvxSubToken = m_Messenger?.Subscribe<ChangeNotification<ISystemSettings>>(delegate (ChangeNotification<ISystemSettings> message)
            {
                if (message.Cookie.Equals("Streaming"))
                {
                    IsEnabled = !m_limitSettings.Streaming.IsActive;
                    if (m_limitSettings.Streaming.IsActive)
                        IsActive = false;
                }
            }, MvvmCross.Plugins.Messenger.MvxReference.Weak, "LimitsSettingsItemViewModel");
        }

        protected override void Selected()
        {
            LimitsViewModel limits = new LimitsViewModel();
            CompositeDialogViewModel cdlg = new CompositeDialogViewModel()
            {
                Title = Strings.SetLimitsTitle,
                Content = limits
            };
            // This handler runs for any dialog result, but only OK copies the dialog's values. A
            // value of zero or less becomes NaN, which marks that limit as unset. A positive value
            // passes through the unit of length's Convert with the meters reference. Example: 2D
            // 0, 3D 0 and height 0 give three NaNs, so the check below turns Limits.IsActive off
            // before saving.
            cdlg.OnClosed += (DialogViewResult result) =>
                {
                    try
                    {
                        var limitsSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.PositionSettings") as IPositionSettings;
                        if (result == DialogViewResult.OK)
                        {
                                var uTo = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings") as IUnitSettings;
                                var uFrom = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
                                limitsSettings.Limits.AccuracyLimit2D = limits.AccuracyLimit2D > 0.0 ? uTo.UnitOfLength.Convert(limits.AccuracyLimit2D, uFrom) : double.NaN;
                                limitsSettings.Limits.AccuracyLimit3D = limits.AccuracyLimit3D > 0.0 ? uTo.UnitOfLength.Convert(limits.AccuracyLimit3D, uFrom) : double.NaN;
                                limitsSettings.Limits.AccuracyLimitHeight = limits.AccuracyLimitHeight > 0.0 ? uTo.UnitOfLength.Convert(limits.AccuracyLimitHeight, uFrom) : double.NaN;
                        }

                        // This check also runs after Cancel, so a limits set that was already all
                        // NaN is deactivated in either case.
                        if (double.IsNaN(limitsSettings.Limits.AccuracyLimit2D)
                            && double.IsNaN(limitsSettings.Limits.AccuracyLimit3D)
                            && double.IsNaN(limitsSettings.Limits.AccuracyLimitHeight))
                            limitsSettings.Limits.IsActive = false;

                        RenvirioApp.SystemSettings.Save();
                        SetSubtitle();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                };
            PerformActionAnimated(() =>
            {
                ShowPopup<CompositeDialogViewModel>(cdlg);
            },
            () => { return IsSelected; },
            (bool val) => { IsSelected = val; },
                false);
        }

        void SetSubtitle()
        {
            if (null != m_limitSettings)
            {
                // double.Equals, unlike ==, treats NaN as equal to NaN, so this comparison detects
                // unset limits.
                m_bAnyLimitsSet = !(m_limitSettings.Limits.AccuracyLimitHeight.Equals(double.NaN) &&
                                    m_limitSettings.Limits.AccuracyLimit3D.Equals(double.NaN) &&
                                    m_limitSettings.Limits.AccuracyLimit2D.Equals(double.NaN));
                Subtitle = m_bAnyLimitsSet ? Strings.SetLimitsAccuracy : Strings.SetLimitsDescription;
                // Writes the backing field instead of IsActive, so refreshing from settings
                // neither saves the settings again nor reopens the dialog.
                m_bIsActive = m_limitSettings.Limits.IsActive;
                // I need this important update to the checkbox - when toggling between 'Subtitle messages' - otherwise action appears not to change
                RaisePropertyChanged(() => IsActive);
            }
        }

        public override bool IsActive
        {
            get
            {
                return base.IsActive;
            }
            set
            {
                // The base setter ignores an unchanged value, but the settings write and the save
                // below run on every assignment.
                base.IsActive = value;
                m_limitSettings.Limits.IsActive = value;
                m_Settings.Save();
                // We only 'Select' when checkbox is checked and there are no charted limits
                // When unchecked limits don't go away - however if Streaming is checked, then all automatically gets unchecked
                if (value && !m_bAnyLimitsSet)
                    Selected();
            }
        }
    }
}
