/*
 * Lists the datum transformations stored for the datum of a chosen spatial reference, and tracks
 * one active row plus a separate multi-selection used for deletion. Setting SpatialReference,
 * normally from InitFromBundle, decides whether a transformation applies at all: a WGS84-based
 * reference gets a single placeholder row, otherwise the stored set is loaded and its first entry
 * becomes active. Row taps go to SelectTransformationItem, long presses go to SelectDataItems, and
 * the create, edit and delete dialogs write back into the same transformation set through
 * m_spatialRefFactory. Closing publishes a notification message with the dialog result, the
 * spatial reference and the transformation on a background task. For one product type, each
 * selection is also validated, pushed into the survey engine and saved right away.
 */
using System;
using System.Collections.Generic;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using System.Windows.Input;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.AppCore;
using Xamarin.Forms;
using MvvmCross.Platform;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.SurveyEngines
{
	/// <summary>
	/// Serves as the page model, the source of validation errors and the multi-selection source for
	/// one page. m_activeItem and m_datumTrans hold the current choice, while m_lstSelectedItems
	/// holds rows that were not active when they were marked for deletion.
	/// </summary>
	public class DatumTransformationSelectionViewModel : BaseViewModel, IPageValidationEvents, IMultiSelectionViewModel, IMultiSelectionViewModelEvents
	{
		#region Parameters

		/// <summary>
		/// Bundle keys whose values are serialized strings. InitFromBundle loads anything only when
		/// both keys are present.
		/// </summary>
		public const string Param_SpatialReference = "SpatialReference";
		public const string Param_DatumTransformation = "DatumTransformation";

		#endregion

		#region SubClasses

		/// <summary>
		/// One list row. Value holds its IDatumTransformation, except on the placeholder row, which
		/// has no Value.
		/// </summary>
		public class TransformationItem : SelectableListViewItem
		{
			protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(TransformationItem));

			public TransformationItem()
			{
				// Enabled for every row because the view model flips IsActive whenever the active
				// transformation moves to another row.
				NotifyIsActiveChangedProperty = true;
			}

			public bool IsContainer { get; set; }

			public RenvirioVisibility RadioButtonVisibility { get; set; }

			public RenvirioVisibility ImageVisibility { get; set; }

			public Color BackColor { get; set; }

			public string PropertyImage { get; set; }

            protected ICommand m_cmdShowProperties;
			/// <summary>
			/// GetItem assigns EditTransformation here, so the row button always edits
			/// m_datumTrans, the active transformation, and not the row's own Value. The selection
			/// code makes the button visible only on the active row.
			/// </summary>
			public override ICommand ButtonClickCommand {
				get {
					return m_cmdShowProperties;
				}
				set {
					m_cmdShowProperties = value;
				}
			}
		}

		#endregion
		#region Members
        /// <summary>
        /// Datum code of the WGS84 geographic system, read once in the constructor. It is compared
        /// with the reference's datum to decide whether a transformation applies at all.
        /// </summary>
        private int m_nDatumCodeWgs84;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DatumTransformationSelectionViewModel));
		private string m_strTitle = Strings.Transformation;
        public string Title { get { return m_strTitle; } }
        private MvvmCross.Core.ViewModels.MvxCommand m_cmdAddTrans;
        private MvvmCross.Core.ViewModels.MvxCommand m_cmdEditTrans;
        private bool m_bSelectionStarted;
        private IMvxMessenger m_messenger;
        private MvvmCross.Core.ViewModels.MvxCommand m_cmdDelSelection;
        private ISpatialReference m_spatialRef;
        private MvvmCross.Core.ViewModels.MvxCommand m_cmdClearSelection;
        private IDatumTransformation m_datumTrans;

        /// <summary>
        /// Starts true and is cleared only at the end of a SpatialReference assignment that
        /// succeeds.
        /// </summary>
        private bool b_isLoading = true;

        /// <summary>
        /// The row currently shown as active. Every activation path first clears IsActive and the
        /// button flags on it before it takes a new row.
        /// </summary>
        private TransformationItem m_activeItem;

        private MvvmCross.Core.ViewModels.MvxCommand m_cmdAddTransformation;

        private IDialogViewModel m_dlgConfirmDelete;

        /// <summary>
        /// False for references whose datum is WGS84. In that case both selection paths return
        /// early and the list shows only the placeholder row.
        /// </summary>
        private bool m_bIsTransformationPossible;
		private List<TransformationItem> m_lstSelectedItems;
		private ISpatialReferenceFactory m_spatialRefFactory;

        private MvvmCross.Core.ViewModels.MvxCommand<TransformationItem> m_cmdSelectItems;

        /// <summary>
        /// The edit dialog is created once and reused, while the create dialog is built anew for
        /// each add, so each one gets its closed handler attached once.
        /// </summary>
        private DatumTransformationEditViewModel m_dlgEditTransformation;
        private DatumTransformationEditViewModel m_dlgCreateTransformation;

        private MvvmCross.Core.ViewModels.MvxCommand<TransformationItem> m_cmdSelectTransformation;

        private ObservableCollection<TransformationItem> m_lstTransItems;

        /// <summary>
        /// These three services are resolved through the Xamarin.Forms DependencyService when the
        /// instance is built.
        /// </summary>
        private IMvxExtensions mvxExtensionsClass = DependencyService.Get<IMvxExtensions>();

        private IRenvirioApplication RenvirioApp = DependencyService.Get<IRenvirioApplication>();

        private ICoordinateUtilities CoordUtil = DependencyService.Get<ICoordinateUtilities>();
		#endregion
		#region Constructor

		public DatumTransformationSelectionViewModel()
		{
            try
            {
                // Fetched here so that the SpatialReference setter and Validate can compare datum
                // codes without asking again.
                m_nDatumCodeWgs84 = CoordUtil.GetGeographicCoordinateSystemForWGS84(true).Datum.Code;
                m_lstSelectedItems = new List<TransformationItem>();
                m_lstTransItems = new ObservableCollection<TransformationItem>();
                m_spatialRefFactory = new SpatialReferenceFactoryClass();
                m_messenger = Mvx.Resolve<IMvxMessenger>();
            }
            catch (Exception ex)
            {
                // All construction runs in one try, so if the WGS84 lookup throws, the later
                // fields stay null and the datum code stays 0.
                log.Error(ex);
            }
		}

		public string AcceptButtonText
		{
			get
			{
				return Strings.Ok;
			}
        }

        public string CancelButtonText
        {
            get
            {
                return Strings.Cancel;
            }
        }

        public ObservableCollection<TransformationItem> Items
        {
            get
            {
                return m_lstTransItems;
            }
            set
            {
                m_lstTransItems = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Assigning a reference rebuilds the list. Example: a projected system whose geographic
        /// system has the WGS84 datum code leaves only one "None" row, active, and m_datumTrans
        /// unchanged. Any other datum reloads the stored set and activates its first entry.
        /// </summary>
        public ISpatialReference SpatialReference
        {
            get
            {
                return m_spatialRef;
            }
            set
            {
                try
                {
                    m_spatialRef = value;
                    // Assumed possible first. Only the two WGS84 checks below clear it, so a
                    // reference of any other kind keeps it true.
                    m_bIsTransformationPossible = true;
                    if (m_spatialRef is IGeographicCoordinateSystem)
                    {
                        if (((IGeographicCoordinateSystem)m_spatialRef).Datum.Code == m_nDatumCodeWgs84)
                        {
                            m_bIsTransformationPossible = false;
                        }
                    }
                    else if (m_spatialRef is IProjectedCoordinateSystem)
                    {
                        if (((IProjectedCoordinateSystem)m_spatialRef).GeographicCoordinateSystem.Datum.Code == m_nDatumCodeWgs84)
                            m_bIsTransformationPossible = false;
                    }
                    if (m_bIsTransformationPossible)
                    {
                        LoadTransformations();
                        if (Items.Count > 0)
                        {
                            // Goes through the DatumTransformation setter, which finds the row by
                            // name and marks it active.
                            DatumTransformation = Items[0].Value as IDatumTransformation;
                        }
                    }
                    else
                    {
                        // The placeholder row has no Value and a hidden button. The earlier
                        // returns in the selection methods keep it from ever being cast to a
                        // transformation.
                        Items.Clear();
                        TransformationItem item = new TransformationItem { Name = Strings.None, ImageVisibility = RenvirioVisibility.Hidden, IsButtonVisible = false, IsButtonClickable = false };
                        Items.Add(item);
                        item.IsActive = true;
                        m_activeItem = item;
                    }
                    // Reached only when nothing above throws; after an exception IsLoading stays
                    // true.
                    IsLoading = false;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }

        }

        /// <summary>
        /// The setter only writes the flag. It raises no change notification and does not reload
        /// the list.
        /// </summary>
        public bool IsTransformationPossible
        {
            get
            {
                return m_bIsTransformationPossible;
            }
            set
            {
                m_bIsTransformationPossible = value;
            }
        }

        /// <summary>
        /// Matches rows by Name, and the first match wins. That row's Value is replaced by the
        /// assigned object and the row becomes active. With no match, for example a transformation
        /// from the bundle that is missing from the stored set, a new row is appended and
        /// activated. Assigning null only clears m_datumTrans.
        /// </summary>
        public IDatumTransformation DatumTransformation
        {
            get
            {
                return m_datumTrans;
            }
            set
            {
                try
                {
                    m_datumTrans = value;
                    if (m_datumTrans != null)
                    {
                        bool bFound = false;
                        foreach (TransformationItem item in Items)
                        {
                            if (item.Name == m_datumTrans.Name)
                            {
                                bFound = true;
                                item.Value = m_datumTrans;
                                if (m_activeItem != null)
                                {
                                    m_activeItem.IsActive = false;
                                    m_activeItem.IsButtonVisible = false;
                                    m_activeItem.IsButtonClickable = false;
                                }
                                item.IsActive = true;
                                m_activeItem = item;
                                m_activeItem.IsButtonVisible = true;
                                m_activeItem.IsButtonClickable = true;
                                break;
                            }
                        }
                        if (!bFound)
                        {
                            TransformationItem newItem = GetItem(m_datumTrans);
                            Items.Add(newItem);
                            newItem.IsActive = true;
                            m_activeItem = newItem;
                            m_activeItem.IsButtonVisible = true;
                            m_activeItem.IsButtonClickable = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

		#endregion
        #region Commands

        /// <summary>
        /// Each command is built on first access and cached, so bindings always receive the same
        /// instance.
        /// </summary>
        public System.Windows.Input.ICommand SelectTransformation
        {
            get
            {
                m_cmdSelectTransformation = m_cmdSelectTransformation ?? new MvvmCross.Core.ViewModels.MvxCommand<TransformationItem>(SelectTransformationItem);
                return m_cmdSelectTransformation;
            }
        }

        public System.Windows.Input.ICommand AddTransformation
        {
            get
            {
                m_cmdAddTransformation = m_cmdAddTransformation ?? new MvvmCross.Core.ViewModels.MvxCommand(AddDatumTransformation);
                return m_cmdAddTransformation;
            }
        }

        public System.Windows.Input.ICommand EditTransformation
        {
            get
            {
                m_cmdEditTrans = m_cmdEditTrans ?? new MvvmCross.Core.ViewModels.MvxCommand(EditDatumTransformation);
                return m_cmdEditTrans;
            }
        }

        #endregion
        #region Methods Creator/Editor

        /// <summary>
        /// Opens the editor in create mode for the current spatial reference, with the Bursa-Wolf
        /// type preselected. OnAddTransformationDialogClosed handles the result.
        /// </summary>
        private void AddDatumTransformation()
        {
            try
            {
                m_dlgCreateTransformation = Mvx.IocConstruct<DatumTransformationEditViewModel>();
                m_dlgCreateTransformation.Title = Strings.CreateTransformation;
                m_dlgCreateTransformation.OnClosed += new ALRINOR.Renvirio.Framework.DialogEvents.OnClosedEventHandler(OnAddTransformationDialogClosed);
                m_dlgCreateTransformation.SpatialReference = m_spatialRef;
                m_dlgCreateTransformation.SelectedTransformationType = new ListItem(AlrinorTransformationTypes.BursaWolf, "Alrinor Bursa-Wolf");
                ShowView<DatumTransformationEditViewModel>(m_dlgCreateTransformation);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Gives the editor a clone of m_datumTrans, so cancelling leaves the active transformation
        /// untouched. m_datumTrans must be non-null and implement IClone; otherwise the cast
        /// throws, the error is logged and no dialog opens.
        /// </summary>
        private void EditDatumTransformation()
        {
            try
            {
                bool bNewDialog = null == m_dlgEditTransformation;
                if (bNewDialog)
                {
                    m_dlgEditTransformation = Mvx.IocConstruct<DatumTransformationEditViewModel>();
                    m_dlgEditTransformation.Title = Strings.EditTransformation;
                    m_dlgEditTransformation.IsCreatingTransformation = false;
                    m_dlgEditTransformation.OnClosed += new ALRINOR.Renvirio.Framework.DialogEvents.OnClosedEventHandler(OnEditTransformationDialogClosed);

                }
                m_dlgEditTransformation.DatumTransformation = (IDatumTransformation)((IClone)m_datumTrans).Clone();
                if (bNewDialog && RenvirioApp.Product == ProductType.RenvirioSmartNetGPS)
                {
                    // For this product type, OK in the editor also validates the editor, saves the
                    // edited transformation, makes it the default of the datum's set, applies it
                    // to the survey engine, saves the engine settings and publishes the message.
                    m_dlgEditTransformation.OnClosed += (ALRINOR.Renvirio.Framework.DialogViewResult obj) =>
                    {
                        if (obj == DialogViewResult.OK)
                        {
                            m_dlgEditTransformation.Validate();
                            m_datumTrans = m_dlgEditTransformation.DatumTransformation;
                            var factory = new SpatialReferenceFactoryClass();
                            var set = factory.GetDatumTransformationSet(m_spatialRef.Datum);
                            set.SaveDatumTransformation(m_dlgEditTransformation.DatumTransformation);
                            set.SetDefaultDatumTransformation(m_dlgEditTransformation.DatumTransformation);
                            if (RenvirioApp.Product == ProductType.RenvirioSmartNetGPS)
                            {
                                RenvirioApp.SurveyEngine.ChangeSpatialReference(m_spatialRef, m_dlgEditTransformation.DatumTransformation);
                                RenvirioApp.SurveyEngine.Settings.Save();
                            }
                            // Publishing runs on a background task, so subscribers are not called
                            // inside the dialog's close handler.
                            TaskFactory factoryMsg = new TaskFactory();
                            factoryMsg.StartNew(SendMessage);
                        }
                    };
                }
                ShowView<DatumTransformationEditViewModel>(m_dlgEditTransformation);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// On OK, saves the edited copy into the datum's set and stores it in the active row's
        /// Value. The row's Name is left as it was.
        /// </summary>
        private void OnEditTransformationDialogClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    m_datumTrans = m_dlgEditTransformation.DatumTransformation;
                    var set = m_spatialRefFactory.GetDatumTransformationSet(m_spatialRef.Datum);
                    set.SaveDatumTransformation(m_datumTrans);
                    m_activeItem.Value = m_datumTrans;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// On OK, saves the new transformation, makes it the datum's default, appends a row and
        /// activates that row. If multi-selection is on, SelectTransformationItem toggles the new
        /// row's selection instead.
        /// </summary>
        private void OnAddTransformationDialogClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    m_datumTrans = m_dlgCreateTransformation.DatumTransformation;
                    var set = m_spatialRefFactory.GetDatumTransformationSet(m_spatialRef.Datum);
                    set.SaveDatumTransformation(m_datumTrans);
                    set.SetDefaultDatumTransformation(m_datumTrans);
                    Items.Add(GetItem(m_datumTrans));
                    SelectTransformationItem(Items[Items.Count - 1]);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion

        #region Selection Handling

        /// <summary>
        /// Reports the number of marked rows, which is 0 after a clear.
        /// </summary>
        private void FireOnSelectionChangedEvent()
		{
			if (null != OnSelectionChanged)
				OnSelectionChanged(m_lstSelectedItems.Count);
		}

		/// <summary>
		/// Works in two modes. With selection started, a tap toggles the row in m_lstSelectedItems;
		/// for example, tapping an unmarked inactive row gives a count of 1. Otherwise the tap
		/// makes the row the active transformation and empties the selection list.
		/// </summary>
		private void SelectTransformationItem(TransformationItem itemCoordSys)
		{
			try
			{
				if (SelectionStarted && m_bIsTransformationPossible)
				{
					if (itemCoordSys.IsSelected)
					{
						itemCoordSys.IsSelected = false;
						m_lstSelectedItems.Remove(itemCoordSys);
					}
					else
					{
						// Locked or active rows cannot be marked, so the confirm-delete step never
						// sees the current transformation through this path.
						if (itemCoordSys.IsLocked || itemCoordSys.IsActive)
							return;
						itemCoordSys.IsSelected = true;
						m_lstSelectedItems.Add(itemCoordSys);
					}
					FireOnSelectionChangedEvent();
				}
				else
				{
					try
					{
						if (!m_bIsTransformationPossible)
							return;

						// deactivate previously active item
						if (m_activeItem != null)
						{
							m_activeItem.IsActive = false;
                            m_activeItem.IsButtonVisible = false;
                            m_activeItem.IsButtonClickable = false;
						}

						// activate new item
						itemCoordSys.IsActive = true;
						m_activeItem = itemCoordSys;
                        m_activeItem.IsButtonVisible = true;
                        m_activeItem.IsButtonClickable = true;
						// The placeholder row never reaches this cast, because the method returns
						// earlier when no transformation is possible.
						m_datumTrans = (IDatumTransformation)itemCoordSys.Value;

						m_lstSelectedItems.Clear();
                        // For this product type, each tap is applied to the survey engine and
                        // announced at once. The message carries whatever m_dlgResult last held.
                        if(RenvirioApp.Product == ProductType.RenvirioSmartNetGPS)
                        {
                            Validate();
                            TaskFactory factory = new TaskFactory();
                            factory.StartNew(SendMessage);
                        }

					}
					catch (Exception ex)
					{
						log.Error(ex);
					}
				}

			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

        /// <summary>
        /// A long press starts selection mode with this row. If selection is already running, the
        /// list restarts with just this row. Active rows and WGS84 references are ignored.
        /// </summary>
        private void SelectDataItems(TransformationItem itemData)
        {
            try
            {
                if (!m_bIsTransformationPossible || itemData.IsActive)
                {
                    return;
                }
                else if (SelectionStarted)
                {
                    foreach (TransformationItem t in m_lstSelectedItems)
                        t.IsSelected = false;
                    m_lstSelectedItems.Clear();
                }
                SelectionStarted = true;
                itemData.IsSelected = true;
                m_lstSelectedItems.Add(itemData);
                if (null != OnSelectionStarted)
                    OnSelectionStarted();
                FireOnSelectionChangedEvent();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

		/// <summary>
		/// Builds a fresh confirmation dialog for each request. It is shown as a popup for one
		/// product type and through the MvvmCross extension otherwise.
		/// </summary>
		private void DeleteData()
		{
			try
			{
				m_dlgConfirmDelete = new ConfirmationDialogViewModel();
				m_dlgConfirmDelete.Title = Strings.DeleteTransformation;
				m_dlgConfirmDelete.Message = Strings.ConfirmDeleteTransformation;
				((IDialogEvents)m_dlgConfirmDelete).OnClosed += new DialogEvents.OnClosedEventHandler(DlgConfirmDelete_OnClosed);
                if (RenvirioApp.Product == ProductType.RenvirioSmartNetGPS)
                {
                    ShowPopup<ConfirmationDialogViewModel>(m_dlgConfirmDelete);
                }
                else
                {
                    mvxExtensionsClass.ShowDialogViewModel(null, (MvxViewModel)m_dlgConfirmDelete);
                }
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		/// <summary>
		/// On OK, removes each marked inactive row from both the stored set and the list, then
		/// leaves selection mode. On cancel the selection stays as it is.
		/// </summary>
		private void DlgConfirmDelete_OnClosed(DialogViewResult result)
		{
			try
			{
				if (result == DialogViewResult.OK)
				{
					var spatialRefSet = m_spatialRefFactory.GetDatumTransformationSet(m_spatialRef.Datum);
					foreach (TransformationItem t in m_lstSelectedItems)
					{
						if (t.IsActive == false)
						{
							spatialRefSet.DeleteDatumTransformation((IDatumTransformation)t.Value);
							Items.Remove(t);
						}
					}
					ClearDataSelection();
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

        /// <summary>
        /// Reads the datum's set until Next returns null. The set's order decides which row comes
        /// first, and the SpatialReference setter activates that row.
        /// </summary>
        private void LoadTransformations()
        {
            try
            {
                Items.Clear();
                IEnumDatumTransformation enumTrans = m_spatialRefFactory.GetDatumTransformationSet(m_spatialRef.Datum).GetDatumTransformations();
                IDatumTransformation datumTrans = null;
                while ((datumTrans = enumTrans.Next()) != null)
                {
                    this.Items.Add(GetItem(datumTrans));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// New rows keep their button hidden until they are activated. It is set clickable here so
        /// that activation only needs to show it.
        /// </summary>
        private TransformationItem GetItem(IDatumTransformation datumTransformation)
        {

            TransformationItem trans =
                   new TransformationItem
                   {
                       Name = datumTransformation.Name,
                       Value = datumTransformation,
                       ImageVisibility = RenvirioVisibility.Hidden,
                       IsButtonVisible = false,
                       IsButtonClickable = true,
                       PropertyImage = "Menu_Points_Light",
                       ButtonClickCommand = this.EditTransformation,
                   };

            return trans;
        }

		/// <summary>
		/// Leaves selection mode, reports a count of 0 and clears the IsSelected flag on every row.
		/// </summary>
		protected void ClearDataSelection()
		{
			try
			{
				SelectionStarted = false;
				m_lstSelectedItems.Clear();
				FireOnSelectionChangedEvent();

				foreach (TransformationItem t in this.Items)
					t.IsSelected = false;
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		/// <summary>
		/// Forwards the message to OnError subscribers and does nothing when there are none.
		/// </summary>
		private void ShowErrorMessage(string strMsg)
		{
			if (null != OnError)
				OnError(strMsg);
		}

		#endregion
		#region Page Control Event Handling

		/// <summary>
		/// Loads only when both keys are present. The spatial reference is set first so that the
		/// list exists before DatumTransformation looks for a matching row.
		/// </summary>
		protected override void InitFromBundle(IMvxBundle parameters)
		{
			base.InitFromBundle(parameters);
			try
			{
				if (parameters.Data.ContainsKey(Param_SpatialReference)
					&& parameters.Data.ContainsKey(Param_DatumTransformation))
				{
					ISpatialReferenceFactory fact = new SpatialReferenceFactoryClass();
					SpatialReference = fact.LoadSpatialReferenceFromString(parameters.Data[Param_SpatialReference]);

					// An empty transformation string keeps the first stored transformation that
					// the SpatialReference setter chose.
					if (!string.IsNullOrEmpty(parameters.Data[Param_DatumTransformation]))
						DatumTransformation = fact.LoadDatumTransformationFromString(parameters.Data[Param_DatumTransformation]);
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		#endregion

		#region IPageValidationEvents
        public event PageValidationEvents.OnErrorEventHandler OnError;

		private ICommand m_cmdOkBtnClicked;

		public ICommand Apply
		{
			get
			{
				return m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnOkButtonClicked);
			}
		}

		private ICommand m_cmdCancelBtnClicked;

		public ICommand Cancel
		{
			get
			{
				return m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked);
			}
		}

		private DialogViewResult m_dlgResult;

		/// <summary>
		/// The page stays open when Validate refuses, for example when no transformation is chosen.
		/// </summary>
		private void OnOkButtonClicked()
		{
			if (Validate())
			{
				Close(DialogViewResult.OK);
			}
		}

		private void OnCancelButtonClicked()
		{
			Close(DialogViewResult.Cancel);
		}

		/// <summary>
		/// Closes the page through the call that fits the product type, records the result and then
		/// publishes it. m_dlgResult is set before the task starts, so SendMessage reads the new
		/// value.
		/// </summary>
		private void Close(DialogViewResult result)
		{
			try
			{
                if (RenvirioApp.Product == ProductType.RenvirioSmartNetGPS)
                {
                    Close();
                }
                else
                {
                    Close(this);
                }
				m_dlgResult = result;
				TaskFactory factory = new TaskFactory();
			    factory.StartNew(SendMessage);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		/// <summary>
		/// For a reference whose datum is not WGS84, a missing transformation shows a message and
		/// returns false. Otherwise it fixes the height kind and, for one product type, applies the
		/// choice to the survey engine and saves the engine settings.
		/// </summary>
		private bool Validate()
		{
			try
			{
				bool bShowValidation = true;
				int nDatumCodeWgs84 = CoordUtil.GetGeographicCoordinateSystemForWGS84(true).Datum.Code;
				if (m_spatialRef is IGeographicCoordinateSystem)
				{
					if (((IGeographicCoordinateSystem)m_spatialRef).Datum.Code == m_nDatumCodeWgs84)
					{
						bShowValidation = false;
					}
				}
				else if (m_spatialRef is IProjectedCoordinateSystem)
				{
					if (((IProjectedCoordinateSystem)m_spatialRef).GeographicCoordinateSystem.Datum.Code == m_nDatumCodeWgs84)
						bShowValidation = false;
				}

				// Example: a projected reference on a non-WGS84 datum whose stored set is empty
				// leaves m_datumTrans null, so the user sees the message and Apply does not close.
				if (bShowValidation && m_datumTrans == null)
				{
				    ConfirmationDialogViewModel MsgViewModel = new ConfirmationDialogViewModel();
				    MsgViewModel.Title = Strings.SelectTransformation;
				    MsgViewModel.Message = Strings.MsgSelectCreateDatumTransformation;
                    // Shown as a one-button message: the OK button is hidden and Cancel is
                    // relabeled as OK.
                    MsgViewModel.OkVisibility = RenvirioVisibility.Hidden;
                    MsgViewModel.CancelButtonText = Strings.Ok;
                    if (RenvirioApp.Product == ProductType.RenvirioSmartNetGPS)
                    {
						ShowPopup<ConfirmationDialogViewModel>(MsgViewModel);
                    }
                    else
					{
						mvxExtensionsClass.ShowDialogViewModel(this, MsgViewModel);
                    }
					return false;
				}

				// The height kind is set on the same object that the active row holds in its
				// Value.
				if (m_datumTrans != null)
				{
					m_datumTrans.HeightKind = alrinorHeightKind.alrinorHeightKindEllipsoidFixHeight;
				}
                if (RenvirioApp.Product == ProductType.RenvirioSmartNetGPS)
                {
                    RenvirioApp.SurveyEngine.ChangeSpatialReference(SpatialReference, DatumTransformation);
                    RenvirioApp.SurveyEngine.Settings.Save();
                }
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
			return true;
		}

		/// <summary>
		/// Subscribers receive the payload in this fixed order: dialog result, spatial reference,
		/// transformation. It runs on a task from TaskFactory.StartNew, so it is off the calling
		/// thread.
		/// </summary>
		private void SendMessage()
		{
			try
			{
                MvxNotificationMessage result = new MvxNotificationMessage(this, MvxNotificationMessage.MessageId.DatumTransformationDialogClosed);
                result.Parameters = new object[] { m_dlgResult, SpatialReference, DatumTransformation };
                m_messenger.Publish(result);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		#endregion
		#region IMultiSelectionViewModel
        /// <summary>
        /// Bound to the page's clear action and leaves selection mode through ClearDataSelection.
        /// </summary>
        public ICommand ClearSelection
		{
			get
			{
                m_cmdClearSelection = m_cmdClearSelection ?? new MvvmCross.Core.ViewModels.MvxCommand(ClearDataSelection);
				return m_cmdClearSelection;
			}
		}

        /// <summary>
        /// Opens the confirmation dialog. Rows are deleted only after the user confirms.
        /// </summary>
        public ICommand DeleteSelection
		{
			get
			{
                m_cmdDelSelection = m_cmdDelSelection ?? new MvvmCross.Core.ViewModels.MvxCommand(DeleteData);
				return m_cmdDelSelection;
			}
		}

        /// <summary>
        /// Bound to the long-press gesture that starts selection mode.
        /// </summary>
        public ICommand SelectItems
        {
            get
            {
                m_cmdSelectItems = m_cmdSelectItems ?? new MvvmCross.Core.ViewModels.MvxCommand<TransformationItem>(SelectDataItems);
                return m_cmdSelectItems;
            }
        }

        /// <summary>
        /// Returns null, so the page offers no share action.
        /// </summary>
        public ICommand ShareSelection { get { return null; } }

        /// <summary>
        /// Raises a change notification so the view can switch between tap-to-activate and
        /// tap-to-mark.
        /// </summary>
        public bool SelectionStarted
        {
            get { return m_bSelectionStarted; }
            set
            {
                m_bSelectionStarted = value;
                RaisePropertyChanged(() => SelectionStarted);
            }
        }

        /// <summary>
        /// Raises a change notification so the view can react when the list has finished loading.
        /// </summary>
        public bool IsLoading
        {
            get { return b_isLoading; }
            set
            {
                b_isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;

        public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;

        #endregion
    }
}
