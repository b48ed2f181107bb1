// Stands in for the Java runtime's java.util (Java.Util): UUID hands on to System.Guid.
using System;

namespace Java.Util
{
    public sealed partial class UUID : Java.Lang.Object
    {
        readonly Guid guid;
        UUID(Guid g) { guid = g; }
        public static UUID FromString(string name) => new UUID(Guid.Parse(name));
        public static UUID RandomUUID() => new UUID(Guid.NewGuid());
        public override string ToString() => guid.ToString();
        public override bool Equals(object obj) => obj is UUID u && u.guid == guid;
        public override int GetHashCode() => guid.GetHashCode();
    }
}
