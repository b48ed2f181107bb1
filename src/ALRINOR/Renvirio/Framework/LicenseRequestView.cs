/*
 * Shows the licence request screen as a plain dialog. Its content is inflated through the
 * MvvmCross binding context, so the layout's bindings attach to the view model. The dialog
 * dismisses itself when the view model raises OnClosed. If creation fails, the exception is logged
 * and rethrown instead of returning a dialog.
 */
using System;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Views;
using ALRINOR.Renvirio.AppCore;
using log4net;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Platform;


namespace ALRINOR.Renvirio.Framework
{
  public class LicenseRequestView : RenvirioDialog
  {
    #region logger

    static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    #endregion

    /// <summary>
    /// The result is ignored; every close outcome simply dismisses the fragment.
    /// </summary>
    private void Dialog_OnClosed(DialogViewResult dlgResult)
    {
      Dismiss();
    }

    #region properties

    LicenseRequestViewModel ViewModel { get { return base.ViewModel as LicenseRequestViewModel; } }

    #endregion

    #region overrides

    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
      Dialog dlg = null;
      try
      {
        // Runs first so that BindingContext is available for the binding inflate that follows.
        EnsureBindingContextSet(savedInstanceState);

        var bindingContext = (BindingContext as MvxAndroidBindingContext);
        var view = bindingContext.BindingInflate(AppCore.Resource.Layout.license_request, null);

        ViewModel.OnClosed += Dialog_OnClosed;
        dlg = new Dialog(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
        dlg.SetContentView(view);
        dlg.SetTitle(ViewModel.Title);
        // Outside touches do not close the dialog, the window behind it is not dimmed, and the
        // dialog sizes itself to its content.
        dlg.SetCanceledOnTouchOutside(false);
        dlg.Window.ClearFlags(WindowManagerFlags.DimBehind);
        dlg.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
        throw;
      }

      return dlg;
    }

    #endregion
  }
}
