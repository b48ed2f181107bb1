/*
 * Turns a bool binding into Android view visibility: true gives Visible and false gives Gone.
 * Passing the string "true" as the converter parameter inverts the mapping, both when converting
 * and when converting back.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace ALRINOR.Renvirio.Framework
{
    public sealed class BoolToVisibilityValueConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            var paramString = parameter as string;
            // Only the exact string "true" inverts. For example, value true with parameter "true"
            // becomes false and returns Gone, while a parameter of "True" or a non-string leaves
            // the value as it is.
            if (paramString != null && paramString == "true")
                value = !value;
            return value ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override bool ConvertBack(ViewStates value, Type targetType, object parameter, CultureInfo culture)
        {
            var paramString = parameter as string;
            // Invisible and Gone both count as not visible, so either one converts back to false,
            // or to true when inverted.
            var visible = value == ViewStates.Visible;
            return paramString != null && paramString == "true" ? !visible : visible;
        }
    }
}
