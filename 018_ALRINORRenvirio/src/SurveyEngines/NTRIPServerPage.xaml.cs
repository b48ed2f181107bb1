using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlFilePath("XForms\\Pages\\NTRIPServerPage.xaml")]
    public class NTRIPServerPage : ContentPage
    {
        public NTRIPServerPage()
        {
            InitializeComponent();
            BindingContext = new NTRIPServerViewModel();
        }
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(NTRIPServerPage));
        }
    }
}
