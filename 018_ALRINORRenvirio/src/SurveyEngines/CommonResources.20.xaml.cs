using ALRINOR.Renvirio.UIControls.PCL;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    ///     Common UI styles and data templates
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonResources : ResourceDictionary
    {
    }
}
