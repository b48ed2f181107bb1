/*
 * Keeps its Children in step with ItemsSource. A new source, template or selector rebuilds every
 * child, while Add and Remove notifications with known positions insert or remove only the views
 * affected. CreateItemView makes each view, binds it to its item and routes taps to the item
 * commands through a ButtonFrame or a wrapping GesturesContentView.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>
    /// A stack of one view per item of ItemsSource, made from ItemTemplateSelector (by item type) or ItemTemplate,
    /// following the changes of an observable source. A tap on an item runs ItemClickCommand, a long press
    /// ItemLongClickCommand, each with the item.
    /// </summary>
    public class ItemsControl : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ItemsControl), null,
            propertyChanged: (bindable, oldValue, newValue) => ((ItemsControl)bindable).OnItemsSourceChanged((IEnumerable)oldValue, (IEnumerable)newValue));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ItemsControl), null,
            propertyChanged: (bindable, oldValue, newValue) => ((ItemsControl)bindable).Rebuild());
        public static readonly BindableProperty ItemTemplateSelectorProperty = BindableProperty.Create(nameof(ItemTemplateSelector), typeof(TemplateSelector), typeof(ItemsControl), null,
            propertyChanged: (bindable, oldValue, newValue) => ((ItemsControl)bindable).Rebuild());
        public static readonly BindableProperty ItemClickCommandProperty = BindableProperty.Create(nameof(ItemClickCommand), typeof(ICommand), typeof(ItemsControl));
        public static readonly BindableProperty ItemLongClickCommandProperty = BindableProperty.Create(nameof(ItemLongClickCommand), typeof(ICommand), typeof(ItemsControl));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public TemplateSelector ItemTemplateSelector
        {
            get { return (TemplateSelector)GetValue(ItemTemplateSelectorProperty); }
            set { SetValue(ItemTemplateSelectorProperty, value); }
        }

        public ICommand ItemClickCommand
        {
            get { return (ICommand)GetValue(ItemClickCommandProperty); }
            set { SetValue(ItemClickCommandProperty, value); }
        }

        public ICommand ItemLongClickCommand
        {
            get { return (ICommand)GetValue(ItemLongClickCommandProperty); }
            set { SetValue(ItemLongClickCommandProperty, value); }
        }

        /// <summary>
        /// Moves the change subscription from the old source to the new one, so changes to a source
        /// no longer shown stop reaching the control.
        /// </summary>
        private void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            Rebuild();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    // Items go in at consecutive positions: two items added at index 3 become
                    // children 3 and 4.
                    for (int i = 0; i < e.NewItems.Count; i++)
                        Children.Insert(e.NewStartingIndex + i, CreateItemView(e.NewItems[i]));
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    // Removing at the same index each time works because later children shift
                    // down: removing 2 items at index 1 takes out the children at 1 and 2.
                    for (int i = 0; i < e.OldItems.Count; i++)
                        Children.RemoveAt(e.OldStartingIndex);
                    break;
                // Replace, Move and Reset, and any Add or Remove without a position, rebuild every
                // child.
                default:
                    Rebuild();
                    break;
            }
        }

        private void Rebuild()
        {
            // Clearing comes first, so a null source leaves the control empty.
            Children.Clear();
            if (ItemsSource == null)
                return;
            foreach (var item in ItemsSource)
                Children.Add(CreateItemView(item));
        }

        private View CreateItemView(object item)
        {
            // When the selector is unset or gives null, ItemTemplate is used.
            var template = ItemTemplateSelector?.SelectTemplate(item) ?? ItemTemplate;
            var content = template?.CreateContent();
            // Without a template, or when the template makes neither a View nor a ViewCell, the
            // item is shown as a Label with its ToString text.
            var view = (content as ViewCell)?.View ?? content as View ?? new Label { Text = item?.ToString() };
            // Setting the item directly makes the view bind to the item rather than to the
            // control's own context.
            view.BindingContext = item;

            // A frame that handles touches itself gets the item commands; any other view is wrapped in one that does.
            if (view is ButtonFrame frame && frame.ClickCommand == null && frame.LongClickCommand == null)
            {
                // Only a ButtonFrame with neither command set is bound here. A frame with a
                // command of its own keeps it and is wrapped like any other view.
                frame.SetBinding(ButtonFrame.ClickCommandProperty, new Binding(nameof(ItemClickCommand), source: this));
                frame.SetBinding(ButtonFrame.LongClickCommandProperty, new Binding(nameof(ItemLongClickCommand), source: this));
                return frame;
            }
            // The wrapper gets the item as its own BindingContext because its commands run with
            // it.
            var gestures = new GesturesContentView { Content = view, BindingContext = item };
            // Binding to this control instead of copying values lets later changes of
            // ItemClickCommand reach existing item views.
            gestures.SetBinding(GesturesContentView.ClickCommandProperty, new Binding(nameof(ItemClickCommand), source: this));
            gestures.SetBinding(GesturesContentView.LongClickCommandProperty, new Binding(nameof(ItemLongClickCommand), source: this));
            return gestures;
        }
    }
}
