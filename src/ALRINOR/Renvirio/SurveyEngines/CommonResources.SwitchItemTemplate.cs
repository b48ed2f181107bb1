/*
 * Builds, in code, the view for one list item: a two-column Grid with a bound name and description
 * on the left, a switch bound to Enabled on the right, and a separator line across both columns.
 * The item's IsVisible, IsButtonClickable and IsLocked values drive the grid's visibility, enabled
 * state and background colour through bindings and data triggers. Styles and colours come from
 * FindResource. Unless a key is in the application's resources, root or parentValues must be set
 * before LoadDataTemplate runs.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        private sealed class SwitchItemTemplateLoader
        {
            /// <summary>
            /// Searched in array order after root; entries that are not a ResourceDictionary are
            /// skipped.
            /// </summary>
            internal object[] parentValues;
            internal CommonResources root;

            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
                grid.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsButtonClickable"));

                var notClickableTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsButtonClickable"),
                    Value = "False"
                };
                notClickableTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("Accent")
                });
                grid.Triggers.Add(notClickableTrigger);

                var lockedTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsLocked"),
                    Value = "True"
                };
                lockedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("LightGray")
                });
                grid.Triggers.Add(lockedTrigger);

                // With no width given, the first column takes the width the switch column leaves
                // over.
                grid.ColumnDefinitions.Add(new ColumnDefinition());
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                // The Accent resource is cast to Color here, so it must hold a Color or this cast
                // throws.
                var separator = new BoxView
                {
                    HeightRequest = 1d,
                    VerticalOptions = LayoutOptions.End,
                    Color = (Color)FindResource("Accent"),
                    Margin = new Thickness(10d, -0.5, 10d, -4d)
                };
                // Spanning both columns at the bottom edge puts the line under the text and the
                // switch alike.
                Grid.SetColumnSpan(separator, 2);
                grid.Children.Add(separator);

                var textStack = new StackLayout { Margin = new Thickness(20d, 8d, 0d, 8d) };
                Grid.SetColumn(textStack, 0);

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                nameLabel.Style = (Style)FindResource("ItemHeader");
                Grid.SetRow(nameLabel, 1);
                nameLabel.LineBreakMode = LineBreakMode.TailTruncation;
                textStack.Children.Add(nameLabel);

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                descriptionLabel.Style = (Style)FindResource("LightText");
                Grid.SetRow(descriptionLabel, 2);
                descriptionLabel.LineBreakMode = LineBreakMode.TailTruncation;
                textStack.Children.Add(descriptionLabel);

                grid.Children.Add(textStack);

                var enabledSwitch = new Switch();
                Grid.SetColumn(enabledSwitch, 1);
                enabledSwitch.Scale = 0.75;
                // TwoWay, so toggling the switch writes the new state back to the item's Enabled
                // property.
                enabledSwitch.SetBinding(Switch.IsToggledProperty, new Binding("Enabled", BindingMode.TwoWay));
                grid.Children.Add(enabledSwitch);

                return grid;
            }

            /// <summary>
            /// Checks root first, then each parent dictionary, then the application's resources,
            /// and returns the first match. A key in root therefore shadows the same key further
            /// out: if Accent is defined in root and in the application, root's value is used.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                if (root != null && root.TryGetValue(key, out value))
                    return value;

                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        var dictionary = parent as ResourceDictionary;
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                            return value;
                    }
                }

                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out value))
                    return value;

                // Reached when no source has the key, including when root, parentValues and
                // Application.Current are all null.
                throw new KeyNotFoundException(string.Format("StaticResource not found for key {0}", key));
            }
        }

        private sealed partial class ItemTemplateLoader
        {
            /// <summary>
            /// These fields have the same names and types as those of SwitchItemTemplateLoader.
            /// </summary>
            internal object[] parentValues;
            internal CommonResources root;
        }
    }
}
