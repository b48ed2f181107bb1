/*
 * Adds three bindable settings to Entry. By default fractions are allowed, with two decimals, and
 * negative numbers are not. The class only stores these values.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>An entry for decimal numbers; the renderer sets the numeric keyboard and limits the decimals typed.</summary>
    public class CustomDecimalEntry : Entry
    {
        public static readonly BindableProperty AllowNegativeProperty = BindableProperty.Create(nameof(AllowNegative), typeof(bool), typeof(CustomDecimalEntry), false);
        public static readonly BindableProperty AllowFractionProperty = BindableProperty.Create(nameof(AllowFraction), typeof(bool), typeof(CustomDecimalEntry), true);
        /// <summary>
        /// This class does not check Text against any of the three settings; it only holds them for
        /// whatever reads them.
        /// </summary>
        public static readonly BindableProperty NumberOfDecimalsProperty = BindableProperty.Create(nameof(NumberOfDecimals), typeof(int), typeof(CustomDecimalEntry), 2);

        public bool AllowNegative
        {
            get { return (bool)GetValue(AllowNegativeProperty); }
            set { SetValue(AllowNegativeProperty, value); }
        }

        public bool AllowFraction
        {
            get { return (bool)GetValue(AllowFractionProperty); }
            set { SetValue(AllowFractionProperty, value); }
        }

        public int NumberOfDecimals
        {
            get { return (int)GetValue(NumberOfDecimalsProperty); }
            set { SetValue(NumberOfDecimalsProperty, value); }
        }
    }
}
