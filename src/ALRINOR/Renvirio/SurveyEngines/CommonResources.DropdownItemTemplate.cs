/*
 * Builds a dropdown row template: each time the template is instantiated, a label bound to Name
 * sits above a grid where a picker overlays a down-arrow image, followed by a thin separator line.
 * The separator color comes from GetResourceColor, which looks in this dictionary before the
 * application's resources.
 */
using System.Xml.Serialization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.XForms;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
		private DataTemplate CreateDropdownItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var layout = new StackLayout();

				var nameLabel = new Label
				{
					Margin = new Thickness(30, 15, 0, 0)
				};
				nameLabel.SetBinding(Label.TextProperty, "Name");
				layout.Children.Add(nameLabel);

				// The negative top margin pulls the picker grid up under the name label, and the
				// image and picker share the grid's single cell.
				var grid = new Grid
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					Margin = new Thickness(20, -10, 20, 0)
				};

				var arrowImage = new Image
				{
					Source = (ImageSource)(new ImageResourceExtension { Source = "arrow_down" }).ProvideValue(null),
					WidthRequest = 32,
					HeightRequest = 32,
					Margin = new Thickness(4),
					HorizontalOptions = LayoutOptions.End
				};
				grid.Children.Add(arrowImage);

				var picker = new Picker
				{
					TextColor = Color.Gray
				};
				picker.SetBinding(Picker.ItemsSourceProperty, "DropdownItems");
				picker.SetBinding(Picker.TitleProperty, "DropdownLabel");
				picker.SetBinding(Picker.SelectedItemProperty, "SelectedDropdownValue");
				grid.Children.Add(picker);

				layout.Children.Add(grid);

				var separator = new BoxView
				{
					HeightRequest = 1,
					VerticalOptions = LayoutOptions.End,
					Color = GetResourceColor("LineLight"),
					Margin = new Thickness(10, -0.5, 10, -4)
				};
				layout.Children.Add(separator);

				return layout;
			});
		}

		/// <summary>
		/// Returns Color.Default when neither dictionary has the key, and throws
		/// InvalidCastException if the key exists but holds a non-Color value.
		/// </summary>
		private Color GetResourceColor(string key)
		{
			object value;
			if (TryGetValue(key, out value))
				return (Color)value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return (Color)value;
			return Color.Default;
		}
	}
}
