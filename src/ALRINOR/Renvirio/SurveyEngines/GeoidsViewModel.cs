/*
 * Lets the user choose the geoid for the active spatial reference from a list. The first three
 * entries are fixed: none, a constant separation and the built-in EGM2008 grid. The rest are the
 * locally stored geoid files. ReloadGeoidItems builds the list from the current datum's geoid and
 * marks the matching entry active. A tap goes through SelectGeoidItem, which moves the active flag
 * and writes the new geoid into the datum through SetGeoidModel. A separate multi-selection mode,
 * shared through m_bSelectionStarted and m_lstSelectedItems, marks downloaded files for deletion,
 * while each newly downloaded file is appended and applied at once; a small settings entry at the
 * end opens the GPS settings view.
 */
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using log4net;
using MvvmCross.Plugins.Messenger;
using Plugin.FilePicker.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using MvvmCross.Platform.Platform;
using DataItem = ALRINOR.Renvirio.Framework.DataExplorerBaseViewModel.DataItem;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Acts as a multi-selection view model. OnSelectionStarted and OnSelectionChanged report the
    /// mode and the number of marked items, and GeoidSelected reports each geoid choice that has
    /// just been applied.
    /// </summary>
    public class GeoidsViewModel : BaseViewModel, IMultiSelectionViewModel, IMultiSelectionViewModelEvents
    {
        #region Members

        private static ILog log = LogManager.GetLogger(typeof(GeoidSettingsItemViewModel));

        /// <summary>
        /// Starts true so the view shows loading until the first ReloadGeoidItems finishes. It
        /// stays true if that reload throws.
        /// </summary>
        private bool b_isLoading = true;
        private IRenvirioApplication RenvirioApp = DependencyService.Get<IRenvirioApplication>();

        private Command m_cmdSelectItems;
        private Command m_cmdShareSelection;
        private Command m_cmdClearSelection;
        private Command m_cmdDeleteSelection;
        private Command m_cmdAddGeoid;
        private Command m_cmdSelectGeoid;

        private IDataExplorerManager m_manager;
        private ObservableCollection<DataItem> m_items = new ObservableCollection<DataItem>();
        /// <summary>
        /// True while the list is in multi-selection mode. It decides whether a tap toggles the
        /// marking of an entry or applies that entry as the geoid.
        /// </summary>
        private bool m_bSelectionStarted;
        /// <summary>
        /// Outside the ZV product, this is the reference whose datum geoid is edited directly.
        /// </summary>
        private ISpatialReference m_spatialReference;
        /// <summary>
        /// Source unit when the stored average separation is converted for display. It is created
        /// from scalar reference type 101 in the constructor.
        /// </summary>
        private IScalarReference m_scalarRefMeter;
        /// <summary>
        /// Length unit taken from the user's unit settings. It is used both to show the separation
        /// and as the unit it is entered in.
        /// </summary>
        private IScalarReference m_scalarRefCurrentUnit;
        /// <summary>
        /// Entries marked for deletion. Only unlocked, inactive entries are ever added to it.
        /// </summary>
        private List<DataItem> m_lstSelectedItems;
        private IGeoidFileManager m_geoidFileManager = DependencyService.Get<IGeoidFileManager>();
        private DataItem _selectedItem;
        #endregion

        #region Constructors

        /// <summary>
        /// Commands are created first, then the two length units and the spatial reference are set,
        /// because ReloadGeoidItems reads all three. A null reference outside ZV leaves None active
        /// after loading.
        /// </summary>
        public GeoidsViewModel(ISpatialReference spatialReference = null)
        {
            m_lstSelectedItems = new List<DataItem>();

            m_cmdAddGeoid = new Command(() =>
            {
                try
                {
                    // Downloading needs a connection. Offline, the user only gets a short
                    // notification and no explorer is opened.
                    if (RenvirioApp.IsNetworkAvailable())
                    {
                        var managerDataList = new DataListManagers.GeoidSettingsDataListManager();
                        // Subscribed before the explorer is shown, so every finished download
                        // becomes a list entry.
                        managerDataList.GeoidDownloaded += (obj, arg) =>
                        {
                            // Marshalled to the main thread because DataItems is bound to the
                            // view.
                            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                            {
                                // Takes the first local file path whose file name without
                                // extension equals the downloaded name, so the item built from it
                                // has a Name equal to arg.Name for the selection below to find it.
                                var geoid = m_geoidFileManager.ListLocalGeoidFiles().FirstOrDefault(x => Path.GetFileNameWithoutExtension(x) == arg.Name);
                                DataItems.Add(new DataItem()
                                {
                                    IsContainer = false,
                                    Description = Path.GetFileName(geoid),
                                    Name = Path.GetFileNameWithoutExtension(geoid),
                                    IsActive = false,
                                    IsButtonVisible = false,
                                    Value = geoid,
                                });

                                // Applies the new file at once. Outside selection mode this clears
                                // the other active flags and writes the geoid into the datum.
                                SelectGeoidItem(DataItems.FirstOrDefault(x => x.Name.Equals(arg.Name)));
                            });
                        };

                        var dlgSelection = new ListDataExplorerViewModel(managerDataList);
                        ShowView<ListDataExplorerViewModel>(dlgSelection);
                    }
                    else
                    {
                        var notification = new Notification()
                        {
                            Lifetime = NotificationLifetime.Short,
                            Message = AppCore.Strings.NoActiveInternetConnectionMessage
                        };
                        DependencyService.Get<INotificationManager>().Add(notification);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });

            m_cmdSelectItems = new Command<DataItem>(SelectGeoids);
            m_cmdClearSelection = new Command(ClearGeoidsSelection);
            m_cmdDeleteSelection = new Command(DeleteGeoids);
            m_cmdSelectGeoid = new Command<DataItem>(SelectGeoidItem);

            // The unit is read once here, so ReloadGeoidItems and the separation dialog keep using
            // it for the life of this instance.
            m_scalarRefCurrentUnit = ((IUnitSettings)RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings")).UnitOfLength;
            IScalarReferenceFactory scalarReferenceFactory = new ScalarReferenceFactoryClass();
            m_scalarRefMeter = scalarReferenceFactory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
            // Must be set before ReloadGeoidItems, which reads SpatialReference to decide the
            // active entry.
            SpatialReference = spatialReference;
            ReloadGeoidItems();
        }
        #endregion

        #region Access Methods
        public ISpatialReference SpatialReference
        {
            get
            {
                return m_spatialReference;
            }
            set
            {
                m_spatialReference = value;
            }
        }
        #endregion
        #region Event Handling
        /// <summary>
        /// Occurs when [on selection started].
        /// </summary>
        public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;

        /// <summary>
        /// Occurs when [on selection changed].
        /// </summary>
        public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;

        public event EventHandler<String> GeoidSelected;
        #endregion
        #region Bind members
        public ObservableCollection<DataItem> DataItems
        {
            get
            {
                return m_items;
            }
            set
            {
                // Replacing the collection raises a change notification. Adding to or removing
                // from it notifies the view through the collection itself.
                base.SetProperty(ref m_items, value, nameof(DataItems));
            }
        }

        public string Title
        {
            get
            {
                return Strings.GeoidModelSettingsItemTitle;
            }
        }
        public ICommand SelectItems
        {
            get
            {
                return m_cmdSelectItems;
            }
        }
        public ICommand ClearSelection
        {
            get
            {
                return m_cmdClearSelection;
            }
        }
        public ICommand DeleteSelection
        {
            get
            {
                return m_cmdDeleteSelection;
            }
        }
        public ICommand ShareSelection
        {
            get
            {
                return m_cmdShareSelection;
            }
        }
        public ICommand AddGeoid
        {
            get
            {
                return m_cmdAddGeoid;
            }
        }
        public ICommand SelectGeoid
        {
            get
            {
                return m_cmdSelectGeoid;
            }
        }
        /// <summary>
        /// The setter raises a notification every time. SelectGeoidItem and ClearGeoidsSelection
        /// use it to leave selection mode.
        /// </summary>
        public bool SelectionStarted
        {
            get
            {
                return m_bSelectionStarted;
            }
            set
            {
                m_bSelectionStarted = value;
                RaisePropertyChanged(() => SelectionStarted);
            }
        }
        #endregion
        #region Selection members
        /// <summary>
        /// Rebuilds the list in a fixed order: None, separation, EGM2008, then each local file. The
        /// active entry follows the current datum geoid: None when there is no geoid, separation
        /// when the geoid is an average, otherwise the entry whose file matches the dataset.
        /// </summary>
        public void ReloadGeoidItems()
        {
            try
            {
                var separation = new SeparationViewModel();
                var cdlg = new CompositeDialogViewModel()
                {
                    Title = Strings.GeoidSeparation,
                    Content = separation
                };
                // Description and Value start at zero. They are replaced when the datum holds an
                // average geoid or when the dialog is confirmed.
                var separationItem = new DataItem()
                {
                    IsContainer = false,
                    Description = "0",
                    Name = Strings.GeoidSeparation,
                    IsLocked = true,
                    IsButtonVisible = true,
                    Value = 0.0
                };
                // Opens the separation dialog through PerformActionAnimated, which is handed a
                // getter and a setter for the item's settings-button highlight.
                separationItem.ShowProperties = new Command(o =>
                {
                    PerformActionAnimated(() =>
                    {
                        ShowPopup<CompositeDialogViewModel>(cdlg);
                    }
                    , () =>
                    {
                        return separationItem.IsSettingsButtonHighlighted;
                    }
                    , val =>
                    {
                        separationItem.IsSettingsButtonHighlighted = val;
                    }
                        , false
                    );
                });

                // On OK, the entered text becomes the shown value with the unit abbreviation and
                // also the item's Value. The datum changes only if this entry is already active;
                // otherwise the user must tap it. The view closes whatever the result.
                cdlg.OnClosed += result =>
                {
                    try
                    {
                        if (result == DialogViewResult.OK)
                        {
                            separationItem.Description = separation.SeparationValue + " " + m_scalarRefCurrentUnit.Abbreviation;
                            separationItem.Value = separation.SeparationValue;
                            if (separationItem.IsActive)
                            {
                                SetGeoidModel(separationItem);
                                GeoidSelected?.Invoke(this, separationItem.Description);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    finally
                    {
                        Close();
                    }
                };

                // In the ZV product, the survey engine's reference replaces the one passed in, so
                // the list reflects the engine's current datum.
                if (RenvirioApp.Product.Equals(ProductType.ProductTypeZV))
                    SpatialReference = RenvirioApp.SurveyEngine.SpatialReference;
                var currentGeoidModel = SpatialReference?.Datum.Geoid;
                string datasetName = null;
                if (currentGeoidModel != null)
                {
                    if (currentGeoidModel.Type == alrinorGeoidModelType.alrinorGeoidModelTypeAverage)
                    {
                        separationItem.IsActive = true;
                        // Example: if the stored value is 30 and both units are the same, Convert
                        // returns 30. The entry then shows 30 followed by the unit abbreviation,
                        // and the dialog is prefilled with "30" as text.
                        var value = m_scalarRefMeter.Convert(currentGeoidModel.AverageGeoidSeparation, m_scalarRefCurrentUnit);
                        separationItem.Description = value.ToString() + " " + m_scalarRefCurrentUnit.Abbreviation;
                        separation.SeparationValue = value.ToString();
                        separationItem.Value = value;
                    }
                    else if (currentGeoidModel.Type == alrinorGeoidModelType.alrinorGeoidModelTypeRaster)
                    {
                        var model = currentGeoidModel.GeoidModel;
                    }
                }

                // Only the file-name part of the dataset is kept, so the matching below ignores
                // the folder.
                if (SpatialReference != null && currentGeoidModel != null && currentGeoidModel.GeoidModel != null)
                    datasetName = Path.GetFileName(currentGeoidModel.GeoidModel.Dataset);

                // Clearing first lets this method be called again without duplicating entries.
                DataItems.Clear();
                DataItems.Add(new DataItem()
                {
                    IsContainer = false,
                    Description = Strings.None,
                    Name = Strings.None,
                    IsLocked = true,
                    IsActive = currentGeoidModel == null,
                    IsButtonVisible = false,
                    Value = Strings.None
                });
                DataItems.Add(separationItem);
                // EGM2008 is active only when the dataset file name equals the bundled grid's file
                // name exactly. Its Value is the full path in the application data folder.
                DataItems.Add(new DataItem()
                {
                    IsContainer = false,
                    Description = Strings.PredefinedGeoid,
                    Name = "EGM2008",
                    IsLocked = true,
                    IsActive = datasetName != null ? datasetName == "WGS84_WorldWide_10m_EGM2008.gem" : false,
                    IsButtonVisible = false,
                    Value = Path.Combine(Sys.GetApplicationPath(Sys.ApplicationPathType.appPathDataFiles), "WGS84_WorldWide_10m_EGM2008.gem")
                });
                var geoids = m_geoidFileManager.ListLocalGeoidFiles();
                foreach (var geoidLocalFile in geoids)
                {
                    // A local file becomes active only while no earlier entry is active and its
                    // name without extension occurs inside the dataset file name. Example: dataset
                    // "Region.gem" activates the file ".../Region.gem" through the name "Region",
                    // and later files are not checked because an active entry now exists.
                    DataItems.Add(new DataItem()
                    {
                        IsContainer = false,
                        Description = Path.GetFileName(geoidLocalFile),
                        Name = Path.GetFileNameWithoutExtension(geoidLocalFile),
                        IsActive = datasetName != null && DataItems.Where(x => x.IsActive).Count() == 0 ? datasetName.Contains(Path.GetFileNameWithoutExtension(geoidLocalFile)) : false,
                        IsButtonVisible = false,
                        Value = geoidLocalFile,
                    });
                }
                // Not reached if anything above throws, so the loading indicator then stays on.
                IsLoading = false;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        public bool IsLoading
        {
            get
            {
                return b_isLoading;
            }
            set
            {
                b_isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }
        /// <summary>
        /// Selects the geoid and fires OnSelectionStarted and OnSelectionChanged.
        /// </summary>
        /// <param name="itemGeoid">The geoid item.</param>
        void SelectGeoids(DataItem itemGeoid)
        {
            try
            {
                // Locked entries (None, separation, EGM2008) and the geoid in use can't be marked,
                // so they can never reach deletion.
                if (itemGeoid.IsLocked || itemGeoid.IsActive)
                    return;
                // A new start discards the earlier list, so the selection begins with just this
                // item.
                if (m_bSelectionStarted)
                    ClearGeoidsSelection();

                SelectionStarted = true;
                itemGeoid.IsSelected = true;
                m_lstSelectedItems.Add(itemGeoid);
                // OnSelectionStarted fires on every call. The count follows through
                // OnSelectionChanged.
                if (OnSelectionStarted != null)
                    OnSelectionStarted();

                FireOnSelectionChangedEvent();
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Fires the on selection changed event.
        /// </summary>
        void FireOnSelectionChangedEvent()
        {
            // Passes the current count, which is 0 after a clear.
            if (OnSelectionChanged != null)
                OnSelectionChanged(m_lstSelectedItems.Count);
        }

        /// <summary>
        /// Deletes the selected entities.
        /// </summary>
        void DeleteGeoids()
        {
            try
            {
                // Nothing is removed until the user confirms. On cancel, the marked items and
                // selection mode stay as they are.
                var confimationDialog = new ConfirmationDialogViewModel()
                {
                    Title = Strings.DeleteGeoidFile,
                    Message = Strings.ConfirmDeleteGeoidFile
                };
                confimationDialog.OnClosed += result =>
                {
                    if (result == DialogViewResult.OK)
                    {
                        foreach (var item in m_lstSelectedItems)
                        {
                            // Files are removed by Description, which holds the file name with
                            // extension. Only DataItems is changed inside the loop, never the list
                            // being enumerated.
                            m_geoidFileManager.RemoveGeoidFile(item.Description);
                            DataItems.Remove(item);
                        }
                        // Afterwards the view leaves selection mode and reports a count of zero.
                        ClearGeoidsSelection();
                    }
                };
                ShowPopup<ConfirmationDialogViewModel>(confimationDialog);
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// Clears the geoids selection process.
        /// </summary>
        void ClearGeoidsSelection()
        {
            try
            {
                SelectionStarted = false;
                m_lstSelectedItems.Clear();
                FireOnSelectionChangedEvent();
                // Clears the flag on every entry, not only on the ones that were in the list.
                foreach (var item in DataItems)
                {
                    item.IsSelected = false;
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }
        }

        /// <summary>
        /// In selection mode a tap toggles the marking of an entry. Otherwise the tap applies that
        /// entry as the geoid of the datum.
        /// </summary>
        void SelectGeoidItem(DataItem geoidItem)
        {
            try
            {
                if (m_bSelectionStarted)
                {
                    // Unmarking is always allowed. Marking follows the same locked and active
                    // checks as SelectGeoids.
                    if (geoidItem.IsSelected)
                    {
                        geoidItem.IsSelected = false;
                        m_lstSelectedItems.Remove(geoidItem);
                    }
                    else
                    {
                        if (geoidItem.IsLocked)
                            return;
                        if (geoidItem.IsActive)
                            return;

                        geoidItem.IsSelected = true;
                        m_lstSelectedItems.Add(geoidItem);
                    }
                    FireOnSelectionChangedEvent();
                    // Removing the last marked item ends selection mode automatically.
                    if (m_lstSelectedItems.Count == 0)
                        SelectionStarted = false;
                }
                else
                {
                    SetGeoidModel(geoidItem);
                    // ToList takes a snapshot before IsActive changes the filter's outcome. The
                    // All lambda returns true, so it visits every active entry instead of stopping
                    // early.
                    if (DataItems.Where(x => x.IsActive).Count() > 0)
                        DataItems.Where(x => x.IsActive).ToList().All(c => { c.IsActive = false; return true; });

                    geoidItem.IsActive = true;
                    // The event carries Value as text: the path for a file entry, the None string,
                    // or the separation value.
                    GeoidSelected?.Invoke(this, geoidItem.Value.ToString());
                }
            }
            catch (Exception ex)
            {
                log.Error(null, ex);
            }

        }

        /// <summary>
        /// In ZV, a clone of the engine's reference is edited, then handed back through
        /// ChangeSpatialReference and saved. Otherwise the datum of SpatialReference is edited
        /// directly, so that reference must be non-null. Exceptions are passed on to the caller.
        /// </summary>
        void SetGeoidModel(DataItem item)
        {
            try
            {
                if (RenvirioApp.Product.Equals(ProductType.ProductTypeZV))
                    SpatialReference = (ISpatialReference)((IClone)RenvirioApp.SurveyEngine.SpatialReference).Clone();

                var geoidClass = new GeoidClass() as IGeoid;
                // The case is chosen by Name: the None and separation entries match their
                // localized names, and every other entry is treated as a geoid file.
                if (item.Name.Equals(Strings.None))
                {
                    geoidClass = null;
                }
                else if (item.Name.Equals(Strings.GeoidSeparation))
                {
                    // Value is a number or the text from the dialog, in the display unit. Text is
                    // parsed with the current UI culture's number format, so "1,5" reads as 1.5
                    // where that culture uses a decimal comma.
                    geoidClass.Define("none", m_scalarRefCurrentUnit.Convert(Convert.ToDouble(item.Value, CultureInfo.CurrentUICulture.NumberFormat), m_scalarRefMeter));
                }

                else
                {
                    var geoidModel = new AlrinorGeoidModelClass() as IGeoidModel;
                    // Value holds the full file path. The geoid is named after the file name
                    // without its extension.
                    geoidModel.Dataset = item.Value as string;
                    geoidClass.DefineEx(Path.GetFileNameWithoutExtension(item.Description), geoidModel);
                }
                // Null here leaves the datum without a geoid.
                ((IVerticalDatum)SpatialReference.Datum).Geoid = geoidClass;

                if (RenvirioApp.Product.Equals(ProductType.ProductTypeZV))
                {
                    RenvirioApp.SurveyEngine.ChangeSpatialReference(SpatialReference, RenvirioApp.SurveyEngine.DatumTransformation);
                    RenvirioApp.SurveyEngine.Settings.Save();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Setting the bound selection runs the item's own SelectCommand, if it has one, with the
        /// item as the parameter.
        /// </summary>
        public DataItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                SetProperty(ref _selectedItem, value);
                if (_selectedItem != null)
                {
                    _selectedItem.SelectCommand?.Execute(_selectedItem);
                }
            }
        }
        #endregion
    }
    #region GPS settings item View model
    /// <summary>
    /// Settings-list entry that only sets its title. When selected, it opens the GPS settings view.
    /// </summary>
    public class GPSSettingsItemViewModel : ConnectingSettingsItemViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GPSSettingsItemViewModel class.
        /// </summary>
        public GPSSettingsItemViewModel()
        {
            Title = Strings.SetGPSTitle;
        }

        #endregion

        #region Event action methods

        /// <summary>
        /// Inherited from ConnectingItemViewModel.
        /// </summary>
        protected override void Selected()
        {
            ShowView<GPSSettingsViewModel>();
        }

        #endregion
    }
    #endregion
}
