/*
 * Tests the UI controls through their observable results. ItemsControl must keep one child view
 * per source item as an ObservableCollection changes, and pass the tapped item to
 * ItemClickCommand. DecimalFilter must judge the text an edit would produce while leaving text set
 * from code untouched. Radio buttons must uncheck only buttons sharing their parent layout, and
 * the draggable list adapter must move items by index even when values repeat.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using ALRINOR.Renvirio.UIControls.Platform.Android;
using ALRINOR.Renvirio.UIControls.XForms.Renderers;
using ALRINOR.Renvirio.XForms;
using Android.Text;
using Android.Widget;
using Xamarin.Forms;
using Xunit;

namespace RenvirioConnect.Tests
{
    // UIControls: ItemsControl lays out one view per item and follows the source collection; the draggable
    // list's moves; the decimal entry's filter; the radio button's group.
    public class UIControlsTests
    {
        /// <summary>
        /// Each child is cast to a ContentView wrapping a Label, so a template producing any other
        /// shape makes this throw InvalidCastException.
        /// </summary>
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
                    // Path "." binds Text to the item itself, here the string.
                    label.SetBinding(Label.TextProperty, ".");
                    return label;
                }),
                ItemsSource = items,
            };
            Assert.Equal(new[] { "a", "b" }, Texts(control));

            // Insert at 1 gives a, x, b; removing index 0 then leaves x, b, which the children
            // must match in order.
            items.Insert(1, "x");
            items.RemoveAt(0);
            Assert.Equal(new[] { "x", "b" }, Texts(control));

            // After Clear the control must drop every child rather than keep stale views.
            items.Clear();
            Assert.Empty(control.Children);
        }

        [Fact]
        public void ItemsControl_TapRunsItemClickCommandWithItem()
        {
            object clicked = null;
            // No ItemTemplate is set, yet the single child is still a GesturesContentView whose
            // BindingContext is the item.
            var control = new ItemsControl { ItemClickCommand = new Command(p => clicked = p), ItemsSource = new[] { 7 } };
            var view = (GesturesContentView)control.Children.Single();
            // Executing the click command with the view's BindingContext does what a tap would do.
            view.ClickCommand.Execute(view.BindingContext);
            Assert.Equal(7, clicked);
        }

        [Fact]
        public void DecimalFilter_JudgesTheTextAfterTheEdit_AndKeepsTextSetFromTheViewModel()
        {
            // The separator comes from the current culture, so the cases hold whether it is a
            // point or a comma.
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var filter = new DecimalFilter(2, false);
            // The typed text is appended at the end of dest, and the filter's replacement is
            // returned; "" means the edit is rejected.
            string Edit(string dest, string typed) =>
                filter.FilterFormatted(new Java.Lang.String(typed), 0, typed.Length, new SpannableString(dest), dest.Length, dest.Length).ToString();
            // A second separator is rejected, and so is a third decimal digit; "1" + sep + "25"
            // has two and is kept.
            Assert.Equal("", Edit("1" + sep, sep));
            Assert.Equal("", Edit("1", sep + "234"));
            Assert.Equal("5", Edit("1" + sep + "2", "5"));

            var entry = new EditText(null);
            entry.SetFilters(new IInputFilter[] { filter });
            // Text assigned from code keeps all seven decimals, more than typing would allow.
            entry.Text = "1962" + sep + "2703412";
            Assert.Equal("1962" + sep + "2703412", entry.Text);
        }

        [Fact]
        public void RadioButton_UnchecksOnlyTheOthersInItsLayout()
        {
            // The first layout gets two buttons and the second gets one.
            StackLayout first = new StackLayout(), second = new StackLayout();
            var renderers = new[] { first, first, second }.Select(layout =>
            {
                var button = new ALRINOR.Renvirio.XForms.RadioButton();
                layout.Children.Add(button);
                var renderer = new RadioButtonRenderer(null);
                renderer.SetElement(button);
                return renderer;
            }).ToArray();
            renderers[0].Control.PerformClick();
            renderers[2].Control.PerformClick();   // the other layout's button leaves the first layout's alone
            // Clicking button 1 unchecks button 0 from the same layout, while button 2 stays
            // checked: false, true, true.
            renderers[1].Control.PerformClick();
            Assert.Equal(new[] { false, true, true }, renderers.Select(r => r.Element.Checked));
        }

        [Fact]
        public void DraggableListAdapter_MovesTheDraggedItemAmongEqualOnes()
        {
            var items = new List<string> { "a", "b", "a", "c" };
            var adapter = new DraggableListAdapter(null) { ItemsSource = items };
            // Swapping indexes 2 and 3 gives a, b, c, a.
            adapter.SwapItems(2, 3);
            Assert.Equal(new[] { "a", "b", "c", "a" }, items);
            // The "a" at index 3 is moved to index 1, giving a, a, b, c, so the move follows
            // indexes, not the first equal value.
            adapter.MoveItem(3, 1);
            Assert.Equal(new[] { "a", "a", "b", "c" }, items);
        }
    }
}
