/*
 * Configures a native Android EditText for a CustomDecimalEntry. The InputType flags, input filter
 * and key listener follow the entry's AllowNegative, AllowFraction and NumberOfDecimals values.
 * They are set when the element is attached and rebuilt when any of those properties change.
 * DecimalFilter checks each edit by building the text that would result and matching it against a
 * regex made from the current culture's decimal separator. An edit that fails the check is
 * replaced by an empty string.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using Java.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ALRINOR.Renvirio.UIControls.XForms;
using Application = Android.App.Application;
using ALRINOR.Renvirio.XForms;
using System.Diagnostics.CodeAnalysis;
using Java.Lang;
using System.Drawing;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity")]
    public class CustomDecimalEntryRenderer : EntryRenderer
    {
        private EditText _native;

        public CustomDecimalEntryRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            
            if (e.NewElement is null) 
            {
                return;
            }

            // Cached so property changes can update the native control. It stays null until an
            // element is attached.
            _native = Control;

            // Assigning ClassNumber first clears any flags set earlier. The sign and decimal flags
            // are then added from the element.
            _native.InputType = InputTypes.ClassNumber;
            if((e.NewElement as CustomDecimalEntry).AllowNegative)
            {
                _native.InputType |= InputTypes.NumberFlagSigned;
            }
            if ((e.NewElement as CustomDecimalEntry).AllowFraction)
            {
                _native.InputType |= InputTypes.NumberFlagDecimal;
                _native.SetFilters(new IInputFilter[] { new DecimalFilter((e.NewElement as CustomDecimalEntry).NumberOfDecimals, (e.NewElement as CustomDecimalEntry).AllowNegative) });
                // The key listener is built after the flags are set, because it reads the signed
                // and decimal flags to decide which characters are accepted.
                _native.KeyListener = DigitsKeyListener.GetInstance(Locale.Default, _native.InputType.HasFlag(InputTypes.NumberFlagSigned), _native.InputType.HasFlag(InputTypes.NumberFlagDecimal));
            }

            if (e.NewElement.FontFamily != null)
            {
                // FontFamily is treated as a path inside the app's assets.
                Typeface customFont = Typeface.CreateFromAsset(Application.Context.Assets, e.NewElement.FontFamily);
                _native.Typeface = customFont;
            }

            if (Control != null)
            {
                Control.SetSingleLine(true);
                Control.HorizontalScrollBarEnabled = false;
                Control.VerticalScrollBarEnabled = false;
            }
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            
            if (_native is null)
            {
                return;
            }
            if(e.PropertyName==CustomDecimalEntry.AllowNegativeProperty.PropertyName)
            {
                if ((sender as CustomDecimalEntry).AllowNegative)
                {
                    _native.InputType |= InputTypes.NumberFlagSigned;
                }
                else
                {
                    // Clears only the signed flag and leaves the other InputType bits as they are.
                    _native.InputType &= ~InputTypes.NumberFlagSigned;
                }
            }
            if(e.PropertyName==CustomDecimalEntry.AllowFractionProperty.PropertyName)
            {
                if ((sender as CustomDecimalEntry).AllowFraction)
                {
                    _native.InputType |= InputTypes.NumberFlagDecimal;
                }
                else
                {
                    _native.InputType &= ~InputTypes.NumberFlagDecimal;
                }
            }
            // Any of these three changes rebuilds both the filter and the key listener. This runs
            // after the flag updates above, so the listener sees the new flags.
            if(e.PropertyName==CustomDecimalEntry.NumberOfDecimalsProperty.PropertyName || e.PropertyName==CustomDecimalEntry.AllowNegativeProperty.PropertyName || e.PropertyName==CustomDecimalEntry.AllowFractionProperty.PropertyName)
            {
                _native.SetFilters(new IInputFilter[] { new DecimalFilter((sender as CustomDecimalEntry).NumberOfDecimals, (sender as CustomDecimalEntry).AllowNegative) });
                _native.KeyListener = DigitsKeyListener.GetInstance(Locale.Default, _native.InputType.HasFlag(InputTypes.NumberFlagSigned), _native.InputType.HasFlag(InputTypes.NumberFlagDecimal));
            }
        }

    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    [SuppressMessage("Microsoft.Design", "CA2000:DisposeObjectsBeforeLosingScope")]
    public class DecimalFilter : Java.Lang.Object, IInputFilter
    {
        private bool allowNegative;
        /// <summary>
        /// Always replaced in the constructor.
        /// </summary>
        private string regex = "^-?(\\d*\\" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "*)?\\d{0," + 1 + "}?$";

        /// <summary>
        /// digitsAfterZero limits the digits after the separator. With "." as the separator and 2
        /// digits, the pattern becomes ^-?(\d*\.?)?\d{0,2}?$. That accepts "12", "12.3" and "12.34"
        /// but rejects "12.345". Without allowNegative, the leading "-?" is dropped.
        /// </summary>
        public DecimalFilter(int digitsAfterZero, bool allowNegativeVal)
        {
            this.allowNegative = allowNegativeVal;
            if (allowNegative)
            {
                regex = "^-?(\\d*\\" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "?)?\\d{0," + digitsAfterZero + "}?$";
            }
            else
            {
                regex = "^(\\d*\\" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "?)?\\d{0," + digitsAfterZero + "}?$";
            }
        }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // Builds the text as it would look after the edit. With dest "1.2", dstart = dend = 3
            // and source "5", the result is "1.25".
            string result = dest.ToString().Substring(0, dstart) + source.ToString().Substring(start, end - start) + dest.ToString().Substring(dend);
            // When the field is empty, any input passes the regex check.
            if (Regex.IsMatch(result, regex) || (dest).ToString().Equals(""))
            {
                // A lone "-" passes only when the source start equals dstart. When the source
                // slice starts at 0, that admits "-" only at the very beginning of the text.
                if (source.ToString().Equals("-") && start == dstart || !source.ToString().Equals("-"))
                {
                    return new Java.Lang.String(source.ToString());
                }
            }
            // Returning an empty string rejects the edit and leaves the field unchanged.
            return new Java.Lang.String(string.Empty);
        }
    }
}
