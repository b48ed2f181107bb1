// Stands in for the Android text input types (Android.Text: InputTypes, IInputFilter, ISpanned;
// Android.Text.Method: IKeyListener, DigitsKeyListener) and Java.Util.Locale, which this stand-in lacked
// (added for part 019's CustomDecimalEntryRenderer).
using System;
using System.Globalization;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        NumberFlagSigned = 4096, NumberFlagDecimal = 8192, TextFlagMultiLine = 131072,
    }

    /// <summary>Text with markup; here the text alone.</summary>
    public interface ISpanned : Java.Lang.ICharSequence { }

    /// <summary>Decides what an edit puts into the text: the replacement for source[start, end) at dest[dstart, dend).</summary>
    public interface IInputFilter : Android.Runtime.IJavaObject
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }
}

namespace Android.Text.Method
{
    public interface IKeyListener { }

    /// <summary>Accepts digits, and the sign and decimal separator of the locale where asked.</summary>
    public class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        DigitsKeyListener(string accepted) { AcceptedChars = accepted; }

        public string AcceptedChars { get; }

        public static DigitsKeyListener GetInstance(Java.Util.Locale locale, bool sign, bool @decimal)
        {
            var format = (locale?.Culture ?? CultureInfo.CurrentCulture).NumberFormat;
            return new DigitsKeyListener("0123456789" + (sign ? format.NegativeSign + format.PositiveSign : "") + (@decimal ? format.NumberDecimalSeparator : ""));
        }
    }
}

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        Locale(CultureInfo culture) { Culture = culture; }

        internal CultureInfo Culture { get; }

        public static Locale Default => new Locale(CultureInfo.CurrentCulture);

        public override string ToString() => Culture.Name.Replace('-', '_');
    }
}
