/*
 * Code-behind for the compiled XAML edit page; the constructor only builds the layout, whose
 * fields and buttons all bind to data.
 */
using ALRINOR.Renvirio.SurveyDevices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Runtime.CompilerServices;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DatumTransformationEditPage : ContentPage
    {
		public DatumTransformationEditPage ()
		{
			// Builds the XAML tree; its bindings stay empty until a BindingContext is assigned.
			InitializeComponent();
        }
    }
}
