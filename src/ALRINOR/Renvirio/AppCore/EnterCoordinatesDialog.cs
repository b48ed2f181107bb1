/*
 * Builds the coordinate entry dialog from a bound layout through AlertDialog.Builder on the
 * current top activity. The user cannot cancel it by touching outside or through cancel handling,
 * and it gets a key listener whose predicate matches the Back key, so it is closed by cancelling
 * it when the view model raises OnClosed. It also makes the two direction fields single line and,
 * for an editable view model, asks the input method to show the soft keyboard.
 */
using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using static Android.Views.View;
using MvvmCross.Droid.FullFragging.Fragments;

namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Dialog to exit coordinates as WGS84 or Gauß-System.
	/// Opens as a modal dialog on the current top activity.
	/// </summary>
	public class EnterCoordinatesDialog : MvxDialogFragment<EnterCoordinatesViewModel>
	{
		/// <summary>
		/// Occurs on dialog creation.
		/// </summary>
		/// <param name="savedInstanceState">Saved instance state of the dialog.</param>
		/// <returns>Dialog with the current settings.</returns>
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			// dlg starts as null, so a failure before Create makes the method return null.
			Dialog dlg = null;
			try
			{
				EnsureBindingContextSet(savedInstanceState);

				// The inflated view is kept in a field because the key handler below looks up the
				// next focus target in it.
				m_dialogView = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.enter_coordinates_dialog, null);

				AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
				builder.SetView(m_dialogView);

				dlg = builder.Create();
				dlg.SetCancelable(false);
				dlg.SetCanceledOnTouchOutside(false);
				dlg.SetOnKeyListener(new DialogOnKeyListener(
					keycode => keycode == Keycode.Back
					));
				var enterKeyListener = new OnKeyListener(
							(view1, keycode, arg3) =>
							{
								// On Enter the view named by the current view's NextFocusDownId
								// gets focus; every key, Enter or not, returns true and so counts
								// as handled.
								if (keycode == Keycode.Enter)
								{
									View nextView = m_dialogView.FindViewById(view1.NextFocusDownId);
									nextView.RequestFocus(FocusSearchDirection.Right);

								}
								return true;
							});

				var units = m_dialogView.FindViewById<EditText>(Resource.Id.longitudeDirection);
				// Single line mode keeps Enter from inserting a line break in these fields.
				units.SetSingleLine(true);

				var height = m_dialogView.FindViewById<EditText>(Resource.Id.latitudeDirection);
				height.SetSingleLine(true);


				// The lambda captures dlg, so closing from the view model cancels exactly this
				// dialog instance; OnDestroy removes it.
				m_onClosed = result => dlg.Cancel();
				ViewModel.OnClosed += m_onClosed;

				// Really not the best way to do this ... Keyboard does not open automatically
				// with the first editable field as desired.
				if (ViewModel != null && ViewModel.IsEditable)
				{
					// Forced asks the input method to show the keyboard for the window's current
					// focus view, since it does not open by itself on the first editable field.
					var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
					inputMethodManager.ShowSoftInput(Activity.Window.CurrentFocus, ShowFlags.Forced);
				}
			}
			catch (Exception ex)
			{
				log.Error(ex); } return dlg;
		}

		/// <summary>
		/// The view hierarchy defined in the xml.
		/// </summary>
		private View m_dialogView;

		private Framework.DialogEvents.OnClosedEventHandler m_onClosed;

		/// <summary>
		/// Removes the view model's close handler when the fragment is destroyed.
		/// </summary>
		public override void OnDestroy()
		{
			if (ViewModel != null)
				ViewModel.OnClosed -= m_onClosed;
			base.OnDestroy();
		}

        #region Logging
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
