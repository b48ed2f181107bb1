/*
 * Defines the row and group view models of the settings screens, plus one concrete row for the
 * unit of length. A group holds rows and forwards its selection command to the chosen row's
 * SelectedCommand, which each row wires to its overridable Selected method. The activatable row
 * adds a checked state. The unit row builds a list of three length units on a background task and
 * shows them in a SelectionListDialogViewModel. On OK it stores and saves the chosen unit and
 * refreshes its subtitle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.AppCore
{
    public class SettingsGroupViewModel : BaseViewModel
    {
        public string Name
        {
            get;
            set;
        }

        public ICollection<SettingsItemViewModel> Items
        {
            get;
            set;
        }
        /// <summary>
        /// The default command is null-safe: a null row, or a row whose SelectedCommand is null, is
        /// ignored.
        /// </summary>
        public ICommand ItemSelectedCommand
        {
            get;
            set;
        } = new MvxCommand<SettingsItemViewModel>(delegate (SettingsItemViewModel item)
        {
            item?.SelectedCommand?.Execute(null);
        });

		public SettingsGroupViewModel()
		{
		}
	}

    public class SettingsItemViewModel : 
        BaseViewModel
    {
        /// <summary>
        /// Routes SelectedCommand to the virtual Selected, so subclasses change the action by
        /// overriding Selected. HasCommand stays true unless SelectedCommand is later set to null.
        /// </summary>
        public SettingsItemViewModel()
        {
            SelectedCommand = new MvxCommand(Selected);
        }

        string m_strTitle;
        public string Title
        {
            get
            {
                return m_strTitle;
            }
            set
            {
                m_strTitle = value;
                // A null or empty title hides the title by setting IsTitleVisible to false; a
                // non-empty one makes it visible again.
                IsTitleVisible = !string.IsNullOrEmpty(m_strTitle);
                RaisePropertyChanged(() => Title);
            }
        }

        string m_strSubtitle;
        public string Subtitle
        {
            get
            {
                return m_strSubtitle;
            }
            set
            {
                m_strSubtitle = value;
                RaisePropertyChanged(() => Subtitle);
            }
        }
        
        bool m_bIsSelected;
        protected virtual void Selected()
        {
            
        }
        public virtual bool IsSelected
        {
            get
            {
                return m_bIsSelected;
            }
            set
            {
                m_bIsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        bool m_bIsEnabled = true;
        public bool IsEnabled
        {
            get
            {
                return m_bIsEnabled;
            }
            set
            {
                m_bIsEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        public bool HasCommand
        {
            get
            {
                return SelectedCommand != null;
            }
        }

        public ICommand SelectedCommand
        {
            get;
            set;
        }

        bool m_bTitleVisible = true;
        public virtual bool IsTitleVisible
        {
            get
            {
                return m_bTitleVisible;
            }
            set
            {
                m_bTitleVisible = value;
                RaisePropertyChanged(() => IsTitleVisible);
            }
        }
    }

    public class ActivatableSettingsItemViewModel : SettingsItemViewModel
    {
         /// <summary>
         /// Protected so subclasses can refresh the state without the setter's change check,
         /// raising the notification themselves.
         /// </summary>
         protected bool m_bIsActive;
        public virtual bool IsActive
        {
            get
            {
                return m_bIsActive;
            }
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (m_bIsActive == value)
                    return;

                m_bIsActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }
    }

    public class UnitSettingsItemViewModel : SettingsItemViewModel
    {
        /// <summary>
        /// Maps each unit code to its list item. It is filled on the background task started by the
        /// constructor and read only after Selected waits for that task.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SelectableListViewItem> m_slstCode2UnitItems;
        private static readonly ILog log = LogManager.GetLogger(typeof(UnitSettingsItemViewModel));
        IUnitSettings m_unitSettings;
        private ALRINOR.Renvirio.SpatialReferences.IScalarReferenceFactory m_scalarRefFactory = new ALRINOR.Renvirio.SpatialReferences.ScalarReferenceFactoryClass();
        /// <summary>
        /// Unit codes in the order meters, US survey feet, international feet; OnDialogMessage
        /// indexes into this array.
        /// </summary>
        int[] m_ArrUnits;
        Task m_taskBuildUnits;
        IApplication RenvirioApp = Xamarin.Forms.DependencyService.Get<IApplication>();

        public UnitSettingsItemViewModel()
        {
            try
            {
                Title = Strings.SetUnitTitle;
                m_unitSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings") as IUnitSettings;
                Subtitle = GetUnitSubtitle();

                // Builds the items off the calling thread. An exception inside the task is logged
                // there, which leaves the dictionary partly filled.
                m_taskBuildUnits = new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        m_slstCode2UnitItems = new System.Collections.Generic.Dictionary<int, SelectableListViewItem>();

                        m_ArrUnits = new int[]
                        {
                                    (int)ALRINOR.Renvirio.SpatialReferences.alrinorScalarReferenceType.alrinorUnitMeters,
                                    (int)ALRINOR.Renvirio.SpatialReferences.alrinorScalarReferenceType.alrinorUnitUSSurveyFeet,
                                    (int)ALRINOR.Renvirio.SpatialReferences.alrinorScalarReferenceType.alrinorUnitInternationalFeet
                        };
                        foreach (int code in m_ArrUnits)
                        {
                            ALRINOR.Renvirio.SpatialReferences.IScalarReference scalarRef = m_scalarRefFactory.GetScalarReferenceByType(code);
                            SelectableListViewItem item = new SelectableListViewItem()
                            {
                                Name = scalarRef.Name,
                                Value = code,
                                NotifyIsActiveChangedProperty = true
                            };
                            m_slstCode2UnitItems.Add(code, item);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                });

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        protected override void Selected()
        {
            try
            {

                // Blocks until the list is built. If the constructor failed before starting the
                // task, this field and the dictionary are both null, so the next line throws and
                // the error is logged.
                m_taskBuildUnits?.Wait();
                SelectionListDialogViewModel vm = new SelectionListDialogViewModel();
                vm.Items = m_slstCode2UnitItems.Values.ToList();
                // Keys and Values of a Dictionary enumerate in matching order, so the current
                // unit's position among the keys is its index in Items. A unit outside the three
                // codes gives -1, and nothing is pre-selected.
                vm.Init(m_slstCode2UnitItems.Keys.ToList().IndexOf(m_unitSettings.UnitOfLength.Code), Strings.SelectUnit);
                vm.OnClosed += delegate (DialogViewResult arg)
                {
                    try
                    {
                        if (arg == DialogViewResult.OK)
                        {
                            // SelectedItem.Value holds the unit code stored when the list was
                            // built. A null SelectedItem throws and is logged, which leaves the
                            // setting unchanged.
                            m_unitSettings.UnitOfLength = m_scalarRefFactory.GetScalarReferenceByType(Convert.ToInt32(vm.SelectedItem.Value));
                            RenvirioApp.SystemSettings.Save();
                            Subtitle = GetUnitSubtitle();
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                };

                PerformActionAnimated(() =>
                {
                    ShowPopup<SelectionListDialogViewModel>(vm);
                },
                () => { return IsSelected; },
                (bool val) => { IsSelected = val; },
                false);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        void OnDialogMessage(IDialogMessage message)
        {
            // The payload is read as an index into m_ArrUnits, so 1 selects US survey feet. Unlike
            // the OK path, this does not save the settings.
            m_unitSettings.UnitOfLength = m_scalarRefFactory.GetScalarReferenceByType(m_ArrUnits[(int)message.PayLoad]);
            Subtitle = GetUnitSubtitle();
        }

        private string GetUnitSubtitle()
        {
            // Example: a unit named N with abbreviation A gives 'N (A)'.
            return string.Format("{0} ({1})", m_unitSettings.UnitOfLength.Name, m_unitSettings.UnitOfLength.Abbreviation);
        }
    }
}
