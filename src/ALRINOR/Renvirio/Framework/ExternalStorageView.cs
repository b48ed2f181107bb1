/*
 * Opens the system document picker for a folder tree as soon as the activity is created. When the
 * user confirms, the chosen tree's URI string is passed to the view model's OnFolderSelected. If
 * the picker is cancelled, the view model is closed instead.
 */
using System;
using System.Reflection;

using Android.App;
using Android.Content;
using Android.OS;

using ALRINOR.Renvirio.AppCore;

using log4net;

namespace ALRINOR.Renvirio.Framework
{
  [Activity(Icon = "@drawable/add_data")]
  public class ExternalStorageView : RenvirioActivity
  {
    #region logger

    static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #endregion

    #region overrides

    protected override void OnCreate(Bundle bundle)
    {
      try
      {
        base.OnCreate(bundle);

        Intent intent = new Intent("android.intent.action.OPEN_DOCUMENT_TREE");
        intent.PutExtra("android.content.extra.SHOW_ADVANCED", true);
        // Request code 1 links this launch to the check in OnActivityResult.
        StartActivityForResult(intent, 1);
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }
    
    protected override void OnActivityResult(int requestCode, Result resultCode, Intent resultData)
    {
      try
      {
        base.OnActivityResult(requestCode, resultCode, resultData);

        if (requestCode == 1)
        {
          // Any result other than Ok, including backing out of the picker, closes the screen
          // without a selection.
          if (resultCode != Result.Ok)
          {
            ((ExternalStorageViewModel)ViewModel).Close();
            return;
          }

          ((DataListViewModelBase)ViewModel).OnFolderSelected(resultData.Data.ToString());
        }
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }
    #endregion
  }
}
