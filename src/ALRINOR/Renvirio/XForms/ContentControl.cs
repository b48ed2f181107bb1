/*
 * Builds the control's single child from ContentTemplate each time the template changes. The child
 * then inherits the control's BindingContext.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>A content view whose content is made from ContentTemplate; the content shows the control's BindingContext.</summary>
    public class ContentControl : ContentView
    {
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(ContentControl), null,
            propertyChanged: (bindable, oldValue, newValue) => ((ContentControl)bindable).OnContentTemplateChanged());

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        private void OnContentTemplateChanged()
        {
            var content = ContentTemplate?.CreateContent();
            // A template whose root is a ViewCell gives that cell's View. A null template, or a
            // root that is neither a ViewCell nor a View, leaves Content null.
            Content = (content as ViewCell)?.View ?? content as View;
        }
    }
}
