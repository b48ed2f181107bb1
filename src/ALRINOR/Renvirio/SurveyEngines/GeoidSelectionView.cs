/*
 * Lets the user pick a geoid in an alert dialog built from the bound geoid selection layout plus
 * the shared OK/Cancel bar, titled by the view model. Closing from the view model dismisses the
 * fragment. Failures while building are logged, and an incomplete dialog is still returned.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.FullFragging.Fragments;
    using ALRINOR.Renvirio.Framework;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;

    [Activity(Icon = "@drawable/settings")]
    public class GeoidSelectionView : MvxDialogFragment
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// On Error
        /// </summary>
        /// <param name="Message"></param>
        private void WizardPage_OnError(string Message)
        {
            Toast.MakeText(Application.Context, Message, ToastLength.Short).Show();
        }

        /// <summary>
        /// On Form Closed
        /// </summary>
        private void Dialog_OnClosed(DialogViewResult eResult)
        {
            // The result value is ignored, so any close dismisses the fragment.
            this.Dismiss();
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

        /// <summary>
        /// On Create Dialog
        /// </summary>
        /// <param name="savedState">Bundle</param>
        /// <returns>Dialog</returns>
        public override Dialog OnCreateDialog(Bundle savedState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            try
            {
                // Order matters: the binding context is created first, then the close handler is
                // attached, then both layouts are inflated through that context so they share the
                // view model.
                this.EnsureBindingContextSet(savedState);
                ((IDialogEvents)this.ViewModel).OnClosed += Dialog_OnClosed;
                View view = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.geoid_selection, null);

                // The button bar goes into the holder view inside the geoid layout, not into the
                // alert dialog's own button area.
                RelativeLayout rl = view.FindViewById<RelativeLayout>(Resource.Id.rlDialogButtonHolder);
                View viewOkCancel = ((MvxAndroidBindingContext)BindingContext).BindingInflate(Resource.Layout.ok_cancel_button, null);
                rl.AddView(viewOkCancel);

                builder.SetTitle(((IDialogViewModel)ViewModel).Title);
                builder.SetView(view);
            }
            catch (Exception exp)
            {
                // Logs with a null message, recording only the exception.
                log.Error(null, exp);
            }
            return builder.Create();
        }
    }
}
