/*
 * Builds in code the row view for auto-connect list items: a two-column grid with a thin separator
 * line across its bottom, a name and description stack on the left and a scaled-down switch on the
 * right. Each of these is bound to properties of the row's binding context. Two nested template
 * holders both call the same builder, passing their root dictionary so that colors and styles
 * resolve through it.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.SurveyEngines {	
	public partial class CommonResources : ResourceDictionary {
		/// <summary>
		/// Searches this dictionary first, then the application's resources. If neither has the
		/// key, it throws, so a missing "LineLight" or "ItemHeader" fails only when a row is built.
		/// </summary>
		private object FindResource (string key)
		{
			object value;
			if (TryGetValue (key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
				return value;
			throw new KeyNotFoundException ("StaticResource not found for key " + key);
		}

		private static Grid CreateAutoConnectItem (CommonResources resources)
		{
			Grid grid = new Grid();
			grid.SetBinding (VisualElement.IsVisibleProperty, "IsVisible");
			grid.ColumnDefinitions.Add (new ColumnDefinition ());
			// The first column takes the remaining width, and the second sizes to the switch.
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });

			BoxView boxView = new BoxView();
			boxView.HeightRequest = 1.0;
			boxView.VerticalOptions = LayoutOptions.End;
			boxView.Color = (Color)resources.FindResource ("LineLight");
			boxView.Margin = new Thickness (10.0, -0.5, 10.0, -4.0);
			Grid.SetColumnSpan (boxView, 2);
			grid.Children.Add (boxView);

			StackLayout stackLayout = new StackLayout();
			stackLayout.Margin = new Thickness (20.0, 8.0, 0.0, 8.0);

			Label label = new Label();
			label.SetBinding (Label.TextProperty, "Name");
			label.Style = (Style)resources.FindResource ("ItemHeader");
			label.SetValue (Grid.RowProperty, 1);
			stackLayout.Children.Add (label);

			Label label2 = new Label();
			label2.SetBinding (Label.TextProperty, "Description");
			label2.SetValue (Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
			label2.SetValue (Grid.RowProperty, 2);
			stackLayout.Children.Add (label2);
			grid.Children.Add (stackLayout);

			Switch @switch = new Switch();
			// With OneWay, the switch shows AutoConnect, but toggling it does not write back to
			// the bound item.
			@switch.SetBinding (Switch.IsToggledProperty, "AutoConnect", BindingMode.OneWay);
			@switch.SetValue (Grid.ColumnProperty, 1);
			@switch.SetValue (View.MarginProperty, new Thickness (4.0));
			@switch.SetValue (VisualElement.ScaleProperty, 0.75);
			grid.Children.Add (@switch);
			return grid;
		}

		private sealed class FirstAutoConnectItemTemplate {
			internal object[] parentValues;
			
			internal CommonResources root;
			public FirstAutoConnectItemTemplate ()
			{
			}
			
			/// <summary>
			/// Each call builds a new grid. The root field must be set first, because the builder
			/// calls FindResource on it.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				return CreateAutoConnectItem (root);
			}
		}
		private sealed class SecondAutoConnectItemTemplate {
			internal object[] parentValues;
			
			internal CommonResources root;
			public SecondAutoConnectItemTemplate ()
			{
			}
			
			internal object LoadDataTemplate ()
			{
				return CreateAutoConnectItem (root);
			}
		}
	}
}
