using ALRINOR.Renvirio.AppCore.XForms;
using ALRINOR.Renvirio.AppCore.XForms.Behaviors.Converters;
using ALRINOR.Renvirio.AppCore.XForms.Behaviors.Converters.MultiValueConverters;
using ALRINOR.Renvirio.AppCore.XForms.Behaviors.Selectors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.AppCore.XForms.Behaviors.Selectors.Demonstration;
using ALRINOR.Renvirio.AppCore.XForms.Behaviors.Styles;
using ALRINOR.Renvirio.SurveyEngines.XForms.Resources;
using ALRINOR.Renvirio.SurveyEngines.XForms.Behaviors.DescriptorBoundMenu;
using ALRINOR.Renvirio.SurveyDevices.PCL.Base;
using ALRINOR.Renvirio.AppCore.XForms.Behaviors.Services;
using ALRINOR.Renvirio.SurveyEngines.XForms.Behaviors.DescriptorBoundMenu.Demonstration;
using ALRINOR.Renvirio.SurveyEngines.XForms.Behaviors.Controls;

namespace ALRINOR.Renvirio.SurveyEngines {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonResources : ResourceDictionary {
        public CommonResources() {
            InitializeComponent();
        }
    }
}
