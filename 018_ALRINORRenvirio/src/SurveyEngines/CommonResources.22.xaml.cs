using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources: global::Xamarin.Forms.ResourceDictionary
    {
    }
}
