/*
 * Keeps user settings as serializable PropertySet subclasses, each with a static Name string that,
 * as the two fallback lookups show, serves as its key in RenvirioApp's SystemSettings. Every property
 * getter reads a value from its own set under a key that GetPropertyName builds from the running
 * accessor, and falls back to a default; every setter writes the value back under that key.
 * PositionSettings holds three nested sets for accuracy limits, streaming and averaged positions.
 * Two averaged-position getters fall back first to other entries in SystemSettings and only then
 * to a constant. The web map and web feature server sets keep an ordered list of service names,
 * plus one PropertySet of connection details stored in the same set under each name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using log4net;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.DataSources;
using ALRINOR.Renvirio.Survey;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Position settings: a usage type, a point filter string, and the Limits, Streaming and
    /// SmartPositions child sets stored as values of this set.
    /// </summary>
    [Serializable]
    public class PositionSettings : PropertySet, IPositionSettings
    {
        public PositionSettings()
        {
        }

        /// <summary>
        /// Deserialization constructor; every class here passes through to PropertySet so stored
        /// values come back from the SerializationInfo.
        /// </summary>
        protected PositionSettings(SerializationInfo info, StreamingContext context) : base (info, context)
        {
        }

        /// <summary>
        /// SmartPositionSettings.IsActive uses this string to find the position entry in
        /// SystemSettings, so changing it breaks that fallback.
        /// </summary>
        public static string Name =>  "ALRINOR.Renvirio.Framework.PositionSettings";

        /// <summary>
        /// Accuracy limits for accepting positions; the three limits default to NaN when unset and
        /// the limit check defaults to inactive.
        /// </summary>
        [Serializable]
        public class LimitSettings : PropertySet, ILimitsSettings
        {
            public LimitSettings()
            {
            }

            protected LimitSettings(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public static string Name => "ALRINOR.Renvirio.Framework.PositionSettings+LimitSettings";

            public double AccuracyLimit2D
            {
                // The cast unboxes, so the stored object must be a boxed double; a stored int
                // would throw InvalidCastException here.
                get { return (double)Get(GetPropertyName(MethodBase.GetCurrentMethod()), Double.NaN); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public double AccuracyLimit3D
            {
                get { return (double)Get(GetPropertyName(MethodBase.GetCurrentMethod()), Double.NaN); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public double AccuracyLimitHeight
            {
                get { return (double)Get(GetPropertyName(MethodBase.GetCurrentMethod()), Double.NaN); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public bool IsActive
            {
                get { return (bool)Get(GetPropertyName(MethodBase.GetCurrentMethod()), false); }
                set 
                { 
                    Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); 
                }
            }
        }

        /// <summary>
        /// Streaming setup: time and distance intervals, both NaN until set, and an on/off flag
        /// that defaults to false.
        /// </summary>
        [Serializable]
        public class StreamingSettings : PropertySet, IStreamingSettings
        {
            public StreamingSettings()
            {
            }

            protected StreamingSettings(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public static string Name => "ALRINOR.Renvirio.Framework.PositionSettings+StreamingSettings";

            public double TimeInterval
            {
                get { return (double)Get(GetPropertyName(MethodBase.GetCurrentMethod()), double.NaN); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public double DistanceInterval
            {
                get { return (double)Get(GetPropertyName(MethodBase.GetCurrentMethod()), double.NaN); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public bool IsActive
            {
                get { return (bool)Get(GetPropertyName(MethodBase.GetCurrentMethod()), false); }
                set 
                { 
                    Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); 
                }
            }
        }

        /// <summary>
        /// Averaged-position settings; two getters fall back to values kept elsewhere in
        /// SystemSettings before using the constants below.
        /// </summary>
        [Serializable]
        public class SmartPositionSettings : PropertySet, ISmartPositionSettings
        {
            private const int DEFAULT_OCCUPATION_TIME = 10;
            private const double DEFAULT_OCCUPATION_LIMIT = 0.5;
            /// <summary>
            /// Never assigned in this class, so it holds default(OccupationType), the enum value
            /// zero, and that is what OccupationType returns when unset.
            /// </summary>
            private OccupationType DEFAULT_OCCUPATION_TYPE;
  
            public SmartPositionSettings()
            {
            }

            protected SmartPositionSettings(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public static string Name => "ALRINOR.Renvirio.Framework.PositionSettings+SmartPositionSettings";

            /// <summary>
            /// Resolves in three steps: an own value, then the AveragingActive entry of the
            /// PositionSettings set in SystemSettings, then false.
            /// </summary>
            public bool IsActive
            {
                get 
                {
                    // The one-argument Get is used so that a null result can mark a missing own
                    // value and trigger the fallback.
                    object bActive = Get(GetPropertyName(MethodBase.GetCurrentMethod()));
                    if (bActive == null)
                    {
                        // Requires SystemSettings to hold a PropertySet under
                        // PositionSettings.Name, since its Get is called on the result of the
                        // cast.
                        bActive = ((PropertySet) RenvirioApp.GetInstance().SystemSettings.Get(PositionSettings.Name)).Get("AveragingActive");
                        if (bActive == null)
                            bActive = false;
                    }
                    return (bool)bActive;
                }
                set 
                { 
                    Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); 
                }
            }

            public string Server
            {
                get { return (string)Get(GetPropertyName(MethodBase.GetCurrentMethod()), ""); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public NetworkType Network
            {
                get { return (NetworkType)Get(GetPropertyName(MethodBase.GetCurrentMethod()), NetworkType.UHFAndGSM); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            /// <summary>
            /// Same three-step lookup as IsActive. Example: nothing stored here and no
            /// OccupationTime in the SurveySettings entry gives 10.
            /// </summary>
            public int OccupationTime
            {
                get 
                { 
                    object time = Get(GetPropertyName(MethodBase.GetCurrentMethod()));
                    if (time == null)    
                    {
                        // Reads the survey set's OccupationTime key as a raw entry, so the value
                        // must be a boxed int for the cast below to work.
                        time = ((PropertySet) RenvirioApp.GetInstance().SystemSettings.Get(SurveySettings.Name)).Get("OccupationTime");
                        if (time == null)
                            time = DEFAULT_OCCUPATION_TIME;
                    } 
                    return (int)time; 
                }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public double OccupationLimit
            {
                // Unset limit falls back to 0.5 from DEFAULT_OCCUPATION_LIMIT.
                get { return (double)Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_OCCUPATION_LIMIT); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }

            public OccupationType OccupationType
            {
                get { return (OccupationType)Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_OCCUPATION_TYPE); }
                set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
            }
        }

        /// <summary>
        /// Fallback for PositionUsage when no usage type has been stored.
        /// </summary>
        private const PositionUsageType POSITION_USAGE_TYPE = PositionUsageType.PositionUsageUndefined;

        public PositionUsageType PositionUsage
        {
            get { return (PositionUsageType) Get(GetPropertyName(MethodBase.GetCurrentMethod()), POSITION_USAGE_TYPE); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        public string MeasuredPointsFilter
        {
            get { return (string) Get(GetPropertyName(MethodBase.GetCurrentMethod()),""); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        /// <summary>
        /// The fallback argument is evaluated on every call, so each read with nothing stored makes
        /// a new LimitSettings.
        /// </summary>
        public ILimitsSettings Limits
        {
            // The cast is to the concrete LimitSettings, so a stored ILimitsSettings of another
            // type fails here even though the setter accepts it.
            get { return (LimitSettings) Get(GetPropertyName(MethodBase.GetCurrentMethod()), new LimitSettings()); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        public IStreamingSettings Streaming
        {
            get { return (StreamingSettings) Get(GetPropertyName(MethodBase.GetCurrentMethod()), new StreamingSettings()); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        /// <summary>
        /// Unlike Limits and Streaming, this getter casts to the interface, so any stored
        /// ISmartPositionSettings is accepted.
        /// </summary>
        public ISmartPositionSettings SmartPositions
        {
            get { return (ISmartPositionSettings) Get(GetPropertyName(MethodBase.GetCurrentMethod()), new SmartPositionSettings()); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }
    }
    
    /// <summary>
    /// Editor display flags: feature tags are shown by default; attributes are neither shown nor
    /// cloned unless set.
    /// </summary>
    [Serializable] 
    public class EditorSettings : PropertySet
    {
        public EditorSettings()
        {
        }

        protected EditorSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.EditorSettings";

        private const bool DEFAULT_FOR_SHOW_FEATURE_TAG = true;
       
        public bool ShowFeatureTag
        {
            get { return (bool) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_FOR_SHOW_FEATURE_TAG); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        private const bool DEFAULT_FOR_SHOW_ATTRIBUTRES = false;
       
        public bool ShowAttributes
        {
            get { return (bool) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_FOR_SHOW_ATTRIBUTRES); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        private const bool DEFAULT_FOR_CLONE_ATTRIBUTRES = false;
       
        public bool CloneAttributes
        {
            get { return (bool) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_FOR_CLONE_ATTRIBUTRES); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }
    }

    /// <summary>
    /// Survey defaults; its Name also locates the OccupationTime value read by
    /// SmartPositionSettings.
    /// </summary>
    [Serializable]
    public class SurveySettings : PropertySet, ISurveySettings
    {
        public SurveySettings()
        {
        }

        protected SurveySettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.SurveySettings";

        private const bool DEFAULT_COMPASS_ACTIVE = true;
        /// <summary>
        /// Returned by AntennaHeight while no height is stored.
        /// </summary>
        private const double DEFAULT_ANTENNA_HEIGHT = 1.2;
        
        public double AntennaHeight
        {
            get { return (double) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_ANTENNA_HEIGHT); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        public bool IsCompassActive
        {
            get { return (bool) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_COMPASS_ACTIVE); }
            set 
            {  
                Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); 
            }
        }
    }

    /// <summary>
    /// Cloud storage accounts kept as one list of AccountData under the Accounts key.
    /// </summary>
    [Serializable]
    public class AccountSettings : PropertySet
    {
        /// <summary>
        /// Plain serializable record for one account; its fields have no defaults, so unset strings
        /// stay null.
        /// </summary>
        [Serializable]
        public class AccountData
        { 
            private string url;
            private string appId;
            private string token;
            private string privileges;
            private string accountName;
            private AccountTypes accountType;

            public AccountTypes AccountType
            {
                get { return accountType; }
                set { accountType = value; }
            }

            public string AccountName
            {
                get { return accountName; }
                set { accountName = value; }
            }

            public string Token
            {
                get { return token; }
                set { token = value; }
            }

            public string Url
            {
                get { return url; }
                set { url = value; }
            }

            public string ApplicationId
            {
                get { return appId; }
                set { appId = value; }
            }

            public string Privileges
            {
                get { return privileges; }
                set { privileges = value; }
            }
        }
        
        /// <summary>
        /// The explicit numbers start at 1, so default(AccountTypes), which is zero, matches none
        /// of the members.
        /// </summary>
        public enum AccountTypes
        {
           Dropbox = 1,
           ArcGISOnline = 2,
           GoogleDrive = 3, 
           OneDrive = 4
        }
        
        public AccountSettings()
        {
        }
        
        public AccountSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.AccountSettings";

        private List<AccountData> m_accounts;
        
        /// <summary>
        /// The fallback is a fresh empty list on each call while no list is stored.
        /// </summary>
        public List<AccountData> Accounts
        {
            get { return (List<AccountData>) Get(GetPropertyName(MethodBase.GetCurrentMethod()), new List<AccountData> ()); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }
    }
    
    /// <summary>
    /// Dropbox token and account name; both read as an empty string while unset.
    /// </summary>
    [Serializable]
    public class DropBoxSettings : PropertySet
    {
        public DropBoxSettings()
        {
        }

        protected DropBoxSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.DropBoxSettings";

        private const string DEFAULT_TOKEN = "";

        public string Token
        {
            get {return (string) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_TOKEN);}
            // Null is turned into an empty string, so values written through these setters are
            // never null.
            set {Set(GetPropertyName(MethodBase.GetCurrentMethod()), value ?? "");}
        }

        public string AccountName
        {
            // The account name reuses DEFAULT_TOKEN as its fallback.
            get { return (string) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_TOKEN); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value ?? ""); }
        }
    }


    /// <summary>
    /// Same layout and null handling as DropBoxSettings, for Google Drive.
    /// </summary>
    [Serializable]
    public class GoogleDriveSettings : PropertySet
    {
        public GoogleDriveSettings()
        {
        }

        protected GoogleDriveSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.GoogleDriveSettings";

        private const string DEFAULT_TOKEN = "";

        public string Token
        {
            get {return (string) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_TOKEN);}
            set {Set(GetPropertyName(MethodBase.GetCurrentMethod()), value ?? "");}
        }

        public string AccountName
        {
            get { return (string) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_TOKEN); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value ?? ""); }
        }
    }


    /// <summary>
    /// Same layout and null handling as DropBoxSettings, for OneDrive.
    /// </summary>
    [Serializable]
    public class OneDriveSettings : PropertySet
    {
        public OneDriveSettings()
        {
        }

        protected OneDriveSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.OneDriveSettings";

        private const string DEFAULT_TOKEN = "";

        public string Token
        {
            get {return (string) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_TOKEN);}
            set {Set(GetPropertyName(MethodBase.GetCurrentMethod()), value ?? "");}
        }

        public string AccountName
        {
            get { return (string) Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_TOKEN); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value ?? ""); }
        }
    }

    /// <summary>
    /// Controls whether the distance-meter setup assistant is shown; it is shown until the flag is
    /// set to false.
    /// </summary>
    [Serializable]
    public class DistoSettings : PropertySet
    {
        public DistoSettings()
        {
        }

        protected DistoSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.DistoSettings";

        private const bool DEFAULT_FOR_SHOW_SETUP_ASSISTENT = true;

        public bool ShowSetupAssistent
        {
            get { return (bool)Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_FOR_SHOW_SETUP_ASSISTENT); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

    }

    /// <summary>
    /// Saved web map servers: List gives the display order of names, and each name is also a key
    /// holding a PropertySet with Url, User and Password.
    /// </summary>
    [Serializable]
    public class WebMapServerSettings : PropertySet
    {
        public WebMapServerSettings()
        {
        }

        protected WebMapServerSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.WebMapServerSettings";

        /// <summary>
        /// An instance field, so each settings object has its own fallback list rather than one
        /// shared across instances.
        /// </summary>
        List<string> DEFAULT_SERVER_LIST = new List<string>() {};
        
        public List<string> List
        {
            get { return (List<string>)Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_SERVER_LIST); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        /// <summary>
        /// Adds or updates a service; the service must also implement IWebServiceConnection or the
        /// cast below throws.
        /// </summary>
        public void SetService(IWebService wmsService)
        {
            // A new name goes to the front, so the newest server is listed first; an existing name
            // keeps its position, so nothing is duplicated.
            List<string> serverList = List;
            if (!serverList.Contains(wmsService.Name))
            {
                serverList.Insert(0, wmsService.Name);
                List = serverList;
            }

            IWebServiceConnection connection = (IWebServiceConnection)wmsService;
            
            // Reusing an existing entry keeps any other keys already stored under this name; only
            // the three connection values are overwritten.
            PropertySet properties = (Get(wmsService.Name)) as PropertySet ?? new PropertySet();
            
            properties.Set("Url", connection.Url);
            properties.Set("User", connection.User);
            properties.Set("Password", connection.Password);

            // The entry is written back under the service name, in the same set as the List key.
            Set(wmsService.Name, properties);
        }

        /// <summary>
        /// Rebuilds a WebMapService from the entry stored under the name; the name is not checked
        /// against List.
        /// </summary>
        public IWebService GetService(string strName)
        {
            IWebService wmsService = null;

            try
            {
                wmsService = new WebMapService();

                // If nothing is stored under the name the cast gives null and the next Get throws,
                // which the catch below turns into a null result.
                PropertySet properties = (PropertySet)Get(strName);
                IWebServiceConnection connection = (IWebServiceConnection)wmsService;

                wmsService.Name = strName;
                connection.Url = (string)properties.Get("Url");
                connection.User = (string)properties.Get("User");
                connection.Password = (string)properties.Get("Password");
            }

            catch (System.Exception e)
            {
                // Any failure is logged and the caller gets null instead of a half-filled service.
                log.Error(e);
                wmsService = null;
            }
            return (wmsService);
        }
        
        /// <summary>
        /// Static logger named after this class, shared by all instances.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }
    
    /// <summary>
    /// Saved web feature servers, laid out like WebMapServerSettings, with an extra
    /// axis-orientation flag in each entry.
    /// </summary>
    [Serializable]
    public class WebFeatureServerSettings : PropertySet
    {
        public WebFeatureServerSettings()
        {
        }

        protected WebFeatureServerSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.WebFeatureServerSettings";

        List<string> DEFAULT_SERVER_LIST = new List<string>() {};
        
        public List<string> List
        {
            get { return (List<string>)Get(GetPropertyName(MethodBase.GetCurrentMethod()), DEFAULT_SERVER_LIST); }
            set { Set(GetPropertyName(MethodBase.GetCurrentMethod()), value); }
        }

        /// <summary>
        /// Same ordering and update rules as the map server version, plus the feature-service flag
        /// when the service supports it.
        /// </summary>
        public void SetService(IWebService webService)
        {
            List<string> serverList = List;
            if (!serverList.Contains(webService.Name))
            {
                serverList.Insert(0, webService.Name);
                List = serverList;
            }

            IWebServiceConnection connection = (IWebServiceConnection) webService;
            
            PropertySet properties = (Get(webService.Name)) as PropertySet ?? new PropertySet();
            
            properties.Set("Url", connection.Url);
            properties.Set("User", connection.User);
            properties.Set("Password", connection.Password);

            // The flag is written only for IWebFeatureService instances, so entries saved for
            // other service types have no InvertAxisOrientation key.
            if (webService is IWebFeatureService)

            {
                properties.Set("InvertAxisOrientation", ((IWebFeatureService)webService).InvertAxisOrientation);
            }

            Set(webService.Name, properties);
        }

        /// <summary>
        /// Restores a WebFeatureService; a missing InvertAxisOrientation entry reads as false, so
        /// an entry saved without the flag gets false.
        /// </summary>
        public IWebService GetService(string strName)
        {
            IWebService wfsService = null;

            try
            {
                wfsService = new WebFeatureService();

                // No PropertySet under the name gives null here, so the following Get throws and
                // the catch returns null.
                PropertySet properties = (PropertySet)Get(strName);
                
                IWebServiceConnection connection = (IWebServiceConnection)wfsService;

                wfsService.Name = strName;
                connection.Url = (string)properties.Get("Url");
                connection.User = (string)properties.Get("User");
                connection.Password = (string)properties.Get("Password");
                
                ((IWebFeatureService)wfsService).InvertAxisOrientation = 
                                (properties.Get("InvertAxisOrientation") != null && (bool)properties.Get("InvertAxisOrientation"));
            }

            catch (System.Exception e)
            {
                // Errors, including a failed cast to IWebFeatureService or to bool, are logged and
                // end in a null result.
                log.Error(e);
                wfsService = null;
            }
            return (wfsService);
        }
        
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

}
