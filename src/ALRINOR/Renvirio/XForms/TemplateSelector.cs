/*
 * Chooses a DataTemplate for an item by its runtime type. SelectTemplate walks from the item's
 * type up through its base types and returns the first wrapper in Templates whose Type equals that
 * type exactly.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>A data template for the items of one type.</summary>
    public interface IDataTemplateWrapper
    {
        Type Type { get; set; }
        DataTemplate WrappedTemplate { get; set; }
    }

    public class DataTemplateWrapper : IDataTemplateWrapper
    {
        public Type Type { get; set; }
        public DataTemplate WrappedTemplate { get; set; }
    }

    /// <summary>Picks the template of an item by the item's type (or the nearest base type) from Templates.</summary>
    public class TemplateSelector : BindableObject
    {
        /// <summary>
        /// The default value creator gives each selector its own empty collection, so templates can
        /// be added without assigning the property.
        /// </summary>
        public static readonly BindableProperty TemplatesProperty = BindableProperty.Create(nameof(Templates), typeof(Collection<IDataTemplateWrapper>), typeof(TemplateSelector), null,
            defaultValueCreator: bindable => new Collection<IDataTemplateWrapper>());

        public Collection<IDataTemplateWrapper> Templates
        {
            get { return (Collection<IDataTemplateWrapper>)GetValue(TemplatesProperty); }
            set { SetValue(TemplatesProperty, value); }
        }

        public DataTemplate SelectTemplate(object item)
        {
            // Example: with templates only for Base, an item of Derived : Base gets Base's
            // template. Interfaces are never matched, and a null item or no match gives null.
            for (var type = item?.GetType(); type != null; type = type.BaseType)
            {
                foreach (var wrapper in Templates)
                {
                    if (wrapper.Type == type)
                        return wrapper.WrappedTemplate;
                }
            }
            return null;
        }
    }
}
