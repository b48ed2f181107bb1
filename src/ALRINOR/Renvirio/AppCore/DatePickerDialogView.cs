/*
 * Builds a date picking dialog on the current top activity from a bound layout and writes the
 * chosen date back to its view model once the view model raises OnPreClosing. OnCreateDialog casts
 * the base view model, inflates the layout through the binding context, creates and configures a
 * plain dialog and subscribes ViewModelOnClosed. On an OK result the picker value is copied into
 * ViewModel.Date before the dialog is cancelled; any other result only dismisses it. The handler
 * removes itself after one call, and OnDestroy removes it again so no subscription outlives the
 * fragment.
 */
using ALRINOR.Renvirio.Framework;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using System;
using System.Reflection;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;

namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Dialog to select a date on Android. Opens as a modal dialog on the current top activity.
	/// </summary>
	internal class DatePickerDialogView : RenvirioDialog
	{
		#region Private Members

		/// <summary>
		/// Reusable reference to the created dialog.
		/// </summary>
		private Dialog m_dialog;

		/// <summary>
		/// The DatePicker widget from the XML layout.
		/// </summary>
		private MvxDatePicker m_datePicker;

		#endregion

		#region Overriden functions
		/// <summary>
		/// The view model to represent the current dialog.
		/// </summary>
		public DatePickerDialogViewModel ViewModel { get; set; }

		/// <summary>
		/// Occurs on dialog creation.
		/// </summary>
		/// <param name="savedState">Saved state of the dialog.</param>
		/// <returns>Dialog with the current settings.</returns>
		public override Dialog OnCreateDialog(Bundle savedState)
		{
			try
			{
				ViewModel = base.ViewModel as DatePickerDialogViewModel;

				// A view model of the wrong type becomes an exception that the catch below logs.
				// The method then returns whatever m_dialog holds, which is null on a first
				// creation.
				if (ViewModel == null)
				{
					throw new NullReferenceException("viewmodel is not of type DatePickerDialogViewModel");
				}

				// The binding context must exist before BindingInflate, which resolves the
				// layout's bindings against it.
				EnsureBindingContextSet(savedState);

				var dialogView = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.datepicker_dialog, null);

				m_dialog = new Dialog(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
				m_dialog.SetTitle(ViewModel.Title);
				m_dialog.SetContentView(dialogView);
				m_dialog.Window.ClearFlags(WindowManagerFlags.DimBehind);
				m_dialog.SetCanceledOnTouchOutside(false);
				m_dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

				// The picker is looked up before the subscription below, because the handler reads
				// its Value on an OK result.
				m_datePicker = dialogView.FindViewById<MvxDatePicker>(Resource.Id.datePicker);

				ViewModel.OnPreClosing += ViewModelOnClosed;
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			return m_dialog;
		}

		/// <summary>
		/// Controls the closing of the dialog.
		/// </summary>
		/// <param name="result">Result for the dialog to close with.</param>
		private void ViewModelOnClosed(DialogViewResult result)
		{
			try
			{
				// Only OK copies the picker value; any other result leaves ViewModel.Date as it
				// was.
				if (result == DialogViewResult.OK)
				{
					ViewModel.Date = m_datePicker.Value;
					m_dialog.Cancel();
				}
				else
				{
					m_dialog.Dismiss();
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			// This runs even when closing threw, so the handler fires at most once per
			// subscription.
			ViewModel.OnPreClosing -= ViewModelOnClosed;
		}

		/// <summary>
		/// Occurs on dialog destruction.
		/// </summary>
		public override void OnDestroy()
		{
			// ViewModel is null if the cast in OnCreateDialog failed or creation never ran;
			// removing a handler that ViewModelOnClosed already removed has no effect.
			if (ViewModel != null)
			{
				ViewModel.OnPreClosing -= ViewModelOnClosed;
			}
			base.OnDestroy();
		}
		#endregion

		#region Logging
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
	}
}
