/*
 * Lets the user browse a tree of spatial reference sets in a dialog and pick a coordinate system.
 * The list shows the current set's subsets as folders and, for sets that have a parent, that set's
 * coordinate systems. Choosing a folder descends into it, and the accept button, labelled
 * Previous, goes back up. Choosing a coordinate system opens it, reports it through OnClosed and a
 * messenger message, and closes the view model. CoordinateSystemItem is the list row; for the
 * active coordinate system, its button opens an information dialog whose view is found by name
 * when none is registered.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using System.Collections.ObjectModel;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.SurveyEngines
{
    internal class CoordinateSystemSelectionViewModel : MvxViewModel, ALRINOR.Renvirio.Framework.IDialogViewModel, ALRINOR.Renvirio.Framework.IDialogEvents
    {
        #region Private Members

        private string m_strMsg;
        private string m_strTitle;
        private RenvirioVisibility m_eOkVisibility;
        private MvxCommand m_cmdOkBtnClicked;
        private ISpatialReference m_spatialRef;
        private MvxCommand m_cmdCancelBtnClicked;
        private ISpatialReferenceSet m_spatialRefSet;
        private ISpatialReferenceFactory m_spatialRefFactory;
        private MvxCommand<CoordinateSystemItem> m_cmdSelectItems;
        private MvxCommand<CoordinateSystemItem> m_cmdSelectCoordSys;
        private ObservableCollection<CoordinateSystemItem> m_lstCoordSysItems;

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [on closed].
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnClosed;

        #endregion

        #region Constructor

        /// <summary>
        /// Errors while building the initial list are logged, and the view model keeps whatever
        /// Reset managed to load.
        /// </summary>
        public CoordinateSystemSelectionViewModel()
        {
            try
            {
                m_lstCoordSysItems = new ObservableCollection<CoordinateSystemItem>();
                m_spatialRefFactory = new SpatialReferenceFactoryClass();
                Reset();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Gos to previous.
        /// </summary>
        /// <returns></returns>
        public bool GoToPrevious()
        {
            // Moves to the parent set and reloads the list, returning true only when a parent
            // existed. The accept button is hidden again once the new set has no parent, since
            // there is then no level above it.
            var bResult = false;
            try
            {
                if (m_spatialRefSet != null)
                {
                    m_spatialRefSet = m_spatialRefSet.ParentSet;
                    if (m_spatialRefSet != null)
                    {
                        bResult = true;
                        LoadSpatialReferences();
                        Title = m_spatialRefSet.ParentSet == null ? Strings.SelectCoordinateSystem : m_spatialRefSet.Name;
                    }
                    if (m_spatialRefSet == null || m_spatialRefSet.ParentSet == null)
                    {
                        OkVisibility = RenvirioVisibility.Hide;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return bResult;
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        public ObservableCollection<CoordinateSystemItem> Items
        {
            get { return m_lstCoordSysItems; }
            set
            {
                m_lstCoordSysItems = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            try
            {
                // The set returned here is where browsing starts; Reset also hides the accept
                // button, as GoToPrevious does for a set without a parent.
                m_spatialRefSet = m_spatialRefFactory.GetSpatialReferenceSet("");

                LoadSpatialReferences();
                
                Title = Strings.SelectCoordinateSystem;
                OkVisibility = RenvirioVisibility.Hide;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Gets the select coordinate system command.
        /// </summary>
        /// <value>The select coordinate system command.</value>
        public ICommand SelectCoordinateSystem
        {
            get
            {
                // Created on first use and reused afterwards, so bindings always see the same
                // command instance.
                m_cmdSelectCoordSys = m_cmdSelectCoordSys ?? new MvxCommand<CoordinateSystemItem>(SelectCoordinateSystemItem);
                return m_cmdSelectCoordSys;
            }
        }

        /// <summary>
        /// Gets or sets the ok visibility.
        /// </summary>
        /// <value>The ok visibility.</value>
        public RenvirioVisibility OkVisibility
        {
            get { return m_eOkVisibility; }
            set
            {
                m_eOkVisibility = value;
                RaisePropertyChanged(() => OkVisibility);
            }
        }

        public ISpatialReference SpatialReference
        {
            get { return m_spatialRef; }
            set { m_spatialRef = value; }
        }

        #region IDialog
        /// <summary>
        /// The accept button is relabelled as Previous and bound to GoToPrevious through Apply.
        /// </summary>
        public string AcceptButtonText
        {
            get { return Strings.PreviousButtonText; }
        }

        public string CancelButtonText
        {
            get { return Strings.Cancel; }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Rebuilds Items from m_spatialRefSet, folders first and then coordinate systems; an error
        /// is logged and leaves the list as far as it got.
        /// </summary>
        private void LoadSpatialReferences()
        {
            try
            {
                m_lstCoordSysItems.Clear();

                // Add Spatial Reference Sets
                IEnumSpatialReferenceSet pEnum = m_spatialRefSet.GetSubSets();
                ISpatialReferenceSet pSet = null;
                // Next returns null after the last subset, which ends the loop.
                while ((pSet = pEnum.Next()) != null)
                {
                    // Folder rows hide the radio button and have no clickable button, so selecting
                    // them, which descends, is the only action they offer.
                    m_lstCoordSysItems.Add(new CoordinateSystemItem()
                    {
                        Name = pSet.Name,
                        Image = "Folder_General",
                        IsContainer = true,
                        Value = pSet,
                        RadioButtonVisibility = RenvirioVisibility.Hide,

                        IsButtonClickable = false,
                        IsButtonVisible = false
                    });
                }

                // add Spatial References
                if (m_spatialRefSet.ParentSet != null)
                {
                    // Reached only for a set that has a parent, so a set without one lists folders
                    // only.
                    var pNameEnum = m_spatialRefSet.GetSpatialReferences();
                    IName pName = null;
                    while ((pName = pNameEnum.Next()) != null)
                    {
                        // Coordinate system rows keep the unopened name object as Value; it is
                        // opened only when the row is chosen or its information is requested.
                        m_lstCoordSysItems.Add(new CoordinateSystemItem()
                        {
                            Name = pName.Name,
                            ImageVisibility = RenvirioVisibility.Hide,
                            Image = "Coordinate_System",
                            Value = pName,

                            IsButtonVisible = false,
                            IsButtonClickable = true, 
                            PropertyImage = "Action_Accept_Light"
                        });
                    }
                    // Marks the first row whose name equals the current selection's name, so
                    // returning to its folder shows it as active and enables its information
                    // button.
                    if (m_spatialRef != null)
                    {
                        foreach (CoordinateSystemItem item in m_lstCoordSysItems)
                        {
                            if (item.Name == m_spatialRef.Name)
                            {
                                item.IsActive = true;
                                break;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void SelectCoordinateSystemItem(CoordinateSystemItem itemCoordSys)
        {
            try
            {
                // Container rows hold a set and leaf rows hold an IName, matching how
                // LoadSpatialReferences built them.
                if (itemCoordSys.IsContainer)
                {
                    m_spatialRefSet = itemCoordSys.Value as ISpatialReferenceSet;
                    Title = itemCoordSys.Name;
                    LoadSpatialReferences();
                    // After descending there is always a parent to go back to, so the Previous
                    // button is shown.
                    OkVisibility = RenvirioVisibility.Show;
                }
                else
                {
                    // Opening the name yields the coordinate system, which becomes the current
                    // selection.
                    m_spatialRef = ((IName)itemCoordSys.Value).Open() as ISpatialReference;

                    // The OK result and the SpatialReferenceSelectedMessage are both issued only
                    // when OnClosed has a subscriber; the view model closes in either case.
                    if (OnClosed != null)
                    {
                        OnClosed(Framework.DialogViewResult.OK);
                        SpatialReferenceSelectedMessage msg = new SpatialReferenceSelectedMessage(this);
                        msg.SpatialReference = m_spatialRef;
                        var messenger = Mvx.Resolve<IMvxMessenger>();
                        messenger.Publish<SpatialReferenceSelectedMessage>(msg);
                    }

                    Close(this);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void OnBackButtonClicked()
        {
            GoToPrevious();
        }
        /// <summary>
        /// Reports Cancel to any OnClosed subscriber and then closes whether or not that succeeded,
        /// leaving SpatialReference unchanged.
        /// </summary>
        private void OnCancelButtonClicked()
        {
            try
            {
                if (OnClosed != null)
                {
                    OnClosed(Framework.DialogViewResult.Cancel);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            Close(this);
 
        }

        #endregion


        #region IDialogViewModel
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                RaisePropertyChanged(() => Title);
            }
        }


        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get
            {
                return m_strMsg;
            }
            set
            {
                m_strMsg = value;
            }
        }

        /// <summary>
        /// Gets the accept command.
        /// </summary>
        /// <value>The accept command.</value>
        public ICommand Apply
        {
            get
            {
                // Apply, the accept button, goes back one level rather than confirming a choice; a
                // choice is confirmed only by selecting a row.
                m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnBackButtonClicked);
                return m_cmdOkBtnClicked;
            }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public ICommand Cancel
        {
            get
            {
                m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked);
                return m_cmdCancelBtnClicked;
            }
        }

        #endregion

    }

    /// <summary>
    /// List row for either a folder or a coordinate system; IsContainer tells which, and Value
    /// holds the matching object.
    /// </summary>
    internal class CoordinateSystemItem : SelectableListViewItem
    {
        protected static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public CoordinateSystemItem()
        {
            NotifyIsActiveChangedProperty = true;
        }


        public bool IsContainer { get; set; }
        public RenvirioVisibility RadioButtonVisibility { get; set; }
        public RenvirioVisibility ImageVisibility { get; set; }
        public string PropertyImage { get; set; }

        #region Dialogs

        #region Private Functions

        /// <summary>
        /// Shows a dialog view model as an MvxDialogFragment on the current top activity. When no
        /// view is registered for the view model type, the view type is found by dropping the last
        /// five characters of the full name, so X.CoordinateSystemInfoViewModel becomes
        /// X.CoordinateSystemInfoView in the same assembly, and the pair is registered for later
        /// calls. Any failure, including no type of that name, is logged and no dialog appears.
        /// </summary>
        public static void ShowDialogViewModel(Renvirio.Framework.IDialogViewModel dialogViewModel)
        {
            try
            {
                var viewsContainer = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Core.Views.IMvxViewsContainer>();

                var viewModelType = dialogViewModel.GetType();
                Type viewType = null;
                try
                {
                    viewType = viewsContainer.GetViewType(dialogViewModel.GetType());
                }
                catch (KeyNotFoundException)
                {
                    string sTypeSring = viewModelType.AssemblyQualifiedName;
                    string sFullName = viewModelType.FullName;

                    // Replaces only the full name inside the assembly-qualified name, so the
                    // assembly part is kept.
                    viewType = Type.GetType(sTypeSring.Replace(viewModelType.FullName, sFullName.Substring(0, sFullName.Length - 5)));
                    viewsContainer.Add(viewModelType, viewType);
                }

                var dialog = Activator.CreateInstance(viewType) as MvvmCross.Droid.FullFragging.Fragments.MvxDialogFragment;
                dialog.ViewModel = dialogViewModel as MvvmCross.Core.ViewModels.IMvxViewModel;
                var fm = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>().Activity.FragmentManager;
                dialog.Show(fm, "");
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void ShowCoordinateSystemInfo()
        {
            try
            {
                // Only the active coordinate system row opens its information; folder rows and
                // other rows do nothing.
                if (!IsContainer && IsActive)
                {
                    var spatialRef = (Value as IName).Open() as ISpatialReference;
                    ShowDialogViewModel(new CoordinateSystemInfoViewModel(spatialRef) { Title = spatialRef.Name});
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion

        #region IIsSelectable Members

        /// <summary>
        /// Cached command behind ButtonClickCommand, created on first read.
        /// </summary>
        protected ICommand m_cmdShowProperties;

        #endregion

        /// <summary>
        /// Gets the button click command.
        /// </summary>
        /// <value>
        /// The button click command.
        /// </value>
        public override ICommand ButtonClickCommand
        {
            get
            {  
                return m_cmdShowProperties ?? (m_cmdShowProperties = new MvxCommand(ShowCoordinateSystemInfo));
                
            }
        }
        #endregion
    }
}
