/*
 * Builds in code the view for one filter condition: an optional join-operator button above a
 * framed card holding a filter-selection row and a condition row. Every control takes its text,
 * visibility, enabled state and commands from bindings resolved against whatever object is the
 * binding context, so no data is set here. The private static helpers make the repeated pieces:
 * the arrow icon, the grey underline, the left-aligned command buttons and the value entries. In
 * the condition row, column 1 holds four alternative value editors, and the context's Show… flags
 * decide which are visible.
 */
using Xamarin.Forms;

using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        private sealed partial class FilterConditionTemplate
        {
            /// <summary>
            /// Each call creates a brand-new control tree and returns its root StackLayout typed as
            /// object, so no controls are shared between items built from this template.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var root = new StackLayout();

                // Sits above the card and shows only while ShowJoinOperatorSelection is true. Its
                // caption follows the nested path SelectedJoinOperator.Name, and tapping runs
                // ChangeJoinOperator.
                var joinOperatorButton = new Button
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 10, 0, 0),
                    BorderRadius = 10
                };
                joinOperatorButton.SetBinding(Button.TextProperty, "SelectedJoinOperator.Name");
                joinOperatorButton.SetBinding(VisualElement.IsVisibleProperty, "ShowJoinOperatorSelection");
                joinOperatorButton.SetBinding(Button.CommandProperty, "ChangeJoinOperator");
                root.Children.Add(joinOperatorButton);

                // The card has a fixed HeightRequest of 100 and 1 unit of padding, so both rows
                // must fit inside that height.
                var frame = new Frame
                {
                    OutlineColor = Color.Black,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(1),
                    CornerRadius = 10f,
                    Margin = new Thickness(10, 5, 10, 0),
                    HeightRequest = 100,
                    HasShadow = true
                };

                var content = new StackLayout();

                // Filter selection row
                var filterRow = new Grid();
                // The star widths give the filter cell 6/7 of the row and the remove icon 1/7. For
                // a 350-wide row, ignoring column spacing, that is 300 and 50.
                filterRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                filterRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                // The arrow, the transparent button and the separator are all stacked in one cell.
                // Children added later draw on top, so the transparent button covers the arrow,
                // and the arrow still shows through it.
                var filterCell = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                Grid.SetColumn(filterCell, 0);
                filterCell.Children.Add(CreateArrowImage());

                var filterButton = new Button
                {
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                filterButton.SetBinding(Button.CommandProperty, "SelectFilter");
                filterButton.SetBinding(Button.TextProperty, "FilterType");
                filterCell.Children.Add(filterButton);
                filterCell.Children.Add(CreateSeparator());
                filterRow.Children.Add(filterCell);

                // The remove icon has no button of its own. The tap recognizer added below is what
                // makes it interactive.
                var removeImage = new Image
                {
                    Source = GetImageResource("ic_minus_black"),
                    Margin = new Thickness(5)
                };
                Grid.SetColumn(removeImage, 1);
                var removeTap = new TapGestureRecognizer();
                removeTap.SetBinding(TapGestureRecognizer.CommandProperty, "RemoveFilter");
                // The path "." binds the command parameter to the binding context itself, so
                // RemoveFilter receives the condition object it should remove.
                removeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                removeImage.GestureRecognizers.Add(removeTap);
                filterRow.Children.Add(removeImage);

                content.Children.Add(filterRow);

                // Condition row
                var conditionRow = new Grid();
                // Star widths of 2 and 3 split the row 2/5 to 3/5. For 350 wide, ignoring column
                // spacing, that is 140 for the condition selector and 210 for the value editor.
                conditionRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                conditionRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });

                var conditionCell = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                Grid.SetColumn(conditionCell, 0);
                conditionCell.Children.Add(CreateArrowImage());

                var conditionButton = CreateTextButton("SelectCondition", "ConditionType");
                conditionCell.Children.Add(conditionButton);
                conditionCell.Children.Add(CreateSeparator());
                conditionRow.Children.Add(conditionCell);

                // The date picker, both entries and the list cell all go into column 1 of the same
                // row. They overlap, so ShowDatePicker, ShowNumericEntry, ShowTextEntry and
                // ShowListAttributeSelection decide what is seen. The date is written back through
                // the two-way DateValue binding.
                var datePicker = new DatePicker
                {
                    Margin = new Thickness(0, 10, 5, 0),
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetColumn(datePicker, 1);
                datePicker.SetBinding(DatePicker.DateProperty, new Binding("DateValue", BindingMode.TwoWay));
                datePicker.SetBinding(VisualElement.IsVisibleProperty, "ShowDatePicker");
                datePicker.SetBinding(VisualElement.IsEnabledProperty, "EntryEnabled");
                conditionRow.Children.Add(datePicker);

                // This entry is the same as the text entry apart from its visibility flag and the
                // numeric keyboard set on the next line.
                var numericEntry = CreateValueEntry("ShowNumericEntry");
                numericEntry.Keyboard = Keyboard.Numeric;
                conditionRow.Children.Add(numericEntry);

                var textEntry = CreateValueEntry("ShowTextEntry");
                conditionRow.Children.Add(textEntry);

                // The list cell is added last, so it draws above the other column-1 editors. Its
                // button displays ConditionValue, the same property the entries edit.
                var listCell = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 10, 5, 0),
                    BackgroundColor = Color.White
                };
                Grid.SetColumn(listCell, 1);
                listCell.SetBinding(VisualElement.IsVisibleProperty, "ShowListAttributeSelection");
                listCell.SetBinding(VisualElement.IsEnabledProperty, "EntryEnabled");
                listCell.Children.Add(CreateArrowImage());

                var listValueButton = CreateTextButton("SelectListValue", "ConditionValue");
                listCell.Children.Add(listValueButton);
                listCell.Children.Add(CreateSeparator());
                conditionRow.Children.Add(listCell);

                content.Children.Add(conditionRow);

                frame.Content = content;
                root.Children.Add(frame);

                return root;
            }

            /// <summary>
            /// Wraps the name in an ImageResourceExtension and casts what ProvideValue returns to
            /// ImageSource. The cast throws if the extension returns a different non-null type.
            /// </summary>
            private static ImageSource GetImageResource(string name)
            {
                var extension = new ImageResourceExtension { Source = name };
                return (ImageSource)extension.ProvideValue(null);
            }

            /// <summary>
            /// The arrow is a 32 by 32 icon pushed to the end of its cell, with a top margin of 8.
            /// </summary>
            private static Image CreateArrowImage()
            {
                return new Image
                {
                    Source = GetImageResource("arrow_down"),
                    WidthRequest = 32,
                    HeightRequest = 32,
                    Margin = new Thickness(4, 8, 0, 0),
                    HorizontalOptions = LayoutOptions.End
                };
            }

            /// <summary>
            /// The separator is a 1-unit-high light grey line. It expands to the bottom of its cell
            /// and acts as an underline for the selector above it.
            /// </summary>
            private static BoxView CreateSeparator()
            {
                return new BoxView
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    Color = Color.FromRgb(214, 214, 214),
                    Margin = new Thickness(5, 0, 5, 5)
                };
            }

            /// <summary>
            /// Builds a transparent button whose command and caption come from the two given
            /// binding paths. Its text alignment is set to Start through the
            /// HorizontalAlignedTextButton property, and its -15 bottom margin lets it extend down
            /// toward the underline.
            /// </summary>
            private static HorizontalAlignedTextButton CreateTextButton(string commandPath, string textPath)
            {
                var button = new HorizontalAlignedTextButton
                {
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(10, 0, 0, -15),
                    Font = Font.SystemFontOfSize(15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };
                button.SetBinding(Button.CommandProperty, commandPath);
                button.SetBinding(Button.TextProperty, textPath);
                button.SetValue(HorizontalAlignedTextButton.HorizontalTextAlignmentProperty, TextAlignment.Start);
                return button;
            }

            /// <summary>
            /// Places the entry in column 1 and binds it two-way to ConditionValue, so typed text
            /// is written back to the context. Visibility comes from the given path, and the
            /// enabled state comes from EntryEnabled.
            /// </summary>
            private static Entry CreateValueEntry(string visibilityPath)
            {
                var entry = new Entry
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0, 10, 5, 0),
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetColumn(entry, 1);
                entry.SetBinding(Entry.TextProperty, new Binding("ConditionValue", BindingMode.TwoWay));
                entry.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                entry.SetBinding(VisualElement.IsEnabledProperty, "EntryEnabled");
                return entry;
            }
        }
    }
}
