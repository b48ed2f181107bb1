/*
 * Converts a System.Drawing color to an Android color for MvvmCross bindings, carrying all four
 * channels across unchanged.
 */
using System;
using System.Drawing;
using Android.Graphics;
using Android.Graphics.Drawables;
using MvvmCross.Platform.Converters;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Value converter to convert a <see cref="System.Drawing.Color"/> to an <see cref="Android.Graphics.Color"/>.
    /// </summary>
    public sealed class SystemColorToAndroidColorValueConverter : MvxValueConverter<System.Drawing.Color, Android.Graphics.Color>
    {
        
        protected override Android.Graphics.Color Convert(System.Drawing.Color value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Android's Color constructor takes red, green, blue and then alpha, so alpha goes
            // last here.
            return new Android.Graphics.Color(value.R, value.G, value.B, value.A);
            
        }
        

    }
}
