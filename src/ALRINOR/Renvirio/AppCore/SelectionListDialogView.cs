/*
 * Shows a titled selection list dialog whose content binds to the view model through MvvmCross.
 * The view model must implement both IDialogEvents and IDialogViewModel: the first supplies the
 * close event that dismisses the fragment, the second supplies the title.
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
    internal class SelectionListDialogView : MvxDialogFragment
    {
        void Dialog_OnClosed(DialogViewResult eResult)
        {
            try
            {
                // DismissAllowingStateLoss does not throw when the activity state has already been
                // saved, so closing still works after the app has gone to the background.
                DismissAllowingStateLoss();
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Releases the view model's OnClosed subscription when the fragment is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            var dialogEvents = ViewModel as IDialogEvents;
            if (dialogEvents != null)
                dialogEvents.OnClosed -= Dialog_OnClosed;
            base.OnDestroy();
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);

            try
            {
                // If the view model lacks either interface, the cast throws, the error is logged,
                // and a dialog without a title or view is returned.
                EnsureBindingContextSet(savedState);

                ((IDialogEvents)ViewModel).OnClosed += Dialog_OnClosed;

                var view = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.selection_dialog_view, null);

                // The title is read once, when the dialog is built, so later changes to it are not
                // shown.
                builder.SetTitle(((IDialogViewModel)ViewModel).Title);
                builder.SetView(view);
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }

            return builder.Create();
        }

        private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
