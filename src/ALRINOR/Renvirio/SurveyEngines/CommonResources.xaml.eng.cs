/*
 * Builds in code the view for a two-line list item. A StackLayout turns its background to the
 * "Accent" resource while the bound IsSelected matches "True", and a tap runs the bound
 * ClickCommand. Inside are a title, a word-wrapped description and a thin separator line. Every
 * styled value comes from FindResource, which searches the parent values first and then the
 * application's resources.
 */
using System.Collections.Generic;

using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : ResourceDictionary
	{
		private sealed partial class TwoLineListItemLoader
		{
			internal object LoadDataTemplate()
			{
				StackLayout root = new StackLayout();

				DataTrigger selectedTrigger = new DataTrigger(typeof(StackLayout));
				selectedTrigger.Binding = new Binding("IsSelected");
				selectedTrigger.Value = "True";
				Setter selectedSetter = new Setter();
				selectedSetter.Property = VisualElement.BackgroundColorProperty;
				// The colour is looked up once, when the template is built, and is not looked up
				// again on each selection change.
				selectedSetter.Value = FindResource("Accent");
				selectedTrigger.Setters.Add(selectedSetter);
				root.Triggers.Add(selectedTrigger);

				TapGestureRecognizer tapRecognizer = new TapGestureRecognizer();
				// No command parameter is set, so the item's ClickCommand runs with a null
				// parameter.
				tapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ClickCommand"));
				root.GestureRecognizers.Add(tapRecognizer);

				StackLayout itemLayout = new StackLayout();
				itemLayout.Margin = new Thickness(20d, 8d, 0d, 8d);

				Label titleLabel = new Label();
				titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
				titleLabel.Style = (Style)FindResource("ItemHeader");
				itemLayout.Children.Add(titleLabel);

				Label descriptionLabel = new Label();
				descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
				descriptionLabel.Style = (Style)FindResource("LightText");
				descriptionLabel.LineBreakMode = LineBreakMode.WordWrap;
				itemLayout.Children.Add(descriptionLabel);

				root.Children.Add(itemLayout);

				BoxView separator = new BoxView();
				separator.HeightRequest = 1d;
				separator.Color = (Color)FindResource("LineLight");
				// The negative top (-0.5) and bottom (-4) margins pull the 1-unit line into the
				// space around it, so it sits tight between items, inset 10 on each side.
				separator.Margin = new Thickness(10d, -0.5, 10d, -4d);
				root.Children.Add(separator);

				return root;
			}

			/// <summary>
			/// Parents are searched in order, and the first match wins. A ResourceDictionary is
			/// searched directly, a VisualElement through its Resources, and any other value is
			/// skipped.
			/// </summary>
			private object FindResource(string key)
			{
				if (parentValues != null)
				{
					foreach (object parent in parentValues)
					{
						ResourceDictionary resources = parent as ResourceDictionary;
						if (resources == null)
						{
							VisualElement element = parent as VisualElement;
							if (element != null)
								resources = element.Resources;
						}
						object value;
						if (resources != null && resources.TryGetValue(key, out value))
							return value;
					}
				}
				object applicationValue;
				if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out applicationValue))
					return applicationValue;
				// A missing key stops the whole template from being built. A value of the wrong
				// type makes the caller's cast throw instead.
				throw new KeyNotFoundException("StaticResource not found for key " + key);
			}
		}

		private sealed partial class SelectableListItemLoader
		{
			internal object[] parentValues;
			internal CommonResources root;

			public SelectableListItemLoader()
			{
			}
		}
	}
}
