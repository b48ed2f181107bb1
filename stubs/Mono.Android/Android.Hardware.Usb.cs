// Stands in for the Android OS USB host service (Android.Hardware.Usb): no USB devices are attached
// to the stand-in.
using System.Collections.Generic;

namespace Android.Hardware.Usb
{
    public partial class UsbManager : Java.Lang.Object
    {
        public IDictionary<string, UsbDevice> DeviceList { get; } = new Dictionary<string, UsbDevice>();
    }

    public partial class UsbDevice : Java.Lang.Object
    {
        readonly List<UsbInterface> interfaces = new List<UsbInterface>();
        /// <summary>
        /// Android offers no public constructor for UsbDevice or UsbInterface; there, devices come
        /// only from UsbManager.
        /// </summary>
        public UsbDevice(string name, params UsbInterface[] interfaces) { DeviceName = name; this.interfaces.AddRange(interfaces); }
        public string DeviceName { get; }
        public int InterfaceCount => interfaces.Count;
        public UsbInterface GetInterface(int index) => interfaces[index];
    }

    public partial class UsbInterface : Java.Lang.Object
    {
        public UsbInterface(UsbClass interfaceClass) { InterfaceClass = interfaceClass; }
        public UsbClass InterfaceClass { get; }
    }

    public enum UsbClass { PerInterface = 0, Audio = 1, Comm = 2, Hid = 3, Physica = 5, StillImage = 6, Printer = 7, MassStorage = 8, Hub = 9, CdcData = 10, VendorSpec = 255 }
}
