/*
 * Converter that yields true whenever the bound value is not null, whatever its type or content;
 * an empty string or false still gives true.
 */
namespace ALRINOR.Renvirio.XForms
{
    using System;
    using System.Globalization;
    using Xamarin.Forms;

    public class ObjectToBooleanConverter : IValueConverter
    {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        return value != null;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        throw new NotImplementedException();
      }
    }
}
