using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALRINOR.Renvirio.UIControls.Platform.Android;
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xunit;

namespace RenvirioConnect.Tests
{
    // Part 019: ItemsControl lays out one view per item and follows the source collection; the draggable
    // list's moves.
    public class UIControlsTests
    {
        private static string[] Texts(ItemsControl control) =>
            control.Children.Select(v => ((Label)((ContentView)v).Content).Text).ToArray();

        [Fact]
        public void ItemsControl_MakesOneViewPerItem_AndFollowsChanges()
        {
            var items = new ObservableCollection<string> { "a", "b" };
            var control = new ItemsControl
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var label = new Label();
                    label.SetBinding(Label.TextProperty, ".");
                    return label;
                }),
                ItemsSource = items,
            };
            Assert.Equal(new[] { "a", "b" }, Texts(control));

            items.Insert(1, "x");
            items.RemoveAt(0);
            Assert.Equal(new[] { "x", "b" }, Texts(control));

            items.Clear();
            Assert.Empty(control.Children);
        }

        [Fact]
        public void ItemsControl_TapRunsItemClickCommandWithItem()
        {
            object clicked = null;
            var control = new ItemsControl { ItemClickCommand = new Command(p => clicked = p), ItemsSource = new[] { 7 } };
            var view = (GesturesContentView)control.Children.Single();
            view.ClickCommand.Execute(view.BindingContext);
            Assert.Equal(7, clicked);
        }

        [Fact]
        public void DraggableListAdapter_MovesTheDraggedItemAmongEqualOnes()
        {
            var items = new List<string> { "a", "b", "a", "c" };
            var adapter = new DraggableListAdapter(null) { ItemsSource = items };
            adapter.SwapItems(2, 3);
            Assert.Equal(new[] { "a", "b", "c", "a" }, items);
            adapter.MoveItem(3, 1);
            Assert.Equal(new[] { "a", "a", "b", "c" }, items);
        }
    }
}
