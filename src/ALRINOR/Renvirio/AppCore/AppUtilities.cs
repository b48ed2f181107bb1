/*
 * Shared static helpers that sit between the app's view models, the Android platform and the
 * geodatabase feature objects. The progress-dialog methods build one dialog view model, subscribe
 * it to a file or folder controller's events and close it when the controller finishes, fails or
 * is cancelled. The list helpers push every ObservableCollection change onto the main thread
 * through the MvvmCross dispatcher. The cloud-sign-in methods check connectivity first, ask the
 * storage client whether it is already authenticated on a background thread, and otherwise open
 * the OAuth browser view. The JSON and GML pairs turn a feature's attribute row and shape into
 * web-service JSON or GML and back, reprojecting between the service's spatial reference and the
 * feature class's spatial reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Net;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.CloudStorage;
using ALRINOR.Renvirio.CloudStorage.DropBox;
using ALRINOR.Renvirio.CloudStorage.GoogleDrive;
using ALRINOR.Renvirio.CloudStorage.OneDrive;
using ALRINOR.Renvirio.DataExchange.ArcGISOnline;
using ALRINOR.Renvirio.DataExchange.ArcGISOnline.AoLayer;
using ALRINOR.Renvirio.DataExchange.WFS;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GeoDatabase;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;
using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using Newtonsoft.Json.Linq;

namespace ALRINOR.Renvirio.AppCore
{
    public static class AppUtilities
    {
        #region Constants

        // Define the action second digit e.g 10000-11999 reserved for actions.
        public const int LicenseNotificationId = 10012;
        /// <summary>
        /// Fixed notification ids; Android replaces an existing notification when a new one is
        /// posted with the same id, so each id names one notification slot.
        /// </summary>
        public const int DownloadNotificationId = 10005;
        public const int ResumeNotificationId = 10006;
        public const int UpdateNotificationId = 10011;
        public const int SensorNotificationId = 10021;
        public const int SensorNotificationViewId = 10020;
        //Notification Channels IDs
        public const string NfChannelId_Updates = "UpdateNotificationChannel";
        /// <summary>
        /// Notification channel ids; on Android 8 and later a notification is only shown if it
        /// names a channel created under the same id string.
        /// </summary>
        public const string NfChannelId_Sensors = "SensorNotificationChannel";
        public const string NfChannelId_Downloads = "DownloadNotificationChannel";
        #endregion

        /// <summary>
        /// One logger shared by every helper here; most methods catch their exceptions, log them
        /// and return null or false instead of rethrowing.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// A NumberFormatInfo built with new has invariant-style settings, such as '.' as the
        /// decimal separator, so the GML numeric parsing below does not follow the device culture.
        /// </summary>
        private static NumberFormatInfo m_nfi = new NumberFormatInfo();

        #region Progress Dialog

        /// <summary>
        /// Searches every assembly loaded in the current AppDomain and returns the first type found
        /// under the full name; returns null when no assembly defines it.
        /// </summary>
        public static Type GetType(string type)
        {
            // Assemblies are checked in the order the AppDomain reports them, so when two
            // assemblies define the same full name the earlier one wins.
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(item => item.GetType(type))
                .FirstOrDefault(item => item != null);
        }

        /// <summary>
        /// Builds a bare progress dialog with the generic processing title and no menu bar; it is
        /// not shown, so callers either show it themselves or use ShowProgressDialog.
        /// </summary>
        public static ProgressIndicatorDialogViewModel GetProgressDialog()
        {
            var vm = new ProgressIndicatorDialogViewModel { Title = Strings.ProcessingDataTitle, ShowMenuBar = false };
            // Init is called directly with an empty bundle because the view model is created with
            // new here rather than through navigation.
            vm.Init(new MvxBundle());
            return vm;
        }

        /// <summary>
        /// Builds the default dialog and shows it over the given view model in one step, returning
        /// it so the caller can update or close it later.
        /// </summary>
        public static ProgressIndicatorDialogViewModel ShowProgressDialog(this IMvxViewModel vm)
        {
            var vmProgressDialog = GetProgressDialog();
            vm.ShowDialogViewModel(vmProgressDialog);
            return vmProgressDialog;
        }

        /// <summary> Show a ProgressIndicatorDialogViewModel, so that the user can cancel
        ///     the controller (eg. download, etc.).
        /// </summary>
        /// <param name="vm">The view model that will display the dialog.</param>
        /// <param name="controller">The Controller responsible for data.</param>
        /// <returns>The ProgressIndicatorDialogViewModel.</returns>
        public static ProgressIndicatorDialogViewModel GetProgressDialog(this IMvxViewModel vm, IFileSelectionController controller)
        {
            // The menu bar is turned on so the Cancel button is reachable; OK is hidden because
            // the controller, not the user, decides when the work is done.
            var dialog = GetProgressDialog();
            dialog.ShowMenuBar = true;
            dialog.Title = controller.ProgressInfoTitle;
            dialog.AcceptCancelMenubarViewModel.IsOkVisible = false;
            // Cancel stops the controller first, then hides the menu bar and shows the aborting
            // text before closing, so a second tap cannot reach the controller.
            dialog.OnCancelButtonClick += (sender, args) =>
            {
                controller.Cancel();
                dialog.ShowMenuBar = false;
                dialog.AfterProgressInfo = Strings.Aborting;
                dialog.Close();
            };

            // Only controllers that also raise selection events get the automatic closing and
            // progress updates; for any other controller the caller has to close the dialog.
            if (controller is IFileSelectionControllerEvents controllerEvents)
            {
                controllerEvents.OnFilesSelectionFinished += () =>
                {
                    // The controller may raise this event from a worker thread, so closing is
                    // queued onto the main thread.
                    MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
                        dialog.Close());
                };

                // On error the dialog stays open: the message replaces the top text, the progress
                // bar and percentage are collapsed, and the Cancel button is relabelled as OK so
                // the user dismisses it. Pressing it still runs the cancel handler above, which
                // calls controller.Cancel() and closes the dialog.
                controllerEvents.OnFilesSelectionError += args =>
                {
                    MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
                    {
                        try
                        {
                            dialog.BeforeProgessInfo = args;
                            dialog.ShowMenuBar = true;
                            dialog.ProgressBarVisibilty = RenvirioVisibility.Collapsed;
                            dialog.AfterProgressInfoVisibility = RenvirioVisibility.Collapsed;
                            dialog.AcceptCancelMenubarViewModel.IsOkVisible = false;
                            dialog.AcceptCancelMenubarViewModel.CancelButtonText = Strings.Ok;
                        }
                        catch (Exception exp)
                        {
                            log.Error(exp);
                        }
                    });
                };

                // UpdateProgress runs on whatever thread raises this event; it only sets view
                // model properties.
                controllerEvents.OnFilesSelectionProgress += transactionStatus =>
                {
                    UpdateProgress(dialog, transactionStatus);
                };

                controllerEvents.OnFilesSelectionCanceled += () =>
                {
                    MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
                        dialog.Close());
                };
            }

            // The dialog is returned unshown; ShowProgressDialog below is the overload that also
            // displays it.
            return dialog;
        } 

        /// <summary> Show a ProgressIndicatorDialogViewModel, so that the user can cancel
        ///     the controller (eg. download, etc.).
        /// </summary>
        /// <param name="vm">The view model that will display the dialog.</param>
        /// <param name="controller">The Controller responsible for data.</param>
        /// <returns>The ProgressIndicatorDialogViewModel.</returns>
        public static ProgressIndicatorDialogViewModel ShowProgressDialog(this IMvxViewModel vm, IFileSelectionController controller)
        {
            // Subscribes first and shows afterwards, so the dialog is wired to the controller
            // before it appears.
            var vmProgressDialog = GetProgressDialog(vm, controller);
            vm.ShowDialogViewModel(vmProgressDialog);
            return vmProgressDialog;
        } 

        /// <summary>
        /// Copies a controller's progress report into the dialog, skipping reports that would not
        /// change the shown whole-number percentage.
        /// </summary>
        private static void UpdateProgress(ProgressIndicatorDialogViewModel dialog,
            IProgressTransaction transactionStatus)
        {
            // Example: the dialog shows 42.3 and a report of 42.8 arrives; the difference 0.5 is
            // below 1, so the method returns and even the title and description are left
            // unchanged. Negative progress never takes this early exit.
            if (transactionStatus.Progress >= 0 && Math.Abs(transactionStatus.Progress - dialog.Progress) < 1)
            {
                return;
            }

            // A usable percentage must be positive and finite; it is shown rounded with no
            // decimals, so 57.6 becomes "58%".
            if (transactionStatus.Progress > 0 && !float.IsInfinity(transactionStatus.Progress) &&
                !float.IsNaN(transactionStatus.Progress))
            {
                dialog.Progress = transactionStatus.Progress;
                dialog.AfterProgressInfo = $"{transactionStatus.Progress:0}%";
            }
            else
            {
                // Zero, negative, NaN and infinite progress all set -1 on the dialog and leave the
                // percentage text as it was.
                dialog.Progress = -1;
            }

            // Title and description are refreshed on every report that passes the first check,
            // including those that set -1.
            dialog.Title = transactionStatus.Title;
            dialog.BeforeProgessInfo = transactionStatus.Description;
        }

        /// <summary> Show a ProgressIndicatorDialogViewModel, so that the user can cancel
        ///     the controller (eg. download, etc.).
        /// </summary>
        /// <param name="vm">The window that will display the dialog.</param>
        /// <param name="controller">The Controller responsible for data.</param>
        /// <returns>The ProgressIndicatorDialogViewModel.</returns>
        public static ProgressIndicatorDialogViewModel ShowProgressDialog(this IMvxViewModel vm, IFolderSelectionController controller)
        {
            // Unlike the file overload, this one builds, wires and shows the dialog in one call.
            var vmProgressDialog = GetProgressDialog();
            vmProgressDialog.Title = controller.ProgressInfoTitle;

            // Cancel here does not close the dialog: it sets progress to -1, shows the aborting
            // title and hides the menu bar, leaving the close to the controller's canceled event.
            vmProgressDialog.OnCancelButtonClick += (sender, args) =>
            {
                vmProgressDialog.Progress = -1;
                vmProgressDialog.Title = Strings.Aborting;
                vmProgressDialog.ShowMenuBar = false;
                controller.Cancel();
            };
            // The menu bar is shown with only Cancel visible, giving the user one way to stop the
            // folder work.
            vmProgressDialog.ShowMenuBar = true;
            vmProgressDialog.AcceptCancelMenubarViewModel.IsCancelVisible = true;
            vmProgressDialog.AcceptCancelMenubarViewModel.IsOkVisible = false;
                
            if (controller is IFolderSelectionControllerEvents controllerEvents)
            {
                // Finishing is queued onto the main thread; the selected path passed with the
                // event is not used here.
                controllerEvents.OnFolderSelectedFinished += path =>
                {
                    MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
                        vmProgressDialog.Close());
                };

                // These error updates run on the thread that raises the event, unlike the file
                // overload, which queues them through the dispatcher.
                controllerEvents.OnFolderSelectedError += args =>
                {
                    try
                    {
                        vmProgressDialog.BeforeProgessInfo = args;
                        vmProgressDialog.ShowMenuBar = true;
                        vmProgressDialog.ProgressBarVisibilty = RenvirioVisibility.Collapsed;
                        vmProgressDialog.AcceptCancelMenubarViewModel.IsOkVisible = false;
                        vmProgressDialog.AcceptCancelMenubarViewModel.CancelButtonText = Strings.Ok;
                        // A second handler is added to the Cancel button, so after an error one
                        // press runs both the original handler (which calls controller.Cancel) and
                        // this one, which closes the dialog.
                        vmProgressDialog.OnCancelButtonClick += (sender, eventArgs) =>
                        {
                            vmProgressDialog.Close();
                        };
                    }
                    catch (Exception exp)
                    {
                        log.Error(exp);
                    }
                };

                controllerEvents.OnFolderSelectedProgress += transactionStatus =>
                {
                    UpdateProgress(vmProgressDialog, transactionStatus);
                };

                // This is the close that follows the Cancel button path above, once the controller
                // confirms it stopped.
                controllerEvents.OnFolderSelectedCanceled += () =>
                {
                    vmProgressDialog.Close();
                };
            }

            // The dialog is shown only after all handlers are attached.
            vm.ShowDialogViewModel(vmProgressDialog);

            return vmProgressDialog;
        }

        #endregion

        #region ObservableCollection Thread-safe

        /// <summary>
        ///     a UI-thread-safe version of moving items with in an observable
        ///     collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">the collection.</param>
        /// <param name="item">the item to move.</param>
        /// <param name="newIndex">the new location.</param>
        public static void MoveOnUiThread<T>(this ObservableCollection<T> collection, T item, int newIndex)
        {
            // The move is queued and runs later, so the item's index is looked up inside the
            // queued action rather than at call time.
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    var oldIndex = collection.IndexOf(item);
                    // An item no longer in the collection is skipped silently; an out-of-range
                    // newIndex throws inside the action and is only logged.
                    if (oldIndex >= 0)
                    {
                        collection.Move(oldIndex, newIndex);
                    }
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }
            });
        }

        /// <summary>
        ///     a UI-thread-safe version of adding items to an Observable
        ///     collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">the collection.</param>
        /// <param name="item">the item to be added.</param>
        public static void AddOnUiThread<T>(this ObservableCollection<T> collection, T item)
        {
            // Each helper in this region queues its change and returns at once; the caller cannot
            // tell when or whether it ran, because exceptions are logged inside the action.
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    collection.Add(item);
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }
            });
        }

        /// <summary>
        ///     a UI-thread-safe version of inserting items to an Observable
        ///     collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">the collection.</param>
        /// <param name="item">the item to be inserted.</param>
        public static void InsertOnUiThread<T>(this ObservableCollection<T> collection, int index, T item)
        {
            // The index is used as given when the action runs, so earlier queued inserts or
            // removals may already have shifted it; an out-of-range index is logged, not thrown to
            // the caller.
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    collection.Insert(index, item);
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }
            });
        }

        /// <summary>
        ///     a UI-thread-safe version of removing items from an Observable
        ///     collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">the collection.</param>
        /// <param name="index">the index of the item to be removed.</param>
        public static void RemoveAtOnUiThread<T>(this ObservableCollection<T> collection, int index)
        {
            // Same timing rule as InsertOnUiThread: the index is applied when the queued action
            // runs, not when this method is called.
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    collection.RemoveAt(index);
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }
            });
        }

        /// <summary>
        ///     a UI-thread-safe version of removing items from an Observable
        ///     collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">the collection.</param>
        /// <param name="item">the item to be removed.</param>
        public static void RemoveOnUiThread<T>(this ObservableCollection<T> collection, T item)
        {
            // ObservableCollection.Remove returns false for an item it does not hold, so a missing
            // item leaves the collection unchanged without an error.
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    collection.Remove(item);
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }
            });
        }

        /// <summary>
        /// Makes observables unique
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">the collection.</param>
        /// <param name="item">the item to be created unique.</param>  
        public static void DistinctOnUiThread<T>(this ObservableCollection<T> collection, Func<T, T, bool> item)
        {
            // Replaces the contents with the distinct items chosen by the given equality function,
            // using a Distinct overload that takes a Func; there is no try/catch here, so a
            // failure is not logged by this helper.
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                IEnumerable<T> distinctEnumerable = collection.Distinct(item);
                collection.Clear();
                // Re-adding each item one by one raises a change notification per item after the
                // single reset raised by Clear.
                distinctEnumerable.ForEach(collection.Add);
            });
        }

        /// <summary>
        ///     a UI thread-safe version of clearing items from 
        ///     an <see cref="ObservableCollection{T}"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">the collection.</param>
        public static void ClearOnUiThread<T>(this ObservableCollection<T> collection)
        {
            // A null collection is tolerated here through the null-conditional call; the other
            // helpers in this region dereference it inside their try block and log the error.
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() => { collection?.Clear(); });
        }
        #endregion

        /// <summary>
        /// Makes tapping the notification run the given action:
        /// NotificationActionActivity.RegisterAction supplies the intent that is wrapped in an
        /// activity PendingIntent.
        /// </summary>
        public static void SetOnClickListener(this Android.App.Notification.Builder builder, Action action)
        {
            // Request code 0 with CancelCurrent means a PendingIntent matching this intent is
            // cancelled and replaced, so an earlier registration of the same kind stops working
            // once a new one is set.
            var resultPendingIntent = PendingIntent.GetActivity(Application.Context, 0,
                NotificationActionActivity.RegisterAction(action), PendingIntentFlags.CancelCurrent);
            builder.SetContentIntent(resultPendingIntent);
        }

        /// <summary>
        /// Returns the public Downloads directory with a trailing directory separator, so callers
        /// can append a file name directly.
        /// </summary>
        public static string GetDownloadFolder()
        {
            return $"{Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath}{Path.DirectorySeparatorChar}";
        }

        /// <summary>
        /// Reports whether an XSD file's root element declares the "gml" prefix; any read or parse
        /// error is logged and gives false.
        /// </summary>
        public static bool IsXsdGmlCompatible(string xsdPath)
        {
            var isXsdGmlComapatible = false;
            try
            {
                // DTDs are ignored and no resolver is set, so the reader does not fetch external
                // documents while loading the schema.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (var reader = XmlReader.Create(xsdPath, settings))
                {
                    var xsd = XElement.Load(reader);
                    // GetNamespaceOfPrefix returns null when the prefix is not declared in scope,
                    // which is the only test made; the schema's contents are not inspected.
                    var ns = xsd.GetNamespaceOfPrefix("gml");
                    isXsdGmlComapatible = ns != null;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return isXsdGmlComapatible;
        }

        /// <summary>
        /// Picks the project folder for an attachment from the major part of its MIME type:
        /// "image/png" maps to the image folder and "application/pdf" to the document folder.
        /// </summary>
        public static string GetAttachmentPath(IProject prj, string strContentType)
        {
            string strPath = "";

            // StartsWith is case-sensitive here, so "Image/png" does not match; a null content
            // type throws NullReferenceException.
            if (strContentType.StartsWith("image"))
            {
                strPath = prj.GetPath(ProjectPathType.Image);
            }
            else if (strContentType.StartsWith("video"))
            {
                strPath = prj.GetPath(ProjectPathType.Video);
            }
            else if (strContentType.StartsWith("audio"))
            {
                strPath = prj.GetPath(ProjectPathType.Audio);
            }
            else if (strContentType.StartsWith("application"))
            {
                strPath = prj.GetPath(ProjectPathType.Document);
            }
            else
            {
                // Any other major type, such as "text/plain", is refused with
                // NotSupportedException rather than stored in a default folder.
                throw new NotSupportedException();
            }

            return strPath;
        }

        /// <summary>
        /// Builds a file name of the form class_foid_date_time.ext, adding a numeric suffix when
        /// that name already exists in the folder.
        /// </summary>
        public static string GenerateAttachmentFilename(string strPath, string strFeatureClass, long nFOID, string strContentType)
        {
            // The extension is the MIME subtype: "image/jpeg" gives ".jpeg"; a content type
            // without '/' gives no extension.
            var idx = strContentType.LastIndexOf('/');
            var strExt = idx == -1 ? "" : ("." + strContentType.Substring(idx + 1));

            // The timestamp has one-second resolution, so two attachments created for the same
            // feature within one second produce the same base name.
            var strFilePart = $"{strFeatureClass}_{nFOID}_{DateTime.Now:yyyyMMdd_HHmmss}";
            if (File.Exists(Path.Combine(strPath, $"{strFilePart}{strExt}")))
            {
                var nLastIndex = 1;
                // Only names matching the base name with any middle and the same extension are
                // candidates for the suffix search.
                var listFiles = Directory.GetFiles(strPath, $"{strFilePart}*{strExt}");
                foreach (var strFile in listFiles)
                {
                    var listParts = Path.GetFileNameWithoutExtension(strFile).Split('_');
                    // A suffixed name splits on '_' into exactly five parts when the feature class
                    // name contains no underscore; names splitting into any other count are
                    // ignored, so a class name containing '_' never yields a suffix above 1.
                    if (listParts.Length == 5)
                    {
                        if (int.TryParse(listParts[4], out var nPostFix))
                        {
                            // The next suffix is one past the highest found: existing suffixes 1
                            // and 3 give nLastIndex 4; with only the unsuffixed file present
                            // nLastIndex stays 1, giving "_1".
                            if (nPostFix >= nLastIndex)
                            {
                                nPostFix++;
                                nLastIndex = nPostFix;
                            }
                        }
                    }
                }

                strFilePart += $"_{nLastIndex}";
            }

            return strFilePart + strExt;
        }

        /// <summary>
        /// Returns the shape type for feature classes and CAD object classes alike; any other
        /// object class reports NONE.
        /// </summary>
        public static alrinorGeometryType GetShapeType(this IObjectClass objClass)
        {
            if (objClass.QueryInterfaceOrNull<IFeatureClass>() is IFeatureClass fc)
            {
                return fc.ShapeType;
            }

            if (objClass.QueryInterfaceOrNull<ICadObjectClass>() is ICadObjectClass cad)
            {
                return cad.ShapeType;
            }

            return alrinorGeometryType.NONE;
        }

        /// <summary>
        /// The wrapper of another interface of the same native object, or null when the object is
        /// null or does not have that interface (as the "is"/"as" tests of this class expect).
        /// </summary>
        private static I QueryInterfaceOrNull<I>(this ComObjectRoot obj) where I : class
        {
            try
            {
                return obj?.QueryInterface<I>();
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Cloud Services

        /// <summary>
        /// Generic convenience overload that passes typeof(T) as the view model to open after a
        /// successful sign-in.
        /// </summary>
        public static void AuthenticateCloudService<T>(this IMvxViewModel vm, ICloudStorageClient client,
            IMvxBundle vmParams = null, Action authenticationCheckFinishedAction = null,
            bool showSuccessViewModel = true, bool closeCurrent = true)
            where T : MvxViewModel
        {
            AuthenticateCloudService(vm, client, typeof(T), vmParams, authenticationCheckFinishedAction,
                showSuccessViewModel, closeCurrent);
        }

        /// <summary>
        /// Checks that the cloud client is signed in, opening vmToOpen when it is and the OAuth
        /// browser view when it is not.
        /// </summary>
        public static void AuthenticateCloudService(this IMvxViewModel vm, ICloudStorageClient client, Type vmToOpen,
            IMvxBundle vmParams = null, Action authenticationCheckFinishedAction = null,
            bool showSuccessViewModel = true, bool closeCurrent = true)
        {
            // Without a connection a message dialog is shown and the method returns at once;
            // authenticationCheckFinishedAction is not invoked in that case.
            if (!CheckInternetConnection(true))
            {
                return;
            }

            var vmProgressDialog = GetProgressDialog();
            vmProgressDialog.Title = Strings.CheckingConnection;
            vm.ShowDialogViewModel(vmProgressDialog);
            // The authentication check runs on a new thread so the caller returns immediately; the
            // dialog shown above is closed on either outcome.
            new Thread(async () =>
            {
                if (await client.IsAuthenticated())
                {
                    vmProgressDialog.Close();
                    if (showSuccessViewModel)
                    {
                        // showSuccessViewModel false lets a caller use this only as a check, with
                        // the finished action signalling completion.
                        MvxExtensions.ShowViewModel(vmToOpen, vmParams);
                    }
                }
                else
                {
                    vmProgressDialog.Close();
                    if (closeCurrent)
                    {
                        // When closeCurrent is set, the calling view model is closed before the
                        // browser opens, so the browser does not return to it.
                        Mvx.Resolve<IMvxViewDispatcher>().ChangePresentation(new MvxClosePresentationHint(vm));
                    }

                    // A caller-supplied bundle is filled in place, so the keys below are added to
                    // the caller's own bundle object.
                    var navParams = vmParams ?? new MvxBundle();
                    // Exactly one server-type key, with an empty value, tells the browser view
                    // which sign-in service to use; a client of any other type adds no server key.
                    if (client is ArcGISOnlineService)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeArcGIS, "");
                    }
                    else if (client is DropBoxStorageClient)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeDropbox, "");
                    }
                    else if (client is GoogleDriveStorageClient)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeGoogleDrive, "");
                    }
                    else if (client is OneDriveStorageClient)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeOneDrive, "");
                    }

                    // The type's full name is passed as text so the browser view can open the
                    // original target after the user signs in.
                    navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.SuccessReturnViewModelType,
                        vmToOpen.ToString());
                    MvxExtensions.ShowViewModel<OauthWebbrowserViewModel>(navParams);
                }

                // Runs after either outcome, but after the browser is opened, not after the user
                // finishes signing in.
                authenticationCheckFinishedAction?.Invoke();
            }).Start();
        }

        /// <summary>
        /// Callback variant: reports the outcome to OnAuthenticated instead of opening a target
        /// view model, and the progress dialog is optional.
        /// </summary>
        public static void AuthenticateCloudService<T>(this IMvxViewModel vm, ICloudStorageClient client,
            Action<bool> OnAuthenticated, bool bCloseCurrentView, bool bShowProgressDialog)
        {
            if (!CheckInternetConnection(true))
            {
                // No connection is reported as false immediately, after the message dialog is
                // shown.
                OnAuthenticated?.Invoke(false);
                return;
            }

            ProgressIndicatorDialogViewModel vmProgressDialog = null;

            if (bShowProgressDialog)
            {
                vmProgressDialog = GetProgressDialog();
                vmProgressDialog.Title = Strings.CheckingConnection;
                vm.ShowDialogViewModel(vmProgressDialog);
            }

            new Thread(async () =>
            {
                if (await client.IsAuthenticated())
                {
                    // Null-conditional because vmProgressDialog stays null when
                    // bShowProgressDialog is false.
                    vmProgressDialog?.Close();
                    OnAuthenticated?.Invoke(true);
                }
                else
                {
                    vmProgressDialog?.Close();
                    if (bCloseCurrentView)
                    {
                        // The current view is closed through the Xamarin.Forms navigation service
                        // and awaited, so the browser opens only after the close completes.
                        await Xamarin.Forms.DependencyService.Get<IRenvirioNavigation>().Close();
                    }

                    // Unlike the other overload, this one always starts from a fresh bundle and
                    // adds no return view model key.
                    var navParams = new MvxBundle();
                    if (client is ArcGISOnlineService)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeArcGIS, "");
                    }
                    else if (client is DropBoxStorageClient)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeDropbox, "");
                    }
                    else if (client is GoogleDriveStorageClient)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeGoogleDrive, "");
                    }
                    else if (client is OneDriveStorageClient)
                    {
                        navParams.Data.Add(OauthWebbrowserViewModel.BundleParameters.ServerTypeOneDrive, "");
                    }

                    // The callback goes into a static field on the browser view model; a later
                    // call replaces it, so only the most recent caller's callback is held there.
                    OauthWebbrowserViewModel.m_AuthenticationCallback = OnAuthenticated;
                    MvxExtensions.ShowViewModel<OauthWebbrowserViewModel>(navParams);
                }
            }).Start();
        }

        /// <summary>
        /// Returns true when the active network reports itself connected; otherwise optionally
        /// shows a one-button message dialog and returns false.
        /// </summary>
        public static bool CheckInternetConnection(bool bShowMessage = false)
        {
            // "connectivity" is the system service name for ConnectivityManager, the same string
            // Android exposes as Context.ConnectivityService.
            var connectivityManager = (ConnectivityManager) Application.Context.GetSystemService("connectivity");

            // make sure active network is connected
            if (connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.IsConnected)
            {
                return true;
            }

            if (bShowMessage)
            {
                // The cancel button is collapsed so the dialog only offers acknowledgement; the
                // check result does not wait for the dialog.
                var vm = new ConfirmationDialogViewModel();
                vm.CancelVisibility = RenvirioVisibility.Collapsed;
                vm.Title = Strings.InternetConnectionProblemTitle;
                vm.Message = Strings.MsgInternetConnectionFailed;
                MvxExtensions.ShowDialogViewModel(null, vm);
            }

            return false;
        }

        #endregion

        #region Json

        /// <summary>
        /// Serialises a feature as a web-service JSON object with "attributes" and, when it has a
        /// shape, "geometry"; returns null after logging on any failure.
        /// </summary>
        public static JObject ToJson(this IFeatureObject feature
            , IProject project
            , ISpatialReference spatialRef
            , IDatumTransformation datumTrf
            , Dictionary<string, string> serverFieldNames
            , Info aoLayerInfo)
        {
            // Writes one vertex as a coordinate array whose length follows the layer's HasZ and
            // HasM flags: [x,y], [x,y,z], [x,y,z,m] or [x,y,m]. An M value of NaN is written as
            // JSON null.
            void addNewPoint(JArray jArrayPointCollection, bool bIsZRequired, IPointCollection pointCollection,
                int nIndex)
            {
                var pt = pointCollection.get_Point(nIndex);
                var vPoint = (IPoint2)pt;
                double? m = double.IsNaN(vPoint.M) ? (double?)null : vPoint.M;
                if (!aoLayerInfo.HasZ && !aoLayerInfo.HasM)
                    jArrayPointCollection.Add(new JArray(pt.X, pt.Y));
                else if (aoLayerInfo.HasZ && !aoLayerInfo.HasM)
                    jArrayPointCollection.Add(new JArray(pt.X, pt.Y, pt.Z));
                else if (aoLayerInfo.HasZ && aoLayerInfo.HasM)
                    jArrayPointCollection.Add(new JArray(pt.X, pt.Y, pt.Z, m));
                else
                    jArrayPointCollection.Add(new JArray(pt.X, pt.Y, m));
            }

            JObject oGeomJsonObject = null;
            try
            {
                var dsFC = project.GeoDatabase;

                var jObjProperty = new JObject();
                var fs = feature.Table.Fields;
                for (var i = 0; i < fs.NumFields; i++)
                {
                    JProperty jObjPropertyField = null;
                    var fld = fs.GetField(i);
                    // serverFieldNames renames local fields to the service's names; fields without
                    // an entry keep their local name.
                    var fldName = serverFieldNames != null && serverFieldNames.ContainsKey(fld.Name)
                        ? serverFieldNames[fld.Name]
                        : fld.Name;
                    var value = feature.GetValue(i);
                    // A field with a date-time domain is treated as a date whatever its storage
                    // type.
                    if ((fld.Domain.QueryInterfaceOrNull<IDateTimeDomain>() != null ? alrinorFieldType.DateTime : fld.Type) ==
                        alrinorFieldType.DateTime)
                    {
                        DateTime? dateTime = null;
                        try
                        {
                            // Dates may be stored as text or as OLE Automation numbers; text goes
                            // through DateTime.Parse with the current culture, numbers through
                            // FromOADate. Any other value type leaves dateTime null.
                            if (value is string)
                            {
                                dateTime = DateTime.Parse((string) value);
                            }
                            else if (value is float || value is double)
                            {
                                dateTime = Convert.ToDouble(value).FromOADate();
                            }
                        }
                        catch (Exception e)
                        {
                            dateTime = null;
                            log.Error(e);
                        }

                        if (dateTime == null)
                        {
                            // An unparseable or missing date is written as an explicit JSON null
                            // instead of being left out.
                            jObjPropertyField = new JProperty(fldName, null);
                        }
                        else
                        {
                            // The stored value is taken as local time and converted to UTC, then
                            // written as whole milliseconds since 1970-01-01; the cast to long
                            // drops any fraction, so 1500.9 ms becomes 1500.
                            dateTime = TimeZoneInfo.ConvertTimeToUtc(dateTime.Value, TimeZoneInfo.Local);
                            var ms = (dateTime.Value - new DateTime(1970, 1, 1)).TotalMilliseconds;
                            var unixTime = (long) ms;
                            jObjPropertyField = new JProperty(fldName, unixTime);
                        }
                    }
                    else
                    {
                        // All other values are written as they come from the row, with JProperty
                        // choosing the JSON type from the value.
                        jObjPropertyField = new JProperty(fldName, value);
                    }

                    if (jObjPropertyField != null)
                    {
                        jObjProperty.Add(jObjPropertyField);
                    }
                }

                var jProp = new JProperty("attributes", jObjProperty);
                var geom = feature.Shape;
                if (geom == null)
                {
                    oGeomJsonObject = new JObject
                    {
                        jProp
                    };
                }
                else
                {
                    // The shape is projected into the service's spatial reference using a clone
                    // from Clone(), so Project is not called on feature.Shape itself.
                    geom = (IGeometry)((IClone)feature.Shape).Clone();
                    geom.Project(spatialRef, datumTrf);
                    var jObjFeatureGeometry = new JObject();
                    var geomType = geom.GeometryType;
                    // This cast requires the feature's object class to be a feature class; a CAD
                    // class throws here and the whole method returns null.
                    var isZRequired = ((IFeatureClass) feature.ObjectClass).IsZRequired();
                    if (geomType == alrinorGeometryType.POINT)
                    {
                        var pt = (IPoint)geom;
                        // Points become flat "x" and "y" members, plus "z" and "m" only when the
                        // layer declares them; M is null when the point's M is NaN.
                        pt.GetCoordinates(out var x, out var y, out var z, out _);
                        jObjFeatureGeometry.Add(new JProperty("x", x));
                        jObjFeatureGeometry.Add(new JProperty("y", y));
                        if (aoLayerInfo.HasZ)
                        {
                            jObjFeatureGeometry.Add(new JProperty("z", z));
                        }

                        var point2 = (IPoint2)pt;
                        var m = double.IsNaN(point2.M) ? (double?)null : point2.M;
                        if (aoLayerInfo.HasM)
                        {
                            jObjFeatureGeometry.Add(new JProperty("m", m));
                        }
                    }
                    else
                    {
                        var oPointCollectionJObject = new JArray();
                        var gc = (IGeometryCollection)geom;
                        for (var i = 0; i < gc.NumGeometries; i++)
                        {
                            // Each ring is written so that outer rings run clockwise and inner
                            // rings counter-clockwise: a ring that breaks this rule is emitted in
                            // reverse point order.
                            var bIsCounterClockWise = false;
                            var ptColl = (IPointCollection)gc.get_Geometry(i);

                            if (geomType == alrinorGeometryType.POLYGON)
                            {
                                var polygonEx = (IRing)ptColl;
                                var bIsouterRing = polygonEx.IsOutside();
                                var bIsClockWiseRing = polygonEx.IsClockwise();
                                // Example: an outer ring that is counter-clockwise, or a hole that
                                // is clockwise, sets the flag and is reversed.
                                if ((bIsouterRing && !bIsClockWiseRing) || (!bIsouterRing && bIsClockWiseRing))
                                {
                                    bIsCounterClockWise = true;
                                }
                            }

                            var pointCollectionJArray = new JArray();
                            if (bIsCounterClockWise)
                            {
                                for (var j = ptColl.NumPoints - 1; j >= 0; j--)
                                {
                                    addNewPoint(pointCollectionJArray, isZRequired, ptColl, j);
                                }
                            }
                            else
                            {
                                for (var j = 0; j < ptColl.NumPoints; j++)
                                {
                                    addNewPoint(pointCollectionJArray, isZRequired, ptColl, j);
                                }
                            }

                            // Polygon rings are closed by repeating the first emitted vertex at
                            // the end; FromJson removes this last point again when reading.
                            if (geomType == alrinorGeometryType.POLYGON)
                                addNewPoint(pointCollectionJArray, isZRequired, ptColl,
                                    bIsCounterClockWise ? ptColl.NumPoints - 1 : 0);
                            oPointCollectionJObject.Add(new JArray(pointCollectionJArray));
                        }

                        // Points never reach this branch, so any type other than polyline or
                        // polygon throws here and the method returns null.
                        if (geomType == alrinorGeometryType.POLYLINE)
                            jObjFeatureGeometry = new JObject { new JProperty("paths", oPointCollectionJObject) };
                        else if (geomType == alrinorGeometryType.POLYGON)
                            jObjFeatureGeometry = new JObject { new JProperty("rings", oPointCollectionJObject) };
                        else
                            throw new Exception("Invalid Geometry Type!");
                    }

                    // hasZ and hasM come from the layer info, not from the geometry, matching the
                    // coordinate array lengths chosen in addNewPoint.
                    jObjFeatureGeometry.Add(new JProperty("hasZ", aoLayerInfo.HasZ));
                    jObjFeatureGeometry.Add(new JProperty("hasM", aoLayerInfo.HasM));
                    var shapeProp = new JProperty("geometry", jObjFeatureGeometry);
                    oGeomJsonObject = new JObject
                    {
                        jProp
                        , shapeProp
                    };
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                oGeomJsonObject = null;
            }

            return oGeomJsonObject;
        }

        /// <summary>
        /// Fills an existing feature from a web-service JSON object: each field from "attributes",
        /// then the shape from "geometry" projected into the feature class's spatial reference.
        /// Returns the same feature, or null after logging when anything fails.
        /// </summary>
        public static IFeatureObject FromJson(this IFeatureObject feature,
            JObject jObjFeature,
            IProject project,
            ISpatialReference spatialRef,
            IDatumTransformation datumTrf)
        {
            try
            {
                var dsFC = project.GeoDatabase;
                var fc = (IFeatureClass) feature.ObjectClass;
                var fs = ((ITable)fc).Fields;
                for (var i = 0; i < fs.NumFields; i++)
                {
                    var fld = fs.GetField(i);
                    var strFieldName = fld.Name;
                    // Attribute names are matched case-insensitively; a missing attribute gives a
                    // null token, which the nullable casts below turn into null.
                    var value = ((JObject) jObjFeature["attributes"]).GetValue(strFieldName,
                        StringComparison.OrdinalIgnoreCase);
                    // Only the types listed in this switch are accepted; any other field type
                    // throws and the method returns null, with fields before it already set.
                    switch (fld.Domain.QueryInterfaceOrNull<IDateTimeDomain>() != null ? alrinorFieldType.DateTime : fld.Type)
                    {
                        case alrinorFieldType.INT16:
                            // The nullable cast yields null for a JSON null and throws for text
                            // that is not a number, which aborts the whole feature.
                            if (((short?) value).HasValue)
                                ((IRow)feature).SetValue(i, (short)value);
                            else
                                ((IRow)feature).SetValue(i, null);
                            break;
                        case alrinorFieldType.INT32:
                            if (((int?) value).HasValue)
                                ((IRow)feature).SetValue(i, (int)value);
                            else
                                ((IRow)feature).SetValue(i, null);
                            break;
                        case alrinorFieldType.INT64:
                            if (((long?) value).HasValue)
                                ((IRow)feature).SetValue(i, (long)value);
                            else
                                ((IRow)feature).SetValue(i, null);
                            break;
                        case alrinorFieldType.FLOAT:
                            if (((float?) value).HasValue)
                                ((IRow)feature).SetValue(i, (float)value);
                            else
                                ((IRow)feature).SetValue(i, null);
                            break;
                        case alrinorFieldType.REAL64:
                            if (((double?) value).HasValue)
                                ((IRow)feature).SetValue(i, (double)value);
                            else
                                ((IRow)feature).SetValue(i, null);
                            break;
                        case alrinorFieldType.TEXT:
                            ((IRow)feature).SetValue(i, (string)value);
                            break;
                        case alrinorFieldType.DateTime:
                            // Date fields accept JSON null, millisecond integers, or strings;
                            // millisecond values are read as UTC since 1970 and stored as local
                            // time, the reverse of ToJson.
                            if (value == null || value.Type == JTokenType.Null)
                            {
                                ((IRow)feature).SetValue(i, null);
                            }
                            else if (value.Type == JTokenType.Integer)
                            {
                                var msSince1970 = (long) value;
                                var date = new DateTime(1970, 1, 1).AddMilliseconds(msSince1970);
                                ((IRow)feature).SetValue(i, TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local));
                            }
                            else if (value.Type == JTokenType.String)
                            {
                                // A string of digits such as "1000" is treated as milliseconds;
                                // any other string is stored as the raw text.
                                if (long.TryParse((string) value, out var msSince1970))
                                {
                                    var date = new DateTime(1970, 1, 1).AddMilliseconds(msSince1970);
                                    ((IRow)feature).SetValue(i,
                                        TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local));
                                }
                                else
                                    ((IRow)feature).SetValue(i, (string) value);
                            }
                            else
                            {
                                ((IRow)feature).SetValue(i, null);
                            }

                            break;
                        default:
                            throw new Exception("Field Type Not Supported!");
                    }
                }

                var isZRequired = fc.IsZRequired();
                var geomType = fc.ShapeType;
                // The point type flags tell SetCoordinates whether coordinates are
                // latitude/longitude or planar, with Z added when the feature class requires it.
                var spatialRefType = spatialRef is IGeographicCoordinateSystem
                    ? alrinorPointType.POINT_LatLon
                    : alrinorPointType.POINT_XY;
                if (isZRequired)
                    spatialRefType |= alrinorPointType.POINT_Z;
                IGeometry2 geom = null;
                if (jObjFeature["geometry"] != null)
                {
                    if (geomType == alrinorGeometryType.POINT)
                    {
                        // A point layer requires "x"; JSON shaped as paths or rings is refused as
                        // a mismatch.
                        if (jObjFeature["geometry"]["x"] == null)
                        {
                            throw new Exception("Geometry Mismatch!");
                        }

                        var pt = new PointClass();
                        var x = (double) jObjFeature["geometry"]["x"];
                        var y = (double) jObjFeature["geometry"]["y"];
                        // When the feature class requires Z, a missing "z" becomes 0; when it does
                        // not, Z is NaN and any "z" in the JSON is ignored.
                        var z = isZRequired
                            ? (jObjFeature["geometry"]["z"] != null
                                ? (double) jObjFeature["geometry"]["z"]
                                : 0)
                            : double.NaN;
                        if (jObjFeature["geometry"]["m"] == null)
                        {
                            pt.SetCoordinates(spatialRefType, x, y, z);
                        }
                        else
                        {
                            var m = (double?) jObjFeature["geometry"]["m"];
                            if (m != null)
                                ((IPoint2)pt).SetCoordinates(spatialRefType, x, y, z, m.Value);
                            else
                                ((IPoint2)pt).SetCoordinates(spatialRefType, x, y, z, double.NaN);
                        }

                        geom = (IGeometry2)pt;
                    }
                    else
                    {
                        IGeometryCollection gc = null;
                        JArray pointCollections = null;
                        if (geomType == alrinorGeometryType.POLYLINE)
                        {
                            if (jObjFeature["geometry"]["paths"] == null)
                            {
                                throw new Exception("Geometry Mismatch!");
                            }

                            gc = (IGeometryCollection)new PolylineClass();
                            pointCollections = (JArray) jObjFeature["geometry"]["paths"];
                        }
                        else if (geomType == alrinorGeometryType.POLYGON)
                        {
                            if (jObjFeature["geometry"]["rings"] == null)
                            {
                                throw new Exception("Geometry Mismatch!");
                            }

                            gc = (IGeometryCollection)new PolygonClass();
                            pointCollections = (JArray) jObjFeature["geometry"]["rings"];
                        }
                        else
                        {
                            throw new Exception("geometry not supported");
                        }

                        // hasZ and hasM default to false when absent, and decide how each
                        // coordinate array is read.
                        var hasZ = jObjFeature["geometry"]["hasZ"] != null
                            ? (bool) jObjFeature["geometry"]["hasZ"]
                            : false;
                        var hasM = jObjFeature["geometry"]["hasM"] != null
                            ? (bool) jObjFeature["geometry"]["hasM"]
                            : false;
                        for (var i = 0; i < pointCollections.Count; i++)
                        {
                            var ptColl = pointCollections[i];
                            IPointCollection ptColl2 = null;
                            if (geomType == alrinorGeometryType.POLYLINE)
                                ptColl2 = (IPointCollection)new PathClass();
                            else
                                ptColl2 = (IPointCollection)new RingClass();

                            foreach (var pointOld in ((JArray) ptColl))
                            {
                                var pt = new PointClass();
                                var x = (double) pointOld[0];
                                var y = (double) pointOld[1];
                                // Example with hasZ and hasM true: [10, 20, 5, 7] gives z 5 when Z
                                // is required and m 7, since M is always read from the last array
                                // element.
                                var z = isZRequired
                                    ? (hasZ && pointOld.Count() > 2 && pointOld[2].Type != JTokenType.Null
                                        ? (double) pointOld[2]
                                        : 0)
                                    : double.NaN;
                                if (!hasM)
                                {
                                    pt.SetCoordinates(spatialRefType, x, y, z);
                                }
                                else
                                {
                                    var m = (double?) pointOld.Last;
                                    if (m != null)
                                        ((IPoint2)pt).SetCoordinates(spatialRefType, x, y, z, m.Value);
                                    else
                                        ((IPoint2)pt).SetCoordinates(spatialRefType, x, y, z, double.NaN);
                                }

                                ptColl2.AddPoint(pt);
                            }

                            if (geomType == alrinorGeometryType.POLYGON)
                            {
                                // The last vertex is dropped because ToJson, and the service
                                // format, repeat the first vertex to close each ring.
                                ptColl2.RemovePoint(ptColl2.NumPoints - 1, out _);
                                var polygonEx = (IRing)ptColl2;
                                // Rings that are not clockwise are marked as holes, matching
                                // ToJson's convention of clockwise outer rings.
                                if (!polygonEx.IsClockwise())
                                {
                                    polygonEx.Outside = false;
                                }
                            }

                            gc.AddGeometry((IGeometry)ptColl2);
                        }

                        geom = (IGeometry2)(IGeometry)gc;
                    }

                    // The geometry is first labelled with the service's spatial reference and
                    // datum transformation, then projected into the feature class's own.
                    geom.SpatialReference = spatialRef;
                    geom.DatumTransformation = datumTrf;
                    var dsFeatureClass = (IGeoDataset) fc;
                    geom.Project(dsFeatureClass.SpatialReference, dsFeatureClass.DatumTransformation);
                }
                else
                {
                    // A feature without "geometry" is rejected; attribute values assigned above
                    // remain on the feature.
                    throw new Exception("the feature doesn't have a geometry!");
                }

                feature.Shape = (IGeometry)geom;
                return feature;
            }
            catch (Exception e)
            {
                log.Error(e);
                if (jObjFeature != null)
                {
                    log.Debug("Invalid feature: " + jObjFeature);
                }
            }

            return null;
        }

        #endregion

        #region XML

        /// <summary>
        /// Builds a GML feature element for a WFS layer: the root element takes the layer name in
        /// the workspace namespace, and attributes and geometry are added by ToGmlHelper.
        /// </summary>
        public static XElement ToGml(this IFeatureObject feature, ISpatialReference spatialRef,
            IDatumTransformation datumTrf, WfsLayer wfsLayer)
        {
            var nsGml = (XNamespace) wfsLayer.GmlUrl;
            var nsWorkspace = (XNamespace) wfsLayer.WfsLayerWorkspaceUrl;
            // The explicit cast from a string always yields an XNamespace object, so this test
            // does not depend on the workspace URL being empty.
            var xFeature = nsWorkspace != null
                ? new XElement(nsWorkspace + wfsLayer.Name)
                : new XElement(wfsLayer.Name);
            if (nsWorkspace != null)
            {
                // Declaring the workspace prefix and "gml" on the root makes child elements
                // serialise with those prefixes instead of repeated namespace declarations.
                xFeature.Add(new XAttribute(XNamespace.Xmlns + wfsLayer.WorkspaceName, nsWorkspace.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "gml", nsGml.NamespaceName));
            }
            else
            {
                xFeature.Add(new XAttribute(XNamespace.Xmlns + "gml", nsGml.NamespaceName));
            }

            // Passing the layer's DefaultCRS together with spatialRef makes ToGmlHelper use field
            // names, project to spatialRef, and follow the layer's geometry element for dimension
            // and multi-geometry wrapping.
            xFeature = ToGmlHelper(feature, xFeature, nsGml, wfsLayer.GeometryFieldName,
                spatialRef, datumTrf, wfsLayer.DefaultCRS, nsWorkspace, wfsLayer.XGeometryFieldElement);
            return xFeature;
        }

        /// <summary>
        /// Simpler GML form without a workspace namespace: the root is named after the layer and
        /// carries the object id as gml:id.
        /// </summary>
        public static XElement ToGml(this IFeatureObject feature, string gmlUrl, string layerName, string geometryFieldName)
        {
            var nsGml = (XNamespace) gmlUrl;
            var xFeature = new XElement(layerName);

            xFeature.Add(new XAttribute(XNamespace.Xmlns + "gml", nsGml.NamespaceName));
            xFeature.Add(new XAttribute(nsGml + "id", feature.ObjId));

            // Null spatial reference and CRS make ToGmlHelper use XML-safe alias names and pick
            // the CRS from the shape itself.
            xFeature = ToGmlHelper(feature, xFeature, nsGml, geometryFieldName,null,null, null, null, null);
            return xFeature;
        }

        /// <summary>
        /// Turns a label into a valid XML element name: characters other than ASCII letters,
        /// digits, '.', '_' and '-' are removed, and a leading digit, '.' or '-' gets an
        /// underscore. Example: "2nd Level (m)" becomes "_2ndLevelm".
        /// </summary>
        public static string MakeXmlCompatible(string str)
        {
            var reg = new Regex("[^a-zA-Z0-9._-]");
            str = reg.Replace(str, "");
            // A name made entirely of removed characters is returned empty.
            if (str.Length > 0 && (char.IsDigit(str[0]) || str[0] == '.' || str[0] == '-'))
            {
                str = "_" + str;
            }

            return str;
        }

        /// <summary>
        /// Appends one element per non-null attribute and one geometry element to the feature
        /// element; returns that element, or null after logging when anything fails.
        /// </summary>
        private static XElement ToGmlHelper(IFeatureObject feature, XElement xObjFeature, XNamespace xNsGml,
            string geometryFieldName, ISpatialReference spatialRef, IDatumTransformation datumTrf, string defaultCRS,
            XNamespace xNsWorkspace, XElement xGeometryFieldElement)
        {
            try
            {
                // Reference transformations are in force only when both a target spatial reference
                // and a CRS name are given, which is the WFS overload.
                var hasReferenceTransformations = spatialRef != null && defaultCRS != null;
                var fs = feature.Table.Fields;
                for (var i = 0; i < fs.NumFields; i++)
                {
                    XElement xField = null;
                    var fld = fs.GetField(i);
                    // WFS output uses the real field names; the simple overload uses sanitised
                    // alias names, and FromGml makes the same choice from whether a default CRS is
                    // passed.
                    var strFieldName = hasReferenceTransformations ? fld.Name : MakeXmlCompatible(fld.AliasName);
                    // An alias with no XML-safe character falls back to the field name, as WFS output names fields.
                    if (strFieldName.Length == 0)
                    {
                        strFieldName = fld.Name;
                    }
                    var value = feature.GetValue(i);
                    if ((fld.Domain.QueryInterfaceOrNull<IDateTimeDomain>() != null ? alrinorFieldType.DateTime : fld.Type) ==
                        alrinorFieldType.DateTime)
                    {
                        DateTime? dateTime = null;
                        try
                        {
                            if (value is string)
                            {
                                dateTime = DateTime.Parse((string) value);
                            }
                            else if (value is float || value is double)
                            {
                                dateTime = Convert.ToDouble(value).FromOADate();
                            }
                        }
                        catch (Exception e)
                        {
                            dateTime = null;
                            log.Error(e);
                        }

                        // Dates are written as yyyy-MM-ddTHH:mm:ss, or as yyyy-MM-dd when the time
                        // is exactly midnight: 14:05:00 keeps its time, 00:00:00 does not.
                        if (dateTime != null)
                        {
                            var strAttribValue = dateTime.Value.ToString("yyyy-MM-ddTHH:mm:ss");
                            if (dateTime.Value.Hour == 0 && dateTime.Value.Minute == 0 && dateTime.Value.Second == 0)
                            {
                                strAttribValue = dateTime.Value.ToString("yyyy-MM-dd");
                            }

                            xField = xNsWorkspace != null
                                ? new XElement(xNsWorkspace + strFieldName, strAttribValue)
                                : new XElement(strFieldName, strAttribValue);
                        }
                    }
                    else
                    {
                        xField = xNsWorkspace != null
                            ? new XElement(xNsWorkspace + strFieldName, value)
                            : new XElement(strFieldName, value);
                    }

                    // Fields whose row value is null are left out entirely, and so are date fields
                    // that could not be parsed.
                    if (xField != null && value != null)
                    {
                        xObjFeature.Add(xField);
                    }
                }

                // Shape is dereferenced here, so a feature without a shape throws and the helper
                // returns null.
                var geom =(IGeometry) ((IClone)feature.Shape).Clone();
                if (hasReferenceTransformations)
                {
                    geom.Project(spatialRef, datumTrf);
                }
                else if (feature.Shape.SpatialReference.Code == 0)
                {
                    spatialRef = CoordUtil.GetWebMercatorCoordinateSystem();
                    defaultCRS = "EPSG:3857";
                    geom.Project(spatialRef, datumTrf);
                }
                else
                {
                    defaultCRS = $"EPSG:{feature.Shape.SpatialReference.Code}";
                }

                var xGeomProp = xNsWorkspace != null
                    ? new XElement(xNsWorkspace + geometryFieldName)
                    : new XElement(geometryFieldName);
                    
                var geomType = geom.GeometryType;
                var isZRequired = ((IFeatureClass) feature.ObjectClass).IsZRequired();
                // The layer's geometry element can fix the dimension through the first
                // srsDimension attribute among its descendants: "3" forces Z, "2" drops it, and
                // anything else keeps the feature class setting.
                var srsDimensions =
                    xGeometryFieldElement?.Descendants()
                        .Attributes()
                        .Where(x => x.Name.LocalName == "srsDimension")
                        .FirstOrDefault()
                        ?.Value;
                isZRequired = srsDimensions == "3" || (srsDimensions == "2" ? false : isZRequired);

                if (geomType == alrinorGeometryType.POINT)
                {
                    var pt = (IPoint) geom;
                    pt.GetCoordinates(out var x, out var y, out var z, out _);
                    // Points use the gml:coordinates form with explicit separators: '.' for
                    // decimals, ',' between values and ' ' between tuples, as in "10.5,20.25,0".
                    // NaN Z is written as 0.
                    var xPt = new XElement(xNsGml + "Point", new XAttribute("srsName", defaultCRS));
                    var xPos = new XElement(xNsGml + "coordinates"
                        , new XAttribute("decimal", ".")
                        , new XAttribute("cs", ",")
                        , new XAttribute("ts", " "));
                    var strPoint = $"{x.ToString(CultureInfo.InvariantCulture)}" +
                                   $",{y.ToString(CultureInfo.InvariantCulture)}";
                    if (isZRequired)
                        strPoint += $",{(double.IsNaN(z) ? "0" : z.ToString(CultureInfo.InvariantCulture))}";
                    xPos.Value = strPoint;
                    xPt.Add(xPos);
                    xGeomProp.Add(xPt);
                }
                else if (geomType == alrinorGeometryType.POLYLINE)
                {
                    var ptCol = (IGeometryCollection)geom;
                    var xLineString = new XElement(xNsGml + "LineString", new XAttribute("srsName", defaultCRS));
                    for (var i = 0; i < ptCol.NumGeometries; i++)
                    {
                        var pts = (IPointCollection)ptCol.get_Geometry(i);
                        // Each path becomes one posList of space-separated values, "x y" or "x y
                        // z" per vertex, with NaN Z written as 0.
                        var tempXElement = new XElement(xNsGml + "posList",
                            new XAttribute("srsDimension", isZRequired ? 3 : 2));
                        var strPoints = new StringBuilder("");
                        for (var j = 0; j < pts.NumPoints; j++)
                        {
                            var point = pts.get_Point(j);
                            var z = double.IsNaN(point.Z) ? 0 : point.Z;
                            strPoints.Append($"{point.X.ToString(CultureInfo.InvariantCulture)} " +
                                             $"{point.Y.ToString(CultureInfo.InvariantCulture)}" +
                                             $"{(isZRequired ? $" {z.ToString(CultureInfo.InvariantCulture)}" : "")}" +
                                             " ");
                        }

                        var strPointValue = strPoints.ToString();
                        // Every vertex appends a trailing space, so the last character is removed;
                        // a path with no points would leave an empty string and make Remove throw.
                        strPointValue = strPointValue.Remove(strPointValue.Length - 1);

                        tempXElement.Value = strPointValue;
                        xLineString.Add(tempXElement);
                    }

                    // When the layer's geometry element starts with a Multi type, its first
                    // element and that element's first child names are reused, in the GML
                    // namespace, to wrap the line string.
                    if (xGeometryFieldElement != null && xGeometryFieldElement.Elements().First().Name.ToString().IndexOf("Multi", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        var firstElement = xGeometryFieldElement.Elements().First();
                        var first = firstElement.Name.LocalName;
                        var firstChild = firstElement.Elements().First().Name.LocalName;

                        var xMultiGeometry = new XElement(xNsGml + first);
                        var xLineStringMember = new XElement(xNsGml + firstChild);
                        xLineStringMember.Add(xLineString);
                        xMultiGeometry.Add(xLineStringMember);
                        xGeomProp.Add(xMultiGeometry);
                    }
                    else
                    {
                        // The simple overload, with no layer element and no reference
                        // transformations, always wraps lines as MultiCurve/curveMember.
                        if (xGeometryFieldElement == null && !hasReferenceTransformations)
                        {
                            var xMultiCurve  = new XElement(xNsGml + "MultiCurve");
                            var xCurveMember = new XElement(xNsGml + "curveMember");
                            xCurveMember.Add(xLineString);
                            xMultiCurve.Add(xCurveMember);
                            xGeomProp.Add(xMultiCurve);
                        }
                        else 
                        {
                        xGeomProp.Add(xLineString);
                        }
                    }
                }
                else if (geomType == alrinorGeometryType.POLYGON)
                {
                    var ptCol = (IGeometryCollection)geom;
                    var xPolygon = new XElement(xNsGml + "Polygon", new XAttribute("srsName", defaultCRS));
                    for (var i = 0; i < ptCol.NumGeometries; i++)
                    {
                        // Rings marked as outside are written as exterior and all others as
                        // interior.
                        var orientation = "exterior";
                        var pts = (IPointCollection)ptCol.get_Geometry(i);
                        var polygonEx = (IRing)pts;
                        var bIsouterRing = polygonEx.IsOutside();
                        var bIsClockWiseRing = polygonEx.IsClockwise();

                        if (!bIsouterRing)
                        {
                            orientation = "interior";
                        }

                        var xOrientation = new XElement(xNsGml + orientation);
                        var xLinearRing = new XElement(xNsGml + "LinearRing");
                        var tempXElement = new XElement(xNsGml + "posList",
                            new XAttribute("srsDimension", isZRequired ? 3 : 2));
                        var strPoints = new StringBuilder("");
                        // Exterior rings are written clockwise and interior rings
                        // counter-clockwise: a ring whose outside flag equals its clockwise flag
                        // is already in that order and is written forward, any other ring is
                        // reversed.
                        if (bIsouterRing == bIsClockWiseRing)
                        {
                            for (var j = 0; j < pts.NumPoints; j++)
                            {
                                var point = pts.get_Point(j);
                                var z = double.IsNaN(point.Z) ? 0 : point.Z;
                                strPoints.Append($"{point.X.ToString(CultureInfo.InvariantCulture)} " +
                                                 $"{point.Y.ToString(CultureInfo.InvariantCulture)}" +
                                                 $"{(isZRequired ? $" {z.ToString(CultureInfo.InvariantCulture)}" : "")}" +
                                                 " ");
                            }

                            // GML rings must be closed, so the first written vertex is repeated
                            // without a trailing space.
                            var point2 = pts.get_Point(0);
                            var z2 = double.IsNaN(point2.Z) ? 0 : point2.Z;
                            strPoints.Append($"{point2.X.ToString(CultureInfo.InvariantCulture)} " +
                                             $"{point2.Y.ToString(CultureInfo.InvariantCulture)}" +
                                             $"{(isZRequired ? $" {z2.ToString(CultureInfo.InvariantCulture)}" : "")}");
                        }
                        else
                        {
                            for (var j = pts.NumPoints - 1; j >= 0; j--)
                            {
                                var point = pts.get_Point(j);
                                var z = double.IsNaN(point.Z) ? 0 : point.Z;
                                strPoints.Append($"{point.X.ToString(CultureInfo.InvariantCulture)} " +
                                                 $"{point.Y.ToString(CultureInfo.InvariantCulture)}" +
                                                 $"{(isZRequired ? $" {z.ToString(CultureInfo.InvariantCulture)}" : "")}" +
                                                 " ");
                            }

                            // In reverse order the first written vertex is the last stored point,
                            // so that point closes the ring.
                            var lastPoint = pts.get_Point(pts.NumPoints - 1);
                            var z2 = double.IsNaN(lastPoint.Z) ? 0 : lastPoint.Z;
                            strPoints.Append($"{lastPoint.X.ToString(CultureInfo.InvariantCulture)} " +
                                             $"{lastPoint.Y.ToString(CultureInfo.InvariantCulture)}" +
                                             $"{(isZRequired ? $" {z2.ToString(CultureInfo.InvariantCulture)}" : "")}");
                        }

                        tempXElement.Value = strPoints.ToString();

                        xLinearRing.Add(tempXElement);
                        xOrientation.Add(xLinearRing);
                        xPolygon.Add(xOrientation);
                    }

                    // Multi wrapping follows the same rule as for lines, reusing the layer
                    // element's first two names around the polygon.
                    if (xGeometryFieldElement != null && xGeometryFieldElement.Elements().First().Name.ToString().IndexOf("Multi", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        var firstElement = xGeometryFieldElement.Elements().First();
                        var first = firstElement.Name.LocalName;
                        var firstChild = firstElement.Elements().First().Name.LocalName;
                        
                        var xMultiGeometry = new XElement(xNsGml + first);
                        var xLineStringMember = new XElement(xNsGml + firstChild);
                        xLineStringMember.Add(xPolygon);
                        xMultiGeometry.Add(xLineStringMember);
                        xGeomProp.Add(xMultiGeometry);
                    }
                    else
                    {
                        // The simple overload wraps polygons as MultiSurface/surfaceMember.
                        if (xGeometryFieldElement == null && !hasReferenceTransformations)
                        {
                            var xMultiCurve  = new XElement(xNsGml + "MultiSurface");
                            var xCurveMember = new XElement(xNsGml + "surfaceMember");
                            xCurveMember.Add(xPolygon);
                            xMultiCurve.Add(xCurveMember);
                            xGeomProp.Add(xMultiCurve);
                        }
                        else 
                        {
                        xGeomProp.Add(xPolygon);
                        }
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }

                xObjFeature.Add(xGeomProp);
            }
            catch (Exception e)
            {
                log.Error(e);
                xObjFeature = null;
            }

            return xObjFeature;
        }

        /// <summary>
        /// Fills an existing feature from a GML feature element: attributes by name, then the
        /// geometry parsed from point, line or polygon markup and projected into the feature
        /// class's spatial reference. Returns null when the geometry element is missing or
        /// unreadable or when any error is caught.
        /// </summary>
        public static IFeatureObject FromGml(this IFeatureObject feature, XElement xFeature
            , ISpatialReference spatialRef, IDatumTransformation datumTrf, string geometryFieldName, string defaultCRS, bool invertAxisOrientation)
        {
            try
            {
                // Swaps each parsed coordinate pair when invertAxisOrientation is set, for
                // services whose CRS lists the axes in the other order.
                void invertXy(ref double first, ref double second)
                {
                    if (invertAxisOrientation)
                    {
                        var temp = first;
                        first = second;
                        second = temp;
                    }
                }
                
                var userDefinedGeometryFieldName = geometryFieldName;
                var hasDefaultCrs = defaultCRS != null;
                var fc = (IFeatureClass) feature.ObjectClass;
                var fs = ((ITable)fc).Fields;
                for (var i = 0; i < fs.NumFields; i++)
                {
                    var fld = fs.GetField(i);
                    // Mirrors ToGmlHelper: with a default CRS the field name is matched, otherwise
                    // the alias name, in both cases against local names and ignoring case.
                    var strFieldName = hasDefaultCrs ? fld.Name : fld.AliasName;
                    var xValue = xFeature.Elements()
                        .Where(e => e.Name.LocalName.ToLower() == strFieldName.ToLower()).FirstOrDefault();
                    // A dotted name walks nested elements: "address.city" looks for an "address"
                    // child and then its "city" child; a missing step leaves xValue null.
                    if (xValue == null && strFieldName.Contains("."))
                    {
                        var strFieldNames = strFieldName.Split('.');
                        xValue = xFeature;
                        foreach (var fldName in strFieldNames)
                        {
                            xValue = xValue?.Elements().Where(e => e.Name.LocalName.ToLower() == fldName.ToLower())
                                .FirstOrDefault();
                        }
                    }

                    var value = xValue != null ? xValue.Value : null;
                    switch (fld.Domain.QueryInterfaceOrNull<IDateTimeDomain>() != null ? alrinorFieldType.DateTime : fld.Type)
                    {
                        case alrinorFieldType.INT16:
                            // Numbers are parsed with m_nfi and NumberStyles.Number, so "1,234.5"
                            // is accepted as 1234.5; missing or unparseable values become null
                            // instead of failing the feature.
                            if (short.TryParse(value, NumberStyles.Number, m_nfi, out var i16))
                                feature.SetValue(i, i16);
                            else
                                feature.SetValue(i, null);
                            break;
                        case alrinorFieldType.INT32:
                            if (int.TryParse(value, NumberStyles.Number, m_nfi, out var i32))
                                feature.SetValue(i, i32);
                            else
                                feature.SetValue(i, null);

                            break;
                        case alrinorFieldType.INT64:
                            if (long.TryParse(value, NumberStyles.Number, m_nfi, out var i64))
                                feature.SetValue(i, i64);
                            else
                                feature.SetValue(i, null);
                            break;
                        case alrinorFieldType.FLOAT:
                            if (float.TryParse(value, NumberStyles.Number, m_nfi, out var rf))
                                feature.SetValue(i, rf);
                            else
                                feature.SetValue(i, null);
                            break;
                        case alrinorFieldType.REAL64:
                            if (double.TryParse(value, NumberStyles.Number, m_nfi, out var rd))
                                feature.SetValue(i, rd);
                            else
                                feature.SetValue(i, null);
                            break;
                        case alrinorFieldType.TEXT:
                            feature.SetValue(i, value);
                            break;
                        case alrinorFieldType.DateTime:
                            // This DateTime.TryParse overload follows the current culture;
                            // unparseable text stores null.
                            if (DateTime.TryParse(value, out var dt))
                                feature.SetValue(i, dt);
                            else
                                feature.SetValue(i, null);
                            break;
                        default:
                            throw new Exception("Field Type Not Supported!");
                    }
                }

                // Compute Geometry
                var isZRequired = fc.IsZRequired();
                var geomType = fc.ShapeType;
                var spatialRefType = spatialRef is IGeographicCoordinateSystem
                    ? alrinorPointType.POINT_LatLon
                    : alrinorPointType.POINT_XY;
                if (isZRequired)
                    spatialRefType |= alrinorPointType.POINT_Z;
                // srsDimension, cs, ts and srsName start from these defaults and are passed by
                // reference into ReadGeometryAttributes, so a value read on one element stays in
                // force for every later element unless another element overrides it.
                var srsDimension = 2;
                var cs = ' ';
                var ts = ' ';
                var srsName = defaultCRS;
                IGeometry2 geom = null;
                XElement userDefinedXElemGeometryName = null;

                if (userDefinedGeometryFieldName != null)
                {
                    // A named geometry field is found like attributes, including the dotted nested
                    // form.
                    userDefinedXElemGeometryName = xFeature.Elements()
                        .Where(e => e.Name.LocalName.ToLower() == userDefinedGeometryFieldName.ToLower())
                        .FirstOrDefault();
                    if (userDefinedXElemGeometryName == null && userDefinedGeometryFieldName.Contains("."))
                    {
                        var strGeometryFieldNames = userDefinedGeometryFieldName.Split('.');
                        userDefinedXElemGeometryName = xFeature;
                        foreach (var fldName in strGeometryFieldNames)
                        {
                            userDefinedXElemGeometryName = userDefinedXElemGeometryName?.Elements()
                                .Where(e => e.Name.LocalName.ToLower() == fldName.ToLower())
                                .FirstOrDefault();
                        }
                    }
                }
                else
                {
                    // Without a name, the first child in a namespace starting with the OGC GML
                    // namespace is taken as the geometry.
                    userDefinedXElemGeometryName = xFeature.Elements()
                        .Where(e => e.Name.NamespaceName.StartsWith("http://www.opengis.net/gml", StringComparison.InvariantCultureIgnoreCase))
                        .FirstOrDefault();
                }

                // Returning here leaves the attributes set above on the feature but reports
                // failure with null.
                if (userDefinedXElemGeometryName == null)
                {
                    return null;
                }

                if (geomType == alrinorGeometryType.POINT)
                {
                    var xGeomColl = userDefinedXElemGeometryName;
                    // A Multi wrapper is unwrapped to its first member, so only the first point of
                    // a multipoint is read.
                    if (userDefinedXElemGeometryName.Elements().First().Name.ToString().IndexOf("Multi", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        var tempXElement = userDefinedXElemGeometryName.Elements().First();
                        ReadGeometryAttributes(tempXElement, ref srsDimension, ref cs, ref ts, ref srsName);
                        var firstChild = tempXElement.Elements().First();
                        ReadGeometryAttributes(firstChild, ref srsDimension, ref cs, ref ts, ref srsName);
                        xGeomColl = firstChild;
                    }

                    var tempXElement2 = xGeomColl.Elements().First();
                    ReadGeometryAttributes(tempXElement2, ref srsDimension, ref cs, ref ts, ref srsName);
                    var xPosList = tempXElement2.Elements().First();
                    ReadGeometryAttributes(xPosList, ref srsDimension, ref cs, ref ts, ref srsName);
                    
                    var pointList = xPosList.Value.Trim();
                    // When no separator attribute was given and the text has a comma but no space,
                    // commas separate the values: "10.5,20.25" gives x 10.5 and y 20.25.
                    if (cs == ' ' && !pointList.Contains(" ") && pointList.Contains(","))
                    {
                        cs = ',';
                    }

                    var strPoints = xPosList.Value.Trim().Split(cs);
                    // A non-numeric first token means the markup is not a usable point, and null
                    // is returned.
                    if (!double.TryParse(strPoints.First(), NumberStyles.Number, m_nfi, out _))
                    {
                        return null;
                    }

                    var x = double.Parse(strPoints[0], NumberStyles.Number, m_nfi);
                    var y = double.Parse(strPoints[1], NumberStyles.Number, m_nfi);
                    invertXy(ref x, ref y);
                    var z = srsDimension == 3 && strPoints.Count() > 2
                        ? double.Parse(strPoints[2], NumberStyles.Number, m_nfi)
                        : double.NaN;
                    // When the feature class requires Z, a third token that parses is used and
                    // anything else gives 0, replacing the value computed just above.
                    if (isZRequired)
                        z = strPoints.Count() > 2 && double.TryParse(strPoints[2], NumberStyles.Number, m_nfi, out var z3)
                            ? z3
                            : 0;
                    
                    var pt = new PointClass();
                    pt.SetCoordinates(spatialRefType, x, y, z);
                    geom = (IGeometry2)pt;
                }
                else if (geomType == alrinorGeometryType.POLYLINE)
                {
                    // Line parts are found by local names containing "LineString", ignoring case,
                    // among descendants.
                    var lineStrings = new List<string> { "LineString" };
                    var xLinesNodes = new List<XElement>();
                    // Multi and CompositeCurve containers are searched member by member, so every
                    // line string inside contributes a path.
                    if (userDefinedXElemGeometryName.Elements().First().Name.ToString().IndexOf("Multi", StringComparison.OrdinalIgnoreCase) >= 0
                        || userDefinedXElemGeometryName.Elements().First().Name.ToString().IndexOf("CompositeCurve", StringComparison.OrdinalIgnoreCase) >= 0
                       )
                    {
                        var xMultiGeometryNode = userDefinedXElemGeometryName.Elements().First();
                        ReadGeometryAttributes(xMultiGeometryNode, ref srsDimension, ref cs, ref ts, ref srsName);

                        var xGeoNodes = xMultiGeometryNode.Elements().ToList();
                        for (var i = 0; i < xGeoNodes.Count; i++)
                        {
                            var xLineNode = xGeoNodes[i].Descendants()
                                .Where(x => lineStrings.Any(s => x.Name.LocalName.ToLower().IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0))
                                .ToList();
                            xLinesNodes.AddRange(xLineNode);
                        }
                    }
                    else
                    {
                        var xLineNode = userDefinedXElemGeometryName.Descendants()
                            .Where(x => lineStrings.Any(s => x.Name.LocalName.ToLower().IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0))
                            .ToList();
                        xLinesNodes.AddRange(xLineNode);
                    }

                    var gc = (IGeometryCollection) new PolylineClass();
                    for (var i = 0; i < xLinesNodes.Count; i++)
                    {
                        var tempXElement = xLinesNodes[i];
                        ReadGeometryAttributes(tempXElement, ref srsDimension, ref cs, ref ts, ref srsName);

                        var xPosList = tempXElement.Elements().First();
                        ReadGeometryAttributes(xPosList, ref srsDimension, ref cs, ref ts, ref srsName);
                        // The text is first split on the tuple separator; with gml:posList this is
                        // the default space, so each token is a single number.
                        var strPointArray = xPosList.Value.Trim().Split(ts);
                        var pointList = strPointArray.First().Trim();
                        if (cs == ' ' && !pointList.Contains(" ") && pointList.Contains(","))
                        {
                            cs = ',';
                        }

                        if (!double.TryParse(strPointArray.First().Split(cs).First(), NumberStyles.Number, m_nfi,
                            out _))
                        {
                            return null;
                        }

                        var ptColl = (IPointCollection) new PathClass();
                        // Equal separators mean a flat list such as "0 0 1 1 2 2", read in steps
                        // of srsDimension: with dimension 2 these six tokens give three points.
                        if (cs == ts)
                        {
                            var strPoints2 = strPointArray;
                            // A dimension of 4 is reduced to 3 when the token count is divisible
                            // by 3, otherwise to 2: nine tokens read as three XYZ points.
                            if (srsDimension == 4)
                            {
                                srsDimension = strPoints2.Length % 3 == 0 ? 3 : 2;
                            }

                            for (var j = 0; j < strPoints2.Length; j += srsDimension)
                            {
                                var pt = new PointClass();
                                var x = double.Parse(strPoints2[j], NumberStyles.Number, m_nfi);
                                var y = double.Parse(strPoints2[j + 1], NumberStyles.Number, m_nfi);
                                invertXy(ref x, ref y);
                                var z = srsDimension == 3 ? double.Parse(strPoints2[j + 2], NumberStyles.Number, m_nfi) : double.NaN;

                                pt.SetCoordinates(spatialRefType, x, y, z);
                                ptColl.AddPoint(pt);
                            }
                        }
                        else
                        {
                            // Different separators mean coordinate tuples such as "0,0 1,1": each
                            // tuple is split on cs, and a third value becomes Z.
                            for (var j = 0; j < strPointArray.Length; j++)
                            {
                                var strPoints1 = strPointArray[j].Split(cs);
                                var pt = new PointClass();
                                var x = double.Parse(strPoints1[0], NumberStyles.Number, m_nfi);
                                var y = double.Parse(strPoints1[1], NumberStyles.Number, m_nfi);
                                invertXy(ref x, ref y);
                                var z = strPoints1.Count() > 2
                                    ? double.Parse(strPoints1[2], NumberStyles.Number, m_nfi)
                                    : double.NaN;
                                pt.SetCoordinates(spatialRefType, x, y, z);
                                ptColl.AddPoint(pt);
                            }
                        }

                        gc.AddGeometry((IGeometry)ptColl);
                    }

                    // No line string found means no usable geometry, so null is returned.
                    if (gc.NumGeometries == 0) {
                        return null;
                    }
                    
                    geom = (IGeometry2)(IGeometry)gc;
                }
                else if (geomType == alrinorGeometryType.POLYGON)
                {
                    // Ring containers are recognised by GML 3 names (exterior, interior) and GML 2
                    // names (outerBoundaryIs, innerBoundaryIs).
                    var innerOuterStrings = new List<string>
                        { "exterior", "interior", "outerBoundaryIs", "innerBoundaryIs" };
                    var xPolyNodes = new List<XElement>();
                    if (userDefinedXElemGeometryName.Elements().First().Name.ToString().IndexOf("Multi", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        var xMultiGeometryNode = userDefinedXElemGeometryName.Elements().First();
                        ReadGeometryAttributes(xMultiGeometryNode, ref srsDimension, ref cs, ref ts, ref srsName);

                        var xGeoNodes = xMultiGeometryNode.Elements().ToList();
                        for (var i = 0; i < xGeoNodes.Count; i++)
                        {
                            var xGeoNode = xGeoNodes[i].Elements().First();
                            ReadGeometryAttributes(xGeoNode, ref srsDimension, ref cs, ref ts, ref srsName);

                            var xPolyNode = xGeoNode.Elements()
                                .Where(x => innerOuterStrings.Any(s => x.Name.LocalName.ToLower().IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0))
                                .ToList();
                            // When the polygon's direct children hold no ring containers, all its
                            // descendants are searched instead.
                            if (xPolyNode.Count() == 0)
                            {
                                xPolyNode = xGeoNode.Descendants()
                                    .Where(x => innerOuterStrings.Any(s => x.Name.LocalName.ToLower().IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0))
                                    .ToList();
                            }

                            xPolyNodes.AddRange(xPolyNode);
                        }
                    }
                    else
                    {
                        var xGeoNode = userDefinedXElemGeometryName.Elements().First();
                        ReadGeometryAttributes(xGeoNode, ref srsDimension, ref cs, ref ts, ref srsName);

                        var xPolyNode = userDefinedXElemGeometryName.Elements().First().Elements()
                            .Where(x => innerOuterStrings.Any(s => x.Name.LocalName.ToLower().IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0))
                            .ToList();
                        xPolyNodes.AddRange(xPolyNode);
                    }

                    var gc = (IGeometryCollection) new PolygonClass();
                    for (var i = 0; i < xPolyNodes.Count; i++)
                    {
                        // Each ring container's first child is taken as the LinearRing and that
                        // ring's first child as its coordinate list.
                        var tempXElement = xPolyNodes[i].Elements().First();
                        ReadGeometryAttributes(tempXElement, ref srsDimension, ref cs, ref ts, ref srsName);

                        var xPosList = tempXElement.Elements().First();
                        ReadGeometryAttributes(xPosList, ref srsDimension, ref cs, ref ts, ref srsName);
                        var strPointArray = xPosList.Value.Trim().Split(ts);
                        var pointList = strPointArray.First().Trim();
                        if (cs == ' ' && !pointList.Contains(" ") && pointList.Contains(","))
                        {
                            cs = ',';
                        }

                        if (!double.TryParse(strPointArray.First().Split(cs).First(), NumberStyles.Number, m_nfi,
                            out _))
                        {
                            return null;
                        }

                        var ptColl = (IPointCollection) new RingClass();
                        if (cs == ts)
                        {
                            var strPoints2 = strPointArray;
                            if (srsDimension == 4)
                            {
                                srsDimension = strPoints2.Length % 3 == 0 ? 3 : 2;
                            }

                            for (var j = 0; j < strPoints2.Length; j += srsDimension)
                            {
                                var pt = new PointClass();
                                var x = double.Parse(strPoints2[j], NumberStyles.Number, m_nfi);
                                var y = double.Parse(strPoints2[j + 1], NumberStyles.Number, m_nfi);
                                invertXy(ref x, ref y);
                                var z = srsDimension == 3 ? double.Parse(strPoints2[j + 2], NumberStyles.Number, m_nfi) : double.NaN;
                                pt.SetCoordinates(spatialRefType, x, y, z);
                                ptColl.AddPoint(pt);
                            }
                        }
                        else
                        {
                            for (var j = 0; j < strPointArray.Length; j++)
                            {
                                var strPoints1 = strPointArray[j].Split(cs);
                                var pt = new PointClass();
                                var x = double.Parse(strPoints1[0], NumberStyles.Number, m_nfi);
                                var y = double.Parse(strPoints1[1], NumberStyles.Number, m_nfi);
                                invertXy(ref x, ref y);
                                var z = strPoints1.Count() > 2
                                    ? double.Parse(strPoints1[2], NumberStyles.Number, m_nfi)
                                    : double.NaN;
                                pt.SetCoordinates(spatialRefType, x, y, z);
                                ptColl.AddPoint(pt);
                            }
                        }

                        // GML rings repeat their first vertex at the end; dropping it leaves the
                        // open ring form used by the geometry classes.
                        ptColl.RemovePoint(ptColl.NumPoints - 1, out _);
                        var polygonEx = (IRing)ptColl;
                        // Holes are recognised by orientation alone: a ring that is not clockwise
                        // is marked as inside, whichever container it came from.
                        if (!polygonEx.IsClockwise())
                        {
                            polygonEx.Outside = false;
                        }

                        gc.AddGeometry((IGeometry)ptColl);
                    }

                    if (gc.NumGeometries == 0) {
                        return null;
                    }                    
                    geom = (IGeometry2)(IGeometry)gc;
                }
                else
                {
                    throw new Exception("geometry not supported");
                }

                // As in FromJson, the parsed geometry is labelled with the service's spatial
                // reference and projected into the feature class's own before being stored as the
                // shape.
                geom.SpatialReference = spatialRef;
                geom.DatumTransformation = datumTrf;
                var dsFeatureClass = (IGeoDataset) fc;
                geom.Project(dsFeatureClass.SpatialReference, dsFeatureClass.DatumTransformation);
                feature.Shape = (IGeometry)geom;
                return feature;
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Overwrites each ref value only when the element carries the matching attribute, so
        /// unspecified settings keep their earlier values.
        /// </summary>
        private static void ReadGeometryAttributes(XElement tempXElement, ref int srsDimension, ref char cs, ref char ts, ref string srsName)
        {
            if (tempXElement.Attribute("srsDimension") != null)
            {
                // A non-integer srsDimension throws FormatException, which FromGml catches and
                // turns into a null result.
                srsDimension = int.Parse(tempXElement.Attribute("srsDimension").Value, NumberStyles.Number, m_nfi);
            }

            if (tempXElement.Attribute("cs") != null)
            {
                // char.Parse needs exactly one character, so a multi-character separator attribute
                // throws and the feature is rejected.
                cs = char.Parse(tempXElement.Attribute("cs").Value);
            }

            if (tempXElement.Attribute("ts") != null)
            {
                ts = char.Parse(tempXElement.Attribute("ts").Value);
            }

            if (tempXElement.Attribute("srsName") != null)
            {
                srsName = tempXElement.Attribute("srsName").Value;
            }
        }
        #endregion
    }
}
