using System;
using System.Drawing;
using Android.Graphics;
using Android.Graphics.Drawables;
using MvvmCross.Platform.Converters;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Value converter to convert between <see cref="bool"/> and <see cref="Android.Graphics.Color"/>.
    /// </summary>
    /// <remarks>
    /// Returns light gray when the <see cref="bool"/> value is true, otherwise transparent.
    /// </remarks>
    public sealed class SelectionToAndroidColorValueConverter : MvxValueConverter<bool, Android.Graphics.Color>
    {
        /// <summary>
        /// Converts a <see cref="bool"/> to an <see cref="Android.Graphics.Color"/>.
        /// </summary>
        /// <param name="value">The selection state.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Culture to use for conversion.</param>
        /// <returns>The color for the selection state.</returns>
        protected override Android.Graphics.Color Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value)
            {
                return Android.Graphics.Color.Transparent;
            }
            else
            {
                return Android.Graphics.Color.LightGray;
            }

            
        }



    }
}
