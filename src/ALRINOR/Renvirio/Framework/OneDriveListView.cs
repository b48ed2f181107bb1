/*
 * OneDrive variant of the shared data list activity: after base setup it sets a fixed title and
 * supplies OneDrive-specific folder-choice text through SelectFolderText.
 */
using Android.App;
using Android.OS;
using ALRINOR.Renvirio.AppCore;
using MvvmCross;

namespace ALRINOR.Renvirio.Framework
{
    [Activity(Icon = "@drawable/add_data")]
    public class OneDriveListView : DataListViewBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Title = "OneDrive";
        }

        protected override string SelectFolderText => Strings.OneDriveFolderChooseText;
    }
}
