/*
 * Builds the visual tree for a selectable list item: a ButtonFrame with its own name scope wraps a
 * two-column grid holding a separator, a name/description stack and a settings image.
 * FindStaticResource resolves resources while the tree is built, first in the elements passed with
 * each call, then in parentValues, then in the application; a missing key throws.
 * CreateBackgroundTrigger packages the repeated DataTrigger that sets a background color from a
 * resource key. Item bindings control visibility, clickability, the locked and selected
 * backgrounds, and the settings button's visibility, highlight, command and image.
 */
using System;
using System.Collections.Generic;
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines {
	public partial class CommonResources : global::Xamarin.Forms.ResourceDictionary {

		private sealed partial class SelectableListItemLoader {

			internal object LoadDataTemplate() {
				var buttonFrame = new ButtonFrame();
				var nameScope = new NameScope();
				NameScope.SetNameScope(buttonFrame, nameScope);
				buttonFrame.SetValue(Layout.PaddingProperty, new Thickness(0.0));

				var rootGrid = new Grid();
				rootGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
				// Enablement tracks IsButtonClickable. The first trigger below also paints a
				// non-clickable item Accent, the same color used for selection.
				rootGrid.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsButtonClickable"));
				rootGrid.Triggers.Add(CreateBackgroundTrigger(typeof(Grid), "IsButtonClickable", "False", "Accent", rootGrid, buttonFrame));
				// The triggers are added in this order: not clickable gives Accent, locked gives
				// LightGray, selected gives Accent. Each color is resolved once, now, with the
				// grid and frame under construction searched first.
				rootGrid.Triggers.Add(CreateBackgroundTrigger(typeof(Grid), "IsLocked", "True", "LightGray", rootGrid, buttonFrame));
				rootGrid.Triggers.Add(CreateBackgroundTrigger(typeof(Grid), "IsSelected", "True", "Accent", rootGrid, buttonFrame));
				rootGrid.ColumnDefinitions.Add(new ColumnDefinition());
				// Column 0 takes the remaining width, and column 1 is sized by its content.
				rootGrid.ColumnDefinitions.Add(new ColumnDefinition {
					Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")
				});

				var line = new BoxView {
					HeightRequest = 1.0,
					VerticalOptions = LayoutOptions.End
				};
				line.Color = (Color)FindStaticResource("LineLight", line, rootGrid, buttonFrame);
				// With bottom alignment, the -0.5 top and -4 bottom margins let the 1-unit line
				// reach past the row's lower edge; the 10-unit sides inset it from the item's
				// edges.
				line.Margin = new Thickness(10.0, -0.5, 10.0, -4.0);
				Grid.SetColumnSpan(line, 2);
				rootGrid.Children.Add(line);

				var textStack = new StackLayout {
					Margin = new Thickness(20.0, 8.0, 8.0, 8.0)
				};

				var nameLabel = new Label();
				nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
				nameLabel.Style = (Style)FindStaticResource("ItemHeader", nameLabel, textStack, rootGrid, buttonFrame);
				nameLabel.LineBreakMode = LineBreakMode.TailTruncation;
				Grid.SetRow(nameLabel, 1);
				textStack.Children.Add(nameLabel);

				var descriptionLabel = new Label();
				descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
				descriptionLabel.Style = (Style)FindStaticResource("LightText", descriptionLabel, textStack, rootGrid, buttonFrame);
				descriptionLabel.LineBreakMode = LineBreakMode.TailTruncation;
				Grid.SetRow(descriptionLabel, 2);
				textStack.Children.Add(descriptionLabel);

				rootGrid.Children.Add(textStack);

				var settingsImage = new Image();
				// This is the default icon for the settings image; the trigger below replaces it
				// with the item's own Image when there is one.
				settingsImage.Source = (ImageSource)(new ImageResourceExtension {
					Source = "Menu_Points_Light"
				}).ProvideValue(null);
				settingsImage.Margin = new Thickness(4.0);
				settingsImage.WidthRequest = 32.0;
				settingsImage.HeightRequest = 32.0;
				settingsImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsButtonVisible"));
				settingsImage.HorizontalOptions = LayoutOptions.End;

				var tapGesture = new TapGestureRecognizer();
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowProperties"));
				settingsImage.GestureRecognizers.Add(tapGesture);

				settingsImage.Triggers.Add(CreateBackgroundTrigger(typeof(Image), "IsSettingsButtonHighlighted", "True", "Accent", settingsImage, rootGrid, buttonFrame));

				// When StringToBool turns the item's Image into True, the setter applies a binding
				// of Image through the Images converter to Source, overriding the default icon.
				// When the trigger stops matching, the default icon returns.
				var imageTrigger = new DataTrigger(typeof(Image)) {
					Binding = new Binding("Image", converter: (IValueConverter)FindStaticResource("StringToBool", settingsImage, rootGrid, buttonFrame)),
					Value = "True"
				};
				imageTrigger.Setters.Add(new Setter {
					Property = Image.SourceProperty,
					Value = new Binding("Image", converter: (IValueConverter)FindStaticResource("Images", settingsImage, rootGrid, buttonFrame))
				});
				settingsImage.Triggers.Add(imageTrigger);

				rootGrid.Children.Add(settingsImage);

				buttonFrame.Content = rootGrid;
				return buttonFrame;
			}

			/// <summary>
			/// Returns a DataTrigger on targetType that matches when the value at path equals value
			/// and then sets BackgroundColor to the resource at colorKey. The color is looked up
			/// immediately, and parents are the first places searched.
			/// </summary>
			private DataTrigger CreateBackgroundTrigger(Type targetType, string path, string value, string colorKey, params object[] parents) {
				var trigger = new DataTrigger(targetType) {
					Binding = new Binding(path),
					Value = value
				};
				trigger.Setters.Add(new Setter {
					Property = VisualElement.BackgroundColorProperty,
					Value = FindStaticResource(colorKey, parents)
				});
				return trigger;
			}

			/// <summary>
			/// Searches the explicitly passed parents first (the callers order them innermost
			/// element outward), then parentValues, then Application.Current.Resources. A key found
			/// nowhere throws KeyNotFoundException.
			/// </summary>
			private object FindStaticResource(string key, params object[] parents) {
				object resource;
				if (TryFindResource(key, parents, out resource) || TryFindResource(key, parentValues, out resource))
					return resource;

				var application = Application.Current;
				if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out resource))
					return resource;

				throw new KeyNotFoundException(string.Format("StaticResource not found for key {0}", key));
			}

			/// <summary>
			/// Walks parents in order and returns on the first dictionary that contains key. Each
			/// entry is taken as a ResourceDictionary, as a VisualElement's Resources or as an
			/// Application's Resources; an entry matching none of these is skipped. A null array
			/// simply yields false, so FindStaticResource can pass a null parentValues.
			/// </summary>
			private static bool TryFindResource(string key, object[] parents, out object resource) {
				resource = null;
				if (parents == null)
					return false;

				foreach (var parent in parents) {
					var dictionary = parent as ResourceDictionary;
					var element = parent as VisualElement;
					if (element != null)
						dictionary = element.Resources;
					var application = parent as Application;
					if (application != null)
						dictionary = application.Resources;

					if (dictionary != null && dictionary.TryGetValue(key, out resource))
						return true;
				}
				return false;
			}
		}
	}
}
