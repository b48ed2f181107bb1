/*
 * Provides a numeric text field that keeps a double in step with its text and limits input to
 * signed decimals with a set number of digits before and after the separator. Intialize fixes the
 * culture, creates the DecimalFilter, and then sets the decimal count, input flags and any layout
 * attributes. Each of those setters calls UpdateInputListener, which pushes the digit limits into
 * the shared filter and recomputes the overall length limit. Writing Value formats the number into
 * Text. Typing goes through OnTextChanged, which parses the text back into InternalValue, and both
 * paths raise ValueChanged.
 */
using System;
using System.Globalization;
using System.Linq;

using Android.Text;
using Android.Util;

using Java.Util;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// The digit counts and sign flag only take effect through UpdateInputListener, so they must be
    /// changed through their properties and not through the backing fields.
    /// </summary>
    public class EditTextDecimal : Android.Widget.EditText
    {
        /// <summary>
        /// Only FormatValue reads this, so it affects text written through Value; text the user
        /// types is left exactly as typed.
        /// </summary>
        public bool ShowTrailingZeros { get; set; } = true;

        public EditTextDecimal(Android.Content.Context context) : base(context)
        {
            Intialize(null);
        }

        public EditTextDecimal(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Intialize(attrs);
        }

        public EditTextDecimal(Android.Content.Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Intialize(attrs);
        }
        public EditTextDecimal(IntPtr a, Android.Runtime.JniHandleOwnership b) : base(a, b)
        {
            Intialize(null);
        }

        public int MaxLength
        {
            get
            {
                return m_maxLength;
            }
            set
            {
                m_maxLength = value;
                // AddInputFilter removes any existing filter of the same type first, so each
                // assignment replaces the previous length limit rather than adding another one.
                AddInputFilter(new Android.Text.InputFilterLengthFilter(value));
            }
        }

        public int NumberOfDecimals
        {
            get { return m_numberOfDecimals; }
            set
            {
                m_numberOfDecimals = value;
                // With zero decimals the decimal flag is cleared, so UpdateInputListener adds no
                // separator to the length budget.
                if (m_numberOfDecimals == 0)
                {
                    InputType &= ~InputTypes.NumberFlagDecimal;
                }
                else
                {
                    InputType |= InputTypes.NumberFlagDecimal;
                }

                UpdateInputListener();
            }
        }

        public double Value
        {
            get { return m_dValue; }
            set
            {
                // NaN never compares equal to itself, so assigning NaN always clears the text and
                // raises ValueChanged, even when the value is already NaN.
                if (value != m_dValue)
                {
                    m_dValue = value;
                    // Setting Text re-enters OnTextChanged, which parses the formatted string. For
                    // example, with 5 decimals, 1.234567 is shown as "1.23457", so a second
                    // ValueChanged fires with the rounded value.
                    Text = FormatValue(value);
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Unlike Value, this does not rewrite Text, so text the user is typing is never
        /// reformatted under the cursor.
        /// </summary>
        private double InternalValue
        {
            get { return m_dValue; }
            set
            {
                if (value != m_dValue)
                {
                    m_dValue = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The flags are kept in this class's own field and are read by UpdateInputListener to
        /// decide whether the separator and minus sign count toward the length limit.
        /// </summary>
        public InputTypes InputType
        {
            get { return m_inputType; }
            set
            {
                m_inputType = value;
                UpdateInputListener();
            }
        }

        public int NumberOfPreDecimals
        {
            get { return m_numberOfPreDecimals; }
            set
            {
                m_numberOfPreDecimals = value;
                UpdateInputListener();
            }
        }

        public event EventHandler ValueChanged;

        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);

            try
            {
                // Empty or whitespace text becomes NaN. Partial entries such as "-" or "." fail to
                // parse, and the exception is swallowed, so the last valid value is kept.
                var dValue = string.IsNullOrWhiteSpace(Text) ? double.NaN : double.Parse(Text, m_cultureInfo);
                InternalValue = dValue;
            }
            catch (Exception)
            {

            }
        }

        private void AddInputFilter(IInputFilter filter)
        {
            // Existing filters are kept, and only one filter of the same type is replaced, so the
            // DecimalFilter and the LengthFilter live side by side.
            IInputFilter[] fvFilters = GetFilters();
            IInputFilter[] newFilters = new IInputFilter[] { filter };

            if (fvFilters == null)
            {
                fvFilters = newFilters;
            }
            else
            {
                // remove duplicated filter
                fvFilters = fvFilters.Where((IInputFilter item) => item.GetType() != filter.GetType()).Concat(newFilters).ToArray();
            }

            // register filters
            SetFilters(fvFilters);
        }

        private string FormatValue(double toFormat)
        {
            if (double.IsNaN(toFormat))
            {
                return "";
            }

            // "F" plus the decimal count always produces exactly that many decimals. For example,
            // 2.5 with 5 decimals becomes "2.50000".
            var formatedString = toFormat.ToString("F" + NumberOfDecimals.ToString(), m_cultureInfo);
            // The check for the separator matters because "F0" produces none; without it, "10"
            // would be trimmed to "1". With the separator present, "2.50000" becomes "2.5" and
            // "3.00000" becomes "3".
            if (!ShowTrailingZeros && formatedString.Contains(m_cultureInfo.NumberFormat.NumberDecimalSeparator))
            {
                formatedString = formatedString.TrimEnd('0');

                if (formatedString.EndsWith(m_cultureInfo.NumberFormat.NumberDecimalSeparator))
                {
                    formatedString = formatedString.Substring(0, formatedString.Length - 1);
                }
            }

            return formatedString;
        }

        private void UpdateInputListener()
        {
            // This string is used only for its length, which counts one character for the
            // separator and one for the minus sign when they are allowed.
            string strDigits = InputType.HasFlag(InputTypes.NumberFlagDecimal) && NumberOfDecimals > 0 ? m_cultureInfo.NumberFormat.NumberDecimalSeparator : "";
            bool bIsSigned = InputType.HasFlag(InputTypes.NumberFlagSigned);

            strDigits += bIsSigned ? "-" : "";
            Locale locale = Locale.Default;

            // The key listener always allows a decimal point. The limits on digit counts, signs
            // and separators are enforced by the DecimalFilter instead.
            KeyListener = Android.Text.Method.DigitsKeyListener.GetInstance(locale, bIsSigned, true);
            m_decimalFilter.NumberOfDecimals = NumberOfDecimals;
            m_decimalFilter.NumberOfPreDecimals = NumberOfPreDecimals;
            // For example, a signed field with a one-character separator, 99 pre-decimals and 5
            // decimals gets a limit of 1 + 1 + 99 + 5 = 106 characters.
            MaxLength = strDigits.Length + NumberOfPreDecimals + NumberOfDecimals;
        }

        private void Intialize(IAttributeSet attrs)
        {
            try
            {
                m_dValue = double.NaN;
                // The culture and the filter must exist before NumberOfDecimals is set, because
                // its setter calls UpdateInputListener, which reads both.
                m_cultureInfo = CultureInfo.CurrentCulture;
                m_decimalFilter = new DecimalFilter(m_cultureInfo.NumberFormat.NumberDecimalSeparator[0], NumberOfDecimals);

                NumberOfDecimals = 5;
                NumberOfPreDecimals = 99;
                InputType = InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
                AddInputFilter(m_decimalFilter);

                if (attrs != null)
                {
                    // The custom attributes are read from the app's own namespace. If they are
                    // missing, the defaults are 5 decimals, 99 pre-decimals and a signed field.
                    NumberOfDecimals = attrs.GetAttributeIntValue("http://schemas.android.com/apk/res-auto", "numberOfDecimals", 5);
                    NumberOfPreDecimals = attrs.GetAttributeIntValue("http://schemas.android.com/apk/res-auto", "numberOfPreDecimals", 99);
                    if (attrs.GetAttributeBooleanValue("http://schemas.android.com/apk/res-auto", "signed", true))
                    {
                        InputType |= InputTypes.NumberFlagSigned;
                    }
                    else
                    {
                        InputType &= ~InputTypes.NumberFlagSigned;
                    }

                    var vl = attrs.GetAttributeValue("http://schemas.android.com/apk/res-auto", "value");
                    // The value attribute is parsed with the invariant culture, so layouts use "."
                    // whatever the device culture is. A missing or unparsable value gives NaN.
                    if (double.TryParse(vl, NumberStyles.Any, CultureInfo.InvariantCulture, out double val))
                    {
                        Value = val;
                    }
                    else
                    {
                        Value = double.NaN;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private double m_internalValue;

        private CultureInfo m_cultureInfo;
        private double m_dValue;
        private int m_numberOfDecimals;
        private DecimalFilter m_decimalFilter;

        private InputTypes m_inputType;
        private int m_numberOfPreDecimals;

        private int m_maxLength;
    }
}
