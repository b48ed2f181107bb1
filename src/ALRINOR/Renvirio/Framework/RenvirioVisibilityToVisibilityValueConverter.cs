/*
 * Converts RenvirioVisibility to Android ViewStates one-to-one, and back again. Visible maps to
 * Visible, Hidden maps to Invisible, which keeps the view's layout space, and Collapsed maps to
 * Gone, which releases it. Any other value throws ArgumentOutOfRangeException in both directions.
 */
using ALRINOR.Renvirio.Utilities;

using System;
using System.Globalization;
using Android.Views;

using MvvmCross.Platform.Converters;

namespace ALRINOR.Renvirio.Framework
{
    public sealed class RenvirioVisibilityToVisibilityValueConverter : MvxValueConverter<RenvirioVisibility, ViewStates>
    {
        protected override ViewStates Convert(RenvirioVisibility value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case RenvirioVisibility.Visible:
                    return ViewStates.Visible;
                case RenvirioVisibility.Hidden:
                    return ViewStates.Invisible;
                case RenvirioVisibility.Collapsed:
                    return ViewStates.Gone;
                default:
                    // An undefined value, such as an integer cast to the enum, throws here instead
                    // of falling back to a default visibility.
                    throw new ArgumentOutOfRangeException("value");
            }
        }

        protected override RenvirioVisibility ConvertBack(ViewStates value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case ViewStates.Visible:
                    return RenvirioVisibility.Visible;
                case ViewStates.Invisible:
                    return RenvirioVisibility.Hidden;
                case ViewStates.Gone:
                    return RenvirioVisibility.Collapsed;
                // ViewStates has only these three named members, so this is reached only for an
                // undefined value.
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
        }
    }
}
