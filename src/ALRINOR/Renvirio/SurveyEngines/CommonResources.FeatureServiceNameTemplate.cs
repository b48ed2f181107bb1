/*
 * Builds Xamarin.Forms view trees in code for data templates: each LoadDataTemplate creates
 * controls, binds them by property name to the binding context, and fetches converters, colors and
 * styles through its own FindResource. Lookup walks the parentValues array in order, then, in
 * AutoConnectItemTemplate, the owning CommonResources, then the application's resources, and
 * returns the first match or null. parentValues and root have to be assigned before
 * LoadDataTemplate runs for those scopes to be searched; until then only application resources are
 * found.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        private sealed partial class FeatureServiceNameTemplate
        {
            /// <summary>
            /// Returns a new ScrollView on each call. The spinner and the two name controls all
            /// bind to ShowProgress, the latter through InverseBool, so while it is true only the
            /// spinner is visible and while it is false only the label and entry are.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var scrollView = new ScrollView();
                var stack = new StackLayout();

                var progress = new ActivityIndicator();
                progress.SetBinding(VisualElement.IsVisibleProperty, "ShowProgress");
                stack.Children.Add(progress);

                var nameExistsLabel = new Label();
                nameExistsLabel.SetBinding(Label.TextProperty, "FeatureServiceNameAlreadyExists");
                // If InverseBool is not found, the cast passes null through and the binding has no
                // converter.
                nameExistsLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("ShowProgress", converter: (IValueConverter)FindResource("InverseBool")));
                stack.Children.Add(nameExistsLabel);

                var nameEntry = new Entry();
                nameEntry.SetBinding(Entry.TextProperty, "FeatureServiceName");
                nameEntry.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("ShowProgress", converter: (IValueConverter)FindResource("InverseBool")));
                stack.Children.Add(nameEntry);

                scrollView.Content = stack;
                return scrollView;
            }

            /// <summary>
            /// Each parent may be a ResourceDictionary itself or a VisualElement whose Resources
            /// are searched; anything else is skipped. The first hit wins, so a key defined both in
            /// a parent and in the application resolves to the parent's value.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        var dictionary = parent as ResourceDictionary ?? (parent as VisualElement)?.Resources;
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                            return value;
                    }
                }
                var appResources = Application.Current?.Resources;
                if (appResources != null && appResources.TryGetValue(key, out value))
                    return value;
                return null;
            }
        }

        private sealed class AutoConnectItemTemplate
        {
            /// <summary>
            /// Searched first by FindResource in array order; both stay null after the
            /// parameterless constructor until assigned.
            /// </summary>
            internal object[] parentValues;
            internal CommonResources root;

            public AutoConnectItemTemplate()
            {
            }

            /// <summary>
            /// Column 0 stretches for the text and column 1 is Auto, sized to the switch. The whole
            /// row hides when the item's IsVisible is false.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");
                grid.ColumnDefinitions.Add(new ColumnDefinition());
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                // Divider pinned to the bottom of the row and spanning both columns, with negative
                // margins that let it reach slightly past the cell edges. LineLight must resolve,
                // because unboxing a null lookup into Color throws.
                var line = new BoxView
                {
                    HeightRequest = 1d,
                    VerticalOptions = LayoutOptions.End,
                    Color = (Color)FindResource("LineLight"),
                    Margin = new Thickness(10d, -0.5, 10d, -4d)
                };
                Grid.SetColumnSpan(line, 2);
                grid.Children.Add(line);

                var textStack = new StackLayout { Margin = new Thickness(0d, 8d, 0d, 0d) };

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, "Name");
                nameLabel.Style = (Style)FindResource("ItemHeader");
                Grid.SetRow(nameLabel, 1);
                textStack.Children.Add(nameLabel);

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, "Description");
                descriptionLabel.LineBreakMode = LineBreakMode.TailTruncation;
                Grid.SetRow(descriptionLabel, 2);
                textStack.Children.Add(descriptionLabel);

                grid.Children.Add(textStack);

                var autoConnectSwitch = new Switch
                {
                    Margin = new Thickness(4d),
                    Scale = 0.75
                };
                // TwoWay, so flipping the switch writes AutoConnect back to the bound item instead
                // of only displaying it.
                autoConnectSwitch.SetBinding(Switch.IsToggledProperty, new Binding("AutoConnect", BindingMode.TwoWay));
                Grid.SetColumn(autoConnectSwitch, 1);
                grid.Children.Add(autoConnectSwitch);

                return grid;
            }

            private object FindResource(string key)
            {
                object value;
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        var dictionary = parent as ResourceDictionary ?? (parent as VisualElement)?.Resources;
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                            return value;
                    }
                }
                // The owning dictionary is consulted after the parent scopes but before
                // application resources.
                if (root != null && root.TryGetValue(key, out value))
                    return value;
                var appResources = Application.Current?.Resources;
                if (appResources != null && appResources.TryGetValue(key, out value))
                    return value;
                return null;
            }
        }

        private sealed partial class ListItemTemplate
        {
            /// <summary>
            /// Lookup scopes for this template; the parameterless constructor leaves them null
            /// until assigned.
            /// </summary>
            internal object[] parentValues;
            internal CommonResources root;

            public ListItemTemplate()
            {
            }
        }
    }
}
