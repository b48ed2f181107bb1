/*
 * Android side of the update manager: it sets the API version and turns the base class's update
 * events into status-bar notifications, with every notification posted under
 * AppUtilities.UpdateNotificationId so each one replaces the last. Nothing happens until
 * RegisterEvents attaches the handlers. An available update with a license produces a notification
 * whose click opens a release-notes dialog, and confirming it starts the apk download. Progress
 * and errors replace that notification. A finished download launches the package installer and
 * clears the notification. Notification work is posted to the main thread through the MvvmCross
 * dispatcher, and exceptions are logged rather than rethrown.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using ALRINOR.Renvirio.Framework;
using static ALRINOR.Renvirio.Framework.UpdateManagerEvents;
using Java.IO;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using System;
using System.Security.Policy;
using System.Threading.Tasks;


namespace ALRINOR.Renvirio.AppCore
{
    public class MyWorldUpdateManager : MyWorldUpdateManagerBase
    {
        public MyWorldUpdateManager()
        {
            APIVersion = "1.1";
        }

        /// <summary>
        /// Starts the installation of the downloaded update
        /// </summary>
        /// <param name="path">Path to the downloaded update</param>
        public override void InstallUpdate(string path)
        {
            try
            {
                Intent intent = new Intent(Intent.ActionView);
                // android os >= 7.0
                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.NewTask);
                    Android.Net.Uri apkUri = FileProvider.GetUriForFile(Application.Context, "com.alrinor.renvirio.fileprovider", new File(path));
                    intent.SetDataAndType(apkUri, @"application/vnd.android.package-archive");
                }
                else
                {
                    // NewTask is needed because the activity is started from the application
                    // context rather than from an Activity.
                    intent.AddFlags(ActivityFlags.NewTask);
                    Android.Net.Uri apkUri = Android.Net.Uri.FromFile(new File(path));
                    intent.SetDataAndType(apkUri, @"application/vnd.android.package-archive");
                }
                Application.Context.StartActivity(intent);
            }

            catch (Exception ex)
            {
                // Failures are only logged, so the raiser of DownloadFinished never sees an
                // exception.
                log.Error(ex);
            }
        }

        /// <summary>
        /// register to all  downloadeventhandlers
        /// </summary>
        public void RegisterEvents()
        {
            DownloadError += OnDownloadError;
            // Handlers run in subscription order, so the installer is launched before
            // OnDownloadFinished cancels the notification.
            DownloadFinished += InstallUpdate;
            DownloadFinished += OnDownloadFinished;
            DownloadProgress += OnDownloadProgress;
            UpdateAvailable += OnUpdateAvailable;
        }

        private void OnDownloadFinished(string finishedfile)
        {
            var nm = Android.App.NotificationManager.FromContext(Application.Context);
            // Removes whatever notification currently holds the shared update id, which is
            // normally the ongoing progress one.
            nm.Cancel(AppUtilities.UpdateNotificationId);
        }

        /// <summary>
        /// Eventhandler for when the downloader encounteres an error
        /// </summary>
        /// <param name="error"></param>
        private void OnDownloadError(Exception error)
        {
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    log.Debug("error while downloading update" + error.Message, error);

                    // SetWhen(0) gives the notification no shown timestamp. The same channel is
                    // used for progress, so the error replaces it in place.
                    var notificationBuilder = new NotificationCompat.Builder(Application.Context, "DownloadNotificationChannel")
                        .SetSmallIcon(Resource.Drawable.renvirio_white_small)
                        .SetWhen(0);

                    // The exception type picks the text. Unregistered equipment gets a title and a
                    // message, invalid equipment gets only a title, and any other error gets the
                    // generic download-error title.
                    if (error is MyWorldEquipmentNotRegisteredException)
                    {
                        notificationBuilder.SetTicker(Strings.MyWorldEquipmentNotRegisteredTitle)
                                           .SetContentTitle(Strings.MyWorldEquipmentNotRegisteredTitle)
                                           .SetContentText(Strings.MyWorldEquipmentNotRegisteredMessage);
                    }
                    else if (error is MyWorldInvalidEquipmentException)
                    {
                        notificationBuilder.SetTicker(Strings.MyWorldInvalidEquipmentTitle)
                                           .SetContentTitle(Strings.MyWorldInvalidEquipmentTitle);
                    }
                    else
                    {
                        notificationBuilder.SetTicker(Strings.UpdateNotificationDownloadErrorMessage)
                                           .SetContentTitle(Strings.UpdateNotificationDownloadErrorMessage);
                    }

                    var nm = Android.App.NotificationManager.FromContext(Application.Context);
                    nm.Notify(AppUtilities.UpdateNotificationId, notificationBuilder.Build());
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            });
        }

        /// <summary>
        /// Eventhandler for when a new update is available
        /// </summary>
        /// <param name="updateInfo"></param>
        private void OnUpdateAvailable(IUpdateInfo updateInfo)
        {
            // The license check runs on the calling thread. Without a license the method returns
            // and no notification is shown.
            var product = RenvirioApp.GetInstance().Product;

            //check for valid license for update
            var license = LicenseManager.GetInstance().QueryLicense(product);
            if (license == null)
            {
                log.Debug("no valid license for updating product:" + product.ToUiString());
                return;
            }
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    var notificationBuilder = new Android.App.Notification.Builder(Application.Context);
                    notificationBuilder.SetSmallIcon(Resource.Drawable.renvirio_white_small)
                        .SetWhen(0)
                        .SetAutoCancel(true);

                    // A channel id is set only on Android 8.0 and later, where notifications
                    // require a channel.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                    {
                        notificationBuilder.SetChannelId("UpdateNotificationChannel");
                    }

                    // When the license does not cover the update's release date, the notification
                    // only asks for a maintenance renewal and has no click action, so no download
                    // can start from it.
                    if (!BaseUtilities.IsLicenseValidForUpdate(product, updateInfo.Released))
                    {
                        notificationBuilder.SetContentTitle(string.Format(Strings.UpdateNotificationTitle, product.ToUiString()))
                                    .SetContentText(Strings.MyWorldMaintanceRenewRequiredMessage);
                    }
                    else
                    {
                        notificationBuilder.SetContentTitle(string.Format(Strings.UpdateNotificationTitle, product.ToUiString()))
                                    .SetTicker(string.Format(Strings.UpdateNotificationTitle, product.ToUiString()))
                                    .SetContentText(Strings.UpdateNotificationMessage)
                                    .SetOnClickListener(() =>
                        {
                            WebViewDialogViewModel vm = new WebViewDialogViewModel();
                            vm.Text = Strings.UpdateLoadingReleaseNotes;
                            vm.AcceptCancelMenubarViewModel.IsOkVisible = true;
                            vm.AcceptCancelMenubarViewModel.IsCancelVisible = true;
                            vm.AcceptCancelMenubarViewModel.AcceptButtonText = Strings.UpdateInstall;

                            // Only a Confirmed result starts the download. The target path is the
                            // download folder joined directly with the product's UI string and
                            // ".apk", so a folder ending in "/dl/" and product "X" gives
                            // "/dl/X.apk". StartDownloadingUpdateFile later raises the events
                            // handled above.
                            vm.OnClosed += (result) =>
                            {
                                if (result == DialogViewResult.Confirmed)
                                {
                                    StartDownloadingUpdateFile(AppUtilities.GetDownloadFolder() + product.ToUiString() + ".apk");
                                }
                            };
                            // The dialog appears at once with its loading text, before the release
                            // notes arrive.
                            MvxExtensions.ShowDialogViewModel((IMvxViewModel)null, vm);

                            // Release notes are fetched on a background Task so the UI thread is
                            // not blocked. Indeterminate is cleared after both success and
                            // failure.
                            new Task(() =>
                            {
                                try
                                {
                                    vm.Indeterminate = true;

                                    var releaseNotes = GetReleaseNotes();
                                    // Empty or whitespace-only notes are replaced by the
                                    // no-release-notes string.
                                    vm.Html = string.IsNullOrWhiteSpace(releaseNotes) ? Strings.UpdateNoReleaseNotes : releaseNotes;
                                }
                                catch (Exception ex)
                                {
                                    log.Debug(ex.Message, ex);
                                    // On failure Text is set rather than Html, so the loading text
                                    // is replaced by the no-notes message.
                                    vm.Text = Strings.UpdateNoReleaseNotes;
                                }
                                vm.Indeterminate = false;
                            }).Start();
                        });
                    }

                    var nm = Android.App.NotificationManager.FromContext(Application.Context);
                    nm.Notify(AppUtilities.UpdateNotificationId, notificationBuilder.Build());
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            });
        }

        /// <summary>
        /// eventhandler for when the downloader notifies the progress , 
        /// updates the download notification
        /// </summary>
        /// <param name="percent"></param>
        private void OnDownloadProgress(int percent)
        {
            MvxSingleton<IMvxMainThreadDispatcher>.Instance.RequestMainThreadAction(() =>
            {
                try
                {
                    // The bar is indeterminate and the notification is ongoing, so the user cannot
                    // swipe it away. The percent argument appears only in the content text.
                    var notificationBuilder = new NotificationCompat.Builder(Application.Context, "DownloadNotificationChannel")
                        .SetSmallIcon(Resource.Drawable.renvirio_white_small)
                        .SetWhen(0)
                        .SetOngoing(true)
                        .SetProgress(0, 0, true)
                        .SetContentTitle(string.Format(Strings.UpdateNotificationTitle, RenvirioApp.GetInstance().Product.ToUiString()))
                        .SetContentText(string.Format("{0} ({1} MB)", Strings.Loading, percent));

                    var nm = Android.App.NotificationManager.FromContext(Application.Context);
                    nm.Notify(AppUtilities.UpdateNotificationId, notificationBuilder.Build());
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            });
        }
    }
}
