/*
 * Extends the inherited progress dialog with a coordinate system picker. The list of names, the
 * selected name and the picker's visibility are each kept in a field and announce changes through
 * RaisePropertyChanged so bound views refresh.
 */
using ALRINOR.Renvirio.Framework;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// Product feature support update dialog with progressbar.
    /// </summary>
    public class UpdateFeaturesDialogViewModel : ProgressIndicatorDialogViewModel
    {
        #region Construction

        public UpdateFeaturesDialogViewModel()
            : base()
        {
        }

        #endregion

        #region Field

        string m_strCrdSysName;

        IList<string> m_lstCoordinateSystemNames;

        /// <summary>
        /// The picker starts collapsed until CoordinateSystemSelectorVisibility is set.
        /// </summary>
        RenvirioVisibility m_eCoordinateSystemSelectorVisibility = RenvirioVisibility.Collapsed;

        #endregion Field

        #region Properties

        public string SelectedSystem
        {
            get
            {
                return m_strCrdSysName;
            }
            set
            {
                m_strCrdSysName = value;

                // Notifies on every assignment, even when the value is unchanged.
                RaisePropertyChanged(() => SelectedSystem);
            }
        }

        public IList<string> CoordinateSystemNames
        {
            get
            {
                return m_lstCoordinateSystemNames;
            }
            set
            {
                m_lstCoordinateSystemNames = value;

                // The list is stored by reference, so adding or removing names inside it raises no
                // notification; only assigning a new list does.
                RaisePropertyChanged(() => CoordinateSystemNames);
            }
        }

        public RenvirioVisibility CoordinateSystemSelectorVisibility
        {
            get
            {
                return m_eCoordinateSystemSelectorVisibility;
            }
            set
            {
                m_eCoordinateSystemSelectorVisibility = value;

                RaisePropertyChanged(() => CoordinateSystemSelectorVisibility);
            }
        }

        #endregion Properties
    }
}
