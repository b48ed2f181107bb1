/*
 * Page that loads its XAML layout and binds it to a new NTRIPServerViewModel when constructed.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class NTRIPServerPage : ContentPage
    {
        public NTRIPServerPage()
        {
            InitializeComponent();
            BindingContext = new NTRIPServerViewModel();
        }
    }
}
