using System.Linq;
using System.Reflection;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
  public partial class CommonResources: global::Xamarin.Forms.ResourceDictionary
  {
    private sealed partial class GeoidSeparationTemplate {
      internal object LoadDataTemplate()
      {
          var __ctorColumnDefinition = new global::Xamarin.Forms.ColumnDefinition();
          var __ctorColumnDefinition1 = new global::Xamarin.Forms.ColumnDefinition();
          var __ctorColumnDefinition2 = new global::Xamarin.Forms.ColumnDefinition();
          var __transExtension = new global::ALRINOR.Renvirio.XForms.TransExtension ();
          var __bindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension ();
          var __bindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension ();
          var __ctorLabel = new global::Xamarin.Forms.Label ();
          var __ctorCustomDecimalEntry = new global::ALRINOR.Renvirio.XForms.CustomDecimalEntry ();
          var __ctorLabel1 = new global::Xamarin.Forms.Label ();
          var __ctorGrid = new global::Xamarin.Forms.Grid ();
          var __ctorStackLayout = new global::Xamarin.Forms.StackLayout ();
          var __ctorScrollView = new global::Xamarin.Forms.ScrollView ();
          var scope = new Xamarin.Forms.Internals.NameScope ();
          Xamarin.Forms.Internals.NameScope.SetNameScope (__ctorScrollView, scope);
          //Children
          __ctorColumnDefinition.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*"));

          __ctorGrid.ColumnDefinitions.Add(__ctorColumnDefinition);
          __ctorColumnDefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*"));

          __ctorGrid.ColumnDefinitions.Add(__ctorColumnDefinition1);
          __ctorColumnDefinition2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));

          __ctorGrid.ColumnDefinitions.Add(__ctorColumnDefinition2);

          __transExtension.Key = "GeoidSeparation";
          var __valueTargetProvider = new Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
          __valueTargetProvider.Add (typeof(Xamarin.Forms.Xaml.IProvideValueTarget), new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object[] {__ctorLabel, __ctorGrid, __ctorStackLayout, __ctorScrollView}.Concat (parentValues).ToArray (), global::Xamarin.Forms.Label.TextProperty, scope));
          __valueTargetProvider.Add (typeof(Xamarin.Forms.Xaml.IReferenceProvider), __valueTargetProvider.GetService (typeof(Xamarin.Forms.Xaml.IProvideValueTarget)));
          __valueTargetProvider.Add (typeof(Xamarin.Forms.Xaml.IXamlTypeResolver), new Xamarin.Forms.Xaml.Internals.XamlTypeResolver (new Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver (), typeof(global::ALRINOR.Renvirio.SurveyEngines.CommonResources).GetTypeInfo ().Assembly));
          __valueTargetProvider.Add (typeof(Xamarin.Forms.Xaml.IXmlLineInfoProvider), new Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new Xamarin.Forms.Xaml.XmlLineInfo (707, 28)));
          __ctorLabel.Text = (string)__transExtension.ProvideValue(__valueTargetProvider);
          __ctorLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
          __ctorLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
          __ctorGrid.Children.Add(__ctorLabel);

          __bindingExtension.Path = "SeparationValue";
          __ctorCustomDecimalEntry.SetBinding(global::Xamarin.Forms.Entry.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__bindingExtension).ProvideValue(null));
          __ctorCustomDecimalEntry.SetValue(global::ALRINOR.Renvirio.XForms.CustomDecimalEntry.AllowNegativeProperty, true);
          __ctorCustomDecimalEntry.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
          __ctorCustomDecimalEntry.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
          __ctorCustomDecimalEntry.SetValue(global::ALRINOR.Renvirio.XForms.CustomDecimalEntry.NumberOfDecimalsProperty, 2);
          __ctorCustomDecimalEntry.SetValue(global::Xamarin.Forms.Entry.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("End"));
          __ctorGrid.Children.Add(__ctorCustomDecimalEntry);

          __bindingExtension1.Path = "MetricUnit";
          __ctorLabel1.SetBinding(global::Xamarin.Forms.Label.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__bindingExtension1).ProvideValue(null));
          __ctorLabel1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
          __ctorLabel1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
          __ctorGrid.Children.Add(__ctorLabel1);
          __ctorStackLayout.Children.Add(__ctorGrid);
          __ctorScrollView.Content = __ctorStackLayout;
          return __ctorScrollView;
      }
    }
    private sealed partial class TemplateScope {
      internal object[] parentValues;
      internal global::ALRINOR.Renvirio.SurveyEngines.CommonResources root;

      public TemplateScope() {
      }
    }
  }
}
