/*
 * Builds the geoid separation editor as a scroll view holding one grid row. The row has a
 * translated caption, a numeric entry bound to SeparationValue, and a label bound to MetricUnit.
 * The caption's translation extension receives a service provider that lists the caption label and
 * its ancestors followed by parentValues, so it can see where its value is applied. TemplateScope
 * holds a parent chain and a root dictionary as plain fields.
 */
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
          var captionColumn = new global::Xamarin.Forms.ColumnDefinition();
          var valueColumn = new global::Xamarin.Forms.ColumnDefinition();
          var unitColumn = new global::Xamarin.Forms.ColumnDefinition();
          var captionExtension = new global::ALRINOR.Renvirio.XForms.TransExtension ();
          var separationValueBindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension ();
          var metricUnitBindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension ();
          var captionLabel = new global::Xamarin.Forms.Label ();
          var separationEntry = new global::ALRINOR.Renvirio.XForms.CustomDecimalEntry ();
          var unitLabel = new global::Xamarin.Forms.Label ();
          var grid = new global::Xamarin.Forms.Grid ();
          var layout = new global::Xamarin.Forms.StackLayout ();
          var scrollView = new global::Xamarin.Forms.ScrollView ();
          // The scroll view is the template's root, so it owns the name scope that is passed to
          // the caption's value target.
          var scope = new Xamarin.Forms.Internals.NameScope ();
          Xamarin.Forms.Internals.NameScope.SetNameScope (scrollView, scope);
          //Children
          captionColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*"));

          grid.ColumnDefinitions.Add(captionColumn);
          valueColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*"));

          grid.ColumnDefinitions.Add(valueColumn);
          unitColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));

          grid.ColumnDefinitions.Add(unitColumn);

          captionExtension.Key = "GeoidSeparation";
          var serviceProvider = new Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
          // Target objects are listed innermost first and then the template's parentValues, so
          // lookups walk outward from the label; the target property is Label.TextProperty because
          // the result becomes the caption text.
          serviceProvider.Add (typeof(Xamarin.Forms.Xaml.IProvideValueTarget), new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object[] {captionLabel, grid, layout, scrollView}.Concat (parentValues).ToArray (), global::Xamarin.Forms.Label.TextProperty, scope));
          // The reference provider is the same value-target object registered just above.
          serviceProvider.Add (typeof(Xamarin.Forms.Xaml.IReferenceProvider), serviceProvider.GetService (typeof(Xamarin.Forms.Xaml.IProvideValueTarget)));
          serviceProvider.Add (typeof(Xamarin.Forms.Xaml.IXamlTypeResolver), new Xamarin.Forms.Xaml.Internals.XamlTypeResolver (new Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver (), typeof(global::ALRINOR.Renvirio.SurveyEngines.CommonResources).GetTypeInfo ().Assembly));
          serviceProvider.Add (typeof(Xamarin.Forms.Xaml.IXmlLineInfoProvider), new Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new Xamarin.Forms.Xaml.XmlLineInfo (707, 28)));
          captionLabel.Text = (string)captionExtension.ProvideValue(serviceProvider);
          captionLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
          captionLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
          grid.Children.Add(captionLabel);

          separationValueBindingExtension.Path = "SeparationValue";
          // Entry.Text binds two-way by default, so edits flow back to SeparationValue on the
          // binding context.
          separationEntry.SetBinding(global::Xamarin.Forms.Entry.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)separationValueBindingExtension).ProvideValue(null));
          separationEntry.SetValue(global::ALRINOR.Renvirio.XForms.CustomDecimalEntry.AllowNegativeProperty, true);
          separationEntry.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
          separationEntry.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
          separationEntry.SetValue(global::ALRINOR.Renvirio.XForms.CustomDecimalEntry.NumberOfDecimalsProperty, 2);
          separationEntry.SetValue(global::Xamarin.Forms.Entry.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("End"));
          grid.Children.Add(separationEntry);

          // The unit text comes from MetricUnit on the same binding context and is shown in the
          // narrow third column.
          metricUnitBindingExtension.Path = "MetricUnit";
          unitLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)metricUnitBindingExtension).ProvideValue(null));
          unitLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
          unitLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
          grid.Children.Add(unitLabel);
          layout.Children.Add(grid);
          scrollView.Content = layout;
          return scrollView;
      }
    }
    private sealed partial class TemplateScope {
      /// <summary>
      /// These fields hold the parent chain and the owning dictionary, assigned by whoever creates
      /// the scope; the empty constructor leaves both null until then.
      /// </summary>
      internal object[] parentValues;
      internal global::ALRINOR.Renvirio.SurveyEngines.CommonResources root;

      public TemplateScope() {
      }
    }
  }
}
