// Stands in for the Android OS network layer (Android.Net): connectivity hands on to .NET's view of
// the network interfaces (or ANDROID_STANDIN_NETWORK); URIs to System.Uri.
using System;
using System.Net.NetworkInformation;
using Android.Runtime;

namespace Android.Net
{
    public partial class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The default network, or null when none is up.</summary>
        public NetworkInfo ActiveNetworkInfo
        {
            get
            {
                bool up = Android.App.StandInSettings.NetworkUp ?? NetworkInterface.GetIsNetworkAvailable();
                return up ? new NetworkInfo(true) : null;
            }
        }
    }

    public partial class NetworkInfo : Java.Lang.Object
    {
        public NetworkInfo(bool connected) { IsConnected = connected; }
        public bool IsConnected { get; }
        /// <summary>
        /// This is the same as IsConnected, so a network is never reported as available but
        /// unconnected, or as only connecting.
        /// </summary>
        public bool IsAvailable => IsConnected;
        public bool IsConnectedOrConnecting => IsConnected;
    }

    /// <summary>A URI. content://…/tree/VOLUME:path and …/document/VOLUME:path map to STORAGE/path.</summary>
    public partial class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string s) { text = s; }
        public Uri(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));
        /// <summary>
        /// The path is put in unencoded, so ToString keeps spaces and other characters as they are,
        /// whereas Android's fromFile encodes them (a space becomes %20).
        /// </summary>
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public string Scheme { get { int i = text.IndexOf(':'); return i > 0 ? text.Substring(0, i) : null; } }
        public string Path => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? System.Uri.UnescapeDataString(u.AbsolutePath) : text;
        public string LastPathSegment { get { var p = Path.TrimEnd('/'); return p.Substring(p.LastIndexOf('/') + 1); } }
        public override string ToString() => text;

        internal string LocalPath
        {
            get
            {
                if (Scheme == "file" || Scheme == null) return Path;
                var p = Path;
                foreach (var marker in new[] { "/document/", "/tree/" })
                {
                    int i = p.LastIndexOf(marker, StringComparison.Ordinal);
                    if (i >= 0) { p = p.Substring(i + marker.Length); break; }
                }
                int c = p.IndexOf(':');
                if (c >= 0) p = p.Substring(c + 1);
                return System.IO.Path.Combine(Android.App.StandInSettings.StorageRoot, p.TrimStart('/'));
            }
        }
    }
}
