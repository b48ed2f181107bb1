/*
 * Shows a coordinate-systems page whose toolbar switches between Add/Import and Clear/Delete as
 * the view model's selection starts or ends. When the device reports IsSmartNetRover, neither set
 * is shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CoordinateSystemsPage : ContentPageWithToolbar
	{
		/// <summary>
		/// The "as" cast yields null when m_Inpc holds some other type.
		/// </summary>
		private CoordinateSystemsViewModel ViewModel { get { return m_Inpc as CoordinateSystemsViewModel; } }

		public CoordinateSystemsPage ()
		{
			InitializeComponent ();

			// The binding context is assigned before the toolbar items are prepared.
			this.BindingContext = new CoordinateSystemsViewModel ();
			PrepareViewToolbarItems ();
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();

			if (DependencyService.Get<ISystemInfo> ().IsSmartNetRover ()) {
				return;
			}

			ShowItems (new string[] { "Add", "Import" });
		}

		protected override void ViewModelPropertyChanged (string name)
		{
			if (DependencyService.Get<ISystemInfo> ().IsSmartNetRover ()) {
				return;
			}

			// Changes to any other property leave the toolbar as it is.
			if (name == "SelectionStarted") {
				if (ViewModel.SelectionStarted) {
					ShowItems (new string[] { "Clear", "Delete" });
				} else {
					ShowItems (new string[] { "Add", "Import" });
				}
			}
		}
	}
}
