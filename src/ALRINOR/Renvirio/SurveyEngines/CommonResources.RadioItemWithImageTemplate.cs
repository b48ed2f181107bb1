/*
 * Builds the visual tree for a radio-style list item that shows an image beside its text: a
 * zero-padding ButtonFrame around a grid with a 50-unit content row and a 10-unit separator row.
 * Row 0 holds both the horizontal item layout (radio button, 24x24 image, name, description) and a
 * right-aligned menu image; row 1 holds the separator. FindResource supplies styles, colors and
 * converters while the tree is built, searching parentValues and then the application resources. A
 * missing key gives null rather than an exception. Bindings on the item drive the selection and
 * highlight backgrounds, the radio enablement, the menu visibility and the ShowProperties command.
 */
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        private sealed partial class RadioItemWithImageLoader
        {
            internal object LoadDataTemplate()
            {
                var frame = new ButtonFrame();
                frame.Padding = new Thickness(0);

                var grid = new Grid { Padding = new Thickness(10) };
                // Row 0 is 50 units tall and holds the 40-unit item layout with room to spare; row
                // 1 is 10 units and carries only the separator, which sits at its bottom.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });

                var selectedTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True"
                };
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("Accent")
                });
                grid.Triggers.Add(selectedTrigger);

                var itemLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 40
                };
                Grid.SetRow(itemLayout, 0);

                var radioButton = new Button
                {
                    Style = (Style)FindResource("ButtonRadio"),
                    VerticalOptions = LayoutOptions.Center
                };
                // TwoWay binding: the button's IsEnabled follows IsActive, and a change to
                // IsEnabled is also written back to IsActive.
                radioButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsActive", BindingMode.TwoWay));
                itemLayout.Children.Add(radioButton);

                var itemImage = new Image();
                // The item's Image value goes through the Images converter to produce the
                // ImageSource. The 24x24 request fixes the displayed size regardless of the
                // source's own dimensions.
                itemImage.SetBinding(Image.SourceProperty, new Binding("Image", converter: (IValueConverter)FindResource("Images")));
                itemImage.HeightRequest = 24;
                itemImage.WidthRequest = 24;
                itemImage.VerticalOptions = LayoutOptions.Center;
                itemLayout.Children.Add(itemImage);

                var textLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                nameLabel.Style = (Style)FindResource("ItemHeader");
                nameLabel.LineBreakMode = LineBreakMode.TailTruncation;
                nameLabel.Margin = new Thickness(10, 0, 25, 0);
                textLayout.Children.Add(nameLabel);

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                descriptionLabel.Style = (Style)FindResource("LightText");
                descriptionLabel.LineBreakMode = LineBreakMode.TailTruncation;
                textLayout.Children.Add(descriptionLabel);

                itemLayout.Children.Add(textLayout);
                grid.Children.Add(itemLayout);

                var menuImage = new Image();
                Grid.SetRow(menuImage, 0);
                // The menu icon is the fixed resource Menu_Points_Light. It is resolved once per
                // template load through ImageResourceExtension, with no service provider.
                var menuImageSource = new ImageResourceExtension { Source = "Menu_Points_Light" };
                menuImage.Source = (ImageSource)((IMarkupExtension)menuImageSource).ProvideValue(null);
                menuImage.Margin = new Thickness(4);
                menuImage.WidthRequest = 32;
                menuImage.HeightRequest = 32;
                // Shown only while IsButtonVisible is true. Because it sits in row 0 with End
                // alignment, it overlaps the right end of the item layout.
                menuImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsButtonVisible"));
                menuImage.HorizontalOptions = LayoutOptions.End;

                var tapRecognizer = new TapGestureRecognizer();
                tapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowProperties"));
                menuImage.GestureRecognizers.Add(tapRecognizer);

                var highlightTrigger = new DataTrigger(typeof(Image))
                {
                    Binding = new Binding("IsSettingsButtonHighlighted"),
                    Value = "True"
                };
                highlightTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("Accent")
                });
                menuImage.Triggers.Add(highlightTrigger);
                grid.Children.Add(menuImage);

                var separator = new BoxView { HeightRequest = 1 };
                // Row 1 holds only this line, which is bottom-aligned, so it marks the lower edge
                // of the 10-unit row.
                Grid.SetRow(separator, 1);
                separator.Color = (Color)FindResource("LineLight");
                separator.VerticalOptions = LayoutOptions.End;
                grid.Children.Add(separator);

                frame.Content = grid;
                return frame;
            }

            /// <summary>
            /// Uses the same search order as the other item loaders: each parentValues entry in
            /// order, as a ResourceDictionary or through a VisualElement's Resources, then
            /// Application.Current.Resources. Here a missing key returns null. Callers cast the
            /// result directly, so a missing style or converter becomes null, and the (Color)
            /// unboxing of a missing LineLight throws NullReferenceException.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        ResourceDictionary dictionary = parent as ResourceDictionary;
                        if (dictionary == null && parent is VisualElement)
                            dictionary = ((VisualElement)parent).Resources;
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                            return value;
                    }
                }
                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                return null;
            }
        }
    }
}
