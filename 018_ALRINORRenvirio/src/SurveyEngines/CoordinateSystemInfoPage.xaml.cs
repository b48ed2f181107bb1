/*
 * Coordinate system info page whose compiled XAML holds only an empty layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CoordinateSystemInfoPage : ContentPage
	{
		public CoordinateSystemInfoPage ()
		{
			InitializeComponent ();
		}
	}
}
