/*
 * Talks to a licence and update server over HTTP. Every request URL is built from one shared
 * dictionary of query parameters, which the constructor, Init and the properties fill; empty
 * entries are left out of the query. Licence creation posts to one endpoint and maps its short
 * text reply to a message, while key retrieval returns the raw body. Update checks fetch an XML
 * RESPONSE document, compare its dotted version with ApplicationVersion and raise UpdateAvailable,
 * either on demand or from a 12-hour timer. Release notes and the update file are fetched by first
 * writing a document id into the shared "d" parameter, so these calls change what later requests
 * send.
 */
using Android.OS;
using ALRINOR;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace ALRINOR.Renvirio.AppCore
{

    public abstract class MyWorldUpdateManagerBase : IUpdateManager, IUpdateManagerEvents
    {
        protected static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Last whole-megabyte count reported by ProgressChanged; it is kept when a progress event
        /// arrives with no bytes, so the previous figure is reported again.
        /// </summary>
        private int downloadedSizeInMB = 0;
        /// <summary>
        /// Base address of the licence and update server; a run sets it to point at another server.
        /// </summary>
        public static string ServerAddress { get; set; } = "https://portal.example/ws";
        /// <summary>
        /// The endpoint URLs are computed on each access, so a change to ServerAddress applies to
        /// every later request.
        /// </summary>
        protected static string DOC_URL => ServerAddress + "/swupdate/docurl";
        protected static string KEY_URL => ServerAddress + "/swupdate/keys";
        protected static string UPDATE_URL => ServerAddress + "/swupdate/updtst";
        protected static string LICREQ_URL => ServerAddress + "/byod/zenomobile";
        /// <summary>
        /// Query parameters shared by every request built through GetUrl. The constructor seeds
        /// each key with an empty string so the property getters can index it without a missing-key
        /// error, and empty values are dropped from the query.
        /// </summary>
        protected readonly Dictionary<string, string> m_queryParameter = new Dictionary<string, string>();
        /// <summary>
        /// Created by StartUpdateMonitoring; the field keeps a reference to the periodic timer for
        /// the life of this object.
        /// </summary>
        private volatile System.Threading.Timer m_updateTimer;
        /// <summary>
        /// Guards StartUpdateMonitoring so a second call does not create a second timer; nothing
        /// here resets it.
        /// </summary>
        private bool m_isUpdateThreadRunning;

        public event UpdateManagerEvents.DownloadErrorEventArgs DownloadError;

        public event UpdateManagerEvents.UpdateEventargs UpdateAvailable;

        public event UpdateManagerEvents.DownloadFinishedEventArgs DownloadFinished;

        public event UpdateManagerEvents.ProgressEventArgs DownloadProgress;

        /// <summary>
        /// Key names that Init looks for in the bundle's data.
        /// </summary>
        public class BundleParameters
        {
            public static string ApplicationVersion = "ApplicationVersion";
            public static string Language = "Language";
            public static string ComponentName = "ComponentName";
            public static string EquipmentNumber = "EquipmentNumber";
            public static string DocumentId = "DocumentId";
        }

        /// <summary>
        /// Write-only; the enum is stored under "c" as the text from ToComponentString, and an
        /// empty result leaves "c" out of the query.
        /// </summary>
        public UpdateCode ComponentName
        {
            set
            {
                m_queryParameter["c"] = ToComponentString(value);
            }
        }

        public string APIVersion
        {
            get
            {
                return m_queryParameter["v"];
            }
            set
            {
                m_queryParameter["v"] = value;
            }
        }

        public string InstallID
        {
            get
            {
                return m_queryParameter["installid"];
            }
            set
            {
                m_queryParameter["installid"] = value;
            }
        }

        public string RequestType
        {
            get
            {
                return m_queryParameter["requesttype"];
            }
            set
            {
                m_queryParameter["requesttype"] = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return m_queryParameter["serno"];
            }
            set
            {
                log.Debug("SerialNumber:" + value);
                m_queryParameter["serno"] = value;
                // The hash under "h" is recomputed from the serial number and the second equipment
                // number whenever either changes; SerialNumber already returns the new value here.
                // The EquipmentNumber setter writes "h" from its own value alone, so whichever of
                // these setters ran last decides the hash that is sent.
                m_queryParameter["h"] = new RenvirioUtil().GenerateEquipmentNumberHash(SerialNumber, this.EquipmentNumber2);
            }
        }

        public string EquipmentNumber2
        {
            get
            {
                return m_queryParameter["equno"];
            }
            set
            {
                m_queryParameter["equno"] = value;
                // Same two-value hash as in SerialNumber, computed after the new value is stored.
                m_queryParameter["h"] = new RenvirioUtil().GenerateEquipmentNumberHash(SerialNumber, this.EquipmentNumber2);
            }
        }

        public string EquipmentNumber
        {
            get
            {
                return m_queryParameter["e"];
            }
            set
            {
                log.Debug("EquipmentNumber:" + value);
                m_queryParameter["e"] = value;
                // Overwrites "h" with a hash of this number alone, replacing any hash built from
                // the serial number and the second equipment number.
                m_queryParameter["h"] = new RenvirioUtil().GenerateEquipmentNumberHash(this.EquipmentNumber);
            }
        }

        public string Language
        {
            get
            {
                return m_queryParameter["l"];
            }
            set
            {
                m_queryParameter["l"] = value;
            }
        }

        public string DocumentId
        {
            get
            {
                return m_queryParameter["d"];
            }
            set
            {
                m_queryParameter["d"] = value;
            }
        }

        /// <summary>
        /// Seeds every key, then sets the API version to 1.0 and the language to the two-letter
        /// code of the current UI culture, for example de for a German UI; Init can override the
        /// language later.
        /// </summary>
        public MyWorldUpdateManagerBase()
        {
            m_queryParameter.Add("e", "");
            m_queryParameter.Add("c", "");
            m_queryParameter.Add("v", "");
            m_queryParameter.Add("h", "");
            m_queryParameter.Add("l", "");
            m_queryParameter.Add("d", "");
            m_queryParameter.Add("serno", "");
            m_queryParameter.Add("equno", "");
            m_queryParameter.Add("installid", "");
            m_queryParameter.Add("requesttype", "");

            var culture = System.Globalization.CultureInfo.CurrentUICulture;
            var apiVersion = "1.0";
            this.APIVersion = apiVersion;
            this.Language = culture.TwoLetterISOLanguageName;
        }

        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Copies only the keys present in the bundle and leaves other values as they are. The
        /// component name must be a name of UpdateCode, or Enum.Parse throws. EquipmentNumber is
        /// set last, so when it is present its single-value hash is what "h" holds afterwards.
        /// </summary>
        public virtual void Init(IMvxBundle bundle)
        {
            if (bundle.Data.ContainsKey(BundleParameters.ApplicationVersion))
            {
                this.ApplicationVersion = bundle.Data[BundleParameters.ApplicationVersion];
            }

            if (bundle.Data.ContainsKey(BundleParameters.Language))
            {
                this.Language = bundle.Data[BundleParameters.Language];
            }

            if (bundle.Data.ContainsKey(BundleParameters.ComponentName))
            {
                this.ComponentName = (UpdateCode)Enum.Parse(typeof(UpdateCode), bundle.Data[BundleParameters.ComponentName]);
            }

            if (bundle.Data.ContainsKey(BundleParameters.DocumentId))
            {
                this.DocumentId = bundle.Data[BundleParameters.DocumentId];
            }

            if (bundle.Data.ContainsKey(BundleParameters.EquipmentNumber))
            {
                this.EquipmentNumber = bundle.Data[BundleParameters.EquipmentNumber];
            }
        }

        #region Licence

        /// <summary>
        /// Posts to the licence endpoint with the current query and reads the trimmed text reply. A
        /// reply of "1" clears the message; "22" and "25" map to specific licence messages;
        /// anything else gives the general message with the raw reply appended in brackets. Returns
        /// whether the message is null or empty, which is true for "1". Any exception is logged and
        /// yields the general message and false.
        /// </summary>
        public bool CreateLicence(out string strErrorMsg)
        {
            strErrorMsg = null;

            try
            {
                string reqUrl = GetUrl(LICREQ_URL);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(reqUrl);
                req.Method = "POST";
                req.AllowAutoRedirect = true;
                req.MaximumAutomaticRedirections = 2;
                string strResult;
                using (WebResponse resp = req.GetResponse())
                using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                {
                    strResult = reader.ReadToEnd().Trim();
                }

                switch (strResult)
                {
                    case "22":
                        strErrorMsg = Strings.LicenseEquipmentInvalidOrNotRegisteredMessage;
                        break;

                    case "25":
                        strErrorMsg = Strings.LicenseEquipmentOrSerialNumberInvalidMessage;
                        break;

                    case "1":
                        strErrorMsg = null;
                        break;

                    default:
                        strErrorMsg = Strings.GeneralErrorMessage + " (" + strResult + ")";
                        break;
                }

                // Every reply other than "1" is logged together with the request URL.
                if (strResult != "1")
                {
                    log.Error(string.Format("Failed to create license: Url: {0} Response: {1}", reqUrl, strResult));
                }

                return string.IsNullOrEmpty(strErrorMsg);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                strErrorMsg = Strings.GeneralErrorMessage;
            }
            return false;
        }

        #endregion

        #region Updates

        /// <summary>
        /// Accepts a device when the SystemInfo check passes or when its primary ABI contains one
        /// of three strings; "x86" also matches x86_64.
        /// </summary>
        bool IsAbiAvailable()
        {
            string cpuAbi = Build.CpuAbi;
            return SystemInfo.IsRenvirio20() || cpuAbi.Contains("armeabi-v7a") || cpuAbi.Contains("arm64-v8a") || cpuAbi.Contains("x86");
        }

        /// <summary>
        /// Reports no update when the response is null, has a blank version, equals
        /// ApplicationVersion exactly or the ABI check fails. Otherwise both versions are split on
        /// dots and parsed as integers, so a non-numeric part throws FormatException. Parts are
        /// compared left to right and the first difference decides: server 2.4.1 against device
        /// 2.3.9 is newer at the second part. Versions with different part counts never count as
        /// newer, and the status must also be update_ok.
        /// </summary>
        protected bool IsUpdateAvailable(UpdateResponse response)
        {
            log.Debug("Application Version:" + ApplicationVersion);

            if (response != null)
            {
                log.Debug("Server Version:" + response.Version);
                if (response.Version == ApplicationVersion || (string.IsNullOrWhiteSpace(response.Version)) || !IsAbiAvailable())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            int[] versionServer = response.Version.Split('.').Select(item => int.Parse(item)).ToArray();
            int[] versionDevice = ApplicationVersion.Split('.').Select(item => int.Parse(item)).ToArray();
            bool isNewer = false;

            if (versionServer.Length == versionDevice.Length)
            {
                for (int i = 0; i < versionServer.Length; i++)
                {
                    if (versionServer[i] > versionDevice[i])
                    {
                        isNewer = true;
                        break;
                    }
                    else if (versionServer[i] < versionDevice[i])
                    {
                        break;
                    }
                }
            }
            return response.Status == UpdateStatus.update_ok && isNewer;
        }

        /// <summary>
        /// Maps each named code to its own name as text. UPDZM_AD64 instead picks a 32-bit, 64-bit
        /// or x86 name from the device ABI. An unmatched ABI or an unlisted code gives an empty
        /// string.
        /// </summary>
        string ToComponentString(UpdateCode code)
        {
            switch (code)
            {
                case UpdateCode.UPDZF_W7:
                    return "UPDZF_W7";
                case UpdateCode.UPDZF_WE:
                    return "UPDZF_WE";
                case UpdateCode.UPDZF_WC:
                    return "UPDZF_WC";
                case UpdateCode.UPDZF_AD:
                    return "UPDZF_AD";
                case UpdateCode.UPDZC_W7:
                    return "UPDZC_W7";
                case UpdateCode.UPDZC_WE:
                    return "UPDZC_WE";
                case UpdateCode.UPDZC_WC:
                    return "UPDZC_WC";
                case UpdateCode.UPDZC_AD:
                    return "UPDZC_AD";
                case UpdateCode.UPDZM_W7:
                    return "UPDZM_W7";
                case UpdateCode.UPDZM_WE:
                    return "UPDZM_WE";
                case UpdateCode.UPDZM_WC:
                    return "UPDZM_WC";
                case UpdateCode.UPDZM_AD:
                    return "UPDZM_AD";
                case UpdateCode.UPDZM_AD64:
                    string cpuAbi = Build.CpuAbi;
                    if (cpuAbi.Contains("armeabi-v7a"))
                    {
                        return "UPDZM32_CLASSIC";
                    }
                    else if (cpuAbi.Contains("arm64-v8a"))
                    {
                        return "UPDZM64_CLASSIC";
                    }
                    else if (cpuAbi.Contains("x86"))
                    {
                        return "UPDZMX86_CLASSIC";
                    }
                    else
                    {
                        return "";
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only the path reaches DownloadFinished; the sender and event arguments are not passed
        /// on.
        /// </summary>
        protected void InvokeOnCompleted(object sender, AsyncCompletedEventArgs e, string downloadPath)
        {
            if (DownloadFinished != null)
            {
                DownloadFinished(downloadPath);
            }
        }

        protected void InvokeOnDownloadError(object sender, Exception e)
        {
            if (DownloadError != null)
            {
                DownloadError(e);
            }
        }

        #endregion Updates

        #region web response

        /// <summary>
        /// Joins every non-empty entry as key=value followed by an ampersand, inserting values as
        /// they are. For example, e=123 and v=1.0 with all other entries empty give
        /// e=123&amp;v=1.0&amp; with a trailing ampersand.
        /// </summary>
        protected string GetQueryString(Dictionary<string, string> parameters)
        {
            StringBuilder queryUrl = new StringBuilder();
            foreach (KeyValuePair<string, string> item in parameters)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    queryUrl.Append(item.Key);
                    queryUrl.Append('=');
                    queryUrl.Append(item.Value);
                    queryUrl.Append('&');
                }
            }
            return queryUrl.ToString();
        }

        /// <summary>
        /// Reads the whole body as text; disposing the reader also disposes the response stream.
        /// </summary>
        protected string GetResponse(string url)
        {
            using (StreamReader reader = new StreamReader(GetResponseStream(url)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Follows at most two redirects. A WebException is logged and rethrown as whatever
        /// SetupMyWorldException returns; other exceptions pass through unchanged.
        /// </summary>
        protected Stream GetResponseStream(string url)
        {
            try
            {
                var httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.AllowAutoRedirect = true;
                httpRequest.MaximumAutomaticRedirections = 2;
                return httpRequest.GetResponse().GetResponseStream();
            }
            catch (WebException ex)
            {
                log.Error(string.Format("Exception: {0} url: {1}", ex.Message, url));
                throw this.SetupMyWorldException(ex);
            }
        }

        /// <summary>
        /// Writes the document id into the shared "d" parameter, where it stays for later requests,
        /// then builds the document URL with the whole query.
        /// </summary>
        protected string GetUpdateFileUrl(UpdateResponse response)
        {
            m_queryParameter["d"] = response.Docid;
            return GetUrl(DOC_URL);
        }

        /// <summary>
        /// Returns null when the response has no notes id; otherwise, like GetUpdateFileUrl, it
        /// leaves "d" set to the notes id.
        /// </summary>
        protected string GetReleaseNotesFileUrl(UpdateResponse response)
        {
            if (string.IsNullOrWhiteSpace(response.NotesId))
            {
                return null;
            }

            m_queryParameter["d"] = response.NotesId;
            return GetUrl(DOC_URL);
        }

        /// <summary>
        /// Requests the update status with the current query and deserializes the body into
        /// UpdateResponse, with RESPONSE as the root element. DTDs are prohibited and no external
        /// resolver is used. Web errors arrive already converted by GetResponseStream.
        /// </summary>
        protected UpdateResponse GetUpdateResponse()
        {
            XmlSerializer serializer =
                new XmlSerializer(typeof(UpdateResponse), new XmlRootAttribute("RESPONSE"));
            string strStream = GetResponse(GetUrl(UPDATE_URL));
            log.Debug(strStream);
            TextReader reader = new StringReader(strStream);
            XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
            return (UpdateResponse)serializer.Deserialize(xmlReader);
        }

        /// <summary>
        /// HTTP status codes given names here; SetupMyWorldException casts any status code to this
        /// type, and codes without a name fall to its default branch.
        /// </summary>
        protected enum ReturnCode
        {
            OK = 200,
            InvalidHash = 401,
            EquipmentNotRegistered = 402,
            InvalidEquipment = 404
        }

        /// <summary>
        /// Replaces the query of the given endpoint with the current parameters, so every call
        /// reflects the dictionary as it is at that moment.
        /// </summary>
        protected string GetUrl(string url)
        {
            UriBuilder ub = new UriBuilder(url);
            string queryString = GetQueryString(m_queryParameter);
            ub.Query = queryString;

            return ub.ToString();
        }

        /// <summary>
        /// Converts bytes to whole megabytes by truncation: 5,767,168 bytes is 5.5 MB and is
        /// reported as 5.
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (e.BytesReceived > 0)
            {
                downloadedSizeInMB = (int)(e.BytesReceived / 1024f / 1024f);
            }
            if (DownloadProgress != null)
            {
                DownloadProgress(downloadedSizeInMB);
            }
        }

        #endregion

        /// <summary>
        /// A web error that carries a response is mapped by status: 402 gives a not-registered
        /// exception, 404 gives an invalid-equipment exception, and other codes return the original
        /// exception. A web error without a response becomes a no-connection exception. Any other
        /// exception is returned unchanged, so callers can always throw the result.
        /// </summary>
        private Exception SetupMyWorldException(Exception ex)
        {
            var webexception = ex as WebException;
            if (webexception != null)
            {
                if (webexception.Response != null)
                {
                    var code = (ReturnCode)((HttpWebResponse)webexception.Response).StatusCode;
                    switch (code)
                    {
                        case ReturnCode.EquipmentNotRegistered:
                            log.Debug(string.Format("equipment: {0} not registered", EquipmentNumber));
                            return new MyWorldEquipmentNotRegisteredException(Strings.LicenseEquipmentInvalidOrNotRegisteredMessage, ex);
                        case ReturnCode.InvalidEquipment:
                            log.Debug(string.Format("invalid equipment: {0}", EquipmentNumber));
                            return new MyWorldInvalidEquipmentException(Strings.LicenseEquipmentNumberInvalidMessage, ex);
                        default:
                            break;
                    }
                }
                else
                {
                    return new MyWorldNoConnectionException("The server did not respond.", ex);
                }
            }

            return ex;
        }

        #region public methods

        /// <summary>
        /// Sets the component from the product (Capture or Model Classic) and throws for any other
        /// product. The "a" parameter is added only once and then stays in the shared query for
        /// every later request. Returns the raw body from the key endpoint.
        /// </summary>
        public string GetLicenceFile(ProductType product)
        {
            try
            {
                switch (product)
                {
                    case ProductType.RenvirioCapture:
                        ComponentName = UpdateCode.UPDZC_AD;
                        break;
                    case ProductType.RenvirioModelClassic:
                        ComponentName = UpdateCode.UPDZM_AD;
                        break;
                    default:
                        throw new Exception("not supported product");
                }

                if (!m_queryParameter.ContainsKey("a"))
                {
                    m_queryParameter.Add("a", "YOUR_APP_KEY");
                }

                return GetResponse(GetUrl(KEY_URL));
            }
            catch (WebException ex)
            {
                throw SetupMyWorldException(ex);
            }
        }

        /// <summary>
        /// The base always throws NotSupportedException; a subclass must override this to install
        /// anything.
        /// </summary>
        public virtual void InstallUpdate(string path)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts a timer that runs the check at once and then every 12 hours on a thread-pool
        /// thread. Later calls return without creating a second timer, and nothing here stops it.
        /// </summary>
        public void StartUpdateMonitoring()
        {
            if (m_isUpdateThreadRunning)
            {
                return;
            }

            m_isUpdateThreadRunning = true;
            m_updateTimer = new Timer(state =>
            {
                UpdateMonitoringJob();
            }, null, new TimeSpan(0, 0, 0, 0), new TimeSpan(12, 0, 0));
        }

        /// <summary>
        /// Runs on the timer thread, so UpdateAvailable is raised there. Any failure, including a
        /// network or parse error, is logged at debug level, and the next tick tries again.
        /// </summary>
        private void UpdateMonitoringJob()
        {
            try
            {
                log.Debug("checking for update");
                var updateResponse = GetUpdateResponse();

                if (IsUpdateAvailable(updateResponse))
                {
                    log.Debug("update available");
                    UpdateAvailable?.Invoke(updateResponse);
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Synchronous check. Unlike the timer job, which swallows errors, this passes every error
        /// through SetupMyWorldException and rethrows it.
        /// </summary>
        public bool IsUpdateAvailable()
        {
            try
            {
                UpdateResponse response = GetUpdateResponse();
                return IsUpdateAvailable(response);
            }
            catch (Exception ex)
            {
                throw this.SetupMyWorldException(ex);
            }
        }

        /// <summary>
        /// Returns null when there is no update or no notes id. Otherwise it fetches the notes in
        /// the current language; if that fails or gives blank text, it retries once with Language
        /// set to en. The finally block restores the caller's language even when the retry throws.
        /// Afterwards "d" stays set to the notes id. Errors from the update check itself are not
        /// caught.
        /// </summary>
        public string GetReleaseNotes()
        {
            string releaseNotes = null;
            var response = GetUpdateResponse();
            if (IsUpdateAvailable(response))
            {
                var url = GetReleaseNotesFileUrl(response);
                if (url == null)
                {
                    return null;
                }
                log.Debug("update url:" + url);
                try
                {
                    releaseNotes = GetResponse(url);
                }
                catch (Exception ex)
                {
                    log.Debug(ex.Message, ex);
                }
                string language = Language;
                try
                {
                    if (string.IsNullOrWhiteSpace(releaseNotes))
                    {
                        Language = "en";
                        releaseNotes = GetResponse(GetReleaseNotesFileUrl(response));
                    }
                }
                catch (Exception ex)
                {
                    log.Debug(ex.Message, ex);
                }
                finally
                {
                    Language = language;
                }
            }
            return releaseNotes;
        }

        /// <summary>
        /// Starts an asynchronous download only when an update is available; otherwise it returns
        /// and no event is raised. On completion, DownloadFinished receives the path, or
        /// DownloadError receives the mapped exception.
        /// </summary>
        public void StartDownloadingUpdateFile(string downloadPath)
        {
            var response = GetUpdateResponse();
            if (IsUpdateAvailable(response))
            {
                WebClient client = new WebClient();
                client.DownloadFileCompleted += (sender, args) =>
                {
                    if (args.Error == null)
                    {
                        InvokeOnCompleted(sender, args, downloadPath);
                    }
                    else
                    {
                        InvokeOnDownloadError(sender, this.SetupMyWorldException(args.Error));
                    }
                };
                // Progress is reported through ProgressChanged as whole megabytes.
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                // GetUpdateFileUrl writes the document id into "d" before the URL is built.
                client.DownloadFileAsync(new Uri(GetUpdateFileUrl(response)), downloadPath);
            }
        }

        #endregion public methods

        #region public classes

        /// <summary>
        /// XML shape of the update reply. Dates and status are kept as the raw element text and
        /// integer, and the typed properties convert them on access.
        /// </summary>
        public class UpdateResponse : IUpdateInfo
        {
            private static readonly string DATE_FORMAT = "yyyy-MM-dd";

            [XmlElement("DESCRIPTION")]
            public String Description { get; set; }

            [XmlElement("DOCID")]
            public String Docid { get; set; }

            [XmlElement("MAINTENANCE")]
            public String MaintenanceValue { get; set; }

            [XmlElement("MESSAGE")]
            public String Message { get; set; }

            [XmlElement("NOTESID")]
            public String NotesId { get; set; }

            [XmlElement("RELEASED")]
            public String ReleasedValue { get; set; }

            [XmlElement("STATUS")]
            public Int32 StatusValue { get; set; }

            /// <summary>
            /// Parses yyyy-MM-dd in the invariant culture; a missing or malformed value gives
            /// DateTime.MinValue.
            /// </summary>
            private DateTime ToDate(string date)
            {
                DateTime result = DateTime.MinValue;
                DateTime.TryParseExact(date, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
                return result;
            }

            public DateTime Maintenance
            {
                get
                {
                    return ToDate(MaintenanceValue);
                }
                set
                {
                    MaintenanceValue = value.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
                }
            }

            public DateTime Released
            {
                get
                {
                    return ToDate(ReleasedValue);
                }
                set
                {
                    ReleasedValue = value.ToString(DATE_FORMAT);
                }
            }

            /// <summary>
            /// Casts the STATUS integer to UpdateStatus; IsUpdateAvailable requires update_ok.
            /// </summary>
            public UpdateStatus Status
            {
                get
                {
                    return (UpdateStatus)StatusValue;
                }
                set
                {
                    StatusValue = (Int32)value;
                }
            }

            [XmlElement("VERSION")]
            public String Version { get; set; }
        };

        #endregion public classes
    }
}
