/*
 * View model for external storage, built on DataListViewModelBase with the shared
 * NotificationManager instance.
 */
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Binding.BindingContext;
using Android.Widget;
using Android.Runtime;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.Views;
using Android.Content;
using ALRINOR.Renvirio.DataExchange.CloudStorage;
using Android.OS;
using Java.IO;
using Android.Provider;
using Android.Database;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.Framework
{
	public class ExternalStorageViewModel : DataListViewModelBase
	{
		public ExternalStorageViewModel()
			: base(NotificationManager.GetInstance())
		{
		}

		/// <summary>
		/// Lets a caller close this view model without passing it to the inherited Close overload.
		/// </summary>
		public void Close()
		{
			Close(this);
		}
	}
}
