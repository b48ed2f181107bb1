/*
 * Markup extension that returns the string the IStringValueProvider holds under Key. The provider
 * is resolved once from DependencyService and shared by all instances, and ContentProperty lets
 * Key be written as element content.
 */
using ALRINOR.Renvirio.AppCore;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.XForms
{
    [ContentProperty("Key")]
    public class TransExtension : IMarkupExtension
    {
        private static IStringValueProvider m_Provider;

        public string Key { get; set; }

        private IStringValueProvider Provider => m_Provider ?? (m_Provider = DependencyService.Get<IStringValueProvider>());

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Provider[Key];
        }
    }
}
