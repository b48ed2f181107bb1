/*
 * Holds a shared resource lookup and two item templates. FindResource searches a given array of
 * parent objects and then the application resources, throwing when a key is absent.
 * ToggleItemTemplate builds a row with a title, a subtitle and a switch bound two-way to IsActive.
 * ItemListTemplate builds a ListView of the manager's data items and gives its cell template an
 * extended parent array, so cells search the list's own elements before the outer parents.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        /// <summary>
        /// Checks each parent in order, using it directly if it is a ResourceDictionary or through
        /// its Resources if it is a VisualElement, then Application.Current.Resources. parents must
        /// not be null, and a key found nowhere throws KeyNotFoundException.
        /// </summary>
        private static object FindResource(object[] parents, string key)
        {
            object value;
            foreach (var parent in parents)
            {
                var dictionary = parent as ResourceDictionary;
                if (dictionary == null)
                {
                    var element = parent as VisualElement;
                    dictionary = element != null ? element.Resources : null;
                }
                if (dictionary != null && dictionary.TryGetValue(key, out value))
                    return value;
            }
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }

        private sealed partial class ToggleItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var itemGrid = new Grid();
                itemGrid.SetBinding(VisualElement.IsEnabledProperty, "IsEnabled");

                var selectedTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True",
                };
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource(parentValues, "Accent"),
                });
                itemGrid.Triggers.Add(selectedTrigger);

                // Tapping the row runs the bound item's SelectedCommand.
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectedCommand");
                itemGrid.GestureRecognizers.Add(tap);

                itemGrid.ColumnDefinitions.Add(new ColumnDefinition());
                // Column 0 takes the remaining width for the text; column 1 is Auto-sized to the
                // switch.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.End,
                    Color = (Color)FindResource(parentValues, "LineLight"),
                    Margin = new Thickness(10, -0.5, 10, -4),
                };
                Grid.SetColumnSpan(separator, 2);
                itemGrid.Children.Add(separator);

                var textStack = new StackLayout { Margin = new Thickness(0, 8, 0, 0) };

                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, "Title");
                titleLabel.Style = (Style)FindResource(parentValues, "ItemHeader");
                Grid.SetRow(titleLabel, 1);
                textStack.Children.Add(titleLabel);

                var subtitleLabel = new Label();
                subtitleLabel.SetBinding(Label.TextProperty, "Subtitle");
                Grid.SetRow(subtitleLabel, 2);
                textStack.Children.Add(subtitleLabel);

                itemGrid.Children.Add(textStack);

                var activeSwitch = new Switch();
                // TwoWay binding: toggling the switch writes the new state back to the item's
                // IsActive.
                activeSwitch.SetBinding(Switch.IsToggledProperty, "IsActive", BindingMode.TwoWay);
                Grid.SetColumn(activeSwitch, 1);
                activeSwitch.Margin = new Thickness(4);
                // Scale shrinks only the rendered switch to 75%, so the layout still reserves its
                // full size inside the 4-unit margin.
                activeSwitch.Scale = 0.75;
                itemGrid.Children.Add(activeSwitch);

                return itemGrid;
            }
        }

        private sealed partial class ItemListTemplate
        {
            internal object[] parentValues;
            internal CommonResources root;

            internal object LoadDataTemplate()
            {
                var title = new Label();
                // The footer is an empty label, and HasUnevenRows lets each cell take its own
                // height.
                var itemList = new ListView { 
                    Footer = title,
                    HasUnevenRows = true,
                };
                var stack = new StackLayout();
                var nameScope = new NameScope();
                NameScope.SetNameScope(stack, nameScope);
                ((INameScope)nameScope).RegisterName("EmployeeView", itemList);
                itemList.StyleId = "EmployeeView";
                // Both the items and the selection come from Manager on the bound context.
                itemList.SetBinding(ListView.ItemsSourceProperty, "Manager.DataItems");
                itemList.SetBinding(ListView.SelectedItemProperty, "Manager.SelectedItem");

                var cellTemplate = new ItemListCellTemplate();
                var itemTemplate = new DataTemplate(cellTemplate.LoadDataTemplate);
                // Cell lookups get three sources ahead of the outer ones: the template, the list
                // and the stack, with parentValues copied in from index 3. With two outer parents
                // the array has 5 entries: [itemTemplate, itemList, stack, p0, p1]. parentValues
                // must not be null, since its Length is read.
                var values = new object[parentValues.Length + 3];
                Array.Copy(parentValues, 0, values, 3, parentValues.Length);
                values[0] = itemTemplate;
                values[1] = itemList;
                values[2] = stack;
                cellTemplate.parentValues = values;
                cellTemplate.root = root;
                // cellTemplate's fields are set before the DataTemplate is assigned, and its
                // LoadDataTemplate runs only later, each time a cell is created.
                itemList.ItemTemplate = itemTemplate;

                stack.Children.Add(itemList);
                return stack;
            }

            internal sealed partial class ItemListCellTemplate
            {
                /// <summary>
                /// Search order for cell resources as built by ItemListTemplate; earlier entries
                /// shadow later ones.
                /// </summary>
                internal object[] parentValues;
                internal CommonResources root;
            }
        }
    }
}
