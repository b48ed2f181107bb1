/*
 * Builds, in code, the view for one device list item: a grid with three columns holding an icon,
 * the device's name above its connection status, and a settings icon, each bound by name to
 * properties of the item's binding context, with colors, styles and the converter looked up
 * through FindResource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.XForms;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
		internal object LoadDeviceItemTemplate()
		{
			var grid = new Grid();

			// The trigger compares the bound IsSelected value with the string "True" and sets the
			// Accent background only while they match.
			var selectedTrigger = new DataTrigger(typeof(Grid))
			{
				Binding = new Binding("IsSelected"),
				Value = "True"
			};
			selectedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("Accent") });
			grid.Triggers.Add(selectedTrigger);

			// The two Auto columns fit the icons, and the middle star column takes the remaining
			// width.
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			grid.ColumnDefinitions.Add(new ColumnDefinition());
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			// The separator has no column set, so it starts in column 0 and spans all three
			// columns; the -6 bottom margin draws the line below the row's lower edge.
			var separator = new BoxView
			{
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.End,
				Color = (Color)FindResource("LineLight"),
				Margin = new Thickness(10, 0, 10, -6)
			};
			Grid.SetColumnSpan(separator, 3);
			grid.Children.Add(separator);

			var deviceImage = new Image
			{
				HeightRequest = 24,
				WidthRequest = 24,
				Margin = new Thickness(10, 0, 0, 0),
				VerticalOptions = LayoutOptions.Center
			};
			// The item's Image value passes through the "Images" converter resource to become the
			// image source.
			deviceImage.SetBinding(Image.SourceProperty, new Binding("Image", converter: (IValueConverter)FindResource("Images")));
			grid.Children.Add(deviceImage);

			var textStack = new StackLayout
			{
				Margin = new Thickness(0, 4, 0, 0),
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(textStack, 1);

			var nameLabel = new Label { Style = (Style)FindResource("ItemHeader") };
			nameLabel.SetBinding(Label.TextProperty, "Name");
			textStack.Children.Add(nameLabel);

			var statusLabel = new Label { Style = (Style)FindResource("LightText") };
			statusLabel.SetBinding(Label.TextProperty, "ConnectionStatus");
			textStack.Children.Add(statusLabel);

			grid.Children.Add(textStack);

			var settingsImage = new Image
			{
				Source = (ImageSource)new ImageResourceExtension { Source = "Menu_Points_Light" }.ProvideValue(null),
				Margin = new Thickness(4),
				WidthRequest = 32,
				HeightRequest = 32,
				HorizontalOptions = LayoutOptions.End
			};
			// The settings icon shows only while IsConnected is true, and tapping it runs the
			// item's ShowSettingsCommand.
			settingsImage.SetBinding(VisualElement.IsVisibleProperty, "IsConnected");
			Grid.SetColumn(settingsImage, 2);

			var settingsTap = new TapGestureRecognizer();
			settingsTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowSettingsCommand");
			settingsImage.GestureRecognizers.Add(settingsTap);

			// When IsSettingsButtonClickable is false, the icon gets the Accent background; the
			// tap binding itself stays in place.
			var notClickableTrigger = new DataTrigger(typeof(Image))
			{
				Binding = new Binding("IsSettingsButtonClickable"),
				Value = "False"
			};
			notClickableTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("Accent") });
			settingsImage.Triggers.Add(notClickableTrigger);

			grid.Children.Add(settingsImage);

			return grid;
		}
	}
}
