/*
 * Builds two heading templates whose factories create a fresh view tree for each bound item,
 * reading styles, colours and a converter through GetResource. GetResource looks in this
 * dictionary first and then in the application's resources. Those keys therefore only need to be
 * available when a template is instantiated, not when it is created.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources: ResourceDictionary
    {
        void __InitComponentRuntime ()
        {
            // Fills this dictionary from its XAML definition, so those entries are visible to the
            // local lookup in GetResource.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::ALRINOR.Renvirio.SurveyEngines.CommonResources));
        }

        // Title in capitals with an accent-coloured underline.
        DataTemplate CreateUnderlinedTitleTemplate ()
        {
            return new DataTemplate (() => {
                var title = new Label ();
                // The path "." binds the item itself. If "Capitals" is not found, the converter is
                // null and the text shows unconverted.
                title.SetBinding (Label.TextProperty, new Binding (".", converter: (IValueConverter)GetResource ("Capitals")));
                title.Style = (Style)GetResource ("PageTitle");

                // The -4 top margin pulls the 2-unit line up close under the title text.
                var underline = new BoxView {
                    HeightRequest = 2,
                    Color = (Color)GetResource ("Accent"),
                    Margin = new Thickness (10, -4, 10, 0)
                };

                var layout = new StackLayout {
                    Margin = new Thickness (0, 10, 0, 0)
                };
                layout.Children.Add (title);
                layout.Children.Add (underline);
                return layout;
            });
        }

        // Large accent-coloured text over an accent line at the bottom.
        DataTemplate CreateAccentHeaderTemplate ()
        {
            return new DataTemplate (() => {
                var text = new Label ();
                text.SetBinding (Label.TextProperty, ".");
                text.TextColor = (Color)GetResource ("Accent");
                text.FontSize = 22;
                text.Margin = new Thickness (15);

                var underline = new BoxView {
                    HeightRequest = 2,
                    Color = (Color)GetResource ("Accent"),
                    Margin = new Thickness (0),
                    VerticalOptions = LayoutOptions.End
                };

                // Both children share the grid's single cell, so End pins the line to the bottom
                // edge beneath the label's 15-unit margin.
                var grid = new Grid ();
                grid.Children.Add (text);
                grid.Children.Add (underline);
                return grid;
            });
        }

        object GetResource (string key)
        {
            object value;
            // Checking locally first lets a key here take precedence over an application-wide one.
            if (TryGetValue (key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
                return value;
            // This is reached only when neither dictionary has the key.
            return null;
        }
    }
}
