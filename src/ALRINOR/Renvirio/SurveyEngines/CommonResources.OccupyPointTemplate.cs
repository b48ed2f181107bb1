/*
 * Builds a template for the occupation settings of a point as a three-column grid in two rows. The
 * first row holds the occupation period in seconds. The second row holds a condition picker drawn
 * as a button over an arrow and an underline, then the condition value in metres. The static
 * method only creates the DataTemplate, and its factory builds a new grid each time the template
 * is instantiated. Each field is bound by path to the item's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines {
	public partial class CommonResources : ResourceDictionary {

		private static DataTemplate CreateOccupyPointTemplate () {
			return new DataTemplate (() => {
				var grid = new Grid ();
				// The star widths 70, 20 and 10 split the width proportionally. For example, 300
				// units available after column spacing give 210, 60 and 30 for the caption or
				// picker, the value entry, and the unit label.
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (70, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (20, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (10, GridUnitType.Star) });

				var occupyLabel = new Label {
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Start,
					FontSize = 14d
				};
				Grid.SetColumn (occupyLabel, 0);
				Grid.SetRow (occupyLabel, 0);
				// The caption is translated with no service provider each time the factory runs,
				// so each instance gets the text for the "OccupyPointForLabel" key at that moment.
				occupyLabel.Text = (string)(new TransExtension { Key = "OccupyPointForLabel" }).ProvideValue (null);
				grid.Children.Add (occupyLabel);

				var periodEntry = new Entry {
					Keyboard = Keyboard.Numeric,
					HorizontalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Margin = new Thickness (0)
				};
				Grid.SetColumn (periodEntry, 1);
				Grid.SetRow (periodEntry, 0);
				// The period is bound as a string through PeriodValueString. Any conversion to a
				// number is done by the bound object.
				periodEntry.SetBinding (Entry.TextProperty, "PeriodValueString");
				grid.Children.Add (periodEntry);

				var secondsLabel = new Label {
					VerticalTextAlignment = TextAlignment.Center,
					Text = "s",
					Margin = new Thickness (0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HorizontalTextAlignment = TextAlignment.Center
				};
				Grid.SetColumn (secondsLabel, 2);
				Grid.SetRow (secondsLabel, 0);
				grid.Children.Add (secondsLabel);

				// conditionGrid has no definitions, so the arrow, the button and the underline
				// share one cell and overlap. With HorizontalOptions End, the arrow shows at the
				// right edge beneath the transparent button.
				var conditionGrid = new Grid {
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				Grid.SetColumn (conditionGrid, 0);
				Grid.SetRow (conditionGrid, 1);

				var arrowImage = new Image {
					Source = (ImageSource)(new ImageResourceExtension { Source = "arrow_down" }).ProvideValue (null),
					WidthRequest = 32d,
					HeightRequest = 32d,
					Margin = new Thickness (4, 8, 0, 0),
					HorizontalOptions = LayoutOptions.End
				};
				conditionGrid.Children.Add (arrowImage);

				var conditionButton = new HorizontalAlignedTextButton ();
				conditionButton.SetBinding (Button.CommandProperty, "SelectCondition");
				conditionButton.SetValue (HorizontalAlignedTextButton.HorizontalTextAlignmentProperty, TextAlignment.Start);
				// The nested path SelectedCondition.Name updates the button text when the whole
				// SelectedCondition value changes.
				conditionButton.SetBinding (Button.TextProperty, "SelectedCondition.Name");
				conditionButton.FontSize = 14d;
				conditionButton.BackgroundColor = Color.Transparent;
				conditionButton.HorizontalOptions = LayoutOptions.FillAndExpand;
				conditionGrid.Children.Add (conditionButton);

				// The 1-unit line is pinned to the bottom with a 7-unit bottom margin, so it sits
				// under the button text.
				var underline = new BoxView {
					HeightRequest = 1d,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.EndAndExpand,
					Color = Color.FromHex ("#D6D6D6"),
					Margin = new Thickness (5, 0, 5, 7)
				};
				conditionGrid.Children.Add (underline);
				grid.Children.Add (conditionGrid);

				var conditionValueEntry = new Entry {
					VerticalOptions = LayoutOptions.End,
					Keyboard = Keyboard.Numeric,
					HorizontalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				Grid.SetColumn (conditionValueEntry, 1);
				Grid.SetRow (conditionValueEntry, 1);
				// The value entry can be switched off through OccupationConditionValueEnabled,
				// while its text stays bound to OccupationConditionValueString.
				conditionValueEntry.SetBinding (VisualElement.IsEnabledProperty, "OccupationConditionValueEnabled");
				conditionValueEntry.SetBinding (Entry.TextProperty, "OccupationConditionValueString");
				conditionValueEntry.Margin = new Thickness (0);
				grid.Children.Add (conditionValueEntry);

				var metresLabel = new Label {
					VerticalTextAlignment = TextAlignment.Center,
					Text = "m",
					Margin = new Thickness (0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HorizontalTextAlignment = TextAlignment.Center
				};
				Grid.SetColumn (metresLabel, 2);
				Grid.SetRow (metresLabel, 1);
				grid.Children.Add (metresLabel);

				// The grid is wrapped in a StackLayout, and that stack is the template's root
				// view.
				var layout = new StackLayout ();
				layout.Children.Add (grid);
				return layout;
			});
		}
	}
}
