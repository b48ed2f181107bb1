// Stands in for the Java runtime's java.util (Java.Util): UUID hands on to System.Guid, Locale to CultureInfo.
using System;

namespace Java.Util
{
    public sealed partial class UUID : Java.Lang.Object
    {
        readonly Guid guid;
        UUID(Guid g) { guid = g; }
        /// <summary>
        /// Guid.Parse also accepts forms that Java rejects, such as braces or no hyphens, and it
        /// throws FormatException rather than IllegalArgumentException.
        /// </summary>
        public static UUID FromString(string name) => new UUID(Guid.Parse(name));
        public static UUID RandomUUID() => new UUID(Guid.NewGuid());
        public override string ToString() => guid.ToString();
        public override bool Equals(object obj) => obj is UUID u && u.guid == guid;
        public override int GetHashCode() => guid.GetHashCode();
    }

    public sealed partial class Locale : Java.Lang.Object
    {
        readonly System.Globalization.CultureInfo culture;
        Locale(System.Globalization.CultureInfo culture) { this.culture = culture; }
        public Locale(string language) : this(new System.Globalization.CultureInfo(language)) { }
        public Locale(string language, string country) : this(new System.Globalization.CultureInfo(language + "-" + country)) { }
        public static Locale Default => new Locale(System.Globalization.CultureInfo.CurrentCulture);
        public static Locale English => new Locale("en");
        public static Locale Us => new Locale("en", "US");
        public string Language => culture.TwoLetterISOLanguageName;
        /// <summary>
        /// For a culture with a script, such as zh-Hans-CN, this gives Hans-CN rather than Java's
        /// CN.
        /// </summary>
        public string Country => culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : "";
        public string DisplayName => culture.DisplayName;
        public System.Globalization.CultureInfo Culture => culture;
        public override string ToString() => culture.Name.Replace('-', '_');
    }

    public partial interface IEnumeration : Android.Runtime.IJavaObject
    {
        bool HasMoreElements { get; }
        Java.Lang.Object NextElement();
    }

    public partial class Enumeration : Java.Lang.Object, IEnumeration
    {
        readonly System.Collections.Generic.IEnumerator<Java.Lang.Object> items;
        bool has;
        public Enumeration(System.Collections.Generic.IEnumerable<Java.Lang.Object> items) { this.items = items.GetEnumerator(); has = this.items.MoveNext(); }
        public bool HasMoreElements => has;
        public Java.Lang.Object NextElement()
        {
            if (!has) throw new Java.Util.NoSuchElementException();
            var r = items.Current;
            has = items.MoveNext();
            return r;
        }
    }

    public partial class NoSuchElementException : Java.Lang.RuntimeException { }

    public partial class BitSet : Java.Lang.Object
    {
        readonly System.Collections.Generic.HashSet<int> bits = new System.Collections.Generic.HashSet<int>();
        /// <summary>
        /// A negative index is stored here, whereas Java's BitSet throws IndexOutOfBoundsException.
        /// </summary>
        public void Set(int bitIndex) => bits.Add(bitIndex);
        public void Clear(int bitIndex) => bits.Remove(bitIndex);
        public void Clear() => bits.Clear();
        public bool Get(int bitIndex) => bits.Contains(bitIndex);
        public int Cardinality() => bits.Count;
    }
}
