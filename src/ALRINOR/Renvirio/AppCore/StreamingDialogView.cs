/*
 * Shows the streaming view model's bound layout in an AlertDialog, hosted by an MvvmCross dialog
 * fragment that keeps its instance across configuration changes. OnCreateDialog inflates the
 * layout and cancels the dialog when the view model raises OnClosed. OnDestroyView keeps the
 * retained dialog's teardown from dismissing the fragment.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Core.Views;
using ALRINOR.Renvirio.Framework;
using log4net;
using Android.Graphics;

namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Streaming dialog.
	/// </summary>
	class StreamingDialogView : MvxDialogFragment
    {
		// dialog view model
		StreamingDialogViewModel m_vmStreaming;

		// dialog currently shown for the view model
		AlertDialog m_dlgStreaming;

		private void OnViewModelClosed(DialogViewResult result)
		{
			// close the dialog
			if (m_dlgStreaming != null)
				m_dlgStreaming.Cancel();
		}
		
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
			// With RetainInstance on, base.OnDestroyView dismisses the dialog during a rotation;
			// clearing the dismiss message first keeps that dismiss from reaching the fragment, so
			// the retained fragment survives.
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

            // Built before the try so a dialog without content is still returned if inflation
            // fails; its owner is MvvmCross's current top activity.
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            try
            {
				// get the view model
				m_vmStreaming = ViewModel as StreamingDialogViewModel;

                // dialog main view
                EnsureBindingContextSet(savedInstanceState);
                // BindingInflate binds the layout to the fragment's view model, using the context
                // that EnsureBindingContextSet prepares.
                var view = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.streaming_dialog, null);

                Android.Graphics.Rect r = new Android.Graphics.Rect();
                this.Activity.Window.DecorView.GetWindowVisibleDisplayFrame(r);

                builder.SetView(view);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

			// create the dialog
            var dlg = builder.Create();
			m_dlgStreaming = dlg;
			
			// process the response
			if (m_vmStreaming != null)
			{
				// Any close result cancels the dialog, and the result value is not used. If the
				// cast failed, m_vmStreaming is null and no close handler is attached.
				m_vmStreaming.OnClosed -= OnViewModelClosed;
				m_vmStreaming.OnClosed += OnViewModelClosed;
			}

			// return new dialog
			return dlg;
        }

        private static log4net.ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
}
