using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    public class StringToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Convert string to bool
        /// </summary>
        /// <param name="value">String</param>
        /// <returns>True when string is not null or not empty</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value != null && !value.ToString().Equals(""));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
