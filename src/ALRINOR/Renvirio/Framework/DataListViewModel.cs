/*
 * View model for a list of data items rooted at the folder from AppUtilities.GetDownloadFolder,
 * using the shared FileSystemStorageClient for file access. It runs the base item loading on a
 * background task.
 */
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Binding.BindingContext;
using Android.Widget;
using Android.Runtime;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.Views;
using Android.Content;
using Android.Util;
using Android.OS;
using Android.Views;
using MvvmCross.Plugins.File;
using MvvmCross.Platform;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.DataExchange.CloudStorage;
using System.Threading.Tasks;
using Android.App;

namespace ALRINOR.Renvirio.Framework
{
	public class DataListViewModel : DataListViewModelBase
	{
		public DataListViewModel() : base(NotificationManager.GetInstance())
		{
			m_strRootDir = AppUtilities.GetDownloadFolder();
			CurrentDir = m_strRootDir;
            m_fileTransferClient = FileSystemStorageClient.Instance;
        }

        protected override void LoadDataItems()
        {
            // The base load runs in a task that is started on the current scheduler and not
            // awaited, so LoadDataItems returns before the items are loaded.
            Task loadItems = new Task(() =>
            {
                base.LoadDataItems();
            });
            loadItems.Start();
        }

	}
}
