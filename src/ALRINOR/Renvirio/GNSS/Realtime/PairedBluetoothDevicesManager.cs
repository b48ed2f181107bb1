/*
 * Keeps a list of Bluetooth serial-port devices keyed by their address converted to a long, in two
 * parallel sorted lists: one of live BluetoothDevice objects and one of BT_DEVICE records (address
 * and name) that is written to an XML file. Add, Remove and Clear change both lists together and
 * mark the manager dirty. Load replaces the records from the file and rebuilds the device objects
 * through the default adapter. Save writes the records back, and both Load and Save need
 * SettingsPath set first.
 */
namespace ALRINOR.Renvirio.GNSS.Realtime
{
    using System.Collections.Generic;
    using Android.Bluetooth;
    using SystemUtilities;
    using ALRINOR.Renvirio.Utilities;
    using System.IO;
    using System;
    using static ALRINOR.Renvirio.GNSS.BluetoothUtilities;

    internal class PairedBluetoothDevicesManager
    {
        /// <summary>
        /// Leaves SettingsPath unset, so it must be assigned before Load or Save is called.
        /// </summary>
        public PairedBluetoothDevicesManager()
        {
        }

        /// <summary>
        /// Goes through the SettingsPath setter, so a null or empty path throws here.
        /// </summary>
        public PairedBluetoothDevicesManager(string strPath)
        {
            this.SettingsPath = strPath;
        }

        //============
        // Properties
        //============
        #region Properties

        public int Count
        {
            // Both lists always hold the same keys, so this is also the number of stored records.
            get { return this.m_slstPairedRadioDevices.Count; }
        }

        /// <summary>
        /// SortedList values come out in key order, so the array is ordered by ascending numeric
        /// address; it is a new array, and changing it does not change the list.
        /// </summary>
        public BluetoothDevice[] GetPairedRadioDevices()
        {
            BluetoothDevice[] sBTDevice = new BluetoothDevice[this.m_slstPairedRadioDevices.Count];
            this.m_slstPairedRadioDevices.Values.CopyTo(sBTDevice, 0);
            return sBTDevice;
        }

        /// <summary>
        /// Return all paired Bluetooth modem devices
        /// </summary>
        /// <returns></returns>
        public BluetoothDevice[] GetPairedModemDevices()
        {
            // Reads the system's bonded devices from the default adapter, not the devices stored
            // in this manager.
            ICollection<BluetoothDevice> devices = BluetoothAdapter.DefaultAdapter.BondedDevices;

            BluetoothDevice[] sBTDevice = new BluetoothDevice[devices.Count];
            devices.CopyTo(sBTDevice, 0);

            return sBTDevice;
        }

        /// <summary>
        /// Load and Save both build the file path from this name, and both use the element name
        /// below.
        /// </summary>
        private const string c_strFile = "PairedDevices.xml";
        private const string c_strPairedDevices = "PairedSerialPortDevices";
        public string SettingsPath
        {
            get { return this.m_strSettingsPath; }
            set
            {
                string strPath = value;

                if (string.IsNullOrEmpty(strPath))
                    throw new System.ArgumentNullException();

                this.m_strSettingsPath = strPath;
            }
        }
        #endregion // Properties

        //========
        // Fields
        //========  
        #region Fields

        private bool m_bDirty;
        /// <summary>
        /// Holds live device objects, keyed by the same long address as the records list below.
        /// </summary>
        private SortedList<long, BluetoothDevice> m_slstPairedRadioDevices = new SortedList<long, BluetoothDevice>();

        /// <summary>
        /// Holds the serializable form of the same devices, and this is the only list written to
        /// the file.
        /// </summary>
        private SortedList<long, BT_DEVICE> m_slstBTDevices = new SortedList<long, BT_DEVICE>(); 

        private string m_strSettingsPath;
        #endregion // Fields

        public void Clear()
        {
            this.m_bDirty = true;
            this.m_slstPairedRadioDevices.Clear();
            this.m_slstBTDevices.Clear();
        }

        public bool IsDirty()
        {
            return (this.m_bDirty);
        }

        public void AddSerialPortDevice(BluetoothDevice btDevice)
        {
            // Duplicates are detected on this converted value, so adding a known address does
            // nothing and leaves the dirty flag unchanged.
            long lDeviceAddress = SysUtil.ConvertBluetoothAddressToLong(btDevice.Address);

            if (!this.m_slstPairedRadioDevices.ContainsKey(lDeviceAddress))
            {
                this.m_bDirty = true;

                this.m_slstPairedRadioDevices.Add(lDeviceAddress, btDevice); 

                BT_DEVICE sDevice = new BT_DEVICE();
                sDevice.DeviceAddress = lDeviceAddress;
                sDevice.DeviceName = btDevice.Name;

                this.m_slstBTDevices.Add(lDeviceAddress, sDevice); 
            }
        }

        public void RemoveSerialPortDevice(long lDeviceAddress)
        {
            // An unknown address is ignored, and the manager is not marked dirty.
            if(this.m_slstPairedRadioDevices.ContainsKey(lDeviceAddress))
            {
                this.m_bDirty = true;
                this.m_slstPairedRadioDevices.Remove(lDeviceAddress);
                this.m_slstBTDevices.Remove(lDeviceAddress);
            }
        }

        public void Load()
        {
            // Clearing first means a missing file leaves the manager empty and clean.
            this.m_slstPairedRadioDevices.Clear();
            this.m_slstBTDevices.Clear();

            string fileName = this.m_strSettingsPath + @"\." + @"\" + c_strFile;
            if (File.Exists(fileName))
            {
                using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read))
                {
                    using (XmlFormatter dspXml = new XmlFormatter(XmlFormatter.CreateReader(fileStream)))
                    {
                        Type[] customSerialization = new Type[]
                        {
                                    typeof(SortedList<long, BT_DEVICE>),
                                    typeof(KeyValuePair<long, BT_DEVICE>),
                                    typeof(BT_DEVICE),
                         };

                        // get paired device 
                        SortedList<long, BT_DEVICE> slstBTDevices = (SortedList<long, BT_DEVICE>)dspXml.Deserialize(c_strPairedDevices, customSerialization);

                        // A null result keeps the empty list cleared above.
                        if (slstBTDevices != null)
                            this.m_slstBTDevices = slstBTDevices;  
                    }
                }

                // The device objects are rebuilt from the loaded records: each long address is
                // turned back into its string form so the adapter can return a device object for
                // it.
                this.m_slstPairedRadioDevices.Clear();

                foreach(BT_DEVICE sBTDevice in m_slstBTDevices.Values)
                {
                    string strBTAddress = SysUtil.ConvertBluetoothAddressToString(sBTDevice.DeviceAddress);

                    BluetoothDevice btDevice = BluetoothAdapter.DefaultAdapter.GetRemoteDevice(strBTAddress); 
                   
                    this.m_slstPairedRadioDevices.Add(sBTDevice.DeviceAddress, btDevice); 
                }
            }

            // Reset even when no file existed, because the lists now match what is on disk.
            this.m_bDirty = false;
        }

        public void Save()
        {
            // FileMode.Create replaces any existing file with only the current records.
            using (FileStream fileStream = File.Open(this.m_strSettingsPath + @"\." + @"\" + c_strFile, FileMode.Create, FileAccess.Write))
            {
                using (XmlFormatter dspXml = new XmlFormatter(XmlFormatter.CreateWriter(fileStream)))
                {
                    System.Xml.XmlWriter sw = dspXml.Writer; 
                    // The list is written inside a Root element, and the writer is flushed before
                    // the formatter and stream are disposed.
                    sw.WriteStartElement("Root");

                    dspXml.Serialize(c_strPairedDevices, m_slstBTDevices);

                    sw.WriteEndElement();

                    sw.Flush();
                }
            }

            this.m_bDirty = false;
        }
    }
}
