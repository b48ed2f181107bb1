using ALRINOR.Renvirio.SpatialReferences;
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;

using log4net;

namespace ALRINOR.Renvirio.Survey
{
    /// <summary>
    /// Class holding properties of a WFS
    /// </summary>
    public class WebFeatureServiceLayerInfo : LinkedLayerInfo
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static ISpatialReferenceFactory spatialRefFactory = new SpatialReferenceFactoryClass();

        /// <summary>
        /// constructor
        /// </summary>
        public WebFeatureServiceLayerInfo()
            : base()
        {
        }

        /// <summary>
        /// Gets the wfs-url
        /// </summary>
        public string Url
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the wfs-user
        /// </summary>
        public string User
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Gets the wfs-password
        /// </summary>
        public string Password
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Gets a value indicating whether the axis order shall be inverted
        /// Note: In WFS 1.1.0 longitude latitude ouput order (lat long) is not suppoted by the Url parameter 'EPSG:4326'. 
        /// You need to use 'urn:x-ogc:def:crs:EPSG:4326'. Bentley has developed a workaround exploiting the undocumented srsName 'EPSG:4326'.
        /// However, for certain WFS versions this might cause problems.
        /// </summary>
        public bool InvertAxisOrientation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the workspace name
        /// </summary>
        public string WfsLayerWorkspaceName
        { 
          get; 
          set; 
        }

        /// <summary>
        /// Gets the wfs-layer name
        /// </summary>
        public string WfsLayerName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the server supports transactions
        /// </summary>
        public bool TransactionsSupported
        {
            get;
            set;
        }

        /// <summary>
        /// serialize into a string
        /// </summary>
        /// <returns>the new string or null</returns>
        public override string ToString()
        {
            try
            {
                JObject jsonWebFeatureServiceLayer = new JObject();
                jsonWebFeatureServiceLayer.Add(new JProperty("Url", this.Url));
                jsonWebFeatureServiceLayer.Add(new JProperty("User", (this.User == null ? "" : this.User)));
                jsonWebFeatureServiceLayer.Add(new JProperty("Password", (this.Password == null ? "" : this.Password)));
                jsonWebFeatureServiceLayer.Add(new JProperty("InvertAxisOrientation", this.InvertAxisOrientation));
                jsonWebFeatureServiceLayer.Add(new JProperty("WfsLayerWorkspaceName", (this.WfsLayerWorkspaceName == null ? "" : this.WfsLayerWorkspaceName)));
                jsonWebFeatureServiceLayer.Add(new JProperty("WfsLayerName", (this.WfsLayerName == null ? "" : this.WfsLayerName)));
                jsonWebFeatureServiceLayer.Add(new JProperty("TransactionsSupported", this.TransactionsSupported));
                jsonWebFeatureServiceLayer.Add(new JProperty("SynchronizationState", (int)this.SynchronizationState));
                jsonWebFeatureServiceLayer.Add(new JProperty("SynchronizationError", (this.SynchronizationError == null ? "" : this.SynchronizationError)));
                jsonWebFeatureServiceLayer.Add(new JProperty("SynchronizationDate", (this.SynchronizationDate == null ? "" : this.SynchronizationDate.Value.ToString("yyyy-MM-ddTHH:mm:ssZ"))));
                jsonWebFeatureServiceLayer.Add(new JProperty("SpatialReference", (this.SpatialReference == null ? "" : spatialRefFactory.SaveSpatialReferenceToString(this.SpatialReference))));
                jsonWebFeatureServiceLayer.Add(new JProperty("DatumTransformation", (this.DatumTransformation == null ? "" : spatialRefFactory.SaveDatumTransformationToString(this.DatumTransformation))));
                return jsonWebFeatureServiceLayer.ToString();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// create a new object from a string
        /// </summary>
        /// <param name="strJson">the string to load properties from</param>
        /// <returns>WebFeatureServiceLayerInfo</returns>
        public static WebFeatureServiceLayerInfo FromString(string strJson)
        {
            WebFeatureServiceLayerInfo wfs = new WebFeatureServiceLayerInfo();
            try
            {
                JObject jsonFeatureServiceLayer = JObject.Parse(strJson);

                wfs.Url = jsonFeatureServiceLayer["Url"].ToString();
                wfs.User = jsonFeatureServiceLayer["User"].ToString();
                wfs.Password = jsonFeatureServiceLayer["Password"].ToString();
                string strWorkspace = jsonFeatureServiceLayer["WfsLayerWorkspaceName"].ToString().Trim();
                wfs.WfsLayerWorkspaceName = (strWorkspace == "" ? null : strWorkspace);
                wfs.WfsLayerName = jsonFeatureServiceLayer["WfsLayerName"].ToString();
                wfs.SynchronizationError = (jsonFeatureServiceLayer["SynchronizationError"] == null ? null : jsonFeatureServiceLayer["SynchronizationError"].ToString());
                JToken jToken = jsonFeatureServiceLayer["InvertAxisOrientation"];
                wfs.InvertAxisOrientation = ((jToken != null) && (bool)jToken);
                jToken = jsonFeatureServiceLayer["TransactionsSupported"];
                wfs.TransactionsSupported = ((jToken != null) && (bool)jToken);
                jToken = jsonFeatureServiceLayer["SynchronizationState"];
                wfs.SynchronizationState = (SyncState)((jToken == null) ? 0 : (int)jToken);
                jToken = jsonFeatureServiceLayer["SynchronizationDate"];
                wfs.SynchronizationDate = ((jToken == null) || (String.IsNullOrEmpty(jToken.Value<string>())) ? null : (DateTime?)jToken);

                string strSpatialReference = jsonFeatureServiceLayer["SpatialReference"].ToString();
                wfs.SpatialReference = (String.IsNullOrEmpty(strSpatialReference) ? null : spatialRefFactory.LoadSpatialReferenceFromString(strSpatialReference));
                string strDatumTransformation = jsonFeatureServiceLayer["DatumTransformation"].ToString();
                wfs.DatumTransformation = (String.IsNullOrEmpty(strDatumTransformation) ? null : spatialRefFactory.LoadDatumTransformationFromString(strDatumTransformation));
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
            return wfs;
        }
    }
}
