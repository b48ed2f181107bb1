/*
 * Builds the row view for radio-style list items: a grid whose tap runs the bound
 * ButtonClickCommand, holding a styled button and a name label over a thin separator. Both radio
 * templates return that same view, so their root must be set before LoadDataTemplate runs.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
		private sealed class FirstRadioItemTemplate
		{
			internal object[] parentValues;
			internal CommonResources root;

			internal object LoadDataTemplate()
			{
				return CreateRadioItem(root);
			}
		}

		private sealed class SecondRadioItemTemplate
		{
			internal object[] parentValues;
			internal CommonResources root;

			internal object LoadDataTemplate()
			{
				return CreateRadioItem(root);
			}
		}

		private sealed partial class ThirdItemTemplate
		{
			internal object[] parentValues;
			internal CommonResources root;
		}

		private static View CreateRadioItem(ResourceDictionary resources)
		{
			var grid = new Grid
			{
				Margin = new Thickness(10, 0)
			};

			var tapGesture = new TapGestureRecognizer();
			// Paths with no source resolve against each row's BindingContext, which supplies
			// ButtonClickCommand, IsActive and Name.
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ButtonClickCommand"));
			grid.GestureRecognizers.Add(tapGesture);

			var button = new Button
			{
				Style = (Style)resources["ButtonRadio"],
				VerticalOptions = LayoutOptions.Center
			};
			// TwoWay writes changes to the button's IsEnabled back to IsActive.
			button.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsActive", BindingMode.TwoWay));

			var label = new Label
			{
				VerticalOptions = LayoutOptions.Center
			};
			label.SetBinding(Label.TextProperty, new Binding("Name"));

			var stackLayout = new StackLayout
			{
				Margin = new Thickness(0, 8),
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 40,
				Children = { button, label }
			};
			grid.Children.Add(stackLayout);

			var separator = new BoxView
			{
				HeightRequest = 1,
				Color = (Color)resources["LineLight"],
				VerticalOptions = LayoutOptions.End
			};
			// Both children share the grid's single cell, and End pins the line to the cell's
			// bottom.
			grid.Children.Add(separator);

			return grid;
		}
	}
}
