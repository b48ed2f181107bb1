/*
 * Shows coordinate system details in an alert dialog titled by the view model, with a single OK
 * button added to the bound layout. The view model's close event dismisses the fragment.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.FullFragging.Fragments;
    using System;
    using Framework;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using Android.Content;

    public class CoordinateSystemInfoView : MvxDialogFragment
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private Context m_context;

        /// <summary>
        /// On Form Closed
        /// </summary>
        private void Dialog_OnClosed(DialogViewResult eResult)
        {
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
                // The binding context must be set before the layouts are inflated. The close
                // subscription then connects the view model to Dismiss.
                this.EnsureBindingContextSet(savedState);
                ((IDialogEvents)this.ViewModel).OnClosed += Dialog_OnClosed;
                View view = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.coordinate_system_info, null);

                // The OK button layout is inflated through the same binding context, so it binds
                // to the same view model, and it is placed in the layout's button holder.
                RelativeLayout rl = view.FindViewById<RelativeLayout>(Resource.Id.rlDialogButtonHolder);
                View viewOkCancel = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.ok_button, null);
                rl.AddView(viewOkCancel);
   
                builder.SetTitle(((IDialogViewModel)this.ViewModel).Title);
                builder.SetView(view);
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            // Reached even after an exception, giving a dialog that may lack a title or content.
            return builder.Create();
        }
    }
}
