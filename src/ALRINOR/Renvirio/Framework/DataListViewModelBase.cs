/*
 * Backs a file browser screen whose items are folders and supported files listed through a file
 * transfer client under a fixed root directory. Tapping an item enters a folder, goes back,
 * toggles it in multi-selection, or downloads that single file. Chosen files are first downloaded
 * into a timestamped cache folder; the file selection controller then names companion files, which
 * are fetched in a second transfer before the local paths go to the controller. The controllers
 * come from the navigation bundle. Subclasses must assign the transfer client before any listing
 * or deletion. Progress, resume and error feedback go through one shared progress dialog and the
 * notification manager.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.CloudStorage;
using ALRINOR.Renvirio.DataExchange;
using ALRINOR.SystemUtilities;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.Framework
{
	public abstract class DataListViewModelBase : MvxViewModel, IMultiSelectionViewModel, IMultiSelectionViewModelEvents
	{
		public DataListViewModelBase(INotificationManager notificationManager)
		{
			m_NotificationManager = notificationManager;
			try
			{
				// GetTitle keeps only the text after the last '/', so a separator-only path gives
				// an empty title until InitFromBundle sets a directory.
				Title = GetTitle(m_strDirSep);
				m_lstSelectedItems = new ObservableCollection<DataItem>();
				m_lstDataItems = new ObservableCollection<DataItem>();
				m_strRootDir = "";
				CurrentDir = "";
				AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
				AcceptCancelMenubarViewModel.IsOkVisible = false;
				AcceptCancelMenubarViewModel.IsCancelVisible = false;
				SupportedSelections = SelectionModeActions.All;

			}
			catch (Exception ex) { log.Error(ex); }
		}
		/// <summary>
		/// Empty finalizer; the class holds nothing that needs releasing on collection.
		/// </summary>
		~DataListViewModelBase() { }

		/// <summary>
		/// A flags set of the selection actions the screen offers. It is settable only from derived
		/// classes and starts as All.
		/// </summary>
		public SelectionModeActions SupportedSelections
		{
			get
			{
				return m_supportedSelections;
			}
			protected set
			{
				m_supportedSelections = value;
				RaisePropertyChanged(() => SupportedSelections);
			}
		}

		public OkCancelMenubarViewModel AcceptCancelMenubarViewModel
		{
			get
			{
				return m_acceptCancelMenubarViewModel;
			}
			set
			{
				m_acceptCancelMenubarViewModel = value;
				RaisePropertyChanged(() => AcceptCancelMenubarViewModel);
			}
		}

		public ICommand AddData
		{
			get
			{
				m_cmdAddData = m_cmdAddData ?? new MvxCommand(OnFilesSelected);
				return m_cmdAddData;
			}
		}

		public string CurrentDir { get; protected set; }
		/// <summary>
		/// This command is cached separately from AddData, so each returns its own handler.
		/// </summary>
		public ICommand FolderSelectedCommand
		{
			get
			{
				m_cmdFolderSelected = m_cmdFolderSelected ?? new MvxCommand(FolderSelected);
				return m_cmdFolderSelected;
			}
		}

		/// <summary>
		/// True while the browser is below the root, because every deeper path is longer than the
		/// root path string. LoadDataItems uses this to decide whether to add the "..." back entry.
		/// </summary>
		public bool IsPreviousAvailable
		{
			get
			{
				return CurrentDir.Length > m_strRootDir.Length;
			}
		}

		public ObservableCollection<DataItem> Items
		{
			get
			{
				return m_lstDataItems;
			}
			set
			{
				m_lstDataItems = value;
				RaisePropertyChanged(() => Items);
			}
		}

		public RenvirioVisibility ProgressBarVisibilty
		{
			get
			{
				return m_progressBarVisibilty;
			}
			set
			{
				m_progressBarVisibilty = value;
				RaisePropertyChanged(() => ProgressBarVisibilty);
			}
		}

		public ICommand SelectDataSource
		{
			get
			{
				m_cmdOpenDataSource = m_cmdOpenDataSource ?? new MvxCommand<DataItem>(SelectDataItem);
				return m_cmdOpenDataSource;
			}
		}

		/// <summary>
		/// Items chosen in multi-selection mode, or the single tapped file. DeleteSelectedItems and
		/// OnFilesSelected read this list when they run.
		/// </summary>
		public ObservableCollection<DataItem> SelectedItems
		{
			get
			{
				return m_lstSelectedItems;
			}
			set
			{
				m_lstSelectedItems = value;
				RaisePropertyChanged(() => SelectedItems);
			}
		}

		public string Title
		{
			get
			{
				return m_strTitle;
			}
			set
			{
				m_strTitle = value;
				RaisePropertyChanged(() => Title);
			}
		}

		public bool FolderSelectionPossible
		{
			get
			{
				return m_folderSelectionPossible;
			}
			set
			{
				m_folderSelectionPossible = value;
				RaisePropertyChanged(() => FolderSelectionPossible);
			}
		}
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

		/// <summary>
		/// The command to add a new folder to the current folder.
		/// </summary>
		public ICommand AddFolderCommand
		{
			get
			{
				// A new command object is created on every read rather than cached.
				return new MvxCommand(AddFolder);
			}

		}

		internal IFolderSelectionController FolderSelectionController { get; set; }

		/// <summary>
		/// Steps up one folder and reloads. Example with root "/sdcard": "/sdcard/a/b/" loses its
		/// trailing slash, the last '/' is at 9, which is greater than 7, so the result is
		/// "/sdcard/a/". The next call finds the last '/' at 7, which is not greater than the root
		/// length, so it returns to "/sdcard". Returns false at the root without changing anything.
		/// </summary>
		public virtual bool GoToPrevious()
		{
			if (IsPreviousAvailable)
			{
				if (CurrentDir.EndsWith("/")) CurrentDir = CurrentDir.Remove(CurrentDir.Length - 1);
				var lastSep = CurrentDir.LastIndexOf('/');
				CurrentDir = (lastSep > m_strRootDir.Length) ? CurrentDir.Substring(0, lastSep + 1) : m_strRootDir;
				Title = GetTitle(CurrentDir);
				LoadDataItems();
				return true;
			}
			return false;
		}

		/// <summary>
		/// The screen closes either when the progress dialog closes or when the folder controller
		/// reports that it has finished, whichever comes first.
		/// </summary>
		public void OnFolderSelected(string currentDir)
		{
			AppUtilities.ShowProgressDialog(this, FolderSelectionController).OnClose += (sender, args) => Close(this);
			(FolderSelectionController as IFolderSelectionControllerEvents).OnFolderSelectedFinished += (path) => Close(this);
			FolderSelectionController.OnFolderSelected(currentDir);
		}

		public virtual void Refresh()
		{
			LoadDataItems();
		}

		/// <summary>
		/// Moves every invalid file to the end and leaves folders and valid files in their order.
		/// It iterates over an array snapshot because it changes the list inside the loop. Example:
		/// [dir, f1 (invalid), f2] becomes [dir, f2, f1].
		/// </summary>
		public void ReorderDataItems()
		{
			lock (m_lstDataItems)
			{
				foreach (DataItem item in m_lstDataItems.ToArray())
				{
					if (!item.IsDirectory)
					{
						if (!item.IsValid)
						{
							// Move to the back of the list
							AppUtilities.MoveOnUiThread(m_lstDataItems, item, m_lstDataItems.Count - 1);
						}
					}
				}
			}
		}

		#region ViewModel overrides

		/// <summary>
		/// Reads controller type names and directories from the bundle. RootDir is read after
		/// StartDir, so when both are given, the browser starts at the root.
		/// </summary>
		protected override void InitFromBundle(IMvxBundle parameters)
		{
			try
			{
				base.InitFromBundle(parameters);
				if (parameters.Data.ContainsKey("IDataTransferController"))
				{
					// The controller is created from the type name stored under this key. The
					// progress dialog that later tracks downloads is made here too, so it exists
					// only when this key is present.
					m_fileSelectionController = BaseUtilities.GetInstance<IFileSelectionController>(parameters.Data["IDataTransferController"]);
					if (m_fileSelectionController != null)
					{
						m_fileSelectionController.Init(parameters);
					}
					m_dialog = AppUtilities.GetProgressDialog(this, m_fileSelectionController);
					m_dialog.Type = ProgressIndicatorDialogViewModel.IndicatorType.Loading;
					m_dialog.Indeterminate = true;
				}
				if (parameters.Data.ContainsKey("IFolderSelectionController"))
				{
					FolderSelectionController = BaseUtilities.GetInstance<IFolderSelectionController>(parameters.Data["IFolderSelectionController"]);
					if (FolderSelectionController != null)
					{
						FolderSelectionController.Init(parameters);
					}
				}

				if (parameters.Data.ContainsKey("StartDir"))
				{
					CurrentDir = parameters.Data["StartDir"];
					Title = GetTitle(CurrentDir);
				}

				if (parameters.Data.ContainsKey("RootDir"))
				{
					m_strRootDir = parameters.Data["RootDir"];
					CurrentDir = m_strRootDir;
					Title = GetTitle(CurrentDir);
				}
				m_folderIcon = RenvirioUtil.GetImage(AppCore.Resource.Drawable.folder_general);
				// A file icon is loaded only for a positive icon id. Otherwise m_fileIcon stays
				// null.
				if (m_fileSelectionController != null && m_fileSelectionController.IconId > 0)
					m_fileIcon = RenvirioUtil.GetImage(m_fileSelectionController.IconId);
				
				base.InitFromBundle(parameters);
			}
			catch (Exception ex) { log.Error(ex); }
		}

		#endregion ViewModel overrides
		/// <summary>
		/// The change event fires with a count of zero before the items' own IsSelected flags are
		/// reset.
		/// </summary>
		protected void ClearDataSelection()
		{
			try
			{
				SelectionStarted = false;
				SelectedItems.Clear();
				FireOnSelectionChangedEvent();
				foreach (DataItem item in m_lstDataItems)
				{
					item.IsSelected = false;
				}
			}
			catch (Exception ex) { log.Error(ex); }
		}
		/// <summary>
		/// Deletion runs on a separate thread so the list stays responsive. Folders are deleted as
		/// a whole, while each file is expanded by the controller into the files to remove with it.
		/// On success the list is rebuilt on the main thread. On failure the message is shown and
		/// the progress bar is hidden.
		/// </summary>
		protected virtual void DeleteSelectedItems()
		{
			ProgressBarVisibilty = RenvirioVisibility.Visible;
			new System.Threading.Thread(() =>
			{
				try
				{
					if (m_fileTransferClient == null)
					{
						return;
					}

					foreach (DataItem data in SelectedItems)
					{
						if (data.IsDirectory)
						{
							m_fileTransferClient.DeleteFolder(data.Path);
						}
						else
						{
							m_fileSelectionController.GetFilesToDelete(data.Path).ForEach(dataPath => m_fileTransferClient.DeleteFile(dataPath));
						}
					}
					InvokeOnMainThread(() =>
					{
						try
						{
							LoadDataItems();
							ClearDataSelection();
							var ctrl = m_fileSelectionController as ICloudStorageFileSelectionController;
							if (ctrl != null)
							{
								m_NotificationManager.ShowLong(ctrl.FilesDeleteSuccessMessage);
							}
						}
						catch (Exception ex) { log.Error(ex); }
					});
				}
				catch (Exception ex)
				{
					log.Error(ex);
					m_NotificationManager.ShowLong(ex.Message);
					ProgressBarVisibilty = RenvirioVisibility.Hidden;
				}
			}).Start();
		}
		/// <summary>
		/// Example: "/sdcard/maps" gives "maps". A path ending in '/' gives an empty string, and a
		/// path with no '/' is returned whole.
		/// </summary>
		protected virtual string GetTitle(string path)
		{
			var lastSep = path.LastIndexOf('/');
			return path.Substring(lastSep + 1, path.Length - lastSep - 1);
		}
		#region Load data

		/// <summary>
		/// Rebuilds the list in this order: the back entry when below the root, then folders, then
		/// the filtered files, and finally invalid files are moved to the end. m_fileTransferClient
		/// must already be set. Any exception is logged and rethrown to the caller.
		/// </summary>
		protected virtual void LoadDataItems()
		{
			AppUtilities.ClearOnUiThread(m_lstDataItems);
			if (IsPreviousAvailable)
			{
				m_backwardItem = new DataItem
				{
					Name = "...",
					IsDirectory = true,
					Image = "Menu_Back_Light",
					IsLocked = true,
					Parent = this
				};
				AppUtilities.AddOnUiThread(m_lstDataItems, m_backwardItem);
			}
			try
			{
				ProgressBarVisibilty = RenvirioVisibility.Visible;
				var folders = m_fileTransferClient.GetFolders(CurrentDir);
				// Files are listed only when a file selection controller exists. A null
				// VisibleFileEndings shows every file; otherwise the name must end with one of the
				// endings, ignoring case.
				IEnumerable<IFile> files = ((m_fileSelectionController != null) ? m_fileTransferClient.GetFiles(CurrentDir) : new List<IFile>()).Where(item =>
						(m_fileSelectionController != null && (m_fileSelectionController.VisibleFileEndings == null || m_fileSelectionController.VisibleFileEndings.Any(ending => item.FullName.EndsWith(ending, StringComparison.OrdinalIgnoreCase))))
				).ToArray();
				// An .xsd file stays only if it is GML-compatible. The next filter also hides it
				// when a local .gml file with the same base name exists, because selecting that
				// .gml file brings the .xsd along in OnFilesSelected.
				files = files.Where(x => !x.FullName.EndsWith(".xsd", StringComparison.OrdinalIgnoreCase) || AppUtilities.IsXsdGmlCompatible(x.Path)).ToArray();
				files = files.Where(x => !x.FullName.EndsWith(".xsd", StringComparison.OrdinalIgnoreCase) || !System.IO.File.Exists(x.Path.Substring(0, x.Path.Length - 4) + ".gml")).ToArray();

				foreach (var item in folders)
				{
					var newItem = new DataItem
					{
						Name = item.Name,
						Image = "Folder_General",
						IsLocked = true,
						IsDirectory = true,
						Path = item.Path,
						RadioButtonVisibility = RenvirioVisibility.Collapsed,
						IsButtonVisible = false,
						Parent = this
					};
					AppUtilities.AddOnUiThread(Items, newItem);
					if (m_fileSelectionController is ICloudStorageFileSelectionController)
					{
						((ICloudStorageFileSelectionController)m_fileSelectionController).OnDataItemAdded(item, newItem);
					}
				}
				foreach (var item in files)
				{
					var newItem = new DataItem
					{
						Name = item.Name,
						Path = item.Path,
						Image = GetImageForFileEnding(Path.GetExtension(item.Path)),
						RadioButtonVisibility = RenvirioVisibility.Collapsed,
						IsButtonVisible = false,
						IsLoading = false,
						Parent = this
					};
					AppUtilities.AddOnUiThread(Items, newItem);
					var selectionController = m_fileSelectionController as ICloudStorageFileSelectionController;
					if (selectionController != null)
					{
						if (selectionController is ICloudStorageFileSelectionControllerEvents)
						{
							// The item shows as loading until the controller raises its finished
							// event for it. The handler then clears the flag on the reported item
							// and reorders the list, since validity may have changed.
							newItem.IsLoading = true;
							(selectionController as ICloudStorageFileSelectionControllerEvents).OnDataItemAddedFinished -= HandleDataItemAddedFinished;
							(selectionController as ICloudStorageFileSelectionControllerEvents).OnDataItemAddedFinished += HandleDataItemAddedFinished;
						}
						selectionController.OnDataItemAdded(item, newItem);
					}
				}
				ReorderDataItems();
				ProgressBarVisibilty = RenvirioVisibility.Collapsed;
			}
			catch (Exception ex)
			{
				log.Error(ex);
				throw;
			}
		}

		private void HandleDataItemAddedFinished(ISelectableItemViewModel addedItem)
		{
			(addedItem as DataItem).IsLoading = false;
			ReorderDataItems();
		}

		/// <summary>
		/// Matching ignores case because the extension is lowercased first. An empty extension maps
		/// to "Globe_Light", and anything unlisted maps to "File".
		/// </summary>
		private string GetImageForFileEnding(string ext)
		{
			ext = ext.ToLower();
			switch (ext)
			{
				case "":
					return "Globe_Light";
				case ".key":
					return "Licensing_Light";
				case ".zip":
					return "ZIP_b";
				case ".kml":
					return "KML_b";
				case ".shp":
					return "SHP_b";
				case ".asc":
					return "ASC_b";
				case ".zdm":
					return "ZDM";
				case ".prj":
					return "PRJ";
				case ".dwg":
				case ".dxf":
					return "CAD";
				case ".txt":
					return "TXT_b";
				case ".csv":
					return "TXT_b";
				case ".gml":
					return "GML_b";
				case ".xsd":
					return "XSD_b";
				case ".jpg":
				case ".jpeg":
				case ".jpc":
				case ".jpe":
				case ".tif":
				case ".tiff":
				case ".tff":
				case ".png":
				case ".bmp":
				case ".gtimg":
					return "raster_data";
				default:
					return "File";
			}
		}

		/// <summary>
		/// Recursively removes the per-selection download folder. Any failure, including a folder
		/// that was never created, is only logged.
		/// </summary>
		private void DeleteDownloadedData()
		{
			try
			{
				System.IO.Directory.Delete(m_downloadDir, true);
			}
			catch (Exception ex) { log.Error(ex); }
		}
		/// <summary>
		/// This function gets called when the user selects a file
		/// or when an item is tapped on and no selection mode is performed.
		/// </summary>
		protected virtual void OnFilesSelected()
		{
			try
			{
				// Without the controller's events, the screen closes at once while the download
				// task below still starts. With them, closing waits until selection finishes or is
				// canceled, and both cases also remove the downloaded files.
				if (!(m_fileSelectionController is IFileSelectionControllerEvents))
				{
					Close(this);
				}
				else
				{
					((IFileSelectionControllerEvents)m_fileSelectionController).OnFilesSelectionStarted += () =>
					{
						if (m_dialog != null)
						{
							this.ShowDialogViewModel(m_dialog);
							m_dialog.OnCancelButtonClick += (sender, args) => Close(this);
						}
					};
					((IFileSelectionControllerEvents)m_fileSelectionController).OnFilesSelectionFinished += () =>
					{
						Close(this);
						DeleteDownloadedData();
					};
					((IFileSelectionControllerEvents)m_fileSelectionController).OnFilesSelectionCanceled += () =>
					{
						Close(this);
						DeleteDownloadedData();
					};
				}
				var t = new Task(() =>
				{
					try
					{
						var ctrl = m_fileSelectionController as ICloudStorageFileSelectionController;
						if (ctrl != null)
						{
							m_NotificationManager.ShowLong(ctrl.FilesSelectedMessage);
						}
						var files = SelectedItems.Where(item => !item.IsDirectory).Select(item => item.Path).ToList();
						IFileTransfer fileTransfer = null;
						// Each run gets its own cache subfolder named with the current time in
						// yyyyMMdd_HHmmss format, so leftovers from one run cannot mix into
						// another.
						m_downloadDir = m_rootDownloadDir + "/" + DateTime.Now.ToString("yyyyMMdd_HHmmss");

						this.ShowDialogViewModel(m_dialog);
						// For each selected .gml file, a local .xsd with the same base name is
						// added to the download. The loop walks a copy because it adds to files.
						foreach (string item in files.Where(x => x.EndsWith(".gml", StringComparison.OrdinalIgnoreCase)).ToList())
						{
							string xsdFile = item.Substring(0, item.Length - 4) + ".xsd";
							if (System.IO.File.Exists(xsdFile))
							{
								files.Add(xsdFile);
							}
						}
						foreach (string file in files)
						{
							// Each file is downloaded from its parent folder using a name filter
							// for that one file. All the downloads are chained with
							// CombineDownloads into one transfer, so a single set of events covers
							// them all.
							IFileTransfer transfer = m_fileTransferClient.Download(
								file.Substring(0, file.LastIndexOf('/')),
								m_downloadDir,
								new FileNameTransferFilter(Path.GetFileName(file), false)
							);
							fileTransfer = (fileTransfer == null) ? transfer : m_fileTransferClient.CombineDownloads(fileTransfer, transfer);
						}
						DownloadVisibleFiles(fileTransfer);
					}
					catch (Exception e)
					{
						log.Error(e);
						if (m_dialog != null)
						{
							m_dialog.Close();
						}
						m_NotificationManager.ShowLong(e.Message);
					}
				});
				t.Start();
			}
			catch (Exception ex) { log.Error(ex); }
		}

		/// <summary>
		/// This function gets called when the user wants to delete files.
		/// </summary>
		private void DeleteData()
		{
			try
			{
				IDialogViewModel dlgConfirmDelete = new ConfirmationDialogViewModel();
				dlgConfirmDelete.Title = Strings.FileDeleteConfirmTitle;
				dlgConfirmDelete.Message = Strings.FileDeleteConfirmMessage;

				(dlgConfirmDelete as IDialogEvents).OnClosed += new DialogEvents.OnClosedEventHandler(DlgConfirmDelete_OnClosed);
				(null as IMvxViewModel).ShowDialogViewModel(dlgConfirmDelete as MvxViewModel);
			}
			catch (Exception ex) { log.Error(ex); }
		}
		private void DlgConfirmDelete_OnClosed(DialogViewResult result)
		{
			try
			{
				if (result == DialogViewResult.OK) DeleteSelectedItems();
			}
			catch (Exception ex) { log.Error(ex); }
		}
		#endregion

		/// <summary>
		/// Listeners receive the current number of selected items.
		/// </summary>
		private void FireOnSelectionChangedEvent()
		{
			if (this.OnSelectionChanged != null) this.OnSelectionChanged(SelectedItems.Count);
		}

		/// <summary>
		/// The screen closes right after the controller's OnFolderSelected call returns. Cancelling
		/// the progress dialog also closes it.
		/// </summary>
		private void FolderSelected()
		{
			try
			{
				AppUtilities.ShowProgressDialog(this, FolderSelectionController).OnCancelButtonClick += (sender, args) => Close(this);
				FolderSelectionController.OnFolderSelected(CurrentDir);
				Close(this);
			}
			catch (Exception ex) { log.Error(ex); }
		}

		/// <summary>
		/// An invalid item is ignored. In selection mode, a tap toggles the item, and locked items
		/// (folders and the back entry) can only be deselected. Outside selection mode, a tap goes
		/// back, enters the folder, or makes the file the only selection and starts the download.
		/// </summary>
		private void SelectDataItem(DataItem itemData)
		{
			try
			{
				if (!itemData.IsValid) return;
				if (m_bSelectionStarted)
				{
					if (itemData.IsSelected)
					{
						itemData.IsSelected = false;
						SelectedItems.Remove(itemData);
					}
					else
					{
						if (itemData.IsLocked) return;
						itemData.IsSelected = true;
						SelectedItems.Add(itemData);
					}
					FireOnSelectionChangedEvent();
				}
				else
				{
					try
					{
						if (m_backwardItem == itemData)
						{
							GoToPrevious();
						}
						else if (itemData.IsDirectory)
						{
							CurrentDir = itemData.Path;
							Title = GetTitle(itemData.Path);
							LoadDataItems();
						}
						else if (m_fileSelectionController != null)
						{
							SelectedItems.Clear();
							SelectedItems.Add(itemData);
							OnFilesSelected();
						}
					}
					catch (Exception ex) { log.Error(ex); }
				}
			}
			catch (Exception ex) { log.Error(ex); }
		}
		/// <summary>
		/// Starts selection mode with this item as the only selection, replacing any earlier one.
		/// Invalid or locked items are ignored, and so is any item when no file controller exists.
		/// </summary>
		private void SelectDataItems(DataItem itemData)
		{
			try
			{
				if (!itemData.IsValid || m_fileSelectionController == null || itemData.IsLocked) return;

				if (m_bSelectionStarted)
				{
					foreach (var selectedItem in SelectedItems)
					{
						selectedItem.IsSelected = false;
					}
					SelectedItems.Clear();
				}
				SelectionStarted = true;
				itemData.IsSelected = true;
				SelectedItems.Add(itemData);
				this.OnSelectionStarted?.Invoke();

				FireOnSelectionChangedEvent();
			}
			catch (Exception ex) { log.Error(ex); }
		}

		#region Download files

		/// <summary>
		/// This is the first download phase. When it finishes, the controller is given the local
		/// paths of what was downloaded and returns names of companion files. Those are downloaded
		/// from the folder of the first server path. If any exist, DownloadFiles runs a second
		/// phase; otherwise the controller receives the first-phase paths directly.
		/// </summary>
		private void DownloadVisibleFiles(IFileTransfer fileTransfer)
		{
			if (fileTransfer is IFileTransferEvents)
			{
				(fileTransfer as IFileTransferEvents).OnTransferDone += eventargs =>
				{
					m_dialog.Progress = -1f;
					if (eventargs is FileTransferDoneEventArgs)
					{
						// The code uses each entry's key as the server path and its value as the
						// local downloaded path.
						var paths = (eventargs as FileTransferDoneEventArgs).FilePaths;
						if (m_fileSelectionController != null)
						{
							var visibleFileNames = m_fileSelectionController.OnVisibleFilesSelected(paths.Select(item => item.Value).ToArray());
							IFileTransfer visibleTransfer = null;
							if (visibleFileNames != null && visibleFileNames.Length > 0)
							{
								var serverPath = paths.FirstOrDefault().Key;
								var slashIndex = serverPath.LastIndexOf("/");
								var parentFolder = serverPath.Substring(0, slashIndex);
								foreach (var fileName in visibleFileNames)
								{
									var visibleDownload = m_fileTransferClient.Download(parentFolder, m_downloadDir,
										new FileNameTransferFilter(fileName, false)
									);
									if (visibleDownload == null)
									{
										// A companion that cannot be downloaded is skipped unless
										// the controller says its file type is required, in which
										// case the exception ends the handler.
										if (m_fileSelectionController.IsFileTypeRequired(Path.GetExtension(fileName)))
										{
											throw new Exception("Required file missing: " + serverPath);
										}
										continue;
									}
									visibleTransfer = (visibleTransfer == null) ? visibleDownload : m_fileTransferClient.CombineDownloads(visibleTransfer, visibleDownload);
								}
								if (visibleTransfer != null)
								{
									// The first-phase local paths are passed along so that the
									// second phase reports both sets together.
									DownloadFiles(visibleTransfer, (eventargs as FileTransferDoneEventArgs).FilePaths.Select(item => item.Value).ToArray());
								}
							}
							if (visibleTransfer == null && eventargs is FileTransferDoneEventArgs)
							{
								log.Debug("file transfer done");
								if (m_fileSelectionController != null)
								{
									try
									{
										m_fileSelectionController.OnFilesSelected((eventargs as FileTransferDoneEventArgs).FilePaths.Select(item => item.Value).ToArray());
									}
									catch (Exception ex) { log.Error(ex); }
								}
							}
						}

						if (!(m_fileSelectionController is IFileSelectionControllerEvents))
						{
							Close(this);
						}
					}
				};


				(fileTransfer as IFileTransferEvents).OnTransferProgress += eventargs =>
				{
					if (eventargs is FileTransferProgressEventArgs && m_dialog != null)
					{
						if (m_fileSelectionController is ICloudStorageFileSelectionController)
						{
							m_dialog.Title = (m_fileSelectionController as ICloudStorageFileSelectionController).DownloadProgressMessage;
							m_dialog.BeforeProgessInfo = Path.GetFileName(eventargs.FileTransfer.DestinationPath);
							m_dialog.AfterProgressInfo = (eventargs as FileTransferProgressEventArgs).BytesRead.ToPrettySize();
						}
					}
				};

				(fileTransfer as IFileTransferEvents).OnTransferStarted += eventargs => 
				{ 
					// Once the transfer starts, the dialog shows only a cancel button. Cancel
					// stops the transfer, and the stop handler below then closes the screen and
					// deletes the partial download.
					m_dialog.ShowMenuBar = true;
					m_dialog.AcceptCancelMenubarViewModel.IsOkVisible = false;
					m_dialog.OnCancelButtonClick += (sender, args) =>
					{
						eventargs.FileTransfer.Stop();
						m_dialog.Close();
					};
				};

				(fileTransfer as IFileTransferEvents).OnTransferPaused += ResumeDownloadNotification;

				(fileTransfer as IFileTransferEvents).OnTransferStopped += eventargs =>
				{
					Close(this);
					DeleteDownloadedData();
				};
			}
			fileTransfer.Start();
		}
		/// <summary>
		/// The second download phase for companion files. When it finishes, it updates or adds the
		/// success notification under a fixed id, then gives the controller the new local paths
		/// followed by alreadyDownloaded.
		/// </summary>
		private void DownloadFiles(IFileTransfer fileTransfer, string[] alreadyDownloaded)
		{
			if (fileTransfer is IFileTransferEvents)
			{
				(fileTransfer as IFileTransferEvents).OnTransferDone += eventargs =>
				{
					if (eventargs is FileTransferDoneEventArgs)
					{
						if (m_fileSelectionController is ICloudStorageFileSelectionController)
						{

							// A notification with this id is updated if one already exists.
							// Otherwise a new one is added, so repeated downloads reuse a single
							// entry.
							var notification = m_NotificationManager.Find(AppUtilities.DownloadNotificationId);
							if (notification != null)
							{
								notification.Message = "";
								notification.Title = (m_fileSelectionController as ICloudStorageFileSelectionController).FilesDownloadSuccess;
								InvokeOnMainThread(() => NotificationManager.GetInstance().Update(notification));
							}
							else
							{
								var currentNotification = new Notification(AppUtilities.DownloadNotificationId, (m_fileSelectionController as ICloudStorageFileSelectionController).FilesDownloadSuccess, "");
								InvokeOnMainThread(() => NotificationManager.GetInstance().Add(currentNotification));
							}
						}
						log.Debug("file transfer done");
						if (m_fileSelectionController != null)
						{
							m_fileSelectionController.OnFilesSelected((eventargs as FileTransferDoneEventArgs).FilePaths.Select(item => item.Value).Concat(alreadyDownloaded).ToArray());
						}
					}

					if (!(m_fileSelectionController is IFileSelectionControllerEvents))
					{
						Close(this);
					}
				};

				(fileTransfer as IFileTransferEvents).OnTransferProgress += eventargs =>
				{
					if (eventargs is FileTransferProgressEventArgs && m_dialog != null)
					{
						if (m_fileSelectionController is ICloudStorageFileSelectionController)
						{
							m_dialog.Title = (m_fileSelectionController as ICloudStorageFileSelectionController).DownloadProgressMessage;
							m_dialog.BeforeProgessInfo = Path.GetFileName(eventargs.FileTransfer.DestinationPath);
							m_dialog.AfterProgressInfo = (eventargs as FileTransferProgressEventArgs).BytesRead.ToPrettySize();
						}
					}
				};

				(fileTransfer as IFileTransferEvents).OnTransferStarted += eventargs => 
				{ 
					m_dialog.OnCancelButtonClick += (sender, args) =>
					{
						eventargs.FileTransfer.Stop();
					};
				};

				(fileTransfer as IFileTransferEvents).OnTransferPaused += ResumeDownloadNotification;

				(fileTransfer as IFileTransferEvents).OnTransferStopped += eventargs =>
				{
					Close(this);
					DeleteDownloadedData();
				};
			}
			fileTransfer.Start();
		}

		/// <summary>
		/// Handles a paused transfer. An error replaces the progress dialog with an OK-only failure
		/// message, with disk-space text added for the two listed HRESULTs. Any other pause posts a
		/// resume notification under a fixed id, and tapping it resumes the transfer and changes
		/// the text to the resumed wording.
		/// </summary>
		private void ResumeDownloadNotification(FileTransferEventArgs eventargs)
		{
			if(eventargs is FileTransferErrorEventArgs)
			{
				var dialog = new ConfirmationDialogViewModel();
				dialog.Title = m_dialog.Title;
				// If the download failed, and we have not enough space, display additional info
				dialog.Message = Strings.FaileDownloadDataMessage;
				dialog.CancelVisibility = RenvirioVisibility.Collapsed;
				var hresult = (eventargs as FileTransferErrorEventArgs).Exception.HResult;
				if (hresult == -2147024857 || hresult == -2147024784) // 0x80070027, 0x80070070
				{
					dialog.Message = dialog.Message + " " + Strings.NotEnoughDiskSpaceMessage;
				}
				m_dialog.Close();
				(null as IMvxViewModel).ShowDialogViewModel(dialog);
			}
			else
			{
				var controller = m_fileSelectionController as ICloudStorageFileSelectionController;
				if (controller != null)
				{
					var resumeNotification = new Notification();
					resumeNotification.ID = AppUtilities.ResumeNotificationId;
					resumeNotification.Title = controller.ResumeDownloadTitle;
					resumeNotification.Message = controller.ResumeDownloadMessage;
					(resumeNotification as INotificationMessageEvents).NotificationClicked += (notification) =>
					{
						eventargs.FileTransfer.Resume();
						resumeNotification.Title = controller.ResumedDownloadTitle;
						resumeNotification.Message = controller.ResumedDownloadMessage;
						InvokeOnMainThread(() => NotificationManager.GetInstance().Update(resumeNotification));
					};
					InvokeOnMainThread(() => NotificationManager.GetInstance().Update(resumeNotification));
				}
			}
		}

		#endregion Download files

		#region Create folder

		/// <summary>
		/// Asks for a name and creates the folder only when the dialog closes with OK.
		/// </summary>
		private void AddFolder()
		{
			try
			{
				var vm = new EnterTextViewModel();
				vm.OnClosed += e =>
				{
					try
					{
						if (e == DialogViewResult.OK)
						{
							TryCreateFolder(vm.Text);
						}
					}
					catch (Exception ex) { log.Error(ex); }
				};
				(null as IMvxViewModel).ShowDialogViewModel(vm);
			}
			catch (Exception ex) { log.Error(ex); }
		}

		/// <summary>
		/// The folder is created with local file-system calls under CurrentDir rather than through
		/// the transfer client. Errors are only logged and the list is left as it was.
		/// </summary>
		private void TryCreateFolder(string folderName)
		{
			try
			{
				Directory.CreateDirectory(Path.Combine(CurrentDir, folderName));
				LoadDataItems();
			}
			catch (Exception ex)
			{
				log.ErrorFormat("Error creating folder: {0}", ex);
			}
		}

		#endregion Create folder

		#region IMultiSelectionViewModel implementation
		public ICommand ClearSelection
		{
			get
			{
				m_cmdClearSelection = m_cmdClearSelection ?? new MvxCommand(ClearDataSelection);
				return m_cmdClearSelection;
			}
		}

		public ICommand DeleteSelection
		{
			get
			{
				m_cmdDelSelection = m_cmdDelSelection ?? new MvxCommand(DeleteData);
				return m_cmdDelSelection;
			}
		}

		public ICommand SelectItems
		{
			get
			{
				m_cmdSelectItems = m_cmdSelectItems ?? new MvxCommand<DataItem>(SelectDataItems);
				return m_cmdSelectItems;
			}
		}

		// No sharing for file selection
		public ICommand ShareSelection
		{
			get
			{
				return null;
			}
		}
		public event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;
		public event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;
		/// <summary>
		/// Bit flags that can be combined. For example, Delete | Add equals 5, and All equals 15.
		/// </summary>
		[Flags]
		public enum SelectionModeActions
		{
			Delete = 1,
			DeleteMultiSelect = 1 << 1,
			Add = 1 << 2,
			AddMultiSelect = 1 << 3,
			ShowSelectFullFolder = 1 << 4,
			All = Delete | DeleteMultiSelect | Add | AddMultiSelect
		}
		#endregion IMultiSelectionViewModel implementation

		#region Members

		/// <summary>
		/// The logger is named after the declaring type, which is found by reflection when the
		/// class is first initialized.
		/// </summary>
		protected static readonly log4net.ILog log =
	log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		protected bool m_bSelectionStarted;
		protected Android.Graphics.Bitmap m_folderIcon;
		protected Android.Graphics.Bitmap m_fileIcon;
		protected IFileTransferClient m_fileTransferClient;
		protected string m_strDirSep = Path.DirectorySeparatorChar.ToString();
		/// <summary>
		/// The app's cache directory. Every download folder is created beneath it.
		/// </summary>
		protected string m_rootDownloadDir = Android.App.Application.Context.CacheDir.ToString();
		protected string m_downloadDir;
		protected DataItem m_backwardItem;
		protected IMvxBundle m_bundleParameters;
		protected MvxCommand m_cmdAddData;
		protected MvxCommand m_cmdFolderSelected;
		protected MvxCommand m_cmdClearSelection;
		protected MvxCommand m_cmdDelSelection;
		protected MvxCommand<DataItem> m_cmdOpenDataSource;
		protected MvxCommand<DataItem> m_cmdSelectItems;
		protected IDialogViewModel m_dlgConfirmDelete;

		protected IFileSelectionController m_fileSelectionController;
		protected ObservableCollection<DataItem> m_lstDataItems;

		protected string m_strRootDir;
		protected string m_strTitle;

		protected ProgressIndicatorDialogViewModel m_dialog;
		protected INotificationManager m_NotificationManager;

		private ObservableCollection<DataItem> m_lstSelectedItems;
		private bool m_folderSelectionPossible;
		private OkCancelMenubarViewModel m_acceptCancelMenubarViewModel;
		private RenvirioVisibility m_progressBarVisibilty = RenvirioVisibility.Collapsed;
		private SelectionModeActions m_supportedSelections;
		#endregion Members

		#region Nested classes
		/// <summary>
		/// One list row, which can be a folder, a file or the "..." back entry. Rows start valid;
		/// IsValid and IsLoading raise change notifications so the view can grey out rows or show
		/// loading.
		/// </summary>
		public class DataItem : SelectableListViewItem, IValidatableItem
		{
			private bool m_isValid = true;
			private bool m_isLoading;

			public bool IsDirectory { get; set; }
			public bool IsLoading
			{
				get
				{
					return m_isLoading;
				}
				set
				{
					m_isLoading = value;
					RaisePropertyChanged(() => IsLoading);
				}
			}
			public string Path { get; set; }

			public bool IsValid
			{
				get
				{
					return m_isValid;
				}
				set
				{
					m_isValid = value;
					RaisePropertyChanged(() => IsValid);
				}
			}

			internal DataListViewModelBase Parent { get; set; }

			/// <summary>
			/// Each read creates a command that routes the tap to the owning screen's
			/// SelectDataSource. It does nothing when Parent is unset.
			/// </summary>
			public ICommand SelectCommand
			{
				get
				{
					return new MvxCommand(() =>
					{
						if (Parent != null)
							Parent.SelectDataSource.Execute(this);
					});
				}
			}
		}
		#endregion Nested classes
	}
}
