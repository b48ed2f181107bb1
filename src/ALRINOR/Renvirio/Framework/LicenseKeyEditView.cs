/*
 * Shows the licence key entry screen as a plain dialog hosted on the current top activity. Its
 * content is inflated through the MvvmCross binding context, so the layout binds to the view
 * model. Outside touches do not close it, the window behind is not dimmed, and the dialog sizes
 * itself to its content.
 */
using System;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Views;
using ALRINOR.Renvirio.AppCore;
using log4net;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace ALRINOR.Renvirio.Framework
{
  public class LicenseKeyEditView : RenvirioDialog
  {
    #region logger

    private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #endregion

    #region properties

    /// <summary>
    /// This field is what OnCreateDialog returns; it stays null if creation fails before it is
    /// assigned.
    /// </summary>
    private Dialog m_dialog; 

    public SurveyEngines.LicenseKeyEditViewModel ViewModel { get { return base.ViewModel as SurveyEngines.LicenseKeyEditViewModel; } }

    #endregion

    #region overrides

    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
      try
      {
        // Runs first so that BindingContext is available for the binding inflate that follows.
        EnsureBindingContextSet(savedInstanceState);

        var bindingContext = (BindingContext as MvxAndroidBindingContext);
        var view = bindingContext.BindingInflate(AppCore.Resource.Layout.license_key_edit, null);

        m_dialog = new Dialog(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
        m_dialog.SetContentView(view);
        m_dialog.SetTitle(ViewModel.Title);
        m_dialog.Window.ClearFlags(WindowManagerFlags.DimBehind);
        m_dialog.SetCanceledOnTouchOutside(false);
        m_dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }

      return m_dialog;
    }

    #endregion
  }
}
