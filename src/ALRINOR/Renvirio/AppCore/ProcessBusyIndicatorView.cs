/*
 * Shows a busy indicator that the user cannot close. It ignores cancel requests, touches outside
 * it and the Back key, and closes only when its view model raises OnClose. DialogOnKeyListener
 * adapts a delegate to Android's key-listener interface so the Back key can be consumed.
 */
using System;
using System.Reflection;

using Android.App;
using Android.OS;
using Android.Views;

using Android.Widget;

using log4net;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using Android.Content;

namespace ALRINOR.Renvirio.AppCore
{
    internal class ProgressIndicatorDialogView : MvxDialogFragment<ProgressIndicatorDialogViewModel>
    {
        public override void OnDestroyView()
        {
            if (Dialog != null && RetainInstance)
            {
                Dialog.SetDismissMessage(null);
            }

            base.OnDestroyView();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Retaining the instance keeps the fragment, and with it the view model subscription,
            // across configuration changes.
            RetainInstance = true;
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);

            try
            {
                EnsureBindingContextSet(savedInstanceState);

                var view = (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.progress_indicator_dialog, null);

                builder.SetView(view);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            var dlg = builder.Create();
            dlg.SetCancelable(false);
            dlg.SetCanceledOnTouchOutside(false);
            // Returning true for Back marks the key as consumed, so it never closes the dialog;
            // all other keys return false and are handled normally.
            dlg.SetOnKeyListener(new DialogOnKeyListener((Keycode keycode) =>
            {
                return keycode == Keycode.Back;
            }));

            if (ViewModel != null)
            {
                // One handler per view model; it cancels the dialog created last.
                m_dlgCurrent = dlg;
                ViewModel.OnClose -= ViewModel_OnClose;
                ViewModel.OnClose += ViewModel_OnClose;
            }
            return dlg;
        }

        private void ViewModel_OnClose(object sender, EventArgs args)
        {
            m_dlgCurrent.Cancel();
        }

        public override void OnResume()
        {
            base.OnResume();
            // If the view model closed while the fragment was paused, the cancel could have been
            // missed, so the dialog is dismissed on resume instead.
            if (ViewModel != null && ViewModel.IsClosed)
                Dismiss();
        }

        private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private Dialog m_dlgCurrent;
    }

    /// <summary>
    /// Forwards every key event to the delegate, whose return value tells Android whether the key
    /// was consumed.
    /// </summary>
    internal class DialogOnKeyListener : Java.Lang.Object, IDialogInterfaceOnKeyListener
    {
        public DialogOnKeyListener(Func<Keycode, bool> action)
        {
            m_action = action;
        }

        public bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e)
        {
            return m_action(keyCode);
        }

        Func<Keycode, bool> m_action;
    }
}
