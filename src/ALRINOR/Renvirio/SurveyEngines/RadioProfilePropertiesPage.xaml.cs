/*
 * Radio profile properties page: loads its XAML layout, then binds a fresh
 * RadioProfilePropertiesViewModel as its context.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class RadioProfilePropertiesPage : ContentPage
    {
        public RadioProfilePropertiesPage()
        {
            InitializeComponent();
            BindingContext = new RadioProfilePropertiesViewModel();
        }
    }
}
