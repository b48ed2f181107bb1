/*
 * Negates the bound value by parsing its text as a bool. Null is read as "false" and returns true;
 * text that does not parse, such as "abc", leaves val false and also returns true.
 */
namespace ALRINOR.Renvirio.XForms
{
    using System;
    using System.Globalization;
    using Xamarin.Forms;

    public class InverseBooleanConverter : IValueConverter
    {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        bool val = true;
        Boolean.TryParse((value ?? "false").ToString(), out val);
        return !val;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        throw new NotImplementedException();
      }
    }
}
