// Stands in for the Android OS text layer (Android.Text): input types, input filters, text watchers,
// editable and spanned text (plain strings here: spans are not kept), and Html (tags are taken off).
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextFlagCapCharacters = 4096, TextFlagCapWords = 8192, TextFlagCapSentences = 16384, TextFlagAutoCorrect = 32768,
        TextFlagMultiLine = 131072, TextFlagNoSuggestions = 524288,
        TextVariationUri = 16, TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144,
        NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16,
        MaskClass = 15, MaskFlags = 16773120, MaskVariation = 4080,
    }

    public partial interface ISpanned : ICharSequence { }
    public partial interface ISpannable : ISpanned { }
    public partial interface IEditable : ICharSequence, ISpannable
    {
        IEditable Append(string text);
        IEditable Replace(int st, int en, string text);
        void Clear();
    }

    /// <summary>Text as a growable string.</summary>
    public partial class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        readonly System.Text.StringBuilder text;
        public SpannableStringBuilder(string text) { this.text = new System.Text.StringBuilder(text ?? ""); }
        public SpannableStringBuilder(ICharSequence text) : this(text?.ToString()) { }
        public int Length() => text.Length;
        public char CharAt(int index) => text[index];
        public IEditable Append(string s) { text.Append(s); return this; }
        public IEditable Replace(int st, int en, string s) { text.Remove(st, en - st).Insert(st, s); return this; }
        public void Clear() => text.Clear();
        public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => text.ToString();
    }

    public partial class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string text;
        public SpannableString(string text) { this.text = text ?? ""; }
        public SpannableString(ICharSequence text) : this(text?.ToString()) { }
        public int Length() => text.Length;
        public char CharAt(int index) => text[index];
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => text;
    }

    public partial interface IInputFilter : IJavaObject
    {
        /// <summary>The replacement for source[start..end) put into dest[dstart..dend), or null to take it as it is.</summary>
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String("");
            if (keep >= end - start) return null;
            // Android's LengthFilter steps back one character rather than end the kept text on the
            // first half of a surrogate pair; this stub cuts at exactly keep characters.
            return new Java.Lang.String(source.ToString().Substring(start, keep));
        }
    }

    public partial interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public partial class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public partial class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public static partial class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;
        public sealed partial class TruncateAt : Java.Lang.Object
        {
            TruncateAt(string name) { this.name = name; }
            readonly string name;
            public static TruncateAt Start { get; } = new TruncateAt("START");
            public static TruncateAt Middle { get; } = new TruncateAt("MIDDLE");
            public static TruncateAt End { get; } = new TruncateAt("END");
            public static TruncateAt Marquee { get; } = new TruncateAt("MARQUEE");
            public override string ToString() => name;
        }
    }

    [Flags] public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

    /// <summary>HTML to plain text: line breaks and paragraphs become new lines, other tags are dropped, entities decoded.</summary>
    public static partial class Html
    {
        public static ISpanned FromHtml(string source) => new SpannableString(ToPlain(source));
        /// <summary>
        /// The flags are ignored here; Android puts two new lines between block elements in legacy
        /// mode and one in compact mode, while this stub always puts one.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);
        static string ToPlain(string html)
        {
            if (html == null) return "";
            // Android also breaks lines at other block elements such as div and headings; here
            // only br and a closing p do.
            var s = System.Text.RegularExpressions.Regex.Replace(html, @"<\s*br\s*/?\s*>|</\s*p\s*>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = System.Text.RegularExpressions.Regex.Replace(s, "<[^>]*>", "");
            return System.Net.WebUtility.HtmlDecode(s);
        }
    }
}

namespace Android.Text.Method
{
    public partial interface IKeyListener : IJavaObject { InputTypes InputType { get; } }
    public partial interface ITransformationMethod : IJavaObject { }
    public partial interface IMovementMethod : IJavaObject { }

    /// <summary>Takes the digits, and the sign and decimal separator where allowed.</summary>
    public partial class DigitsKeyListener : Java.Lang.Object, IKeyListener, IInputFilter
    {
        readonly string accepted;
        DigitsKeyListener(string accepted, bool sign, bool @decimal)
        {
            this.accepted = accepted;
            InputType = InputTypes.ClassNumber | (sign ? InputTypes.NumberFlagSigned : 0) | (@decimal ? InputTypes.NumberFlagDecimal : 0);
        }
        public InputTypes InputType { get; }
        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted, false, false);
        public static DigitsKeyListener GetInstance(bool sign, bool @decimal) => new DigitsKeyListener("0123456789" + (sign ? "-+" : "") + (@decimal ? "." : ""), sign, @decimal);
        public static DigitsKeyListener GetInstance(Java.Util.Locale locale, bool sign, bool @decimal)
        {
            var sep = @decimal ? (locale?.Culture ?? System.Globalization.CultureInfo.InvariantCulture).NumberFormat.NumberDecimalSeparator : "";
            return new DigitsKeyListener("0123456789" + (sign ? "-+" : "") + sep, sign, @decimal);
        }
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var s = source.ToString().Substring(start, end - start);
            var kept = new System.Text.StringBuilder();
            foreach (var c in s) if (accepted.IndexOf(c) >= 0) kept.Append(c);
            // Only drops characters outside the accepted set; Android's DigitsKeyListener also
            // drops a sign that is not first and any decimal point after the first.
            return kept.Length == s.Length ? null : new Java.Lang.String(kept.ToString());
        }
    }

    public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }

    public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
