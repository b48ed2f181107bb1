// Stands in for the Stream.IsDataAvailable extension that the app's BluetoothDataAdapter calls (the Java
// reflection it also calls, Object.Class, Class.GetDeclaredMethods and Reflect.Method, is in Java.Lang.cs).
using System;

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
