/*
 * Builds the view for one list row: a fixed-padding frame around a single-cell grid that overlays
 * an icon and text stack, a menu button and a bottom separator, with every visible value bound to
 * properties of the row's binding context. The resources it needs (the image converter, text
 * styles, the string-to-bool converter and colours) are looked up by FindResource while the view
 * is built. FindResource searches the parentValues chain first and the application resources last,
 * and it throws if a key is found in neither.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;


namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
        private sealed partial class ListItemTemplate
        {
            /// <summary>
            /// Each call builds a new, independent view tree, so each list row gets its own
            /// controls and name scope. The returned frame's binding context is expected to supply
            /// IsLoading, Image, Name, Description, IsSettingsButtonHighlighted, IsButtonVisible,
            /// ShowProperties and IsSelected.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Padding is 0 here because the inner grid supplies the 10-unit padding. The
                // selected-row background set on the grid therefore reaches the frame's edges.
                var frame = new ALRINOR.Renvirio.XForms.ButtonFrame
                {
                    Padding = 0,
                    MinimumHeightRequest = 60
                };

                var loadingIndicator = new Xamarin.Forms.ActivityIndicator();
                loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));

                var itemImage = new Xamarin.Forms.Image
                {
                    HeightRequest = 24,
                    WidthRequest = 24,
                    VerticalOptions = LayoutOptions.Center
                };
                // The "Images" converter turns the item's Image value into an ImageSource. The
                // icon is fixed at 24 by 24.
                itemImage.SetBinding(Image.SourceProperty, new Binding("Image", converter: (Xamarin.Forms.IValueConverter)FindResource("Images")));

                var nameLabel = new Xamarin.Forms.Label
                {
                    Style = (Style)FindResource("ItemHeader"),
                    LineBreakMode = LineBreakMode.CharacterWrap,
                    Margin = new Thickness(10, 0, 25, 0)
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

                // HeightRequest 0 collapses the description line by default. This keeps a row
                // without a description from reserving space for it.
                var descLbl = new Xamarin.Forms.Label
                {
                    Style = (Style)FindResource("LightText"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    HeightRequest = 0,
                    Triggers =
                    {
                        new DataTrigger(typeof(Label))
                        {
                            // The trigger fires only when the StringToBool converter's output for
                            // Description matches "True". The height then becomes 20, so the
                            // description shows only when the converter reports it as present.
                            Binding = new Binding("Description", converter: (Xamarin.Forms.IValueConverter)FindResource("StringToBool")),
                            Value = "True",
                            Setters =
                            {
                                new Setter { Property = VisualElement.HeightRequestProperty, Value = 20d }
                            }
                        }
                    }
                };
                descLbl.SetBinding(Label.TextProperty, new Binding("Description"));

                // The name scope is attached to the frame, so name lookups made from inside this
                // row resolve to this row's own descLbl and not to another row's.
                var nameScope = new NameScope();
                NameScope.SetNameScope(frame, nameScope);
                ((INameScope)nameScope).RegisterName("descLbl", descLbl);
                // StyleId is filled with the registered name only when it has no value yet, so an
                // existing StyleId is kept.
                if (descLbl.StyleId == null)
                {
                    descLbl.StyleId = "descLbl";
                }

                var menuImage = new Image
                {
                    Source = (ImageSource)(new ALRINOR.Renvirio.XForms.ImageResourceExtension { Source = "Menu_Points_Light" }).ProvideValue(null),
                    Margin = 4,
                    WidthRequest = 32,
                    HeightRequest = 32,
                    HorizontalOptions = LayoutOptions.End,
                    Triggers =
                    {
                        new DataTrigger(typeof(Image))
                        {
                            // While IsSettingsButtonHighlighted matches "True", the menu icon
                            // takes the Accent background.
                            Binding = new Binding("IsSettingsButtonHighlighted"), Value = "True",
                            Setters =
                            {
                                new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("Accent") }
                            }
                        }
                    }
                };
                menuImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsButtonVisible"));

                var tapGesture = new TapGestureRecognizer();
                // Tapping the menu icon runs the item's ShowProperties command. Tap handling is
                // attached only to the icon, not to the whole row.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowProperties"));
                menuImage.GestureRecognizers.Add(tapGesture);

                // VerticalOptions End pins the line to the bottom of the grid cell. The -12 bottom
                // margin then pushes it past the grid's 10-unit bottom padding, so it sits at the
                // row's lower edge instead of inside the padding.
                var separator = new Xamarin.Forms.BoxView
                {
                    HeightRequest = 1,
                    Color = (Color)FindResource("LineLight"),
                    VerticalOptions = LayoutOptions.End,
                    Margin = new Thickness(0, 0, 0, -12)
                };

                // The grid has no row or column definitions, so all three children share one cell
                // and are drawn on top of each other. The menu icon sits at the right through
                // HorizontalOptions End, and the separator sits at the bottom through
                // VerticalOptions End.
                var grid = new Xamarin.Forms.Grid
                {
                    Padding = 10,
                    MinimumHeightRequest = 60,
                    Triggers =
                    {
                        new DataTrigger(typeof(Grid))
                        {
                            Binding = new Binding("IsSelected"), Value = "True",
                            Setters =
                            {
                                new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("Accent") }
                            }
                        }
                    }
                };

                grid.Children.Add(new Xamarin.Forms.StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        loadingIndicator,
                        itemImage,
                        new Xamarin.Forms.StackLayout
                        {
                            VerticalOptions = LayoutOptions.Center,
                            Children =
                            {
                                nameLabel,
                                descLbl
                            }
                        }
                    }
                });
                grid.Children.Add(menuImage);
                grid.Children.Add(separator);

                frame.Content = grid;
                return frame;
            }

            /// <summary>
            /// Resolves a resource key the way a StaticResource lookup does. It checks each entry
            /// of parentValues in order and returns the first match, then checks
            /// Application.Current.Resources, and throws KeyNotFoundException if the key is in
            /// neither. A missing key therefore stops the whole row from loading.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // A parent that is itself a ResourceDictionary is searched directly, and a
                        // VisualElement is searched through its Resources. Any other kind of
                        // parent yields null and is skipped.
                        var dictionary = parent as ResourceDictionary ?? (parent as VisualElement)?.Resources;
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                        {
                            return value;
                        }
                    }
                }
                var appResources = Application.Current?.Resources;
                if (appResources != null && appResources.TryGetValue(key, out value))
                {
                    return value;
                }
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
	}
}
