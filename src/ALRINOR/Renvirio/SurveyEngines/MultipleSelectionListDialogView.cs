/*
 * Shows a selection list dialog whose layout depends on the view model's mode, single or multiple.
 * The fragment keeps its instance across configuration changes, and the view model's close event
 * dismisses it. OnDestroyView clears the dismiss message so that a retained dialog is not
 * dismissed when only its view is torn down.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.App;
    using Android.OS;
    using Android.Views;
    using ALRINOR.Renvirio.Framework;
    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.FullFragging.Fragments;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using System;

    internal class MultipleSelectionListDialogView : MvxDialogFragment
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// On Form Closed
        /// </summary>
        private void Dialog_OnClosed(DialogViewResult eResult)
        {
            try
            {
                // Allows dismissing even after the activity has saved its state, where a plain
                // Dismiss would throw.
                DismissAllowingStateLoss();
            }
            catch (Exception exp)
            {
                log.Error(null, exp);
            }
        }

        /// <summary>
        /// On Destroy View
        /// </summary>
        public override void OnDestroyView()
        {
            if (Dialog != null && RetainInstance)
            {
                Dialog.SetDismissMessage(null);
            }

            base.OnDestroyView();
        }

        /// <summary>
        /// On Create Dialog
        /// </summary>
        /// <param name="savedState">Bundle</param>
        /// <returns>Dialog</returns>
        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // Set before the dialog is built so the fragment, its view model and the close
            // subscription survive configuration changes.
            RetainInstance = true;
            var dialog = new Dialog(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            try
            {
                // A view model of another type makes this cast throw, and the exception is logged
                // while a dialog without content is returned.
                MultipleSelectionListDialogViewModel viewModel = (MultipleSelectionListDialogViewModel)this.ViewModel;
                this.EnsureBindingContextSet(savedState);
                viewModel.OnClosed -= this.Dialog_OnClosed;
                viewModel.OnClosed += this.Dialog_OnClosed;
                View view = null;
        
                // Any mode other than Multiple gets the single selection layout.
                if (viewModel.Mode == SelectionMode.Multiple)
                {
                    view = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.multiple_selection_dialog_view, null);
                }
                else
                {
                    view = ((MvxAndroidBindingContext)this.BindingContext).BindingInflate(Resource.Layout.single_selection_dialog_view, null);
                }
                dialog.SetTitle(viewModel.Title);
                dialog.SetContentView(view);
                // The activity behind is not dimmed, tapping outside closes the dialog, and the
                // window wraps its content.
                dialog.Window.ClearFlags(WindowManagerFlags.DimBehind);
                dialog.SetCanceledOnTouchOutside(true);
                dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            return dialog;
        }
    }
}
