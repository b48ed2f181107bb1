namespace ALRINOR.Renvirio.SurveyEngines {
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("XForms\\Resources\\CommonResources.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class CommonResources : global::Xamarin.Forms.ResourceDictionary {
    }
}
