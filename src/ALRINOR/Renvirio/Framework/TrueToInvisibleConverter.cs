/*
 * Hides a view when the bound bool is true and shows it when false. Invisible keeps its layout
 * space, and there is no ConvertBack override.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace ALRINOR.Renvirio.Framework
{
    public class TrueToInvisibleConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
