/*
 * Binding converter that picks TrueValue or FalseValue from the bound bool and asks the shared
 * IImageSourceProvider for the image source with that name.
 */
using ALRINOR.Renvirio.XForms.Interfaces;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    public class BoolToImageConverter : IValueConverter
    {
        /// <summary>
        /// Static cache: DependencyService is asked once and the result is shared by every
        /// instance; a null result is looked up again on the next use.
        /// </summary>
        private static IImageSourceProvider m_Provider;
        private IImageSourceProvider Provider => m_Provider ?? (m_Provider = DependencyService.Get<IImageSourceProvider>());

        public string TrueValue { get; set; }
        public string FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws on null or non-bool input, so only bool values should be bound here.
            var boolValue = (bool)value;
            return Provider.GetSource(boolValue ? TrueValue : FalseValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
