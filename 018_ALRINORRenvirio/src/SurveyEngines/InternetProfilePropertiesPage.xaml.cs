using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlFilePath("XForms\\Pages\\InternetProfilePropertiesPage.xaml")]
    public class InternetProfilePropertiesPage : ContentPage
    {
        public InternetProfilePropertiesPage()
        {
            InitializeComponent();
            BindingContext = new InternetProfilePropertiesViewModel();
        }
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(InternetProfilePropertiesPage));
        }
    }

    [XamlFilePath("XForms\\Pages\\InternetRTKPropertiesPage.xaml")]
    public class InternetRTKPropertiesPage : ContentPage
    {
        public InternetRTKPropertiesPage()
        {
            InitializeComponent();
            BindingContext = new InternetRTKPropertiesViewModel();
        }
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(InternetRTKPropertiesPage));
        }
    }
}
