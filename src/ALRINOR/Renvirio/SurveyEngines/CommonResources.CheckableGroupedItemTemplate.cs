/*
 * Builds, in code, the view tree for one row of a grouped list. An outer stack holds a grid whose
 * visibility follows IsVisible and whose margin is indented for Level "1". The grid's row shows a
 * radio-style button tied to IsActive, the item's Name, and an expand button that only containers
 * show. A zero-height separator shares the grid with the row. The styles, the converter and the
 * colour are looked up by key in this dictionary, so those keys must be defined here before the
 * template is loaded.
 */
using System;
using System.IO;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines { 
    public partial class CommonResources : ResourceDictionary {

        /// <summary>
        /// Each call creates new controls, so no two rows share a view.
        /// </summary>
        private object LoadDataTemplate() {

                    var layout = new StackLayout { Margin = new Thickness (0.0, 0.0, 0.0, 0.0) };

                    var grid = new Grid ();
                    grid.SetBinding(VisualElement.IsVisibleProperty, new Binding {Path = "IsVisible", Mode = BindingMode.Default,});
                    // The trigger compares Level with the string "1"; a matching row gets a
                    // 20-unit left and a 5-unit top margin, and any other Level leaves the grid at
                    // its zero margin.
                    grid.Triggers.Add(
                new DataTrigger (typeof(Grid)) {
                    Binding = new Binding {Path = "Level", Mode = BindingMode.Default,},
                Setters = {
                        new Setter {Property = View.MarginProperty, Value = new Thickness (20.0, 5.0, 0.0, 0.0)}
                    },
                    Value = "1",
                });

                    var rowLayout = new StackLayout ();
                    rowLayout.SetValue(View.MarginProperty, new Thickness (0.0, 1.0));
                    rowLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                    rowLayout.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                    // Each row is requested at 40 units high, with its children centred
                    // vertically.
                    rowLayout.SetValue(VisualElement.HeightRequestProperty, 40.0);

                    var radioButton = new Button ();
                    radioButton.Style = (Style)this["ButtonRadio"];
                    radioButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                    // The button's enabled state follows IsActive in both directions through the
                    // TwoWay binding.
                    radioButton.SetBinding(VisualElement.IsEnabledProperty, new Binding {Path = "IsActive", Mode = BindingMode.TwoWay,});
                    rowLayout.Children.Add(radioButton);

                    var nameLabel = new Label ();
                    nameLabel.SetBinding(Label.TextProperty, new Binding {Path = "Name", Mode = BindingMode.Default,});
                    rowLayout.Children.Add(nameLabel);

                    var expandButton = new ALRINOR.Renvirio.XForms.ImageButton ();
                    expandButton.Style = (Style)this["ExpandButton"];
                    // The item's Image value passes through the "Images" converter before it
                    // becomes the button's source.
                    expandButton.SetBinding(Image.SourceProperty, new Binding {
                        Converter = (IValueConverter)this["Images"],
                        Path = "Image",
                    });
                    // Only items whose IsContainer is true show this button; tapping it runs the
                    // item's ShowProperties command.
                    expandButton.SetBinding(VisualElement.IsVisibleProperty, new Binding {Path = "IsContainer", Mode = BindingMode.Default,});
                    expandButton.SetBinding(ALRINOR.Renvirio.XForms.ImageButton.CommandProperty, new Binding {Path = "ShowProperties", Mode = BindingMode.Default,});
                    expandButton.SetValue(View.MarginProperty, new Thickness (4.0));
                    rowLayout.Children.Add(expandButton);

                    grid.Children.Add(rowLayout);

                        var separator = new BoxView ();
                        // The separator is added to the grid without a row, so it shares the row's
                        // cell; its zero height request and End alignment keep it at the bottom.
                        separator.SetValue(VisualElement.HeightRequestProperty, 0.0);
                        separator.Color = (Color)this["LineLight"];
                        separator.SetValue(View.VerticalOptionsProperty, LayoutOptions.End) ;
                        (grid.Children).Add(separator);
                        (layout.Children).Add(grid);
                return layout;
            }
    }
}
