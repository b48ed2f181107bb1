/*
 * Shows the dialog for editing limits, built through AlertDialog.Builder on the current top
 * activity from a layout inflated through the binding context, and cancels it when the view model
 * raises OnClosed. The builder and the dialog are created outside the try, so a dialog is returned
 * even when building the content fails.
 */
using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.FullFragging.Fragments;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// Dialog to edit QA limits.
    /// Currently there is no special condition on DPI needed for the three tables to fit on
    /// on the device (e.g. DPI>230).
    /// </summary>
    internal class LimitsDialogView : MvxDialogFragment
    {
        /// <summary>
        /// QAlLimits view model.
        /// </summary>

        private LimitsDialogViewModel m_vmQALimits;

        /// <summary>
        /// Occurs on dialog creation.
        /// </summary>
        /// <param name="savedInstanceState">Dialog instance state.</param>
        /// <returns>Created dialog.</returns>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Created before the try so that Create below always has a builder, even if the
            // content could not be set.
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            try
            {
                // A view model of another type yields null here; no OnClosed handler is then
                // attached, so the view model cannot close the dialog.
                m_vmQALimits = ViewModel as LimitsDialogViewModel;

                EnsureBindingContextSet(savedInstanceState);

                View dialogView = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.limits_dialog, null);

                Rect frame = new Rect();
                Activity.Window.DecorView.GetWindowVisibleDisplayFrame(frame);

                builder.SetView(dialogView);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            // If the try failed, this dialog has no content view.
            Dialog dlg = builder.Create();
            if (m_vmQALimits != null)
            {
                // The lambda captures dlg, so the view model's close cancels exactly this dialog
                // instance; OnDestroy removes it.
                m_onClosed = result => dlg.Cancel();
                m_vmQALimits.OnClosed += m_onClosed;
            }
            return dlg;
        }

        /// <summary>
        /// Removes the view model's close handler when the fragment is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            if (m_vmQALimits != null)
                m_vmQALimits.OnClosed -= m_onClosed;
            base.OnDestroy();
        }

        private Framework.DialogEvents.OnClosedEventHandler m_onClosed;

        #region Logging
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
