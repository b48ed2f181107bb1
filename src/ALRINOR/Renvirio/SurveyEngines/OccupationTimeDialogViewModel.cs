/*
 * Dialog state for choosing a point occupation period and an optional limit condition, which are
 * written to the smart position settings when the user accepts. Period text is limited to digits,
 * and values below 1 become 1. Choosing the "only if" condition enables a numeric limit that
 * defaults to 0.5, while "always" sets the limit to NaN. The constructor restores the choice from
 * the stored settings and wires OK and Cancel to InvokeOnClosed. On Success, InvokeOnClosed stores
 * the period, the limit and the occupation type before raising OnClosed.
 */
using System.Windows.Input;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
using System.Linq;
using System.Linq.Expressions;

using log4net;
using Xamarin.Forms;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Survey;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class OccupationTimeDialogViewModel : BaseViewModel, IDialogEvents
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(OccupationTimeDialogViewModel));

        #region events
        public delegate void OnValidationErrorEvent(string strMessage);
        public event OnValidationErrorEvent OnValidationError;
        public event DialogEvents.OnClosedEventHandler OnClosed;
        #endregion
        #region members
        int m_nPeriod;
        string m_sPeriod;
        ICommand selectCondition;
        string m_strTitle;
        SelectableListViewItem m_sCondition;
        /// <summary>
        /// NaN means no limit, and the limit text is then shown as an empty string.
        /// </summary>
        double m_dConditionValue = double.NaN;
        bool m_bConditionValueEnabled;
        List<SelectableListViewItem> m_lConditions;
        #endregion

        #region properties

        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }

        public String Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; RaisePropertyChanged(() => Title); }
        }

        public int Period
        {
            get { return m_nPeriod; }
            // Keeps the text mirror m_sPeriod in step with the number.
            set { m_nPeriod = value; m_sPeriod = m_nPeriod.ToString(); RaisePropertyChanged(() => Period); }
        }

        public string PeriodValueString
        {
            get { return m_sPeriod; }
            set 
            {
                // Null or empty text sets the period to 1 but keeps the field empty, so the user
                // can clear the box while typing.
                if (value != null && value != "") // Empty string is a valid case
                {
                    // When non-digit text is rejected, the change is raised again so the bound
                    // view reads back the previous m_sPeriod.
                    bool state = Regex.IsMatch(value, "^[0-9]*$", RegexOptions.CultureInvariant); // Only Integer value is allowed
                    if (state == false)
                    {
                        // invalid value
                        RaisePropertyChanged(() => PeriodValueString);
                        return;
                    }
                    // The result is parsed straight into the backing field. "0" gives 0, which is
                    // raised to 1 and shown as "1". A digit string too large for an int fails to
                    // parse and leaves 0, which also becomes 1.
                    int.TryParse(value,out m_nPeriod);
                    if (Period < 1)
                    {
                        Period = 1;
                        m_sPeriod = Period.ToString();
                        RaisePropertyChanged(() => PeriodValueString);
                        return;
                    }
                    // Accepted text is normalised, so "007" is stored as 7 and its text becomes
                    // "7" without raising a change.
                    m_sPeriod = Period.ToString();
                    return; 
                }
                else
                {
                    m_nPeriod = 1;
                    m_sPeriod = value;
                }
                return;
            }
        }

        public List<SelectableListViewItem> OccupationConditions
        {
            get
            {
                return m_lConditions;
            }
            set
            {
                m_lConditions = value;
                this.RaisePropertyChanged( () => OccupationConditions);
            }
        }

        public SelectableListViewItem SelectedCondition
        {
            get { return m_sCondition; }
            set
            {
                m_sCondition = value;
                this.OccupationConditionValueEnabled = m_sCondition.Name == Strings.OccupyPointConditionOnlyIf;
                // Selecting a condition resets the limit: 0.5 for "only if" and NaN for "always".
                // Callers that restore a stored limit must set it after this.
                this.OccupationConditionValue = (m_sCondition.Name == Strings.OccupyPointConditionOnlyIf ? 0.5 : double.NaN);
                this.RaisePropertyChanged(() => SelectedCondition);
                this.RaisePropertyChanged(() => OccupationConditionValueString);
            }
        }

        public string OccupationConditionValueString
        {
            get
            {
                if (double.IsNaN(m_dConditionValue))
                {
                    return "";
                }
                return this.OccupationConditionValue.ToString();
            }
            set
            {
                // When CheckMoreThan2Digits returns true, the value is not stored and the change
                // is raised so the view shows the old value again.
                if (LimitsViewModel.CheckMoreThan2Digits(value))
                {
                    this.RaisePropertyChanged(() => OccupationConditionValueString);
                }
                else if ((value == null) || Regex.IsMatch(value, "^[0-9]+(\\.|\\,){0,1}[0-9]*$", RegexOptions.CultureInvariant) || (value == ""))
                {
                    // Accepts digits with at most one '.' or ',' separator, such as "1," or
                    // "2.75", as well as null or empty text, which goes to GetDouble with fallback
                    // 0. Other text is dropped without raising a change.
                    this.OccupationConditionValue = LimitsViewModel.GetDouble(value, 0);
                }
            }
        }
        
        public double OccupationConditionValue
        {
            get { return m_dConditionValue; }
            set
            {
                m_dConditionValue = value;
                this.RaisePropertyChanged(() => OccupationConditionValue);
            }
        }

        public bool OccupationConditionValueEnabled
        {
            get { return m_bConditionValueEnabled; }
            set
            {
                m_bConditionValueEnabled = value;
                this.RaisePropertyChanged(() => OccupationConditionValueEnabled);
            }
        }
        
        public ICommand SelectCondition
        {
            get
            {
                return selectCondition;
            }
            set
            {
                selectCondition = value;
            }
        }
        #endregion


        public OccupationTimeDialogViewModel()
        {
            this.AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
            this.AcceptCancelMenubarViewModel.Apply = new MvvmCross.Core.ViewModels.MvxCommand(() =>
            {
                InvokeOnClosed(DialogViewResult.Success);
            });

            this.AcceptCancelMenubarViewModel.Cancel = new MvvmCross.Core.ViewModels.MvxCommand(() =>
            {
                InvokeOnClosed(DialogViewResult.Cancel);
            });
            // Reads the stored smart position settings to choose the starting condition.
            ISmartPositionSettings sps = ((IPositionSettings)(Xamarin.Forms.DependencyService.Get<IApplication>().SystemSettings).Get("ALRINOR.Renvirio.Framework.PositionSettings")).SmartPositions;
            this.OccupationConditions = new List<SelectableListViewItem>
            {
                new SelectableListViewItem(){Name = Strings.OccupyPointAlways},
                new SelectableListViewItem(){Name = Strings.OccupyPointConditionOnlyIf}
            };
            // A stored limit that is not NaN selects "only if" and then overwrites the 0.5 default
            // with the stored limit.
            if (!double.IsNaN(sps.OccupationLimit))
            {
                this.SelectedCondition = this.OccupationConditions[1];
                this.OccupationConditionValue = sps.OccupationLimit;
            }
            else
            {
                this.SelectedCondition = this.OccupationConditions[0];
            }

            this.SelectCondition = new Command(() =>
            {
                try
                {
                    SelectionListDialogViewModel vm = new SelectionListDialogViewModel();
                    vm.Items = this.OccupationConditions;
                    // Passes the index of the list entry whose name matches the current selection,
                    // so the popup opens on that entry.
                    vm.Init(m_lConditions.IndexOf(m_lConditions.Where( x => x.Name.Equals(this.SelectedCondition.Name)).FirstOrDefault()), Strings.OccupationTimeMenuTitle);
                    vm.OnClosed += (DialogViewResult arg) =>
                    {
                        try
                        {
                            if (arg == DialogViewResult.Success)
                            {
                                // The condition changes only when the list dialog closes with
                                // Success.
                                this.SelectedCondition = vm.SelectedItem;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                    this.ShowPopup<SelectionListDialogViewModel>(vm);
                }
                catch (Exception)
                {
                }
            });

        }

        /// <summary>
        /// Raised by both menubar commands. Settings are written only on Success, but OnClosed is
        /// raised for both results.
        /// </summary>
        protected virtual void InvokeOnClosed(DialogViewResult result)
        {
            try
            {
                ISmartPositionSettings sps = (ISmartPositionSettings)(Xamarin.Forms.DependencyService.Get<IApplication>().SystemSettings).Get("ALRINOR.Renvirio.Framework.PositionSettings+SmartPositionSettings");
                if (result == DialogViewResult.Success)
                {
                    sps.OccupationTime = Period;
                    sps.OccupationLimit = this.OccupationConditionValue;
                    // A limit of NaN gives Measured, while any number, such as 0.5, gives
                    // Averaged.
                    sps.OccupationType = double.IsNaN(this.OccupationConditionValue) ? OccupationType.Measured : OccupationType.Averaged;
                }
                if (OnClosed != null)
                {
                    OnClosed(result);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
