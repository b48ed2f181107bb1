using System;
using System.Globalization;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Value converter to convert any NullableDateTime into a string,
    /// uses the given parameter as format string for the DateTime.
    /// </summary>
    public sealed class NullableDateTimeValueConverter : MvvmCross.Platform.Converters.MvxValueConverter<DateTime?, string>
    {
        /// <summary>
        /// Converts a <see cref="DateTime"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">The Nullable DateTime value.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">Format string.</param>
        /// <param name="culture">Culture to use for conversion.</param>
        /// <returns>String representation of the Nullable DateTime value.</returns>
        protected override string Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.HasValue)
            {
                return value.Value.ToString(parameter as String);
            }
            else
            {
                // Use a place holder, so any user that does not have the correct date format will still
                // be able to see some representation of a NULL datetime...
                DateTime dummyDate = new DateTime(1111, 11, 11, 11, 11, 11);
                return dummyDate.ToString(parameter as String).Replace("1", "x");
            }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value">The Nullable DateTime value.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">Format string.</param>
        /// <param name="culture">Culture to use for conversion.</param>
        /// <returns>No return value, Not implemented.</returns>
        protected override DateTime? ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
