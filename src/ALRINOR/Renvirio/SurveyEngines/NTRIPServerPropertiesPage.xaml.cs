/*
 * Code-behind for a Xamarin.Forms page that loads its XAML layout, then binds it to a new view
 * model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class NTRIPServerPropertiesPage : ContentPage
    {
		#region Construction and Destruction
        public NTRIPServerPropertiesPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, and the XAML bindings resolve against
            // it once it is assigned.
            BindingContext = new NTRIPServerPropertiesViewModel();
        }
		#endregion
    }
}
