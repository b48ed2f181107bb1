/*
 * Builds the antenna search view model on the UI thread and disposes it, if disposable, on back
 * navigation.
 */
using System;
using Xamarin.Forms;
using ALRINOR.Renvirio.Framework;
namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class AntennaSearchPage : ContentPage
	{
		public AntennaSearchPage ()
		{
			// Setup is queued, so the constructor returns first, and any setup exception is
			// swallowed.
			Xamarin.Forms.Device.BeginInvokeOnMainThread (() =>
				{

					try
					{
						InitializeComponent ();
						BindingContext = new AntennaSearchViewModel(null);
					}
					catch (Exception)
					{

					}
				});
		}

		protected override bool OnBackButtonPressed()
		{
			(BindingContext as IDisposable)?.Dispose();
			return base.OnBackButtonPressed();
		}
	}
}
