/*
 * Shows SBAS profile properties through a view model created once after the markup loads.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class SBASProfilePropertiesPage : ContentPage
	{
		public SBASProfilePropertiesPage ()
		{
			InitializeComponent ();
            BindingContext = new SBASProfilePropertiesViewModel();
        }
    }
}
