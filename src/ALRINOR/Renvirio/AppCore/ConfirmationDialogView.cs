/*
 * Shows a confirmation dialog built with AlertDialog.Builder on the current top activity, whose
 * content and OK and cancel button row are both inflated through the binding context so the
 * buttons bind to the view model. The fragment listens for the view model's OnClosed event,
 * dismisses itself and sets m_bDialogClosed. When the fragment stops without that flag, for
 * example after the back button, OnStop executes the view model's Cancel command once, so a close
 * that bypassed the view model still reaches it as a cancel.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using System;
using System.Reflection;
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Widget;

namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Dialog to confirm an action. Opens as a modal dialog on the current top activity.
    /// </summary>
	public class ConfirmationDialogView : MvxDialogFragment
    {
		#region Event Handler
		/// <summary>
		/// Called when the Dialog is closed
		/// </summary>
		/// <param name="eResult">dialog result</param>
		private void Dialog_OnClosed(DialogViewResult eResult)
		{
			// The flag tells OnStop that the view model has already closed, so its Cancel command
			// is not run a second time.
			Dismiss();
			m_bDialogClosed = true;
		}
	    #endregion

	    #region Overriden functions

        /// <summary>
        /// Occurs when the dialog is closed.
        /// It means, also in the case of back button, etc.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();

            try
            {
				// Example: Back closes the dialog while the flag is false, so Cancel runs and the
				// flag is set; any later stop does nothing. A view model that is not a
				// ConfirmationDialogViewModel throws, and the error is logged.
				if (m_bDialogClosed == false)
                {
					m_bDialogClosed = true;
                    ((ConfirmationDialogViewModel)ViewModel).Cancel.Execute(null);
                }
            }
            catch (Exception ex)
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
			{
				dialogEvents.OnClosed -= Dialog_OnClosed;
			}

			base.OnDestroy();
		}

		/// <summary>
		/// Occurs on dialog creation.
		/// </summary>
		/// <param name="savedState">Saved state of the dialog.</param>
		/// <returns>Dialog with the current settings.</returns>
		public override Dialog OnCreateDialog(Bundle savedState)
		{
            // The builder is created before the try, so a dialog is returned even when building
            // its content fails; it then has no title or view.
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
		    try
		    {
		        EnsureBindingContextSet(savedState);

		        (ViewModel as IDialogEvents).OnClosed -= Dialog_OnClosed;
		        (ViewModel as IDialogEvents).OnClosed += Dialog_OnClosed;

		        // The OnClosed subscription above comes first, so the dialog can be closed from
		        // the view model even if inflating fails after it.
		        var dialogView = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.confirmation_dialog, null);

		        RelativeLayout btnHolder = dialogView.FindViewById<RelativeLayout>(Resource.Id.rlDialogButtonHolder);

		        // The button row uses the same binding context, so its buttons bind to this view
		        // model as well before being placed into the holder inside the content.
		        View buttonsView = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.ok_cancel_button, null);

		        btnHolder.AddView(buttonsView);

		        builder.SetTitle((ViewModel as IDialogViewModel).Title);
		        builder.SetView(dialogView);
            }
		    catch (Exception ex)
			{
				log.Error(ex);
            }

		    Dialog _dialog = builder.Create();
		    // Touches outside the dialog do not close it, which leaves the bound buttons and the
		    // back key as the ways out.
		    _dialog.SetCanceledOnTouchOutside(false);
		    return _dialog;
		}
	    #endregion

        #region Private members
        /// <summary>
        /// Flag is true after dialog is closed. Prevents cancelling the view model again when the dialog stops.
        /// </summary>
        private bool m_bDialogClosed = false;
        #endregion

        #region Logging
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
