/*
 * Shows the bound update-features layout in an AlertDialog that the user cannot close: cancel,
 * touches outside and the back key are all blocked. The dialog goes away only when the view model
 * raises OnClose, or on resume when the view model already reports IsClosed. The fragment keeps
 * its instance across configuration changes and clears the dismiss message before its view is
 * destroyed.
 */
using System;

using MvvmCross.Droid.FullFragging.Fragments;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using MvvmCross.Binding.Droid.BindingContext;
using log4net;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// Update features dialog.
    /// </summary>
    class UpdateFeaturesDialogView : MvxDialogFragment<UpdateFeaturesDialogViewModel>
	{
		/// <summary>
		/// Only allowed to re-use dialog window across device rotation
		/// when an AlertDialog is created in the OnCreateDialog() method. 
		/// In this case, the platform only sets/clears the dialog reference on create and destroy 
		/// and not on pause / resume, so it isn't null when the dialog is dismissed.
		/// as when an AlertDialog is created in the OnCreateView() method.
		/// This retargets the dialog when used in OnCreateView
		/// </summary>
		public override void OnDestroyView()
		{
			// Clearing the dismiss message before base.OnDestroyView keeps the dismiss done during
			// a retained rotation from being reported to the fragment.
			if (Dialog != null && RetainInstance)
				Dialog.SetDismissMessage(null);
			base.OnDestroyView();
		}

        /// <summary>
        /// On the Create Dialog callback
        /// </summary>
        /// <returns>Dialog instance</returns>
        /// <param name="savedInstanceState">Saved state</param>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // preset
            RetainInstance = true;

            // The builder exists before the try, so a dialog without content is still returned
            // when binding or inflation fails.
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);

            try
            {
                // dialog main view
                EnsureBindingContextSet(savedInstanceState);
                var view = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.update_features_dialog, null);
                builder.SetView(view);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

			var dlg = builder.Create();

            // The dialog is neither cancelable nor closable by touching outside, so only the view
            // model can close it.
            dlg.SetCancelable(false);
            dlg.SetCanceledOnTouchOutside(false);

			// Handle the back key
            dlg.SetOnKeyListener(new DialogOnKeyListener(keycode => {
                // Returns true only for the back key, so that key counts as handled and does not
                // close the dialog; other keys return false and keep their default handling.
                return (keycode == Keycode.Back);
            }));

			// process result
            if (ViewModel != null)
            {
				// The view model closing cancels the current dialog; this handler is attached once
				// per view model.
				closeDialog = dlg;
				if (closeSource != ViewModel)
				{
					closeSource = ViewModel;
					ViewModel.OnClose += (object sender, EventArgs args) => {
                		// stop the loop
                		if (closeDialog != null)
                			closeDialog.Cancel();
            		};
				}
            }

			// return dialog
			return dlg;
        }

        /// <summary>
        /// On the Resume callback
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // close dialog if applicable
            if (ViewModel != null)
            {
                // Covers a close that happened while the fragment was not resumed, so a re-shown
                // dialog does not stay open for a view model that is already closed.
                if (true == ViewModel.IsClosed)
                    Dismiss();
            }
        }

        private static log4net.ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Dialog closeDialog;
        private UpdateFeaturesDialogViewModel closeSource;
	}
}
