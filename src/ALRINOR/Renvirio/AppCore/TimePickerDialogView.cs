/*
 * Builds an Android dialog from the time-picker layout, binds it to a TimePickerDialogViewModel
 * and closes it when that view model signals closing. OnCreateDialog gets the view model, inflates
 * the layout through the binding context, creates the dialog on the current top activity and
 * subscribes to OnPreClosing. On accept, the handler copies the picker's value into the view model
 * and then closes the dialog. The subscription is dropped after one closing or when the fragment
 * is destroyed.
 */
using System;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using log4net;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    internal class TimePickerDialogView : RenvirioDialog
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private MvxTimePicker m_timePicker;
        private Dialog m_dialog;

        public TimePickerDialogViewModel ViewModel { get; set; }

        // setup dialog
        public override Dialog OnCreateDialog(Bundle savedState)
        {
            try
            {
                // get the viewmodel
                ViewModel = base.ViewModel as TimePickerDialogViewModel;
                if (ViewModel == null)
                {
                    throw new NullReferenceException("viewmodel is not of type TimePickerDialogViewModel");
                }
                // This must run before BindingInflate, which reads BindingContext.
                EnsureBindingContextSet(savedState);

                // Build view
                var view = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.timepicker_dialog, null);
                m_dialog = new Dialog(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);    // build the dialog from the activity
                m_dialog.SetTitle(ViewModel.Title);
                m_dialog.SetContentView(view);
                m_dialog.Window.ClearFlags(WindowManagerFlags.DimBehind);// remove dim
                m_dialog.SetCanceledOnTouchOutside(false);              // this is for the test - otherwise the on dismiss is not raised
                m_dialog.Window.SetLayout(WindowManagerLayoutParams.WrapContent, WindowManagerLayoutParams.WrapContent);
                m_timePicker = view.FindViewById<MvxTimePicker>(Resource.Id.timePicker);

                // The handler uses m_dialog and m_timePicker, so it is attached only after both
                // have been set above.
                ViewModel.OnPreClosing += ViewModelOnClosed;            // get result message of viewmodel
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return m_dialog;
        }

        // dismiss the dialog if the viewmodel is closed
        private void ViewModelOnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.Accepted)
                {
                    // The picker's value is copied before closing, so the view model already holds
                    // the chosen time when the dialog goes away.
                    ViewModel.Time = m_timePicker.Value;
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
            // This runs even after a logged failure, so the handler fires at most once per
            // subscription.
            ViewModel.OnPreClosing -= ViewModelOnClosed;                // stop evant listenig
        }

        public override void OnDestroy()
        {
            // ViewModel stays null if the cast in OnCreateDialog failed. Removing a handler that
            // is no longer attached has no effect, so unsubscribing again after ViewModelOnClosed
            // does no harm.
            if (ViewModel != null)
            {
                ViewModel.OnPreClosing -= ViewModelOnClosed;            // stop evant listenig
            }
            base.OnDestroy();
        }
    }
}
