/*
 * Shows a text entry dialog on the current top activity with content from a bound layout and a
 * fixed folder name title, and dismisses it when the view model raises OnClosed.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using ALRINOR.Renvirio.Framework;
using System.Reflection;
using MvvmCross.Binding.Droid.BindingContext;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// dialog to enter a text
    /// </summary>
    public class EnterTextView : RenvirioDialog
    {
        /// <summary>
        /// saved dialog instance
        /// </summary>
        private Dialog m_dialog;
        /// <summary>
        /// Occurs on dialog creation.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state of the dialog.</param>
        /// <returns>Created dialog.</returns>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            try
            {
                // The binding context must exist before BindingInflate, which binds the layout to
                // this view model.
                EnsureBindingContextSet(savedInstanceState);

                var dialogView = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.entertext, null);
                m_dialog = new Dialog(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
                m_dialog.SetContentView(dialogView);
                // The title comes from a fixed string resource, not from the view model.
                m_dialog.SetTitle(Strings.CreateFolderName);
                m_dialog.Window.ClearFlags(WindowManagerFlags.DimBehind);
                m_dialog.SetCanceledOnTouchOutside(false);
                m_dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

                ((IDialogEvents)ViewModel).OnClosed -= ViewModel_OnClosed;
                ((IDialogEvents)ViewModel).OnClosed += ViewModel_OnClosed;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // If any step above throws, the error is logged and m_dialog is returned as it stands,
            // which is null on a first creation.
            return m_dialog;
        }

        private void ViewModel_OnClosed(DialogViewResult result)
        {
            m_dialog.Dismiss();
        }

        #region Logging

        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
