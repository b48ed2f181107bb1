/*
 * Builds a grouped selectable section: a header grid with a separator, a styled title bound to
 * Name and a hidden menu button. Below the header, an items control renders Items with the
 * SelectableItem template and routes clicks to SelectedCommand. Styles, colors and the item
 * template come from FindResource, which searches the loader's parentValues before the
 * application's resources.
 */
using System.Collections.Generic;
using Xamarin.Forms;

using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class CommonResources : global::Xamarin.Forms.ResourceDictionary
	{
		private sealed partial class GroupSelectableItemLoader
		{
			internal object LoadDataTemplate()
			{
				var section = new StackLayout
				{
					Margin = new Thickness(0d, 0d, 0d, 0d)
				};

				var header = new Grid();
				// The whole header, separator included, hides when the group's IsVisible is false,
				// while the items below stay visible.
				header.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
				header.ColumnDefinitions.Add(new ColumnDefinition());
				header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				var separator = new BoxView
				{
					HeightRequest = 3d,
					VerticalOptions = LayoutOptions.End,
					Color = (Color)FindResource("LineLight"),
					Margin = new Thickness(10d, -0.5, 10d, -4d)
				};
				// Spanning both columns keeps the 3-unit line under both the title and the menu
				// button, and VerticalOptions End pins it to the bottom of the row.
				Grid.SetColumnSpan(separator, 2);
				header.Children.Add(separator);

				var titlePanel = new StackLayout
				{
					Margin = new Thickness(0d, 8d, 0d, 0d)
				};
				var title = new Label
				{
					Style = (Style)FindResource("PageTitle")
				};
				title.SetBinding(Label.TextProperty, new Binding("Name"));
				Grid.SetRow(title, 1);
				titlePanel.Children.Add(title);
				header.Children.Add(titlePanel);

				var menuButton = new ALRINOR.Renvirio.XForms.ImageButton
				{
					IsVisible = false,
					Style = (Style)FindResource("MenuButton"),
					Margin = new Thickness(4d)
				};
				menuButton.SetBinding(ALRINOR.Renvirio.XForms.ImageButton.CommandProperty, new Binding("ItemSelectedCommand"));
				Grid.SetColumn(menuButton, 1);
				header.Children.Add(menuButton);

				section.Children.Add(header);

				var items = new ALRINOR.Renvirio.XForms.ItemsControl
				{
					ItemTemplate = (DataTemplate)FindResource("SelectableItem")
				};
				items.SetBinding(ALRINOR.Renvirio.XForms.ItemsControl.ItemsSourceProperty, new Binding("Items"));
				items.SetBinding(ALRINOR.Renvirio.XForms.ItemsControl.ItemClickCommandProperty, new Binding("SelectedCommand"));
				section.Children.Add(items);

				return section;
			}

			/// <summary>
			/// Each parent is checked either as a dictionary itself or through a VisualElement's
			/// Resources, and the first match wins. With parentValues of {this template, this
			/// CommonResources}, the template is skipped and the lookup hits CommonResources.
			/// Unknown keys end in KeyNotFoundException.
			/// </summary>
			private object FindResource(string key)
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

					object value;
					if (dictionary != null && dictionary.TryGetValue(key, out value))
						return value;
				}

				object applicationValue;
				if (Application.Current != null
					&& Application.Current.Resources != null
					&& Application.Current.Resources.TryGetValue(key, out applicationValue))
					return applicationValue;

				throw new KeyNotFoundException(string.Format("StaticResource not found for key {0}", key));
			}
		}

		private sealed partial class SensorWithImageLoader
		{
			/// <summary>
			/// These fields hold the parent chain and the owning dictionary, set by the
			/// initializer; the empty constructor leaves both null.
			/// </summary>
			internal object[] parentValues;
			internal CommonResources root;

			public SensorWithImageLoader()
			{
			}
		}
	}
}
