/*
 * Coordinate system info page: the view model's Info text (shown inside the composite dialog popup).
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
