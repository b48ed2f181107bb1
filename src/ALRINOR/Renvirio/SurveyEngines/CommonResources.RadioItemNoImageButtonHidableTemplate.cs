/*
 * Builds the visual tree for one radio-style list item: a ButtonFrame wrapping a grid whose
 * children all share one cell. The shared cell holds a row with a radio button, a name and a
 * description, a menu image pinned to the right edge, and a separator line along the bottom.
 * Colors, styles and the converter are looked up through FindResource while the tree is built,
 * searching parentValues in order and then the application resources. IsSelected and
 * IsSettingsButtonHighlighted switch backgrounds to Accent, IsButtonVisible shows the menu image,
 * and tapping that image runs ShowProperties.
 */
using System.Collections.Generic;
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines {
	public partial class CommonResources : ResourceDictionary {
		private sealed partial class RadioItemNoImageButtonHidableLoader {
			internal object LoadDataTemplate () {
				var grid = new Grid {
					Padding = new Thickness (10d),
				};
				// Matches when the bound IsSelected equals the string "True"; the Accent
				// background then covers the whole padded grid and is removed once the condition
				// no longer matches.
				var selectedTrigger = new DataTrigger (typeof (Grid)) {
					Binding = new Binding ("IsSelected"),
					Value = "True",
				};
				selectedTrigger.Setters.Add (new Setter {
					Property = VisualElement.BackgroundColorProperty,
					Value = FindResource ("Accent"),
				});
				grid.Triggers.Add (selectedTrigger);

				var row = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					HeightRequest = 40d,
				};

				var button = new Button {
					Style = (Style)FindResource ("ButtonRadio"),
					VerticalOptions = LayoutOptions.Center,
				};
				button.SetBinding (VisualElement.IsEnabledProperty, "IsActive");
				row.Children.Add (button);

				var texts = new StackLayout {
					VerticalOptions = LayoutOptions.Center,
				};

				var title = new Label ();
				title.SetBinding (Label.TextProperty, "Name");
				title.Style = (Style)FindResource ("ItemHeader");
				title.LineBreakMode = LineBreakMode.TailTruncation;
				title.Margin = new Thickness (10d, 0d, 20d, 0d);
				texts.Children.Add (title);

				var description = new Label ();
				description.SetBinding (Label.TextProperty, "Description");
				description.Style = (Style)FindResource ("LightText");
				description.LineBreakMode = LineBreakMode.TailTruncation;
				description.Margin = new Thickness (10d, -4d, 10d, 4d);
				// The description starts collapsed at height 0. The trigger below raises it to 20
				// only when the StringToBool converter turns Description into True, so otherwise
				// the row shows the name alone.
				description.HeightRequest = 0d;
				var descriptionTrigger = new DataTrigger (typeof (Label)) {
					Binding = new Binding ("Description", converter: (IValueConverter)FindResource ("StringToBool")),
					Value = "True",
				};
				descriptionTrigger.Setters.Add (new Setter {
					Property = VisualElement.HeightRequestProperty,
					Value = 20d,
				});
				description.Triggers.Add (descriptionTrigger);
				texts.Children.Add (description);

				row.Children.Add (texts);
				// The row, the menu image and the line are all added without a row or column. They
				// therefore overlap in the single cell and are placed only by their alignment
				// options.
				grid.Children.Add (row);

				var menuButton = new Image {
					Style = (Style)FindResource ("MenuButton"),
					Margin = new Thickness (4d),
				};
				menuButton.SetBinding (VisualElement.IsVisibleProperty, "IsButtonVisible");
				menuButton.HorizontalOptions = LayoutOptions.End;
				var tapGesture = new TapGestureRecognizer ();
				tapGesture.SetBinding (TapGestureRecognizer.CommandProperty, "ShowProperties");
				menuButton.GestureRecognizers.Add (tapGesture);
				var highlightTrigger = new DataTrigger (typeof (Image)) {
					Binding = new Binding ("IsSettingsButtonHighlighted"),
					Value = "True",
				};
				highlightTrigger.Setters.Add (new Setter {
					Property = VisualElement.BackgroundColorProperty,
					Value = FindResource ("Accent"),
				});
				menuButton.Triggers.Add (highlightTrigger);
				grid.Children.Add (menuButton);

				// The line is aligned to the bottom, and its -12 bottom margin pushes it past the
				// cell's lower edge into the grid's 10-unit padding.
				var line = new BoxView {
					HeightRequest = 1d,
					Color = (Color)FindResource ("LineLight"),
					VerticalOptions = LayoutOptions.End,
					Margin = new Thickness (0d, 0d, 0d, -12d),
				};
				grid.Children.Add (line);

				var buttonFrame = new ButtonFrame ();
				buttonFrame.SetValue (Layout.PaddingProperty, new Thickness (0d));
				buttonFrame.SetValue (ContentView.ContentProperty, grid);
				return buttonFrame;
			}

			/// <summary>
			/// Returns the first match for key. Each parentValues entry is checked in order, used
			/// directly if it is a ResourceDictionary or through its Resources if it is a
			/// VisualElement; other entry types are skipped, and Application.Current.Resources is
			/// checked last. parentValues must be set before use, and a key found nowhere throws
			/// KeyNotFoundException, which aborts LoadDataTemplate.
			/// </summary>
			object FindResource (string key) {
				object value;
				foreach (var parent in parentValues) {
					var dictionary = parent as ResourceDictionary;
					if (dictionary == null) {
						var element = parent as VisualElement;
						if (element != null)
							dictionary = element.Resources;
					}
					if (dictionary != null && dictionary.TryGetValue (key, out value))
						return value;
				}
				if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
					return value;
				throw new KeyNotFoundException ("StaticResource not found for key " + key);
			}
		}
	}
}
