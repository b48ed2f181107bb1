/*
 * Shows the project backup screen as a retained dialog fragment bound to a
 * ProjectBackupDialogViewModel. The layout is inflated through the MvvmCross binding context, and
 * the dialog is cancelled when the view model raises OnClosed.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

using log4net;
using System.Reflection;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    internal class ProjectBackupDialogView : MvxDialogFragment
    {
        public override void OnDestroyView()
        {
            // Clearing the dismiss message stops the retained fragment's dialog from being
            // dismissed when its view is torn down, for example on a configuration change.
            if (Dialog != null && RetainInstance)
                Dialog.SetDismissMessage(null);

            base.OnDestroyView();
        }
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            RetainInstance = true;
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);

            try
            {
                // If the view model has a different type, the cast gives null, and no close
                // handler is attached below.
                m_vmProjectBackup = ViewModel as ProjectBackupDialogViewModel;

                // The binding context must be set before BindingInflate so that the layout's
                // bindings reach the view model.
                EnsureBindingContextSet(savedInstanceState);

                var view = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.project_backup_dialog, null);
                var visibleFrame = new Android.Graphics.Rect();
                Activity.Window.DecorView.GetWindowVisibleDisplayFrame(visibleFrame);

                builder.SetView(view);
            }
            catch (System.Exception ex)
            {
                // A setup error is only logged, and the dialog is still created without a view.
                log.Error(ex);
            }

            var dlg = builder.Create();
            m_dlgCurrent = dlg;
            if (m_vmProjectBackup != null && m_vmProjectBackup != m_vmHooked)
            {
                // The view model's close event cancels the most recently created dialog.
                m_vmHooked = m_vmProjectBackup;
                m_vmProjectBackup.OnClosed += result =>
                {
                    if (m_dlgCurrent != null)
                        m_dlgCurrent.Cancel();
                };
            }
            return dlg;
        }

        private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        ProjectBackupDialogViewModel m_vmProjectBackup;
        ProjectBackupDialogViewModel m_vmHooked;
        AlertDialog m_dlgCurrent;
    }
}
