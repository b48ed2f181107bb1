/*
 * Builds a fixed 50-unit-high list row that shows an image and a title, turns Accent while
 * selected and has a separator at the bottom; resources come from root and then the application.
 * Also holds the parentValues and root fields that RadioItemWithImageLoader's resource lookup
 * reads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{

    public partial class CommonResources : ResourceDictionary
    {
        private sealed class SelectableItemTemplate
        {
            internal CommonResources root;

            /// <summary>
            /// Checks root itself, which is a ResourceDictionary, then
            /// Application.Current.Resources; a null root goes straight to the application. A key
            /// found in neither throws XamlParseException, not KeyNotFoundException.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                if (root != null && root.TryGetValue(key, out value))
                    return value;
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                throw new XamlParseException(string.Format("StaticResource not found for key {0}", key));
            }

            internal object LoadDataTemplate()
            {
                Grid grid = new Grid();
                grid.HeightRequest = 50.0;

                Setter setter = new Setter();
                setter.Property = VisualElement.BackgroundColorProperty;
                setter.Value = FindResource("Accent");
                DataTrigger datatrigger = new DataTrigger(typeof(Grid));
                datatrigger.Binding = new Binding("IsSelected");
                datatrigger.Value = "True";
                datatrigger.Setters.Add(setter);
                grid.Triggers.Add(datatrigger);

                // The image, added without a column, lands in column 0, which is Auto-sized to its
                // 28x28 request. Column 1 takes the remaining width for the title.
                ColumnDefinition columndefinition = new ColumnDefinition();
                columndefinition.Width = GridLength.Auto;
                grid.ColumnDefinitions.Add(columndefinition);
                grid.ColumnDefinitions.Add(new ColumnDefinition());

                Image image = new Image();
                image.SetBinding(Image.SourceProperty, new Binding("Image", converter: (IValueConverter)FindResource("Images")));
                image.HeightRequest = 28.0;
                image.WidthRequest = 28.0;
                image.VerticalOptions = LayoutOptions.Center;
                grid.Children.Add(image);

                Label label = new Label();
                label.SetBinding(Label.TextProperty, new Binding("Title"));
                label.Style = (Style)FindResource("ItemHeader");
                Grid.SetColumn(label, 1);
                label.VerticalOptions = LayoutOptions.Center;
                grid.Children.Add(label);

                BoxView boxview = new BoxView();
                boxview.HeightRequest = 1.0;
                boxview.Color = (Color)FindResource("LineLight");
                boxview.VerticalOptions = LayoutOptions.End;
                // Spans both columns, so the bottom separator runs under the image and the title
                // alike.
                Grid.SetColumnSpan(boxview, 2);
                grid.Children.Add(boxview);

                return grid;
            }
        }

        private sealed partial class RadioItemWithImageLoader
        {
            /// <summary>
            /// Ordered resource sources searched by RadioItemWithImageLoader.FindResource. The
            /// first entry that holds a key wins, so earlier entries shadow later ones.
            /// </summary>
            internal object[] parentValues;
            internal CommonResources root;
        }
    }
}
