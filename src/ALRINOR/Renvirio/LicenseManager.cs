/*
 * Acts as the app's licence manager: it decodes keys and installed licence state through native
 * SystemUtilities calls, fetches licence files through MyWorldUpdateManager, and raises add,
 * remove and expiry events to subscribers. Construction starts a background task that, on devices
 * failing the SystemInfo device check, arms a 20-minute timer and a connectivity receiver that
 * both call VerifyLicense. The task then checks the current product's licence once a day, forever.
 * VerifyLicense throttles itself with a timestamp kept in shared preferences. GetInfoFromKey and
 * QueryLicense both turn a product letter and a licence option byte into a LicenseInfo through
 * SetLicenseInformation.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;

using log4net;
using System.Reflection;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Net;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Exposed as a COM-visible class with a fixed ProgId and GUID and no generated class
    /// interface, so outside callers reach it only through ILicenseManager. App code obtains the
    /// shared instance through GetInstance rather than constructing it.
    /// </summary>
    [ComVisible(true), ProgId("ALRINOR.Renvirio.LicenseManager"), ClassInterface(ClassInterfaceType.None), Guid("BD41A663-03B1-4C28-BEC1-1494F226269C")]
    public sealed class LicenseManager : ILicenseManager, ILicenseManagerEvents
    {
        /// <summary>
        /// main timer to check license. check every 20 minutes
        /// </summary>
        private Timer m_tmLicenseCheck = null;

        /// <summary>
        /// Network State Management
        /// </summary>
        private NetworkStateManager m_NetworkStateMgr = null;

        #region Variables & Constants

        /// <summary>
        /// just one instance
        /// </summary>
        private static ILicenseManager m_LicMgr = null;

        /// <summary>
        /// warning time in days
        /// </summary>
        private const int LICENSE_WARNING_DAYS = 15;

        /// <summary>
        /// The Verification Period is 20 minutes
        /// </summary>
        private const int VERIFICATION_PERIOD = 60000 * 20;

        /// <summary>
        /// key for last verification time
        /// </summary>
        private const string LAST_VERIFICATION_TIME = "LastVerificationTime";

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Imports

        /// <summary>
        /// ExtractKeys treats a return of 1 as a demo (production) key; any other value sends the
        /// key through full decoding.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "GetLicenseType")]
        public static extern int licGetLicenseType([MarshalAs(UnmanagedType.LPStr)] string strKey);

        /// <summary>
        /// Passes the key as an ANSI C string; false means the native library rejected it, and
        /// AddLicense then raises no event.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "AddLicense")]
        public static extern Boolean licAddLicense([MarshalAs(UnmanagedType.LPStr)] string strLicense);

        /// <summary>
        /// Called by VerifyLicense when the server's licence file no longer lists this device's
        /// production key.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "RemoveAllLicenses")]
        public static extern Boolean licRemoveAllLicenses();

        /// <summary>
        /// Takes the product letter as a byte and returns the installed licence option byte and its
        /// day count, which QueryLicense hands to SetLicenseInformation.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "DecodeSoftwareOption")]
        public static extern bool licDecodeSoftwareOption(byte ucSoftwareOption, out byte rucLicenseOption, out ushort runExpireDay);

        /// <summary>
        /// Used only when the main licence has no time limit, to read the day count of a separate
        /// maintenance key for the same product letter.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "DecodeMaintenanceLicense")]
        public static extern bool licDecodeMaintenanceLicense(
            byte ucSoftwareOption,
            out ushort runExpireDay
        );

        /// <summary>
        /// Writes into a caller-allocated StringBuilder limited by the given buffer size;
        /// GetProductionKey passes type 0 and id 0.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "GetLicense")]
        public static extern bool licGetLicense(byte ucLicenseType, uint ulLicensId, byte ucKeyBufferSize, StringBuilder szLicenseKey);

        [DllImport("SystemUtilities", EntryPoint = "DecodeProductionKey")]
        public static extern bool licDecodeProductionKey(
            [MarshalAs(UnmanagedType.LPStr)] string szKey,
            out uint ulSerialNumber,
            out long ullHardwareSpecificNumber,
            out byte bySensorType);

        /// <summary>
        /// Used by GetInfoFromKey; returns the serial number, the product letter as a byte, the
        /// licence option and the expiry day count.
        /// </summary>
        [DllImport("SystemUtilities", EntryPoint = "DecodeLicenseInfo")]
        public static extern bool licDecodeLicenseInfo(
            [MarshalAs(UnmanagedType.LPStr)] string szLicenseKey,
            out uint ulSerialNumber,
            out byte ucSoftwareOption,
            out byte ucLicenseOption,
            out ushort unExpireDay);

        #endregion

        #region Constructor

        /// <summary>
        /// The background task starts here, so construction returns at once while verification and
        /// the daily check run on another thread.
        /// </summary>
        public LicenseManager()
        {
            StartLicenseVerificationTask();
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Get the only instance of this object
        /// </summary>
        /// <returns></returns>
        public static ILicenseManager GetInstance()
        {
            // The first call resolves the implementation registered with the Xamarin.Forms
            // DependencyService and caches it in a static field; if that lookup yields null, the
            // next call tries again.
            if (m_LicMgr == null)
            {
                m_LicMgr = Xamarin.Forms.DependencyService.Get<ILicenseManager>();
            }

            return m_LicMgr;
        }

        /// <summary>
        /// task to check license
        /// </summary>
        private void StartLicenseVerificationTask()
        {
            // The task body loops forever and blocks on Wait, so it holds a thread-pool thread for
            // the lifetime of the app.
            new Task(() => 
            {
                SystemInfo system = new SystemInfo();
                // The periodic timer and the network receiver are set up only when the device
                // check fails; the daily expiry loop below runs on every device.
                if (!system.IsAlrinorDevice())
                {
                    // AutoReset keeps the timer firing every 20 minutes on a thread-pool thread;
                    // VerifyLicense still returns early if the stored timestamp is under 20
                    // minutes old.
                    m_tmLicenseCheck = new System.Timers.Timer(VERIFICATION_PERIOD);
                    m_tmLicenseCheck.AutoReset = true;
                    m_tmLicenseCheck.Elapsed += (sender, args) => 
                    {
                        VerifyLicense();
                    };
                    m_tmLicenseCheck.Start();

                    //Start Network State Management
                    m_NetworkStateMgr = new NetworkStateManager(this);
                    IntentFilter intentFilter = new IntentFilter();
                    intentFilter.AddAction("android.net.conn.CONNECTIVITY_CHANGE");
                    // Registered on the application context, so the receiver keeps getting
                    // connectivity broadcasts independent of any activity.
                    Application.Context.RegisterReceiver(m_NetworkStateMgr, intentFilter);

                }

                while (true)
                {
                    try
                    {
                        // Asks for the licence of the product the running app reports, so events
                        // are raised only for that product.
                        ILicenseInfo licInfo = QueryLicense(ALRINOR.Renvirio.Framework.RenvirioApp.GetInstance().Product);
                        if (licInfo != null)
                        {
                            // Only TimeLimit and MaintenanceOnly licences are judged by their own
                            // expiry; every other type falls through to its maintenance expiry, if
                            // any.
                            if (licInfo.License == LicenseType.TimeLimit || licInfo.License == LicenseType.MaintenanceOnly)
                            {
                                // TotalDays is truncated toward zero. Expiry 10.7 days ahead gives
                                // 10 and raises OnLicenseExpiring(10); expiry 0.5 days ahead gives
                                // 0 and is reported as expired; a past expiry gives a negative
                                // number and is also expired.
                                int nRemainingDays = (int)(licInfo.ExpiryDate - DateTime.Now).TotalDays;

                                if (nRemainingDays <= 0)
                                {
                                    try
                                    {
                                        // Each handler call has its own catch, so a throwing
                                        // subscriber is logged and the loop carries on to the next
                                        // day.
                                        OnLicenseExpired?.Invoke();
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error(ex);
                                    }
                                }
                                else if (nRemainingDays <= LICENSE_WARNING_DAYS)
                                {
                                    try
                                    {
                                        OnLicenseExpiring?.Invoke(nRemainingDays);
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error(ex);
                                    }
                                }
                            }
                            else if (licInfo.MaintenanceInfo != null)
                            {
                                // Same truncation as above: fewer than one day left counts as
                                // expired, and 1 to 15 days raises the expiring event.
                                int nRemainingDays = (int)(licInfo.MaintenanceInfo.ExpiryDate - DateTime.Now).TotalDays;

                                if (nRemainingDays <= 0)
                                {
                                    try
                                    {
                                        OnMaintenanceExpired?.Invoke();
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error(ex);
                                    }
                                }
                                else if (nRemainingDays <= LICENSE_WARNING_DAYS)
                                {
                                    try
                                    {
                                        OnMaintenanceExpiring?.Invoke(nRemainingDays);
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error(ex);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                    //sleep 1 days
                    Task.Delay(new TimeSpan(1, 0, 0, 0)).Wait();
                }
            }).Start();
        }

        /// <summary>
        /// Get Production key
        /// </summary>
        /// <returns>Key if success, empty if failed</returns>
        public string GetProductionKey()
        {
            // The capacity and the size passed to the native call are both 64, so the native code
            // is told exactly how much room the buffer has.
            StringBuilder sbKey = new StringBuilder((int)64);

            //Key length is 29 for Alrinor SensorSystem requires 64
            if (!licGetLicense(0, 0, (byte)64, sbKey))
            {
                // An empty string means no key; VerifyLicense treats an empty key as a removed
                // licence.
                return "";
            }

            return sbKey.ToString();
        }

        /// <summary>
        /// Retrieve License file from server
        /// </summary>
        /// <param name="unEquipmentId">Alrinor Equipment Id</param>
        /// <param name="strLicense">plain RTF containing the license keys and the user license agreement.</param>
        /// <param name="strErrorMsg"></param>
        /// <returns></returns>
        public bool GetLicenseFile(uint unEquipmentId, out string strLicense, out string strErrorMsg)
        {
            // Both out values start empty, so every return path leaves them non-null.
            strLicense = strErrorMsg = "";
            try
            {
                // A zero equipment id is rejected before any network access.
                if (unEquipmentId == 0)
                {
                    strErrorMsg = Strings.LicenseEquipmentNumberInvalidMessage;
                    return false;
                }

                var manager = (ConnectivityManager)Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);
                var networkInfo = manager.ActiveNetworkInfo;

                // Without an active, connected network the server is never contacted and a message
                // is returned instead.
                if (networkInfo == null || !networkInfo.IsConnected)
                {
                    strErrorMsg = Strings.NoActiveInternetConnectionMessage;
                    return false;
                }

                // The request always uses the Football component code and ProductType.Football,
                // whatever product the app reports.
                ALRINOR.Renvirio.AppCore.MyWorldUpdateManager mgr = new AppCore.MyWorldUpdateManager();
                mgr.ComponentName = Framework.UpdateCode.Football;
                mgr.EquipmentNumber = unEquipmentId.ToString();
                strLicense = mgr.GetLicenceFile(ProductType.Football);
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
                // After an exception strLicense keeps its empty start value, so the method returns
                // false with the exception text as the message.
                strErrorMsg = ex.Message;
            }

            // Success depends only on receiving non-empty text; an empty server reply returns
            // false with an empty error message.
            return !string.IsNullOrEmpty(strLicense);
        }

        /// <summary>
        /// check if license is valid
        /// </summary>
        /// <param name="bForceCheck"></param>
        public void VerifyLicense(bool bForceCheck = false)
        {
            try
            {
                // Unforced calls are throttled by a tick count in shared preferences. A missing
                // entry reads as 0 ticks, a time long past, so the first call always proceeds. If
                // the last stored check was 12 minutes ago, 720,000 ms is under the 1,200,000 ms
                // period and the call returns.
                if (!bForceCheck)
                {
                    var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                    DateTime lastVerification = new DateTime(prefs.GetLong(LAST_VERIFICATION_TIME, 0));

                    if ((DateTime.UtcNow - lastVerification).TotalMilliseconds < VERIFICATION_PERIOD)
                    {
                        return;
                    }
                }

                //set the date time
                DateTime lastCheckTime = DateTime.UtcNow;

                //get production key
                string strKey = GetProductionKey();

                bool bConnectionSuccess = false;
                string strErrorMessage = "";
                string strLicense = "";

                // The key is compared with the server file only when the file was fetched and both
                // strings are non-empty. On a failed fetch the stored timestamp is left alone, so
                // the next timer tick or reconnect tries again.
                if (GetLicenseFile(SystemInfo.GetEquipmentId(), out strLicense, out strErrorMessage)
                    && !string.IsNullOrEmpty(strKey)
                    && !string.IsNullOrEmpty(strLicense))
                {
                    // This is a plain substring test. If the server's licence file no longer
                    // contains this device's production key, every native licence is removed and
                    // the key is cleared, which raises OnLicenseRemoved below.
                    if (!strLicense.Contains(strKey))
                    {
                        strKey = "";
                        licRemoveAllLicenses();
                    }

                    System.Diagnostics.Debug.WriteLine("latest licence file found");

                    //update environment
                    var Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
                    // Stored as UTC ticks minus 10,000,000 ticks (one second), so the next
                    // unforced check is allowed one second before the full 20 minutes have passed.
                    Editor.PutLong(LAST_VERIFICATION_TIME, lastCheckTime.Ticks - 10000000);

                    Editor.Commit();
                }

                // Also fires when the native library returned no production key at all, even if
                // the server could not be reached.
                if (string.IsNullOrEmpty(strKey))
                {
                    //raise event OnLicenseRemoved
                    OnLicenseRemoved?.Invoke(ProductType.Football);
                }
                    
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Extracts the serial keys from the candidates list
        /// </summary>
        /// <param name="eProduct">Product Type</param>
        /// <param name="strLicense">License</param>
        /// <returns></returns>
        public List<string> ExtractKeys(ProductType eProduct, string strLicense)
        {
            List<string> lstKeys = new List<string>();
            // Keyed by LicenseType, so at most one key per licence type is kept, and the result
            // comes out ordered by the enum's values.
            SortedList<LicenseType, string> dicKeys = new SortedList<LicenseType, string>();

            try
            {
                // get all keys
                string strLicPattern = @"Key: ([a-z0-9]*)";
                // Captures the run of letters and digits after "Key: ", ignoring case; any other
                // character ends the capture, so "Key: AB12-CD" yields "AB12".
                Regex rxValue = new Regex(strLicPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
                MatchCollection mc = rxValue.Matches(strLicense);

                if (mc.Count > 0)
                {
                    foreach (Match match in mc)
                    {
                        string strLicKey = match.Groups[1].Value;

                        // check whether it is for demo license (production key)
                        if (licGetLicenseType(strLicKey) == 1)
                        {
                            dicKeys.Add(LicenseType.Demo, strLicKey);
                        }
                        else
                        {
                            ILicenseInfo info = GetInfoFromKey(strLicKey);

                            // Any other key must decode and belong to the requested product; keys
                            // that fail to decode are skipped.
                            if (info != null && eProduct == info.Product)
                            {
                                // The first key found for each licence type wins, and later keys
                                // of the same type are ignored.
                                if (!dicKeys.ContainsKey(info.License))
                                {
                                    dicKeys.Add(info.License, strLicKey);
                                }
                            }
                        }
                    }
                }

                lstKeys = dicKeys.Keys.Select(x => dicKeys[x]).ToList();

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }


            // On an exception the list is still the empty one created at the start, because it is
            // filled only after the whole loop succeeds.
            return lstKeys;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// perform the create command to license server
        /// </summary>
        /// <param name="bTransferLicense">true license transfer</param>
        /// <param name="unEquipmentId">Alrinor Equipment Id</param>
        /// <param name="unSerialNumber">device serial number</param>
        /// <param name="strErrorMsg">return error/info message</param>
        /// <returns></returns>
        public bool CreateLicense(bool bTransferLicense, uint unEquipmentId, uint unSerialNumber, out string strErrorMsg)
        {
            strErrorMsg = "";
            try
            {
                // A device id of 0 returns false with an empty message, without contacting the
                // server.
                ulong uDeviceId = SystemInfo.GetDeviceId();
                if (uDeviceId == 0)
                {
                    return false;
                }

                // Transfers are sent as "migration" and new registrations as "initial"; the result
                // and the message come straight from CreateLicence.
                return new ALRINOR.Renvirio.AppCore.MyWorldUpdateManager()
                {
                    Language = "",
                    SerialNumber = unSerialNumber.ToString(),
                    EquipmentNumber2 = unEquipmentId.ToString(),
                    InstallID = uDeviceId.ToString(),
                    RequestType = bTransferLicense ? "migration" : "initial"
                }.CreateLicence(out strErrorMsg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            // Reached only after an exception, and the generic registration message replaces any
            // text CreateLicence may have set.
            strErrorMsg = Strings.LicenseRegisterEquipmentMessage;

            return false;
        }

        /// <summary>
        /// add key to license
        /// </summary>
        /// <param name="strLicenseKey">license key</param>
        /// <returns>true if license is valid, otherwise false</returns>
        public bool AddLicense(string strLicenseKey)
        {
            //AddLicense
            if (!licAddLicense(strLicenseKey))
            {
                return false;
            }

            // The key is decoded only when someone is subscribed. A key that does not decode
            // raises no event, and the method still returns true because the native add succeeded.
            if (OnLicenseAdded != null)
            {
                ILicenseInfo info = GetInfoFromKey(strLicenseKey);
                if (info != null)
                {
                    try
                    {
                        OnLicenseAdded(info.Product);
                    }
                    catch { }
                }
            }

            return true;
        }

        /// <summary>
        /// get the license from a license key
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public ILicenseInfo GetInfoFromKey(string strKey)
        {
            ushort unExpireDays;
            uint ulSerialNumber;
            byte ucSoftwareOption, ucLicenseOption;

            // If the native library cannot decode the key, null is returned before any object is
            // built.
            if (!licDecodeLicenseInfo(strKey, out ulSerialNumber, out ucSoftwareOption, out ucLicenseOption, out unExpireDays))
            {
                return null;
            }

            ProductType eProduct = ProductType.Undefined;
            // The product byte is read as an ASCII letter; any letter outside the three cases
            // returns null, so keys for other products never yield info.
            switch ((char)ucSoftwareOption)
            {
                case 'P':
                    eProduct = ProductType.Pegasus;
                    break;
                case 'Q':
                    eProduct = ProductType.PegasusAndroid;
                    break;
                case 'S':
                    eProduct = ProductType.Football;
                    break;
                default:
                    return null;
            }

            // Create the license info
            LicenseInfo licInfo = new LicenseInfo()
            {
                Product = eProduct,
                SerialNumber = ulSerialNumber,
            };


            // Option 0 marks a maintenance key: both ExpiryDate and MaintenanceInfo.ExpiryDate
            // become the code's fixed base date plus the day count, so a count of 30 means 30 days
            // after that base.
            if (ucLicenseOption == 0) // Maintenance key
            {
                licInfo.License = LicenseType.Maintenance;
                licInfo.MaintenanceInfo = new MaintenanceInfo() { ExpiryDate = new DateTime(2002, 1, 1).AddDays(unExpireDays) };
                licInfo.ExpiryDate = licInfo.MaintenanceInfo.ExpiryDate;
            }
            else
            {
                // Every other option goes through the shared product-dependent mapping below.
                SetLicenseInformation(licInfo, eProduct, ucLicenseOption, unExpireDays);
            }

            return licInfo;
        }

        /// <summary>
        /// check whether the license is valid
        /// </summary>
        /// <returns></returns>
        public ILicenseInfo QueryLicense(ProductType eProduct)
        {
            LicenseInfo licInfo = null;

            try
            {
                char chrProduct = '\0';

                // The reverse of the letter mapping in GetInfoFromKey; any other product returns
                // null at once.
                switch (eProduct)
                {
                    case ProductType.Pegasus:
                        chrProduct = 'P';
                        break;
                    case ProductType.PegasusAndroid:
                        chrProduct = 'Q';
                        break;
                    case ProductType.Football:
                        chrProduct = 'S';
                        break;
                    default:
                        return null;
                }

                byte ucLicType;
                ushort ucDaysLeft;
                // decode
                if (!licDecodeSoftwareOption((byte)chrProduct, out ucLicType, out ucDaysLeft))
                {
                    return null;
                }

                // Create license info
                licInfo = new LicenseInfo()
                {
                    Product = eProduct,
                };

                SetLicenseInformation(licInfo, eProduct, ucLicType, ucDaysLeft);

                // Create Maintenance Info
                MaintenanceInfo maInfo = new MaintenanceInfo();

                // A licence with any time limit reuses its own expiry as the maintenance expiry.
                if (licInfo.License != LicenseType.NoTimeLimit)
                {
                    maInfo.ExpiryDate = licInfo.ExpiryDate;
                }
                else
                {
                    // get the day number from maintenance key
                    if (!licDecodeMaintenanceLicense((byte)chrProduct, out ucDaysLeft))
                    {
                        maInfo = null;
                    }
                    else
                    {
                        maInfo.ExpiryDate = new DateTime(2002, 1, 1).AddDays(ucDaysLeft);
                    }
                }

                licInfo.MaintenanceInfo = maInfo;

            }
            catch (System.Exception ex)
            {
                // On an exception the method returns whatever was built so far: null, or an object
                // with partial details.
                log.Error(ex);
            }

            return licInfo;
        }


        /// <summary>
        /// helper method to set license info
        /// </summary>
        /// <returns></returns>
        private void SetLicenseInformation(LicenseInfo licInfo, ProductType eProduct, byte licType, int expiryDays)
        {
            // The meaning of each option depends on the product, and expiries are the fixed base
            // date plus expiryDays. Option 0x03 with ProductType.Football gives TimeLimit in the
            // Office edition; any other product gives MaintenanceOnly in the Field edition.
            switch (licType)
            {
                // Option 0x01 sets no expiry, so ExpiryDate keeps its DateTime.MaxValue default.
                case 0x01:  // no time limit
                    licInfo.License = LicenseType.NoTimeLimit;
                    licInfo.Edition = EditionType.Field;
                    break;
                case 0x02:
                    // For ProductType.Football, option 0x02 is an unlimited Office licence with no
                    // expiry; for other products it is a Field licence limited by expiryDays.
                    if (eProduct == ProductType.Football)
                    {
                        licInfo.License = LicenseType.NoTimeLimit;
                        licInfo.Edition = EditionType.Office;
                    }
                    else
                    {
                        licInfo.License = LicenseType.TimeLimit;
                        licInfo.Edition = EditionType.Field;
                        licInfo.ExpiryDate = new DateTime(2002, 1, 1).AddDays(expiryDays);
                    }
                    break;
                case 0x03:
                    if (eProduct == ProductType.Football)
                    {
                        licInfo.License = LicenseType.TimeLimit;
                        licInfo.Edition = EditionType.Office;
                    }
                    else
                    {
                        licInfo.License = LicenseType.MaintenanceOnly;
                        licInfo.Edition = EditionType.Field;
                    }

                    licInfo.ExpiryDate = new DateTime(2002, 1, 1).AddDays(expiryDays);
                    break;
                case 0x04:
                    // For ProductType.Football, option 0x04 is maintenance-only Office; for other
                    // products it is a Demo with no edition; both get an expiry.
                    if (eProduct == ProductType.Football)
                    {
                        licInfo.License = LicenseType.MaintenanceOnly;
                        licInfo.Edition = EditionType.Office;
                    }
                    else
                    {
                        licInfo.License = LicenseType.Demo;
                        licInfo.Edition = EditionType.Undetermined;
                    }

                    licInfo.ExpiryDate = new DateTime(2002, 1, 1).AddDays(expiryDays);
                    break;
                default:
                    licInfo = null;
                    break;
            }
        }
        #endregion

        #region Events
        //this is specific to the ALRINOR.Renvirio.LicenseManager that the app c# code can subscribe to.
        public event LicenseManagerEvents.OnLicenseAddedEventHandler OnLicenseAdded;
        /// <summary>
        /// Raised by VerifyLicense, always with ProductType.Football, whenever no production key is
        /// left.
        /// </summary>
        public event LicenseManagerEvents.OnLicenseRemovedEventHandler OnLicenseRemoved;
        /// <summary>
        /// The expired and expiring events are raised from the daily loop's thread-pool thread, so
        /// handlers do not run on the UI thread; the expiring events carry the whole number of days
        /// remaining, from 1 to 15.
        /// </summary>
        public event LicenseManagerEvents.OnLicenseExpiredEventHandler OnLicenseExpired;
        public event LicenseManagerEvents.OnLicenseExpiringEventHandler OnLicenseExpiring;
        public event LicenseManagerEvents.OnMaintenanceExpiredEventHandler OnMaintenanceExpired;
        public event LicenseManagerEvents.OnMaintenanceExpiringEventHandler OnMaintenanceExpiring;
        #endregion
    }
}
