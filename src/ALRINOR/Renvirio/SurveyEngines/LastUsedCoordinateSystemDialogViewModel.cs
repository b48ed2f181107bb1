/*
 * Shows the stored coordinate systems as a selectable list and closes once one is picked or the
 * dialog is cancelled. A nested transfer controller turns each entry of the spatial reference set
 * into a list item whose Path holds the serialized spatial reference. The nested selection
 * controller parses that string back and publishes it as a SpatialReferenceSelectedMessage. The
 * view model listens for that message to close itself, and for TRFSETDatImportedMessage to refresh
 * the list, releasing both subscriptions together before closing. Extra sources for adding
 * coordinate systems are exposed as a label-to-command dictionary that opens predefined, cloud or
 * storage browsers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

using log4net;

using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

using Android.Content;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.DataExchange;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.CloudStorage;
using ALRINOR.Renvirio.CloudStorage.DropBox;
using ALRINOR.Renvirio.CloudStorage.GoogleDrive;
using ALRINOR.Renvirio.CloudStorage.OneDrive;

using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class LastUsedCoordinateSystemDialogViewModel : DataListViewModel
    {
        #region private Fields

        private Dictionary<string, ICommand> m_addSources;

        /// <summary>
        /// Kept so ReleaseSubscriptions can unsubscribe; null once released.
        /// </summary>
        private MvxSubscriptionToken m_spatialReferenceSelectedToken;

        private OkCancelMenubarViewModel m_acceptCancelMenubarViewModel;

        private MvxSubscriptionToken m_trfsetDatImportedMessageToken;

        private class SpatialReferenceFileTransferController : ALRINOR.Renvirio.CloudStorage.IFileTransferClient
        {
            private readonly SpatialReferenceFactoryClass m_spatialRefFactory;

            public SpatialReferenceFileTransferController()
            {
                m_spatialRefFactory  = new ALRINOR.Renvirio.SpatialReferences.SpatialReferenceFactoryClass();
            }

            public ALRINOR.Renvirio.DataExchange.IFileTransfer Upload(string source, string targetDirectory, ALRINOR.Renvirio.DataExchange.IFileTransferFilter filter)
            {
                throw new NotImplementedException();
            }
            
            public ALRINOR.Renvirio.DataExchange.IFileTransfer Download(string source, string targetDirectory, ALRINOR.Renvirio.DataExchange.IFileTransferFilter filter)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Builds the list from the set at path with the WGS84 default first: for a set holding
            /// A, WGS84, B the loop gives [WGS84, A, B]. If several entries equal the default, each
            /// is inserted at index 0, so the last one found ends up first. If none matches, the
            /// default is put first and also saved into the set, so the next listing finds it
            /// there.
            /// </summary>
            public List<ALRINOR.Renvirio.DataExchange.IFile> GetFiles(string path)
            {
                List<ALRINOR.Renvirio.DataExchange.IFile> files = new List<ALRINOR.Renvirio.DataExchange.IFile>();

                ISpatialReference defaultSpatialRef = CoordUtil.GetGeographicCoordinateSystemForWGS84(true);

                ISpatialReferenceSet spatialRefSet = m_spatialRefFactory.GetSpatialReferenceSet(path);

                // The scale adjustment runs only for the empty path, which is also the set
                // DeleteFile(string) deletes from.
                if (string.IsNullOrEmpty(path))
                {
                    //due to the british national grid scale error, we change the scale inside list
                    ISpatialReference brit = null;
                    // A missing entry or a failed lookup leaves brit null, and the adjustment is
                    // skipped.
                    try
                    {
                        brit = spatialRefSet.GetSpatialReferenceByName("British National Grid");
                    }
                    catch{}

                    if (brit != null)
                    {
                        try
                        {
                           // If the entry is not a projected system with a transverse Mercator
                           // projection, the cast throws and the error is only logged.
                           ITransverseMercatorProjection mapPro = (ITransverseMercatorProjection)((IProjectedCoordinateSystem)brit).Projection;
                            // The scale is rewritten and saved only when it equals 0.999601
                            // exactly. Any other value, including the already replaced one, is
                            // left alone, so repeated listings save at most once.
                            if (mapPro.Scale == 0.999601)
                            {
                                mapPro.Scale = 0.9996012717;
                                spatialRefSet.SaveSpatialReference(brit);
                            }

                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                        
                    }
                }

                // Walks the names until Next returns null; each name is looked up again to get the
                // full spatial reference for comparison and serialization.
                IEnumName spatialReferences = spatialRefSet.GetSpatialReferences();

                IName name = null;

                bool bMatch = false;
                while ((name = spatialReferences.Next()) != null)
                {
                    ISpatialReference spatialRefFromLibrary = spatialRefSet.GetSpatialReferenceByName(name.Name);
                    if (((IClone)spatialRefFromLibrary).IsEqual((IClone)defaultSpatialRef))
                    {
                        bMatch = true;
                        // Path holds the serialized spatial reference, which DeleteFile(string)
                        // and the selection controller later parse back with
                        // LoadSpatialReferenceFromString.
                        files.Insert(0,new ALRINOR.Renvirio.DataExchange.File(this) { Name = name.Name, Path = m_spatialRefFactory.SaveSpatialReferenceToString(spatialRefFromLibrary) });
                    }
                    else
                    {
                        files.Add(new ALRINOR.Renvirio.DataExchange.File(this) { Name = name.Name, Path = m_spatialRefFactory.SaveSpatialReferenceToString(spatialRefFromLibrary) });
                    }
                }

                if (!bMatch)
                {
                    files.Insert(0, new ALRINOR.Renvirio.DataExchange.File(this) { Name = defaultSpatialRef.Name, Path = m_spatialRefFactory.SaveSpatialReferenceToString(defaultSpatialRef) });

                    spatialRefSet.SaveSpatialReference(defaultSpatialRef);
                }

                
                return files;
            }
            
            /// <summary>
            /// The list is flat: no folders are returned.
            /// </summary>
            public List<ALRINOR.Renvirio.DataExchange.IFolder> GetFolders(string path)
            {
                List<ALRINOR.Renvirio.DataExchange.IFolder> folders = new List<ALRINOR.Renvirio.DataExchange.IFolder>();
                return folders;
            }
            
            /// <summary>
            /// path is the serialized reference from a list item, not a location. This overload
            /// never removes the WGS84 default; any other reference is deleted by name from the set
            /// for the empty path, and true is returned in both cases.
            /// </summary>
            public bool DeleteFile(string path)
            {
                ISpatialReference spatialRef = m_spatialRefFactory.LoadSpatialReferenceFromString(path);
                if (!((IClone)spatialRef).IsEqual((IClone)CoordUtil.GetGeographicCoordinateSystemForWGS84(true)))
                    m_spatialRefFactory.GetSpatialReferenceSet("").DeleteSpatialReference(spatialRef.Name);

                return true;
            }
            
            public bool DeleteFile(ALRINOR.Renvirio.DataExchange.IFile file)
            {
                return file.Delete();
            }
            
            public bool DeleteFolder(ALRINOR.Renvirio.DataExchange.IFolder folder)
            {
                return folder.Delete();
            }
            
            public bool DeleteFolder(string folder)
            {
                throw new NotImplementedException();
            }

            public ALRINOR.Renvirio.DataExchange.IFileTransfer CombineDownloads(ALRINOR.Renvirio.DataExchange.IFileTransfer fileTransfer, ALRINOR.Renvirio.DataExchange.IFileTransfer download)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Handles picking from the list: the icon is fixed to the globe drawable, and a selection
        /// is turned into a messenger publication rather than a file import.
        /// </summary>
        private class SpatialReferenceSelectionController : IFileSelectionController
        {
            public SpatialReferenceSelectionController()
            {
                m_spatialRefFactory = new ALRINOR.Renvirio.SpatialReferences.SpatialReferenceFactoryClass();

                IconId = Resource.Drawable.ic_globe_light;
            }

            public void Init(MvvmCross.Core.ViewModels.IMvxBundle bundle)
            {
                
            }

            public string[] VisibleFileEndings
            {
                get;
                private set;
            }

            public string ProgressInfoTitle
            {
                get 
                {
                    return Strings.ImportingCoordinateSystem; 
                }
            }

            public int IconId { get; private set; }

            /// <summary>
            /// Only the first entry is used, and any further selected paths are ignored. An empty
            /// array or an unparsable string throws inside the try and is only logged, so no
            /// message is published and the dialog stays open. Returns null in every case.
            /// </summary>
            public string[] OnVisibleFilesSelected(string[] filePaths)
            {
                try
                {
                    ISpatialReference spaRef = m_spatialRefFactory.LoadSpatialReferenceFromString(filePaths[0]);
                    SpatialReferenceSelectedMessage msg = new SpatialReferenceSelectedMessage(this);
                    msg.SpatialReference = spaRef;
                    MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Publish(msg);
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }

                return null;
            }

            public void OnFilesSelected(string[] layerFilePathes)
            {
            }

            /// <summary>
            /// Only the given entry is deleted; nothing else is tied to it.
            /// </summary>
            public string[] GetFilesToDelete(string file)
            {
                return new string[] { file };
            }

            public void Cancel()
            {
            }

            public void OnDataItemAdded(string path, ISelectableItemViewModel item)
            {
            }

            public bool IsFileTypeRequired(string fileExtension)
            {
                return true;
            }

            private readonly SpatialReferenceFactoryClass m_spatialRefFactory;

            private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }
        #endregion

        #region public Constructor
        /// <summary>
        /// The root and current directory start as the empty string, matching the empty set path
        /// that DeleteFile(string) works on.
        /// </summary>
        public LastUsedCoordinateSystemDialogViewModel()
        {
            CurrentDir = m_strRootDir = "";

            Title = Strings.CoordinateSystemDesc;

            AcceptCancelMenubarViewModel.IsCancelVisible = true;

            // Cancelling drops both messenger subscriptions before closing, so no handler of this
            // instance runs afterwards.
            AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() =>
            {
                ReleaseSubscriptions();
                Close(this);
            });

            // Subscribed in the constructor, unlike the selection subscription made in
            // InitFromBundle; ReleaseSubscriptions handles either one being absent.
            m_trfsetDatImportedMessageToken = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Subscribe<TRFSETDatImportedMessage>(OnTRFSETDatImportedMessage);

            // Clears only the full-folder selection bit and keeps the other supported modes.
            SupportedSelections &= ~(SelectionModeActions.ShowSelectFullFolder);
        }
        #endregion
        #region public Override Methods

        public Dictionary<string, ICommand> AddDataSources { get; set; }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            try
            {
                // The controllers are set before the base initialization, so any use of them
                // during that call gets these coordinate-system versions.
                m_fileTransferClient = new SpatialReferenceFileTransferController();
                m_fileSelectionController = new SpatialReferenceSelectionController();

                base.InitFromBundle(parameters);
                
                // Dictionary.Add throws on a repeated label. That exception lands in the catch
                // below and skips the remaining sources and the selection subscription.
                m_addSources = new Dictionary<string, ICommand>();
                m_addSources.Add(Strings.PredefinedCoordinateSystems, new MvxCommand(() =>
                {
                    this.ImportFromPredefined();
                }));

                m_addSources.Add("Dropbox", new MvxCommand(() =>
                {
                    this.ImportFromDropBox();
                }));
                m_addSources.Add("Google Drive", new MvxCommand(() =>
                {
                    this.ImportFromGoogleDrive();
                }));
                m_addSources.Add("OneDrive", new MvxCommand(() =>
                {
                    this.ImportFromOneDrive();
                }));

                m_addSources.Add(ALRINOR.Renvirio.AppCore.Strings.DownloadFolder, new MvxCommand(() =>
                {
                    this.ImportFromDownloadFolder();
                }));

                // The card and USB entries are offered only if that storage is available when the
                // dialog is initialized; storage inserted later does not add them.
                if (SysUtil.IsExternalStorageAvailable(StorageMedium.SDCARD))
                {
                    m_addSources.Add(Strings.StorageTypeSdCard, new MvxCommand(() =>
                    {
                        this.ImportFromExternalStorage(SysUtil.GetExternalStoragePath(StorageMedium.SDCARD));
                    }));
                }

                if (SysUtil.IsExternalStorageAvailable(StorageMedium.USB))
                {
                    m_addSources.Add(Strings.StorageTypeUsb, new MvxCommand(() =>
                    {
                        this.ImportFromExternalStorage(SysUtil.GetExternalStoragePath(StorageMedium.USB));
                    }));
                }

                AddDataSources = m_addSources;

                // Without this subscription, a selection would publish its message but the dialog
                // would not close.
                m_spatialReferenceSelectedToken = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Subscribe<SpatialReferenceSelectedMessage>(OnSpatialReferenceSelected);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        protected override void OnFilesSelected()
        {
            // Directories are filtered out, and the remaining Paths (the serialized references) go
            // to the selection controller.
            m_fileSelectionController.OnVisibleFilesSelected(SelectedItems.Where(item => !item.IsDirectory).Select(item => item.Path).ToArray());
        }
        #endregion

        #region private Methods

        private void OnTRFSETDatImportedMessage(TRFSETDatImportedMessage trfsetDatImportedMessage)
        {
            // Reloads the list so newly imported coordinate systems appear.
            Refresh();
        }

        void OnSpatialReferenceSelected(SpatialReferenceSelectedMessage message)
        {
            ReleaseSubscriptions();
            Close(this);
        }

        /// <summary>
        /// Tokens are nulled after unsubscribing, so calling this from both the cancel and
        /// selection paths, or twice, does not unsubscribe again.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            IMvxMessenger messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
            if (m_spatialReferenceSelectedToken != null)
                messenger.Unsubscribe<SpatialReferenceSelectedMessage>(m_spatialReferenceSelectedToken);
            if (m_trfsetDatImportedMessageToken != null)
                messenger.Unsubscribe<TRFSETDatImportedMessage>(m_trfsetDatImportedMessageToken);
            m_spatialReferenceSelectedToken = null;
            m_trfsetDatImportedMessageToken = null;
        }

        /// <summary>
        /// Opens the predefined coordinate system picker as a dialog on top of this one; errors are
        /// only logged.
        /// </summary>
        private void ImportFromPredefined()
        {
            try
            {
                CoordinateSystemSelectionViewModel vm = new CoordinateSystemSelectionViewModel();
                vm.Title = Strings.SelectCoordinateSystem;
                this.ShowDialogViewModel(vm);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// The controller is passed as its type name string under IDataTransferController. Unlike
        /// ImportFromExternalStorage, no RootDir is given.
        /// </summary>
        private void ImportFromDownloadFolder()
        {
            try
            {
                MvxBundle bundle = new MvxBundle();
                bundle.Data.Add("IDataTransferController", typeof(TRFSETImportSelectionController).ToString());

                ShowViewModel<DataListViewModel>(bundle);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        private void ImportFromExternalStorage(string folderName)
        {
            try
            {
                MvxBundle bundle = new MvxBundle();
                bundle.Data.Add("IDataTransferController", typeof(TRFSETImportSelectionController).ToString());
                // RootDir starts the browser at the card or USB path resolved when the command
                // runs.
                bundle.Data.Add("RootDir", folderName);

                ShowViewModel<DataListViewModel>(bundle);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// The cloud imports build the same controller bundle and pass it through
        /// AuthenticateCloudService with that service's client and list view model type.
        /// </summary>
        private void ImportFromDropBox()
        {
            try
            {
                MvxBundle bundle = new MvxBundle();
                bundle.Data.Add("IDataTransferController", typeof(TRFSETImportSelectionController).ToString());

                AppUtilities.AuthenticateCloudService<DropBoxListViewModel>(this, DropBoxStorageClient.Instance, bundle);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        private void ImportFromGoogleDrive()
        {
            try
            {
                MvxBundle bundle = new MvxBundle();
                bundle.Data.Add("IDataTransferController", typeof(TRFSETImportSelectionController).ToString());

                AppUtilities.AuthenticateCloudService<GoogleDriveListViewModel>(this, GoogleDriveStorageClient.Instance, bundle);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        private void ImportFromOneDrive()
        {
            try
            {
                MvxBundle bundle = new MvxBundle();
                bundle.Data.Add("IDataTransferController", typeof(TRFSETImportSelectionController).ToString());

                AppUtilities.AuthenticateCloudService<OneDriveListViewModel>(this, OneDriveStorageClient.Instance, bundle);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        private void Accept()
        {
            Close(this);
        }

        #endregion
    }
}
