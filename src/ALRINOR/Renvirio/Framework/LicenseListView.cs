/*
 * Data list activity titled with the download-folder string that treats the action bar's up button
 * as a back press rather than passing it to base handling.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.DataSources;
using MvvmCross;
using MvvmCross.Binding.BindingContext;

namespace ALRINOR.Renvirio.Framework
{
    [Activity(Icon = "@drawable/add_data")]
    public class LicenseListView : DataListViewBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Title = Strings.DownloadFolder;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the Home (up) item is handled here and reported as consumed; every other item
            // falls through to the base handler.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ActivityOnBackPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
