/*
 * Shows the coordinate system selection layout in an alert dialog titled by the view model, with
 * the shared OK/Cancel button bar placed in its button holder. Both layouts bind to the view model
 * through the fragment's binding context. The view model's close event dismisses the fragment.
 * Setup errors are logged, and the builder still creates a dialog.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Binding.Droid.Views;
    using MvvmCross.Droid.FullFragging.Fragments;
    using System;
    using Framework;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using Android.Content.PM;
    using ALRINOR.Renvirio.AppCore;

    [Activity(Icon = "@drawable/settings", ConfigurationChanges= (ConfigChanges.Orientation| ConfigChanges.ScreenSize))]
    public class CoordinateSystemSelectionView : MvxDialogFragment
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Android.Views.ActionMode m_actionMode;
        MvxListView m_lvCoordSystems;
        private IMenuItem m_menuItmSettings;
        private IMenuItem m_menuItmDelServer;
        private IMenuItem m_menuItmAddServer;
        private IMultiSelectionViewModel m_viewModel;
        private ActionModeCallback m_actionModeCallback;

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
            // Dismisses whatever the result, so both OK and Cancel close the dialog here.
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
            // The builder uses the activity that MvvmCross reports as topmost, not the fragment's
            // own context.
            AlertDialog.Builder builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            try
            {
                // The binding context comes first because the inflations below bind to the view
                // model through it. If the view model does not implement IDialogEvents, the cast
                // throws, nothing is inflated and the error is logged.
                this.EnsureBindingContextSet(savedState);
                ((IDialogEvents)this.ViewModel).OnClosed += Dialog_OnClosed;
                View view = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.coordinate_system_selection, null);

                RelativeLayout rl = view.FindViewById<RelativeLayout>(Resource.Id.rlDialogButtonHolder);
                View viewOkCancel = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.ok_cancel_button, null);
                rl.AddView(viewOkCancel);

                builder.SetTitle(((IDialogViewModel)this.ViewModel).Title);
                builder.SetView(view);
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            // After a failure this yields an untitled, empty alert dialog.
            return builder.Create();
        }
    }
}
