/*
 * Two pages that, when constructed, load their XAML layout and then bind it to a fresh view model
 * of their own: one for internet profile properties and one for RTK properties.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class InternetProfilePropertiesPage : ContentPage
    {
        public InternetProfilePropertiesPage()
        {
            InitializeComponent();
            BindingContext = new InternetProfilePropertiesViewModel();
        }
    }

    public partial class InternetRTKPropertiesPage : ContentPage
    {
        public InternetRTKPropertiesPage()
        {
            InitializeComponent();
            BindingContext = new InternetRTKPropertiesViewModel();
        }
    }
}
