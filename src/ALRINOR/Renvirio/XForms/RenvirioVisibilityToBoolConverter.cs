/*
 * Maps a RenvirioVisibility to a bool: only Visible gives true, while Invisible and Gone both give
 * false. Any other enum value throws ArgumentOutOfRangeException, and a null input fails the cast
 * before the switch.
 */
using ALRINOR.Renvirio.Framework;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    public class RenvirioVisibilityToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((RenvirioVisibility)value)
            {
                case RenvirioVisibility.Visible: return true;
                case RenvirioVisibility.Invisible: return false;
                case RenvirioVisibility.Gone: return false;
                default: throw new ArgumentOutOfRangeException(nameof(value));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
