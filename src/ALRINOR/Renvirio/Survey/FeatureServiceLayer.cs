/*
 * Holds the ids, settings and sync state of one feature service layer and converts it to and from
 * a JSON string. ToString writes its own properties and those inherited from LinkedLayerInfo into
 * a JObject, writing null strings and references as empty strings. FromString reads the same keys
 * back, turning an empty spatial reference or datum transformation into null. Both methods use one
 * static spatial reference factory for those two objects. On any exception both methods log it and
 * return null, so callers must check the result.
 */
using ALRINOR.Renvirio.SpatialReferences;
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;

using log4net;

namespace ALRINOR.Renvirio.Survey
{
    /// <summary>
    /// Class holding the feature service layer Ids
    /// </summary>
    public class FeatureServiceLayer : LinkedLayerInfo
    {
        /// <summary>
        /// Logger named after the declaring type, shared by all instances.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Single factory shared by all instances, used by both ToString and FromString.
        /// </summary>
        private static ISpatialReferenceFactory spatialRefFactory = new SpatialReferenceFactoryClass();

        /// <summary>
        /// constructor
        /// </summary>
        public FeatureServiceLayer()
            : base()
        {
        }

        /// <summary>
        /// Gets/set the Id
        /// </summary>
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/set the name
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/set the service name (or id)
        /// </summary>
        public string ServiceName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the settings
        /// </summary>
        public string Settings
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/set the privileges
        /// </summary>
        public string Privileges
        {
            get;
            set;
        }

        /// <summary>
        /// true if attachments are supported
        /// </summary>
        public bool AttachmentsSupported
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
                JObject jsonFeatureServiceLayer = new JObject();
                jsonFeatureServiceLayer.Add(new JProperty("Id", this.Id));
                // Null strings are written as "", so after a round trip they come back as ""
                // rather than null.
                jsonFeatureServiceLayer.Add(new JProperty("Name", (this.Name == null ? "" : this.Name)));
                jsonFeatureServiceLayer.Add(new JProperty("Service", (this.ServiceName == null ? "" : this.ServiceName)));
                jsonFeatureServiceLayer.Add(new JProperty("Settings", (this.Settings == null ? "" : this.Settings)));
                jsonFeatureServiceLayer.Add(new JProperty("Privileges", (this.Privileges == null ? "" : this.Privileges)));
                jsonFeatureServiceLayer.Add(new JProperty("AttachmentsSupported", this.AttachmentsSupported));
                // The enum is stored as its integer value, which FromString casts back to
                // SyncState.
                jsonFeatureServiceLayer.Add(new JProperty("SynchronizationState", (int)this.SynchronizationState));
                jsonFeatureServiceLayer.Add(new JProperty("SynchronizationError", (this.SynchronizationError == null ? "" : this.SynchronizationError)));
                // The date is formatted as it is, with no time zone conversion, and a literal Z is
                // appended.
                jsonFeatureServiceLayer.Add(new JProperty("SynchronizationDate", (this.SynchronizationDate == null ? "" : this.SynchronizationDate.Value.ToString("yyyy-MM-ddTHH:mm:ssZ"))));
                jsonFeatureServiceLayer.Add(new JProperty("SpatialReference", (this.SpatialReference == null ? "" : spatialRefFactory.SaveSpatialReferenceToString(this.SpatialReference))));
                jsonFeatureServiceLayer.Add(new JProperty("DatumTransformation", (this.DatumTransformation == null ? "" : spatialRefFactory.SaveDatumTransformationToString(this.DatumTransformation))));
                return jsonFeatureServiceLayer.ToString();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // Reached only after an exception has been logged.
            return null;
        }
        /// <summary>
        /// create a new object from a string
        /// </summary>
        /// <param name="strJson">the string to load properties from</param>
        /// <returns>FeatureServiceLayer</returns>
        public static FeatureServiceLayer FromString(string strJson)
        {
            FeatureServiceLayer fsl = new FeatureServiceLayer();
            try
            {
                JObject jsonFeatureServiceLayer = JObject.Parse(strJson);

                // These keys are required: an absent key gives a null token, so ToString throws,
                // the catch logs it and null is returned instead of a partial object.
                fsl.Id = jsonFeatureServiceLayer["Id"].Value<int>();
                fsl.Name = jsonFeatureServiceLayer["Name"].ToString();
                fsl.ServiceName = jsonFeatureServiceLayer["Service"].ToString();
                fsl.Settings = jsonFeatureServiceLayer["Settings"].ToString();
                fsl.Privileges = jsonFeatureServiceLayer["Privileges"].ToString();
                // An absent key gives null, but a stored "" stays "".
                fsl.SynchronizationError = (jsonFeatureServiceLayer["SynchronizationError"] == null ? null : jsonFeatureServiceLayer["SynchronizationError"].ToString());
                string strSpatialReference = jsonFeatureServiceLayer["SpatialReference"].ToString();
                // The "" that ToString writes for a null spatial reference maps back to null here.
                fsl.SpatialReference = (String.IsNullOrEmpty(strSpatialReference) ? null : spatialRefFactory.LoadSpatialReferenceFromString(strSpatialReference));
                string strDatumTransformation = jsonFeatureServiceLayer["DatumTransformation"].ToString();
                fsl.DatumTransformation = (String.IsNullOrEmpty(strDatumTransformation) ? null : spatialRefFactory.LoadDatumTransformationFromString(strDatumTransformation));
                JToken jToken = jsonFeatureServiceLayer["SynchronizationState"];
                // An absent key gives state 0.
                fsl.SynchronizationState = (SyncState)((jToken == null) ? 0 : (int)jToken);
                jToken = jsonFeatureServiceLayer["SynchronizationDate"];
                // An absent key or an empty string gives null; otherwise the token is cast to
                // DateTime.
                fsl.SynchronizationDate = ((jToken == null) || (String.IsNullOrEmpty(jToken.Value<string>())) ? null : (DateTime?)jToken);
                jToken = jsonFeatureServiceLayer["AttachmentsSupported"];
                // An absent key gives true, so {} yields true, while {"AttachmentsSupported":
                // false} yields false.
                fsl.AttachmentsSupported = ((jToken == null) || (bool)jToken);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
            return fsl;
        }
    }
}
