/*
 * Holds the single application instance, runs one-time startup registration, and provides two
 * static helpers that show confirmation dialogs. Register stores the application. On a device
 * where SystemInfo.IsRenvirio20 is true, it reads a byte block from the "DeviceService" system service
 * and copies it into unmanaged memory. It then calls the native Init with the application context
 * handle, a key file path and that memory, and frees the memory afterwards. On API level 26 and
 * above it also creates three notification channels. ShowMessage shows a dialog and completes only
 * when the dialog's OnClosed event reports a result.
 */
using System.Runtime.InteropServices;
using Android.OS;
using Java.Interop;
using System.Threading.Tasks;
using log4net;
using System.Reflection;
using MvvmCross.Plugins.Messenger;
using Device.Service;
using System;
using MvvmCross.Plugins.File;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class RenvirioApp
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set by Register and returned by GetInstance; it stays null until Register has run.
        /// </summary>
        private static IApplication m_app;

        public const string ActionApplicationRemoved = "alrinor.renvirio.action.APPLICATION_REMOVED";

        /// <summary>
        /// Entry point in the native SystemUtilities library. The path is marshalled as an ANSI C
        /// string, and ipData is IntPtr.Zero when no device data was read.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "Init")]
        public static extern void Init(IntPtr nCtx, [MarshalAs(UnmanagedType.LPStr)] string strLicFile, IntPtr ipData);

        public RenvirioApp()
        {
        }

        public static IApplication GetInstance()
        {
            return m_app;
        }

        /// <summary>
        /// Register the instance of application with device binary dlls.
        /// </summary>
        /// <param name="app">Application object.</param>
        public static void Register(IApplication app)
        {
            m_app = app;

            // Implemented via using unmanafed memory to pass byte data to native code and
            // This apporach is simple and you done need to do anything unsafe

            IntPtr data = IntPtr.Zero;
            try
            {
                byte[] result = new byte[64];
                if (SystemInfo.IsRenvirio20())
                {
                    // Try to get mfg data.
                    global::Android.OS.IBinder binder = global::Android.OS.ServiceManager.GetService("DeviceService");
                    if (binder != null)
                    {
                        // The block is copied into memory from AllocCoTaskMem so native code gets
                        // a plain pointer. The finally block frees it, so Init must not keep the
                        // pointer after it returns.
                        result = DeviceServiceStub.AsInterface(binder).GetCustomerMfgData();
                        data = Marshal.AllocCoTaskMem(result.Length);
                        Marshal.Copy(result, 0, data, result.Length);
                    }                    
                }
                
                // The key file is looked for as Renvirio.key directly under this documents folder.
                var originalDocuments = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.MyDocuments);

                // Runs even when no device data was read; in that case the pointer passed is
                // IntPtr.Zero.
                Init(global::Android.App.Application.Context.Handle, originalDocuments + "/Renvirio.key", data);
                // NotificationManager requires super newer version. As a result, crash the application so do the check at the beginning.
                if ((int)Build.VERSION.SdkInt >= 26)
                {
                    // Channels exist only from API level 26, hence the version check. Creating a
                    // channel whose id is already registered does not add a duplicate, so this can
                    // run on every start.
                    Android.App.NotificationManager notificationManager = Android.App.NotificationManager.FromContext(Android.App.Application.Context);
                    // Notifications post to these channels by these id strings, so the ids must
                    // stay unchanged. Low importance shows without sound, and Default may play
                    // one.
                    var sensorChannel = new Android.App.NotificationChannel("SensorNotificationChannel",
                                                                Strings.SensorNotificationChannel,
                                                                Android.App.NotificationImportance.Low);
                    var updateChannel = new Android.App.NotificationChannel("UpdateNotificationChannel",
                                                                Strings.UpdateNotificationChannel,
                                                                Android.App.NotificationImportance.Default);
                    var downloadChannel = new Android.App.NotificationChannel("DownloadNotificationChannel",
                                                                Strings.DownloadNotificationChannel,
                                                                Android.App.NotificationImportance.Low);
                notificationManager.CreateNotificationChannel(sensorChannel);
                notificationManager.CreateNotificationChannel(updateChannel);
                notificationManager.CreateNotificationChannel(downloadChannel);
            }
            }
            catch (Exception e)
            {
                // A failure in reading device data, in Init or in channel creation is only logged;
                // m_app is already set, and finally still frees the unmanaged block.
                log.Error(e);
            }
            finally
            {
                if (data != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(data);
                }
            }
        }

        /// <summary>
        /// Single-button informational dialog: Cancel is hidden and Accept reads OK. It returns
        /// without waiting for the user.
        /// </summary>
        public static void ShowInfo(string strTitle, string strInfo)
        {
            var query = new ConfirmationDialogViewModel
            {
                Title = strTitle,
                Message = strInfo,
                CancelVisibility = RenvirioVisibility.Gone,
                AcceptButtonText = Strings.Ok
            };

            ((IMvxViewModel)null).ShowDialogViewModel(query);
        }

        /// <summary>
        /// Either button is hidden when its text is null or empty. The result starts as Cancel and
        /// is replaced by whatever OnClosed reports.
        /// </summary>
        public async static Task<DialogViewResult> ShowMessage(string strTitle, string strMessage, string strAcceptText,string strCancelText = null)
        {
            DialogViewResult dlgResult = DialogViewResult.Cancel;

            var query = new ConfirmationDialogViewModel
            {
                Title = strTitle,
                Message = strMessage,
                OkVisibility = string.IsNullOrEmpty(strAcceptText) ? RenvirioVisibility.Gone : RenvirioVisibility.Visible,
                CancelVisibility = string.IsNullOrEmpty(strCancelText) ? RenvirioVisibility.Gone: RenvirioVisibility.Visible,
                AcceptButtonText = string.IsNullOrEmpty(strAcceptText) ? "" : strAcceptText,
                CancelButtonText = string.IsNullOrEmpty(strCancelText) ? "" : strCancelText,
            };

            bool bDialogClosed = false;
            // The handler records the result and sets the flag that the polling loop below checks.
            query.OnClosed += (result) =>
            {
                dlgResult = result;
                bDialogClosed = true;
            };

            ((IMvxViewModel)null).ShowDialogViewModel(query);

            // We need wait until the dialog is closed.
            await Task.Run(() =>
            {
                // Polls every 100 ms on a pool thread so the caller's thread is not blocked. If
                // the dialog never closes, the awaited task never completes.
                while (!bDialogClosed)
                {
                    Task.Delay(100).Wait();
                }                
            });

            return dlgResult;
        }
    }
}
