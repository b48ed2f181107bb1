/*
 * Builds a selectable list item view in code. It is a two-column grid bound to the item's
 * IsVisible, IsSelected, SelectedCommand, Title and Subtitle properties, with a thin separator
 * line along its bottom and the title and subtitle stacked as text. Colors and styles come from
 * FindStaticResource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
		private View LoadSelectableItemTemplate ()
		{
			var grid = new Grid ();
			grid.SetBinding (VisualElement.IsVisibleProperty, "IsVisible");

			// While the bound IsSelected matches "True", the grid's background takes the Accent
			// resource, and it reverts when the match ends.
			var selectedTrigger = new DataTrigger (typeof (Grid)) {
				Binding = new Binding ("IsSelected"),
				Value = "True"
			};
			selectedTrigger.Setters.Add (new Setter {
				Property = VisualElement.BackgroundColorProperty,
				Value = FindStaticResource ("Accent")
			});
			grid.Triggers.Add (selectedTrigger);

			var tapRecognizer = new TapGestureRecognizer ();
			tapRecognizer.SetBinding (TapGestureRecognizer.CommandProperty, "SelectedCommand");
			grid.GestureRecognizers.Add (tapRecognizer);

			grid.ColumnDefinitions.Add (new ColumnDefinition ());
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });

			// The negative top and bottom margins let the one-unit line sit partly outside the
			// grid's bottom edge, and the column span stretches it across both columns.
			var separator = new BoxView {
				HeightRequest = 1d,
				VerticalOptions = LayoutOptions.End,
				Color = (Color)FindStaticResource ("LineLight"),
				Margin = new Thickness (10d, -0.5, 10d, -4d)
			};
			Grid.SetColumnSpan (separator, 2);
			grid.Children.Add (separator);

			var textStack = new StackLayout {
				Margin = new Thickness (20d, 8d, 0d, 8d)
			};

			var titleLabel = new Label ();
			titleLabel.SetBinding (Label.TextProperty, "Title");
			titleLabel.Style = (Style)FindStaticResource ("ItemHeader");
			Grid.SetRow (titleLabel, 1);
			textStack.Children.Add (titleLabel);

			var subtitleLabel = new Label ();
			subtitleLabel.SetBinding (Label.TextProperty, "Subtitle");
			subtitleLabel.Style = (Style)FindStaticResource ("LightText");
			Grid.SetRow (subtitleLabel, 2);
			textStack.Children.Add (subtitleLabel);

			grid.Children.Add (textStack);
			return grid;
		}

		/// <summary>
		/// Looks in this dictionary first, then in Application.Current.Resources, and returns null
		/// when neither holds the key or there is no current application.
		/// </summary>
		private object FindStaticResource (string key)
		{
			object value;
			if (TryGetValue (key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
				return value;
			return null;
		}
	}
}
