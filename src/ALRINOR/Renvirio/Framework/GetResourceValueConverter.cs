using System;
using System.Globalization;
using ALRINOR.Renvirio.AppCore;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Value converter to output a string resource based on the given parameter.
    /// </summary>
    public sealed class GetResourceValueConverter : MvxValueConverter
    {
        /// <summary>
        /// The string value provider.
        /// </summary>
        private static IStringValueProvider s_Provider = null;

        /// <summary>
        /// Gets the string value provider.
        /// </summary>
        private IStringValueProvider Provider
        {
            get { return s_Provider ?? (s_Provider = Mvx.Resolve<IStringValueProvider>()); }
        }

        /// <summary>
        /// Returns a resource string based on the parameter.
        /// </summary>
        /// <param name="value">The value object.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">The resource key.</param>
        /// <param name="culture">Culture to use for conversion.</param>
        /// <returns>The found resource value.</returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str;

            string key = parameter != null ? parameter.ToString() : null;
            
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("Parameter Null or empty");
            }
            else
            {               
                this.Provider.TryGetProperty(key, out str);
                return str;
            }
        }
    }
}
