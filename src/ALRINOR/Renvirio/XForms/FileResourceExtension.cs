/*
 * XAML markup extension that turns an icon name into a FileImageSource for the file Icon plus
 * ".png". It yields null when Icon is null or empty.
 */
using System;
using ALRINOR.Renvirio.XForms.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.XForms
{
    [ContentProperty("Icon")]
    public class FileResourceExtension : IMarkupExtension
    {
        private static IImageSourceProvider m_Provider;
        private IImageSourceProvider Provider => m_Provider ?? (m_Provider = DependencyService.Get<IImageSourceProvider>());

        public FileResourceExtension()
        {
        }

        /// <summary>
        /// This constructor lets XAML pass the name as a positional argument;
        /// ContentProperty("Icon") lets it be given as element content instead.
        /// </summary>
        public FileResourceExtension(string Icon)
        {
            this.Icon = Icon;
        }

        public string Icon { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(Icon)) return null;
            // Example: Icon "gps" gives a FileImageSource whose File is "gps.png".
            return new FileImageSource
            {
                File = Icon + ".png"
            };
        }
    }
}
