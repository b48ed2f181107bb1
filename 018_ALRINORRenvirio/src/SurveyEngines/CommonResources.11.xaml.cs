using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.UIControls.XForms;
using GCSSurvey = ALRINOR.Renvirio.SurveyEngines.Survey;
using GCSIProject = ALRINOR.Renvirio.SurveyEngines.IProject;

namespace ALRINOR.Renvirio.SurveyEngines
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommonResources : ResourceDictionary
	{
	}

}
