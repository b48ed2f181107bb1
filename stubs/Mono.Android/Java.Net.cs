// Stands in for the Java runtime's java.net (Java.Net): the network interfaces and their addresses,
// handed on to System.Net.NetworkInformation.
using System.Linq;
using System.Net.NetworkInformation;

namespace Java.Net
{
    public partial class InetAddress : Java.Lang.Object
    {
        protected readonly System.Net.IPAddress address;
        internal InetAddress(System.Net.IPAddress address) { this.address = address; }
        internal static InetAddress Of(System.Net.IPAddress a) => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork ? new Inet4Address(a) : new Inet6Address(a);
        public byte[] GetAddress() => address.GetAddressBytes();
        /// <summary>
        /// For IPv6 this gives .NET's compressed text with any %scope number, such as ::1, whereas
        /// Java's Inet6Address gives the full form, such as 0:0:0:0:0:0:0:1.
        /// </summary>
        public string HostAddress => address.ToString();
        public bool IsLoopbackAddress => System.Net.IPAddress.IsLoopback(address);
        public override string ToString() => "/" + address;
    }

    public sealed partial class Inet4Address : InetAddress { internal Inet4Address(System.Net.IPAddress a) : base(a) { } }
    public sealed partial class Inet6Address : InetAddress { internal Inet6Address(System.Net.IPAddress a) : base(a) { } }

    public sealed partial class NetworkInterface : Java.Lang.Object
    {
        readonly System.Net.NetworkInformation.NetworkInterface nic;
        NetworkInterface(System.Net.NetworkInformation.NetworkInterface nic) { this.nic = nic; }
        /// <summary>This machine's interfaces (ANDROID_STANDIN_WLAN names the one reported as wlan0).</summary>
        public static Java.Util.IEnumeration NetworkInterfaces =>
            new Java.Util.Enumeration(System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Select(n => (Java.Lang.Object)new NetworkInterface(n)));
        public string Name => nic.Name == Android.App.StandInSettings.Get("WLAN", null) ? "wlan0" : nic.Name;
        public string DisplayName => Name;
        public bool IsUp => nic.OperationalStatus == OperationalStatus.Up;
        public bool IsLoopback => nic.NetworkInterfaceType == NetworkInterfaceType.Loopback;
        public Java.Util.IEnumeration InetAddresses =>
            new Java.Util.Enumeration(nic.GetIPProperties().UnicastAddresses.Select(u => (Java.Lang.Object)InetAddress.Of(u.Address)));
        public override string ToString() => "name:" + Name + " (" + nic.Description + ")";
    }
}
