/*
 * Builds the visual tree for a radio-style list item without an image: a zero-padding ButtonFrame
 * holding a grid whose single cell stacks a row (radio button, name, description), a settings
 * image at the right edge and a bottom separator. FindResource resolves styles, colors and the
 * Accent brush while the tree is built, through parentValues and then the application. The
 * settings image is shown only while the item's IsActive is true, and tapping it runs the
 * ShowProperties command. IsSelected and IsSettingsButtonHighlighted switch the grid and image
 * backgrounds to Accent.
 */
using System.Collections.Generic;
using Xamarin.Forms;

using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
		private sealed partial class RadioItemNoImageLoader
		{
			internal object LoadDataTemplate()
			{
				ButtonFrame frame = new ButtonFrame();
				frame.Padding = new Thickness(0d);

				Grid grid = new Grid();
				grid.Padding = new Thickness(10d);

				DataTrigger selectedTrigger = new DataTrigger(typeof(Grid));
				selectedTrigger.Binding = new Binding("IsSelected");
				selectedTrigger.Value = "True";
				Setter selectedSetter = new Setter();
				selectedSetter.Property = VisualElement.BackgroundColorProperty;
				selectedSetter.Value = FindResource("Accent");
				selectedTrigger.Setters.Add(selectedSetter);
				grid.Triggers.Add(selectedTrigger);

				StackLayout row = new StackLayout();
				row.Orientation = StackOrientation.Horizontal;
				row.HeightRequest = 40d;

				Button radioButton = new Button();
				radioButton.Style = (Style)FindResource("ButtonRadio");
				radioButton.VerticalOptions = LayoutOptions.Center;
				// OneWay binding: the enabled state follows IsActive, but the button never writes
				// a value back to it.
				radioButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsActive", BindingMode.OneWay));
				row.Children.Add(radioButton);

				StackLayout texts = new StackLayout();
				texts.VerticalOptions = LayoutOptions.Center;

				Label nameLabel = new Label();
				nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
				nameLabel.Style = (Style)FindResource("ItemHeader");
				nameLabel.LineBreakMode = LineBreakMode.TailTruncation;
				nameLabel.Margin = new Thickness(10d, 0d, 20d, 0d);
				texts.Children.Add(nameLabel);

				// Unlike in the hidable variant, this description has no height trigger, so layout
				// alone decides how much space it takes.
				Label descriptionLabel = new Label();
				descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
				descriptionLabel.Style = (Style)FindResource("LightText");
				descriptionLabel.LineBreakMode = LineBreakMode.TailTruncation;
				descriptionLabel.Margin = new Thickness(10d, -4d, 10d, 4d);
				texts.Children.Add(descriptionLabel);

				row.Children.Add(texts);
				grid.Children.Add(row);

				Image settingsImage = new Image();
				settingsImage.Style = (Style)FindResource("MenuButton");
				settingsImage.Margin = new Thickness(4d);
				// Visibility follows IsActive, the same flag that enables the radio button, so an
				// inactive item shows neither an enabled button nor the settings image.
				settingsImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsActive"));
				settingsImage.HorizontalOptions = LayoutOptions.End;

				TapGestureRecognizer settingsTap = new TapGestureRecognizer();
				settingsTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowProperties"));
				settingsImage.GestureRecognizers.Add(settingsTap);

				DataTrigger highlightTrigger = new DataTrigger(typeof(Image));
				highlightTrigger.Binding = new Binding("IsSettingsButtonHighlighted");
				highlightTrigger.Value = "True";
				Setter highlightSetter = new Setter();
				highlightSetter.Property = VisualElement.BackgroundColorProperty;
				highlightSetter.Value = FindResource("Accent");
				highlightTrigger.Setters.Add(highlightSetter);
				settingsImage.Triggers.Add(highlightTrigger);

				grid.Children.Add(settingsImage);

				// The separator is bottom-aligned with a -12 bottom margin, so it is drawn below
				// the content area, inside the grid's 10-unit bottom padding.
				BoxView line = new BoxView();
				line.HeightRequest = 1d;
				line.Color = (Color)FindResource("LineLight");
				line.VerticalOptions = LayoutOptions.End;
				line.Margin = new Thickness(0d, 0d, 0d, -12d);
				grid.Children.Add(line);

				frame.Content = grid;
				return frame;
			}

			/// <summary>
			/// Resolves key from the nearest source: each parentValues entry in order (a
			/// ResourceDictionary directly, a VisualElement through its Resources), then
			/// Application.Current.Resources. A null parentValues goes straight to the application,
			/// and a key found nowhere throws KeyNotFoundException.
			/// </summary>
			private object FindResource(string key)
			{
				object value;
				if (parentValues != null)
				{
					foreach (object parent in parentValues)
					{
						ResourceDictionary dictionary = parent as ResourceDictionary;
						if (dictionary == null)
						{
							VisualElement element = parent as VisualElement;
							if (element != null)
								dictionary = element.Resources;
						}
						if (dictionary != null && dictionary.TryGetValue(key, out value))
							return value;
					}
				}

				Application application = Application.Current;
				if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out value))
					return value;

				throw new KeyNotFoundException("StaticResource not found for key " + key);
			}
		}
	}
}
