/*
 * Shows the placement screen as a retained dialog fragment. The layout is inflated through the
 * MvvmCross binding context, so its controls bind to the PlacementDialogViewModel. When the view
 * model raises OnClosed, the dialog is cancelled.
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
    internal class PlacementDialogView : MvxDialogFragment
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
            // The builder uses the activity that MvvmCross reports as topmost, not the fragment's
            // own context.
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);

            try
            {
                m_vmPlacement = ViewModel as PlacementDialogViewModel;

                // The binding context must exist before BindingInflate, because the inflated views
                // bind against it.
                EnsureBindingContextSet(savedInstanceState);

                var view = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.placement_dialog, null);
                var visibleFrame = new Android.Graphics.Rect();
                Activity.Window.DecorView.GetWindowVisibleDisplayFrame(visibleFrame);

                builder.SetView(view);
            }
            catch (System.Exception ex)
            {
                // If setup fails, the error is logged and an empty dialog is still created and
                // returned.
                log.Error(ex);
            }

            var dlg = builder.Create();
            if (m_vmPlacement != null && m_vmPlacement != m_vmSubscribed)
            {
                // The handler cancels the fragment's current dialog and ignores the result value.
                m_vmPlacement.OnClosed += result =>
                {
                    Dialog?.Cancel();
                };
                m_vmSubscribed = m_vmPlacement;
            }
            return dlg;
        }

        private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        PlacementDialogViewModel m_vmPlacement;
        PlacementDialogViewModel m_vmSubscribed;
    }
}
