/*
 * Static helpers for the handheld: recognizing the vendor's device from build strings, reporting
 * network and USB mass-storage presence, locating SD or USB mount points by parsing /proc/mounts,
 * and building app-data and log folder paths. The storage checks chain together:
 * IsExternalStorageAvailable defers either to the USB device scan or to GetExternalStoragePath,
 * which runs that same scan first to steer which mount it picks. ApplicationDataFolder caches its
 * result in a static field, and LogfilePath builds on it. Most helpers log exceptions through the
 * shared log4net logger and return false, zero or an empty string instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using System.IO.Ports;
using System.Reflection;
using System.IO;

using log4net;

using Android.Content;
using Android.Content.PM;
using Android.App;
using Android.Hardware.Usb;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;

using Android.Support.V4.Content;
using Java.IO;

using File = System.IO.File;
using Directory = System.IO.Directory;
using Path = System.IO.Path;
using Environment = Android.OS.Environment;

namespace ALRINOR.SystemUtilities
{
    public class SysUtil
    {
        private const string	c_strManufacturer	                   = "Alrinor Valleren";
        private const int CSIDL_COMMON_DOCUMENTS = 46;

        /// <summary>
        /// Binds to the Init export of the native SystemUtilities library; the license path is
        /// marshalled as a null-terminated ANSI string and both IntPtr arguments pass through as
        /// raw pointers.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "Init")]
        public static extern void Init(IntPtr nCtx, [MarshalAs(UnmanagedType.LPStr)] string strLicFile, IntPtr ipData);

        /// <summary>
        /// Exact, case-sensitive match on both build strings; any other device, including other
        /// models from the same maker, yields false.
        /// </summary>
        public static bool IsRenvirio20()
        {
            return (Build.Manufacturer == "Alrinor" && Build.Device == "RENVIRIO20");
        }

        public static bool IsNetworkAvailable()
        {
            bool bNetsAvailable = false;
            try
            {
                ConnectivityManager connectivityManager = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
                // A null ActiveNetworkInfo means no default network; any exception, such as a
                // missing service, is logged and reported as no network.
                bNetsAvailable = (connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.IsConnected);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return bNetsAvailable;
        }

        //---------------------------------------------------------------
        public static bool IsUSBSorageAvailable()
        {
            bool bUSBAvailable = false;
            try
            {
                PackageManager manager = Android.App.Application.Context.PackageManager;
                // Without USB host support no attached devices can be enumerated, so the scan is
                // skipped.
                if (!manager.HasSystemFeature(Android.Content.PM.PackageManager.FeatureUsbHost))
                {
                    return false;
                }

                UsbManager usbManager = (UsbManager)Application.Context.GetSystemService(Context.UsbService);
                foreach (var device in usbManager.DeviceList)
                {
                    var usbDevice = device.Value;
                    // The loop condition stops at the first mass-storage interface, so a later
                    // interface cannot reset the flag; the break below then ends the device scan.
                    for (var i = 0; i < usbDevice.InterfaceCount && !bUSBAvailable; i++)
                    {
                        UsbInterface usbInterface = usbDevice.GetInterface(i);
                        bUSBAvailable = usbInterface.InterfaceClass == UsbClass.MassStorage;
                    }

                    if (bUSBAvailable)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return bUSBAvailable;
        }

        //---------------------------------------------------------------
        public static bool IsExternalStorageAvailable(StorageMedium	kind)
        {
            // USB presence comes from the device scan; other media count as available only when a
            // mount path is found.
            if (kind == StorageMedium.USB_Storage)
            {
                return IsUSBSorageAvailable();
            }

            return !string.IsNullOrEmpty(GetExternalStoragePath(kind));
        }

        //---------------------------------------------------------------
        public static int GetStatusBarHeight(Android.Content.Res.Resources res)
        {
            int nResult = 0;

            // GetIdentifier returns 0 when the framework resource is absent, leaving the height at
            // 0.
            int statusBarId = res.GetIdentifier("status_bar_height", "dimen", "android");
            if (statusBarId > 0)
            {
                nResult = res.GetDimensionPixelSize(statusBarId);
            }

            return nResult;
        }

        //---------------------------------------------------------------
        public static string GetExternalStoragePath(StorageMedium kind)
        {
            // Computed once because it also steers which mount the fallback selection below picks.
            bool bUsbStorageMounted = IsUSBSorageAvailable();
            if (kind == StorageMedium.USB_Storage && !bUsbStorageMounted)
            {
                return string.Empty;
            }

            // Each /proc/mounts line holds device, mount point, filesystem type and options
            // separated by spaces; this read is outside the try, so an I/O failure reaches the
            // caller.
            string  strRaw = File.ReadAllText("/proc/mounts");

            List<string>    MountedDevices  = strRaw.Split(new char[] { '\n', '\r' }).ToList();

            // List only mounted external storage.
            List<string>    ExternalStorageMountedDevices = MountedDevices.FindAll(s => s.IndexOf("vfat", StringComparison.OrdinalIgnoreCase) >= 0);
            // sdfat lines are consulted only when no vfat line exists; with neither, the result is
            // empty.
            if (ExternalStorageMountedDevices.Count == 0)
            {
                ExternalStorageMountedDevices = MountedDevices.FindAll(s => s.IndexOf("sdfat", StringComparison.OrdinalIgnoreCase) >= 0);
                if(ExternalStorageMountedDevices.Count == 0)
                {
                    return string.Empty;
                }
            }

            string strResult = string.Empty;

            try
            {
                // we need to find the storage by description

                var strStorageType = (kind == StorageMedium.SD_Card ? "sdcard" : "usbdisk");
                // Only SD_Card searches for sdcard; USB_Storage and Any both search for usbdisk
                // anywhere in the line. For /dev/block/x /storage/sdcard1 vfat rw 0 0 the second
                // field, /storage/sdcard1, is returned.
                string ext = ExternalStorageMountedDevices.FirstOrDefault(x=> x.Contains(strStorageType));

                if (!string.IsNullOrEmpty(ext))
                {
                    ExternalStorageMountedDevices = ext.Split(' ').ToList();
                    strResult = (ExternalStorageMountedDevices != null && ExternalStorageMountedDevices.Count > 1 ? ExternalStorageMountedDevices[1] : String.Empty);
                }
                else if (!IsRenvirio20())
                {
                    //	In case of 2 or more SD card devices are inserted, we have to find mounted one.

                    List<string> Devices = new List<string>();
                    // Reached only off the Renvirio20. Each candidate's mount point is cut to its last
                    // path segment, every mount line mentioning that segment is gathered, and each
                    // such mount point that Java reports readable is kept, so one card mounted at
                    // several paths can add several, possibly equal, entries.
                    foreach (string strDevice in ExternalStorageMountedDevices)
                    {
                        List<string> lstItems = strDevice.Split(' ').ToList();
                        if (lstItems != null && lstItems.Count >= 2)
                        {
                            List<string> lstSubItems = new List<string>();
                            // lstItems is reused here: its last element is the final segment of
                            // the mount point.
                            lstItems = lstItems[1].Split('/').ToList();
                            lstSubItems.AddRange(MountedDevices.FindAll(x => x.Contains(lstItems[lstItems.Count - 1])));
                            foreach (string strSubitem in lstSubItems)
                            {
                                lstItems = strSubitem.Split(' ').ToList();
                                if (lstItems != null && lstItems.Count >= 2)
                                {
                                    Java.IO.File f = new Java.IO.File(lstItems[1]);
                                    if (f.CanRead())
                                    {
                                        Devices.Add(lstItems[1]);
                                    }
                                }
                            }
                        }
                    }

                    if (Devices.Count > 0)
                    {
                        // With USB present and exactly one readable mount, an SD_Card request
                        // returns empty. Otherwise USB_Storage with USB present takes the last
                        // entry and every other case the first: with mounts A and B and USB
                        // attached, USB_Storage gets B and SD_Card gets A.
                        if (!bUsbStorageMounted || Devices.Count() != 1 || kind != StorageMedium.SD_Card)
                        {
                            strResult = ((bUsbStorageMounted && kind == StorageMedium.USB_Storage) ? Devices[Devices.Count() - 1] : Devices[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return strResult;
        }

        //---------------------------------------------------------------
        public static string PathCombine(params string[] pathsToCombine)
        {
            return System.IO.Path.Combine(pathsToCombine);
        }

        //---------------------------------------------------------------
        public static long GetTickCount()
        {
            // Milliseconds since boot, counting through deep sleep and unaffected by wall-clock
            // changes, so it fits interval timing.
            return SystemClock.ElapsedRealtime();
        }

        //---------------------------------------------------------------
        private static DateTime m_dtJan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        //---------------------------------------------------------------
        public static long JavaTimeInMilliseconds(DateTime dt)
        {
            // Subtraction ignores DateTimeKind, so a Local value is not converted and its result
            // is off by the zone offset; one second after the epoch in UTC gives 1000, and the
            // cast truncates fractional milliseconds.
            TimeSpan    tsD = (dt - m_dtJan1st1970);

            return (long)(tsD.TotalMilliseconds);
        }

        //---------------------------------------------------------------
        public static string ApplicationDataFolder
        {
            get
            {
                // Resolved once and cached; both branches below normally leave the field
                // non-empty, so later reads skip the lookup.
                if (string.IsNullOrEmpty(m_strAppDataDir))
                {
                    try
                    {
                        var folders = ContextCompat.GetExternalFilesDirs(Application.Context, null);
                        // The first entry is the app-specific folder on primary external storage;
                        // only this path gets a trailing separator.
                        var normalFolder = folders[0];

                        m_strAppDataDir = normalFolder.AbsolutePath + System.IO.Path.DirectorySeparatorChar;
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                    }
                    finally
                    {
                        // default, i.e. internal storage
                        if (string.IsNullOrEmpty(m_strAppDataDir))
                        {
                            // Path.Combine with one argument returns it unchanged, so this
                            // fallback root has no trailing separator.
                            m_strAppDataDir = System.IO.Path.Combine(Environment.ExternalStorageDirectory.AbsolutePath);
                        }
                    }
                }

                return m_strAppDataDir;
            }
        }

        //---------------------------------------------------------------
        //
        // This function solves the problem of retreiving '#define' values for the constants within an enumeration    
        //
        public static Enum[] EnumToArray(Enum enumeration)
        {
            // Obtain fields present in the enumeration
            FieldInfo[] fields = enumeration.GetType().GetFields(BindingFlags.Static | BindingFlags.Public);
            // Each public static field of an enum is one named member, so aliases sharing a value
            // appear separately, in whatever order reflection returns; the instance passed to
            // GetValue is ignored for static fields.
            Enum[] values = new Enum[fields.Length];

            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (Enum)fields[i].GetValue(enumeration);
            }

            return values;
        }

        //---------------------------------------------------------------
        private static string m_strAppDataDir = null;
        private static string m_strCommonDocDir = null;

        //---------------------------------------------------------------
        public static string LogfilePath
        {
            get
            {
                string strLogfilePath = "";
                // With app-data folder X this yields X, then the manufacturer constant, Renvirio,
                // Logging and Logs as nested folders.
                strLogfilePath = SysUtil.PathCombine(new string[] { SysUtil.ApplicationDataFolder, c_strManufacturer, "Renvirio", "Logging", "Logs" });

                try
                {
                    // Attempted on every read and a no-op if the folder exists; failures are
                    // swallowed, so the returned path may not exist.
                    Directory.CreateDirectory(strLogfilePath);
                }
                catch
                {
                }

                return strLogfilePath;
            }
        }

        //---------------------------------------------------------------
        public static bool IsAlrinorDevice()
        {
            return IsRenvirio20();
        }

        //---------------------------------------------------------------
        public static DeviceModel GetDeviceModel()
        {
            // Renvirio5 is never returned; every device other than the Renvirio20 maps to Unknown.
            if (!IsRenvirio20())
            {
                return DeviceModel.Unknown;
            }

            return DeviceModel.Renvirio20;
        }

        //---------------------------------------------------------------
        public static long ConvertBluetoothAddressToLong(string strAddress)
        {
            long lResult = 0;

            try
            {
                // Bytes go in reverse of text order and the top two stay zero; BitConverter reads
                // machine byte order, little-endian on typical Android hardware. 00:00:00:00:01:02
                // gives ab[0]=0x02 and ab[1]=0x01, hence 0x0102 = 258.
                byte[] ab = new byte[8];
                string[] asParsed = strAddress.Split(':');
                for (int i = 0; i < 6; i++)
                {
                    // Fewer than six parts, a non-hex part or a null address throws, is logged and
                    // yields 0; parts beyond six are ignored.
                    ab[i] = byte.Parse(asParsed[(5 - i)], NumberStyles.HexNumber);
                }

                lResult = BitConverter.ToInt64(ab, 0);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return lResult;
        }

        //------------------------------------------------------------
        public static string ConvertBluetoothAddressToString(long lAddress)
        {
            string strResult = "";

            try
            {
                byte[] ab = new byte[8];
                // Emits the six low bytes from most to least significant as uppercase hex pairs,
                // dropping the top two, so 258 becomes 00:00:00:00:01:02.
                ab = BitConverter.GetBytes(lAddress);

                StringBuilder strbAddress = new StringBuilder();
                for (int i = 5; i >= 0; i--)
                {
                    strbAddress.Append(ab[i].ToString("X2"));
                    if (i != 0)
                    {
                        strbAddress.Append(":");
                    }
                }

                strResult = strbAddress.ToString();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return strResult;
        }

        /// <summary>
        /// Static initializers run before any static member is used, so the methods declared above
        /// can log.
        /// </summary>
        private static ILog log = LogManager
                                            .GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    }

    public enum DeviceModel
    {
        Unknown = 0,
        Renvirio5 = 1,
        Renvirio20 = 2
    }

    /// <summary>
    /// Any searches for usbdisk like USB_Storage but takes the first fallback mount like SD_Card.
    /// </summary>
    public enum StorageMedium
    {
        Any = 0,
        SD_Card = 1,
        USB_Storage = 2,
        SDCARD = SD_Card,
        USB = USB_Storage
    }
}
