/*
 * Android activity that lists the data of one data source. It titles itself with the view model's
 * title, or the download-folder string when that title is empty, and turns off up navigation.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.DataSources;
using MvvmCross;

namespace ALRINOR.Renvirio.Framework
{
    [Activity(Icon = "@drawable/add_data")]
    public class DataListView : DataListViewBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var dataSourceName = (ViewModel as DataListViewModel).Title;
            // Both a null and an empty title fall back to the download-folder string.
            Title = string.IsNullOrEmpty(dataSourceName) ? Strings.DownloadFolder : dataSourceName;
            ShowUpNavigation = false;
        }
    }
}
