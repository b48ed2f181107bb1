/*
 * Builds the antenna search view model on the UI thread and disposes it, if disposable, on back
 * navigation.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using ALRINOR.Renvirio.Framework;
namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class AntennaSearchPage : ContentPage
	{
		public AntennaSearchPage ()
		{
			// Setup is queued, so the constructor returns first, and any setup exception is
			// logged.
			Xamarin.Forms.Device.BeginInvokeOnMainThread (() =>
				{

					try
					{
						InitializeComponent ();
						BindingContext = new AntennaSearchViewModel(null);
					}
					catch (Exception ex)
					{
						log4net.LogManager.GetLogger (typeof (AntennaSearchPage)).Error (ex);
					}
				});
		}

		protected override bool OnBackButtonPressed()
		{
			(BindingContext as IDisposable)?.Dispose();
			return base.OnBackButtonPressed();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			if (!Navigation.NavigationStack.Contains(this) && !Navigation.ModalStack.Contains(this))
				(BindingContext as IDisposable)?.Dispose();
		}
	}
}
