/*
 * Switches the device's Wi-Fi hotspot on and off and watches which clients have joined it,
 * reaching the hotspot calls of WifiManager through Java reflection. The constructor looks up the
 * reflected methods once and builds the hotspot name. Start and Stop switch the hotspot on a
 * separate Java thread and start or dispose a timer that rereads the ARP table. SetHotSpot reports
 * its outcome through the connection events, and SetEncryption rewrites the stored hotspot
 * configuration. One shared instance is handed out through Instance.
 */
using System;
using Java.Lang;
using Java.Lang.Reflect;
using Android.Provider;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Net.Wifi;
using System.Globalization;
using log4net;
using System.Timers;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Net;
using ALRINOR.Renvirio.GNSS;
using Java.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class HostedNetworkProvider : HostedNetworkProviderBase
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static IHostedNetworkProvider m_instance = null;

        private static string m_PreSharedKey = null;

        /// <summary>
        /// Reflected WifiManager methods, filled once by InitJavaMethods. A name that is not found
        /// stays null, and the wrapper that uses it then throws a NullReferenceException.
        /// </summary>
        private Method m_isWifiApEnabled = null;
        private Method m_getWifiApConfiguration = null;
        private Method m_setWifiApConfiguration = null;
        private Method m_setWifiApEnabled = null;
        private Method m_setWifiEnabled = null;
        private WifiManager m_wifiManager = null;

        public event ALRINOR.Renvirio.HostedNetworkEvents.EventHandler OnClientConnected;
        public event ALRINOR.Renvirio.HostedNetworkEvents.EventHandler OnClientDisconnected;
        public event ALRINOR.Renvirio.HostedNetworkEvents.EventHandler OnConnectionStarted;
        public event ALRINOR.Renvirio.HostedNetworkEvents.EventHandler OnConnectionError;
        public event ALRINOR.Renvirio.HostedNetworkEvents.EventHandler OnConnectionStopped;

        private int _connectedClients = 0;
        /// <summary>
        /// Created by Start to poll RefreshClients and disposed by Stop.
        /// </summary>
        System.Threading.Timer m_checkClientTimer;


        public HostedNetworkProvider()
        {
            InitJavaMethods();

            string androidID = Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
            // The Android ID is read as hexadecimal, printed in decimal and cut to its first six
            // characters, so a decimal value of 123456789 gives RenvirioMobile123456. A decimal
            // string shorter than six characters makes Substring throw.
            HostedNetworkSSID = "RenvirioMobile" + long.Parse(androidID, NumberStyles.HexNumber).ToString().Substring(0, 6);
        }

        private void InitJavaMethods()
        {
            m_wifiManager = (WifiManager)Application.Context.GetSystemService(Context.WifiService);
            // GetDeclaredMethods returns only the methods declared on the manager's own runtime
            // class, not inherited ones.
            Method[] wmMethods = m_wifiManager.Class.GetDeclaredMethods();
            foreach (Method method in wmMethods)
            {
                switch (method.Name)
                {
                    case "isWifiApEnabled":
                        m_isWifiApEnabled = method;
                        break;
                    case "getWifiApConfiguration":
                        m_getWifiApConfiguration = method;
                        break;
                    case "setWifiApConfiguration":
                        m_setWifiApConfiguration = method;
                        break;
                    case "setWifiApEnabled":
                        m_setWifiApEnabled = method;
                        break;
                    case "setWifiEnabled":
                        m_setWifiEnabled = method;
                        break;
                }
            }
        }

        private bool IsWifiApEnabled()
        {
            log.Debug("IsWifiApEnabled");
            // The reflected call returns a boxed Java object, so it is compared with
            // Java.Lang.Boolean.True rather than cast to a C# bool.
            return m_isWifiApEnabled.Invoke(m_wifiManager).Equals(Java.Lang.Boolean.True);
        }

        private void SetWifiApState(WifiConfiguration wifiConfig, bool switchOn)
        {
            log.Debug("SetWifiApState:" + switchOn);
            m_setWifiApEnabled.Invoke(m_wifiManager, wifiConfig, switchOn);
        }

        private void SetWifistate(bool switchOn)
        {
            log.Debug("SetWifiApState:" + switchOn);
            m_setWifiEnabled.Invoke(m_wifiManager, switchOn);
        }

        private WifiConfiguration GetWifiConfiguration()
        {
            log.Debug("GetWifiConfiguration");
            return m_getWifiApConfiguration.Invoke(m_wifiManager) as WifiConfiguration;
        }

        private WifiConfiguration SetWifiConfiguration(WifiConfiguration config)
        {
            log.Debug("SetWifiConfiguration");
            return m_setWifiApConfiguration.Invoke(m_wifiManager, config) as WifiConfiguration;
        }

        protected void RefreshClients()
        {
            try
            {

                // Splits on runs of spaces, so the aligned columns of each ARP line become
                // separate tokens.
                Regex re = new Regex(" +");
                using (Java.IO.BufferedReader bufferedReader = new BufferedReader(
                    new FileReader("/proc/net/arp")))
                {
                    string line;
                    while ((line = bufferedReader.ReadLine()) != null)
                    {
                        string[] tokens = re.Split(line);
                        // Only lines with exactly six columns are read: the first column is the IP
                        // address and the fourth the hardware address. All other lines are
                        // skipped.
                        if (tokens.Length == 6)
                        {
                            Client client = new Client(IPAddress.Parse(tokens[0]), tokens[3]);
                            UpdateClientInfo(client);
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
                // Any failure, including an unparsable address, ends the scan for this timer tick
                // and is only logged.
                log.Debug(e);
            }
        }


        public void SetHotSpot(bool switchOn)
        {
            try
            {
                // Station Wi-Fi is turned off before the hotspot state is read or changed.
                if (IsWifiEnabled())
                {
                    SetWifistate(false);
                }

                bool hotspotAlreadyEnabled = IsWifiApEnabled();
                WifiConfiguration config = GetWifiConfiguration();
                // The name and key are written onto the configuration object that is handed to
                // setWifiApEnabled below.
                config.Ssid = HostedNetworkSSID;
                config.PreSharedKey = m_PreSharedKey;


                log.Debug(string.Format("SetHotSpot switchOn:{0} enable:{1}", switchOn, hotspotAlreadyEnabled));

                // The hotspot is switched only when the requested state differs from the current
                // one. A request that matches the current state calls nothing.
                if (switchOn && !hotspotAlreadyEnabled)
                {
                    SetWifiApState(config, true);
                }
                if (!switchOn & hotspotAlreadyEnabled)
                {
                    SetWifiApState(config, false);
                }
            }
            catch (System.Exception e)
            {
                log.Debug(e.Message, e);
                // On any failure, OnConnectionError is raised and neither the started nor the
                // stopped event follows.
                Invoke(OnConnectionError, e);
                return;
            }

            // Raised whenever no exception occurred, even when the hotspot was already in the
            // requested state.
            if (switchOn)
            {
                log.Debug("invoking OnConnectionStarted");
                Invoke(OnConnectionStarted);
            }
            else
            {
                log.Debug("invoking OnConnectionStopped");
                Invoke(OnConnectionStopped);
            }
        }

        public override void Start()
        {
            log.Debug("starting hotspot");
            // SetHotSpot runs on its own Java thread, so Start returns before the hotspot is up.
            // Its outcome arrives only through the events.
            new Java.Lang.Thread(() => SetHotSpot(true)).Start();

            // The first ARP scan runs at once, then every 10000 ms.
            m_checkClientTimer = new System.Threading.Timer((state) => RefreshClients(), null, 0, 10000);

        }

        public override bool IsProviderEnabled()
        {
            return IsWifiApEnabled();
        }

        public override bool IsWifiEnabled()
        {
            return m_wifiManager.IsWifiEnabled;
        }

        public override string GetCurrentNetwork()
        {
            // While the hotspot is on, the hotspot's own configured name is reported. Otherwise
            // the name of the network the station is connected to is reported.
            if (IsProviderEnabled())
            {
                return GetWifiConfiguration().Ssid;
            }
            else
            {
                ConnectivityManager connectivityManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
                WifiInfo currInfo = ((WifiManager)Application.Context.GetSystemService(Context.WifiService)).ConnectionInfo;
                return currInfo !=null? currInfo.SSID : null ;
            }
        }

        public override bool IsWifiConnected()
        {
            // WifiManager reports a NetworkId of -1 when no network is connected.
            return m_wifiManager.ConnectionInfo.NetworkId != -1;
        }

        public override void Stop()
        {
            // The timer is disposed right away, while the hotspot is switched off on the new
            // thread.
            new Java.Lang.Thread(() => SetHotSpot(false)).Start();

            m_checkClientTimer?.Dispose();
        }

        private int ConvertIpAdress(string ip)
        {
            byte[] ipBytes = IPAddress.Parse(ip).GetAddressBytes();
            int ipAddress = 0;
            foreach (byte b in ipBytes)
            {
                ipAddress += b;
            }

            ipAddress >>= 1;

            return ipAddress;
        }

        public override void SetEncryption(EncryptionAlgorithm method, string password)
        {
            WifiConfiguration config = GetWifiConfiguration();
            // The three bit sets are cleared first, so only the flags set below remain in the
            // configuration.
            config.AllowedKeyManagement.Clear();
            config.AllowedGroupCiphers.Clear();
            config.AllowedAuthAlgorithms.Clear();

            if (method == EncryptionAlgorithm.None)
            {
                config.AllowedKeyManagement.Set((int)KeyManagementType.None);
                config.AllowedGroupCiphers.Set((int)GroupCipherType.Wep104);
                config.AllowedGroupCiphers.Set((int)GroupCipherType.Wep40);

                config.AllowedAuthAlgorithms.Set((int)AuthAlgorithmType.Open);
                config.AllowedAuthAlgorithms.Set((int)AuthAlgorithmType.Shared);
            }

            else
            {
                // Any method other than None throws here, before the configuration is saved or
                // applied.
                throw new System.ArgumentOutOfRangeException("method", new System.NotImplementedException("set encryption is not fully implemented just open auth is available"));
            }


            // The manager's configuration is saved first, then the modified hotspot configuration
            // is applied through reflection.
            m_wifiManager.SaveConfiguration();
            SetWifiConfiguration(config);
        }

        public static IHostedNetworkProvider Instance
        {
            get
            {
                // The provider is built on first access and the same object is returned on every
                // later access.
                m_instance = m_instance ?? new HostedNetworkProvider();
                return m_instance;
            }
        }
    }
}
