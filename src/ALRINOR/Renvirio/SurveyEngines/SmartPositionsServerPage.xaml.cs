/*
 * Shows one centered label in a stack layout, loaded from XAML at runtime when available or else
 * built directly in code.
 */
using System.CodeDom.Compiler;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{

    /// <summary>
    /// Requests build-time XAML compilation and names the XAML file this page belongs to.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Xaml.XamlFilePath("XForms\\Pages\\SmartPositionsServerPage.xaml")]
    public class SmartPositionsServerPage : global::Xamarin.Forms.ContentPage
    {

        public SmartPositionsServerPage()
        {
            // Sets the page Content, either from XAML found at runtime or from the inline
            // single-label layout.
            this.InitializeComponent();
        }

        /// <summary>
        /// Runtime XAML from the resource loader or file provider wins; the inline label tree is
        /// built only when neither supplies it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery
            {
                AssemblyName = typeof(SmartPositionsServerPage).GetTypeInfo().Assembly.GetName(),
                ResourcePath = "XForms/Pages/SmartPositionsServerPage.xaml",
                Instance = this
            }))
            {
                __InitComponentRuntime();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(GetType()) != null)
            {
                __InitComponentRuntime();
                return;
            }
            var label1 = new global::Xamarin.Forms.Label();
            var stacklayout1 = new global::Xamarin.Forms.StackLayout();
            var __parentForCS = this;
            global::Xamarin.Forms.Internals.INameScope __nameScopeForCS = global::Xamarin.Forms.Internals.NameScope.GetNameScope(__parentForCS); if (__nameScopeForCS == null) __nameScopeForCS = new global::Xamarin.Forms.Internals.NameScope(); global::Xamarin.Forms.Internals.NameScope.SetNameScope(__parentForCS, __nameScopeForCS);label1.SetValue(
global::Xamarin.Forms.Label.TextProperty, "Welcome to Xamarin.Forms!");
            label1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            label1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            stacklayout1.Children.Add(label1);
            this.SetValue(global::Xamarin.Forms.ContentPage.ContentProperty, stacklayout1);
        }

        /// <summary>
        /// Shared by both runtime branches of InitializeComponent: parses the XAML associated with
        /// this type and applies it to this instance.
        /// </summary>
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SmartPositionsServerPage));
        }
    }
}
