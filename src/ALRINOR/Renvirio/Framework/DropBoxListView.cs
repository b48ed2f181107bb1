/*
 * Dropbox variant of the shared data list activity: after base setup it sets a fixed title and
 * supplies Dropbox-specific folder-choice text through the SelectFolderText override.
 */
using Android.App;
using Android.OS;
using ALRINOR.Renvirio.AppCore;
using MvvmCross;

namespace ALRINOR.Renvirio.Framework
{
    [Activity(Icon = "@drawable/add_data")]
    public class DropBoxListView : DataListViewBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Title = "Dropbox";
        }

        protected override string SelectFolderText => Strings.DropBoxFolderChooseText;
    }
}
