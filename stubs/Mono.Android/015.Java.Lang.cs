// Stands in for the Java reflection that Mono.Android exposes on peers (Java.Lang.Object.Class,
// Class.GetDeclaredMethods, Java.Lang.Reflect.Method) and for the Stream.IsDataAvailable extension:
// the members part 015's Bluetooth adapter calls. Reflection hands on to .NET reflection over the
// stand-in's own types (Java method names are the .NET names with a lower-case first letter).
using System;
using System.Linq;
using System.Reflection;

namespace Java.Lang
{
    public partial class Object
    {
        public Class Class => new Class(GetType());
    }

    public sealed class Class : Object
    {
        readonly Type type;

        internal Class(Type type) { this.type = type; }

        public string Name => type.FullName;

        public Java.Lang.Reflect.Method[] GetDeclaredMethods() =>
            type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName)
                .Select(m => new Java.Lang.Reflect.Method(m))
                .ToArray();
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Method : Java.Lang.Object
    {
        readonly MethodInfo method;

        internal Method(MethodInfo method) { this.method = method; }

        public string Name => char.ToLowerInvariant(method.Name[0]) + method.Name.Substring(1);

        public Java.Lang.Object Invoke(Java.Lang.Object obj, params object[] args) =>
            method.Invoke(method.IsStatic ? null : obj, args) as Java.Lang.Object;
    }
}

namespace System.IO
{
    public static class JavaStreamExtensions
    {
        /// <summary>True when a read would not block: socket data waiting, or bytes left in a seekable stream.</summary>
        public static bool IsDataAvailable(this Stream stream)
        {
            if (stream is System.Net.Sockets.NetworkStream ns)
                return ns.DataAvailable;
            return stream.CanSeek && stream.Position < stream.Length;
        }
    }
}
