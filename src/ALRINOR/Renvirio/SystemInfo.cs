/*
 * Reports the handheld's hardware number, equipment and serial numbers, a display name and whether
 * location is on, and lets the equipment number be changed. On the specific model matched by
 * IsRenvirio20, the numbers are read from a manufacturing-data blob fetched from the system
 * DeviceService, which a native library decodes. On any other device they come from the app's
 * default shared preferences. Readers and the writer use the same storage for each path, so a
 * value set by SetEquipmentId is what GetEquipmentInfo later returns. Failures are logged through
 * log4net and reported as false or zero rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.Preferences;
using System.Runtime.InteropServices;
using Android.App;
using Android.Net;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Device.Service;
using System.Reflection;
using Android.Provider;

namespace ALRINOR.Renvirio
{
	public class SystemInfo:
		ISystemInfo
	{
		/// <summary>
		/// The logger is named after this class.
		/// </summary>
		static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#region .  Natives  .

		/// <summary>
		/// Native entry points in the SystemUtilities library, which must ship with the app or the
		/// first call throws.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("SystemUtilities", EntryPoint = "GetHardwareSpecificNumber")]
		public static extern ulong licGetHardwareSpecificNumber();

		[System.Runtime.InteropServices.DllImport("SystemUtilities", EntryPoint = "DecodeSystemInfo")]
		public static extern bool libDecodeSystemInfo(IntPtr ipData, out uint ulEquipmentID, out uint ulSerialNumber, out long ullHardwareSpecificNumber, out byte bySensorType);

		#endregion

		public static ulong GetDeviceId()
		{
			return licGetHardwareSpecificNumber();
		}

		#region .  Equipment number  .

		/// <summary>
		/// Instance wrapper so the static lookup can be used through ISystemInfo.
		/// </summary>
		public uint GetEquipmentNumber()
		{
			return GetEquipmentId();
		}

		/// <summary>
		/// Ignores the success flag of GetEquipmentInfo, so a failed read returns 0.
		/// </summary>
		public static uint GetEquipmentId()
		{
			byte bySensorType;
			uint ulEquipmentId;
			uint ulSerialNumber;

			GetEquipmentInfo(out ulEquipmentId, out ulSerialNumber, out bySensorType);

			return ulEquipmentId;
		}

		/// <summary>
		/// Returns true only when the new value was written to its storage.
		/// </summary>
		public static bool SetEquipmentId(uint ulEquipmentId)
		{
			try
			{
				if (IsRenvirio20())
				{
					IntPtr p = System.IntPtr.Zero;
					try
					{
						IDeviceService deviceService = DeviceServiceStub.AsInterface(ServiceManager.GetService("DeviceService"));
						byte[] mfgData = deviceService.GetCustomerMfgData();
						p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(mfgData.Length);
						System.Runtime.InteropServices.Marshal.Copy(mfgData, 0, p, mfgData.Length);
						// Overwrites the first four bytes of the blob in the platform's byte order
						// before writing it back, so on a little-endian device 258 becomes 02 01
						// 00 00.
						BitConverter.GetBytes(ulEquipmentId).CopyTo(mfgData, 0);
						return deviceService.SetCustomerMfgData(mfgData);
					}
					catch (Exception ex)
					{
						log.Error(ex);
					}
					finally
					{
						if (p != System.IntPtr.Zero)
							System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
					}

					return false;
				}

				Android.Content.ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Edit();
				// Values above int.MaxValue are stored as negative ints and restored by the uint
				// cast on read, so 3000000000 is stored as -1294967296.
				editor.PutInt("EquipmentId", (int)ulEquipmentId);
				editor.Commit();

				return true;
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			return false;
		}

		#endregion

		public static bool IsRenvirio20()
		{
			return Android.OS.Build.Manufacturer == "Alrinor" && Android.OS.Build.Device == "RENVIRIO20";
		}

		public bool IsSmartNetRover()
		{
			return false;
		}

		public bool IsAlrinorDevice()
		{
			return IsRenvirio20();
		}

		/// <summary>
		/// Prefers the Bluetooth adapter name; without an adapter it builds the name from
		/// manufacturer and model.
		/// </summary>
		public static string GetSystemName()
		{
			Android.Bluetooth.BluetoothAdapter bluetoothAdapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;

			if (bluetoothAdapter != null)
				return bluetoothAdapter.Name;

			string device = Android.OS.Build.Manufacturer;
			if (string.IsNullOrEmpty(device))
				return Android.OS.Build.Model;

			// Capitalises only the first letter of the manufacturer, so "abc" with model "X1"
			// gives "Abc X1".
			return string.Format("{0}{1} {2}", char.ToUpper(device[0]), device.Substring(1), Android.OS.Build.Model);
		}

		#region .  Serial #  .

		public static uint GetSerialNumber()
		{
			byte bySensorType;
			uint ulEquipmentId;
			uint ulSerialNumber;

			GetEquipmentInfo(out ulEquipmentId, out ulSerialNumber, out bySensorType);

			return ulSerialNumber;
		}

		#endregion

		#region .  Equipment info  .

		/// <summary> Gets the equipment info </summary>
		/// <returns>returns true on success, else false</returns>
		public static bool GetEquipmentInfo(out uint ulEquipmentId, out uint ulSerialNumber, out byte bySensorType)
		{
			// The outputs are zeroed first, so every failure path hands back zeros.
			bySensorType = 0;
			ulEquipmentId = 0;
			ulSerialNumber = 0;

			try
			{
				if (IsRenvirio20())
				{
					IntPtr p = System.IntPtr.Zero;
					try
					{
						IDeviceService deviceService = DeviceServiceStub.AsInterface(ServiceManager.GetService("DeviceService"));
						byte[] mfgData = deviceService.GetCustomerMfgData();
						// The native decoder reads from a pointer, so the blob is copied into
						// unmanaged memory, which the finally block frees.
						p = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(mfgData.Length);
						System.Runtime.InteropServices.Marshal.Copy(mfgData, 0, p, mfgData.Length);

						long serialNumber;
						return libDecodeSystemInfo(p, out ulEquipmentId, out ulSerialNumber, out serialNumber, out bySensorType);
					}
					catch (Exception ex)
					{
						log.Error(ex);
					}
					finally
					{
						if (p != System.IntPtr.Zero)
							System.Runtime.InteropServices.Marshal.FreeCoTaskMem(p);
					}

					return false;
				}

				Android.Content.ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);

				try
				{
					// Each key has its own try, so a missing key gives 0 and a value of the wrong
					// type leaves only that field at 0. The method still returns true either way.
					ulEquipmentId = (uint)preferences.GetInt("EquipmentId", 0);
				}
				catch
				{
				}

				try
				{
					ulSerialNumber = (uint)preferences.GetInt("SerialNumber", 0);
				}
				catch
				{
				}

				return true;
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			return false;
		}

		#endregion

		public static bool IsLocationEnabled()
		{
			try
			{
				// API 19 and later expose a single location mode, where anything but Off counts as
				// enabled.
				if ((int)Build.VERSION.SdkInt >= 19)
					return Settings.Secure.GetInt(Application.Context.ContentResolver, Settings.Secure.LocationMode) != (int)SecurityLocationMode.Off;

				PackageManager packageInfo = Application.Context.PackageManager;
				string locationProviders = Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.LocationProvidersAllowed);
				// On older devices with GPS hardware, only the GPS provider counts; without it,
				// any allowed provider does. A null provider list throws here and ends up as
				// false.
				if (packageInfo.HasSystemFeature(PackageManager.FeatureLocationGps))
					return locationProviders.Contains(LocationManager.GpsProvider);
				else
					return !string.IsNullOrEmpty(locationProviders);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			return false;
		}
	}
}
