/*
 * Builds the publishing screen template. It shows a spinner while work is running and otherwise
 * shows the publishing name, an editable feature-service name, a "sharing options" heading and a
 * list of checkable locations. Every content control is bound to ShowProgress through the
 * InverseBool converter, so the spinner and the form are meant to appear in turn. The converter
 * and the item template are read from this dictionary each time the factory runs, so both keys
 * must exist by then.
 */
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        internal DataTemplate CreatePublishingTemplate()
        {
            return new DataTemplate(() =>
            {
                // This indexer lookup runs inside the factory, so a missing "InverseBool" entry
                // fails when the template is instantiated, not when CreatePublishingTemplate is
                // called.
                var inverseBool = (IValueConverter)this["InverseBool"];

                var progress = new ActivityIndicator();
                progress.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowProgress"));

                var publishingName = new Label
                {
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    Margin = new Thickness(10, 10, 10, 0)
                };
                publishingName.SetBinding(Label.TextProperty, new Binding("PublishingName"));
                // Passing the same converter in each binding hides the label, the entry, the
                // heading and the list while ShowProgress is true, and shows them while it is
                // false.
                publishingName.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowProgress", converter: inverseBool));

                var featureServiceName = new Entry
                {
                    Margin = new Thickness(40, 0, 40, 0)
                };
                featureServiceName.SetBinding(Entry.TextProperty, new Binding("FeatureServiceName"));
                featureServiceName.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowProgress", converter: inverseBool));

                var sharingOptions = new Label
                {
                    Text = (string)(new TransExtension { Key = "SharingOptions" }).ProvideValue(null),
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    Margin = new Thickness(10, 40, 10, 0)
                };
                sharingOptions.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowProgress", converter: inverseBool));

                var items = new ItemsControl
                {
                    Margin = new Thickness(40, 0, 10, 0)
                };
                items.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items"));
                // Each location is drawn with the dictionary's CheckableGroupedItem template.
                items.ItemTemplate = (DataTemplate)this["CheckableGroupedItem"];
                // Clicking an item runs the SelectPublishLocation command from the screen's
                // binding context.
                items.SetBinding(ItemsControl.ItemClickCommandProperty, new Binding("SelectPublishLocation"));
                items.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowProgress", converter: inverseBool));

                var stack = new StackLayout();
                stack.Children.Add(progress);
                stack.Children.Add(publishingName);
                stack.Children.Add(featureServiceName);
                stack.Children.Add(sharingOptions);
                stack.Children.Add(items);

                // The stack is wrapped in a ScrollView so that a long location list can scroll.
                return new ScrollView { Content = stack };
            });
        }
    }
}
