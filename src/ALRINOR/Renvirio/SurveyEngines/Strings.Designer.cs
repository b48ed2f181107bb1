namespace ALRINOR.Renvirio.SurveyEngines {
    using System.Reflection;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   English texts: Strings.resx next to this file.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ALRINOR.Renvirio.SurveyEngines.Strings", typeof(Strings).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddServer {
            get {
                return ResourceManager.GetString("AddServer", resourceCulture);
            }
        }
        
        public static string AntennaHt {
            get {
                return ResourceManager.GetString("AntennaHt", resourceCulture);
            }
        }
        
        public static string AntennaInfo {
            get {
                return ResourceManager.GetString("AntennaInfo", resourceCulture);
            }
        }
        
        public static string AntennaSettings {
            get {
                return ResourceManager.GetString("AntennaSettings", resourceCulture);
            }
        }
        
        public static string AntennaType {
            get {
                return ResourceManager.GetString("AntennaType", resourceCulture);
            }
        }
        
        public static string AntennaUsage {
            get {
                return ResourceManager.GetString("AntennaUsage", resourceCulture);
            }
        }
        
        public static string AntennaUsageTypeHandheld {
            get {
                return ResourceManager.GetString("AntennaUsageTypeHandheld", resourceCulture);
            }
        }
        
        public static string AntennaUsageTypePole {
            get {
                return ResourceManager.GetString("AntennaUsageTypePole", resourceCulture);
            }
        }
        
        public static string AntennaUsageTypeUpright {
            get {
                return ResourceManager.GetString("AntennaUsageTypeUpright", resourceCulture);
            }
        }
        
        public static string Any {
            get {
                return ResourceManager.GetString("Any", resourceCulture);
            }
        }
        
        public static string AuthCodeBrowseFileDescription {
            get {
                return ResourceManager.GetString("AuthCodeBrowseFileDescription", resourceCulture);
            }
        }
        
        public static string AuthCodeBrowseFileTitle {
            get {
                return ResourceManager.GetString("AuthCodeBrowseFileTitle", resourceCulture);
            }
        }
        
        public static string AuthCodeEnterKeyDescription {
            get {
                return ResourceManager.GetString("AuthCodeEnterKeyDescription", resourceCulture);
            }
        }
        
        public static string AuthCodeEnterKeyTitle {
            get {
                return ResourceManager.GetString("AuthCodeEnterKeyTitle", resourceCulture);
            }
        }
        
        public static string AuthCodeEnterTitle {
            get {
                return ResourceManager.GetString("AuthCodeEnterTitle", resourceCulture);
            }
        }
        
        public static string AuthCodeGetOnlineDescription {
            get {
                return ResourceManager.GetString("AuthCodeGetOnlineDescription", resourceCulture);
            }
        }
        
        public static string AuthCodeGetOnlineTitle {
            get {
                return ResourceManager.GetString("AuthCodeGetOnlineTitle", resourceCulture);
            }
        }
        
        public static string AuthCodeSetFailed {
            get {
                return ResourceManager.GetString("AuthCodeSetFailed", resourceCulture);
            }
        }
        
        public static string AuthCodeSetSuccessfully {
            get {
                return ResourceManager.GetString("AuthCodeSetSuccessfully", resourceCulture);
            }
        }
        
        public static string BaseStation {
            get {
                return ResourceManager.GetString("BaseStation", resourceCulture);
            }
        }
        
        public static string BaseStationID {
            get {
                return ResourceManager.GetString("BaseStationID", resourceCulture);
            }
        }
        
        public static string BeaconProfile {
            get {
                return ResourceManager.GetString("BeaconProfile", resourceCulture);
            }
        }
        
        public static string BeaconProfileDesc {
            get {
                return ResourceManager.GetString("BeaconProfileDesc", resourceCulture);
            }
        }
        
        public static string BeaconProfName {
            get {
                return ResourceManager.GetString("BeaconProfName", resourceCulture);
            }
        }
        
        public static string BuiltInLocationProvider {
            get {
                return ResourceManager.GetString("BuiltInLocationProvider", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteCoordinateSystem {
            get {
                return ResourceManager.GetString("ConfirmDeleteCoordinateSystem", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteCscsFile {
            get {
                return ResourceManager.GetString("ConfirmDeleteCscsFile", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteGeoidFile {
            get {
                return ResourceManager.GetString("ConfirmDeleteGeoidFile", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteProfile {
            get {
                return ResourceManager.GetString("ConfirmDeleteProfile", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteServer {
            get {
                return ResourceManager.GetString("ConfirmDeleteServer", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteTransformation {
            get {
                return ResourceManager.GetString("ConfirmDeleteTransformation", resourceCulture);
            }
        }
        
        public static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        public static string ConnectedRadio {
            get {
                return ResourceManager.GetString("ConnectedRadio", resourceCulture);
            }
        }
        
        public static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        public static string ConnectingRadio {
            get {
                return ResourceManager.GetString("ConnectingRadio", resourceCulture);
            }
        }
        
        public static string ConnectingRTK {
            get {
                return ResourceManager.GetString("ConnectingRTK", resourceCulture);
            }
        }
        
        public static string ConnectMountPt {
            get {
                return ResourceManager.GetString("ConnectMountPt", resourceCulture);
            }
        }
        
        public static string ConnectRadioFailed {
            get {
                return ResourceManager.GetString("ConnectRadioFailed", resourceCulture);
            }
        }
        
        public static string ConnectToReset {
            get {
                return ResourceManager.GetString("ConnectToReset", resourceCulture);
            }
        }
        
        public static string ConnectToShowInfo {
            get {
                return ResourceManager.GetString("ConnectToShowInfo", resourceCulture);
            }
        }
        
        public static string CoordinateSystem {
            get {
                return ResourceManager.GetString("CoordinateSystem", resourceCulture);
            }
        }
        
        public static string CoordinateSystemDesc {
            get {
                return ResourceManager.GetString("CoordinateSystemDesc", resourceCulture);
            }
        }
        
        public static string CopyrightInfo {
            get {
                return ResourceManager.GetString("CopyrightInfo", resourceCulture);
            }
        }
        
        public static string CreateDataServer {
            get {
                return ResourceManager.GetString("CreateDataServer", resourceCulture);
            }
        }
        
        public static string CreateProfile {
            get {
                return ResourceManager.GetString("CreateProfile", resourceCulture);
            }
        }
        
        public static string CreateServer {
            get {
                return ResourceManager.GetString("CreateServer", resourceCulture);
            }
        }
        
        public static string CreateTransformation {
            get {
                return ResourceManager.GetString("CreateTransformation", resourceCulture);
            }
        }
        
        public static string CscsFile {
            get {
                return ResourceManager.GetString("CscsFile", resourceCulture);
            }
        }
        
        public static string CSCSModel {
            get {
                return ResourceManager.GetString("CSCSModel", resourceCulture);
            }
        }
        
        public static string CutOffAngle {
            get {
                return ResourceManager.GetString("CutOffAngle", resourceCulture);
            }
        }
        
        public static string DataRateEveryFiveSeconds {
            get {
                return ResourceManager.GetString("DataRateEveryFiveSeconds", resourceCulture);
            }
        }
        
        public static string DataRateEverySecond {
            get {
                return ResourceManager.GetString("DataRateEverySecond", resourceCulture);
            }
        }
        
        public static string DataRateEveryTenSeconds {
            get {
                return ResourceManager.GetString("DataRateEveryTenSeconds", resourceCulture);
            }
        }
        
        public static string DataRateEveryTwoSeconds {
            get {
                return ResourceManager.GetString("DataRateEveryTwoSeconds", resourceCulture);
            }
        }
        
        public static string DataRateFiftyPerSecond {
            get {
                return ResourceManager.GetString("DataRateFiftyPerSecond", resourceCulture);
            }
        }
        
        public static string DataRateFivePerSecond {
            get {
                return ResourceManager.GetString("DataRateFivePerSecond", resourceCulture);
            }
        }
        
        public static string DataRateHundertPerSecond {
            get {
                return ResourceManager.GetString("DataRateHundertPerSecond", resourceCulture);
            }
        }
        
        public static string DataRateTenPerSecond {
            get {
                return ResourceManager.GetString("DataRateTenPerSecond", resourceCulture);
            }
        }
        
        public static string DataRateTwentyPerSecond {
            get {
                return ResourceManager.GetString("DataRateTwentyPerSecond", resourceCulture);
            }
        }
        
        public static string DataRateUnknown {
            get {
                return ResourceManager.GetString("DataRateUnknown", resourceCulture);
            }
        }
        
        public static string DeleteCscsFile {
            get {
                return ResourceManager.GetString("DeleteCscsFile", resourceCulture);
            }
        }
        
        public static string DeleteDataServer {
            get {
                return ResourceManager.GetString("DeleteDataServer", resourceCulture);
            }
        }
        
        public static string DeleteGeoidFile {
            get {
                return ResourceManager.GetString("DeleteGeoidFile", resourceCulture);
            }
        }
        
        public static string DeleteProfile {
            get {
                return ResourceManager.GetString("DeleteProfile", resourceCulture);
            }
        }
        
        public static string DeleteServer {
            get {
                return ResourceManager.GetString("DeleteServer", resourceCulture);
            }
        }
        
        public static string DeleteTransformation {
            get {
                return ResourceManager.GetString("DeleteTransformation", resourceCulture);
            }
        }
        
        public static string DistoChoosePositionInfoText {
            get {
                return ResourceManager.GetString("DistoChoosePositionInfoText", resourceCulture);
            }
        }
        
        public static string DistoChoosePositionLeftDescription {
            get {
                return ResourceManager.GetString("DistoChoosePositionLeftDescription", resourceCulture);
            }
        }
        
        public static string DistoChoosePositionRightDescription {
            get {
                return ResourceManager.GetString("DistoChoosePositionRightDescription", resourceCulture);
            }
        }
        
        public static string DistoChoosePositionTitle {
            get {
                return ResourceManager.GetString("DistoChoosePositionTitle", resourceCulture);
            }
        }
        
        public static string DistoConnected {
            get {
                return ResourceManager.GetString("DistoConnected", resourceCulture);
            }
        }
        
        public static string DistoConnectToNetwork {
            get {
                return ResourceManager.GetString("DistoConnectToNetwork", resourceCulture);
            }
        }
        
        public static string DistoConnectToRestartWifiHint {
            get {
                return ResourceManager.GetString("DistoConnectToRestartWifiHint", resourceCulture);
            }
        }
        
        public static string DistoMeasureHeightTitle {
            get {
                return ResourceManager.GetString("DistoMeasureHeightTitle", resourceCulture);
            }
        }
        
        public static string DistoMeasurementDuplicate {
            get {
                return ResourceManager.GetString("DistoMeasurementDuplicate", resourceCulture);
            }
        }
        
        public static string DistoMeasurementInvalidMsg {
            get {
                return ResourceManager.GetString("DistoMeasurementInvalidMsg", resourceCulture);
            }
        }
        
        public static string DistoMeasurmentNoAnglesMsg {
            get {
                return ResourceManager.GetString("DistoMeasurmentNoAnglesMsg", resourceCulture);
            }
        }
        
        public static string DistoNivelTitle {
            get {
                return ResourceManager.GetString("DistoNivelTitle", resourceCulture);
            }
        }
        
        public static string DistoOrientationTitle {
            get {
                return ResourceManager.GetString("DistoOrientationTitle", resourceCulture);
            }
        }
        
        public static string DistoSetupNotOrientatedMsg {
            get {
                return ResourceManager.GetString("DistoSetupNotOrientatedMsg", resourceCulture);
            }
        }
        
        public static string DistoSetupPointPosNotValidMsg {
            get {
                return ResourceManager.GetString("DistoSetupPointPosNotValidMsg", resourceCulture);
            }
        }
        
        public static string DistoSetupSuccessfullyMsg {
            get {
                return ResourceManager.GetString("DistoSetupSuccessfullyMsg", resourceCulture);
            }
        }
        
        public static string DistoUseLastSetupDescription {
            get {
                return ResourceManager.GetString("DistoUseLastSetupDescription", resourceCulture);
            }
        }
        
        public static string DistoUseLastSetupTitle {
            get {
                return ResourceManager.GetString("DistoUseLastSetupTitle", resourceCulture);
            }
        }
        
        public static string DistoWaitingFor {
            get {
                return ResourceManager.GetString("DistoWaitingFor", resourceCulture);
            }
        }
        
        public static string DualFrequency {
            get {
                return ResourceManager.GetString("DualFrequency", resourceCulture);
            }
        }
        
        public static string EditDataServer {
            get {
                return ResourceManager.GetString("EditDataServer", resourceCulture);
            }
        }
        
        public static string EditPropertiesActiveProfile {
            get {
                return ResourceManager.GetString("EditPropertiesActiveProfile", resourceCulture);
            }
        }
        
        public static string EditTransformation {
            get {
                return ResourceManager.GetString("EditTransformation", resourceCulture);
            }
        }
        
        public static string FinishButtonText {
            get {
                return ResourceManager.GetString("FinishButtonText", resourceCulture);
            }
        }
        
        public static string Firmware {
            get {
                return ResourceManager.GetString("Firmware", resourceCulture);
            }
        }
        
        public static string GeoidFile {
            get {
                return ResourceManager.GetString("GeoidFile", resourceCulture);
            }
        }
        
        public static string GeoidModel {
            get {
                return ResourceManager.GetString("GeoidModel", resourceCulture);
            }
        }
        
        public static string GeoidModelSettingsItemTitle {
            get {
                return ResourceManager.GetString("GeoidModelSettingsItemTitle", resourceCulture);
            }
        }
        
        public static string GeoidSeparation {
            get {
                return ResourceManager.GetString("GeoidSeparation", resourceCulture);
            }
        }
        
        public static string GNSS {
            get {
                return ResourceManager.GetString("GNSS", resourceCulture);
            }
        }
        
        public static string GNSSAntenna {
            get {
                return ResourceManager.GetString("GNSSAntenna", resourceCulture);
            }
        }
        
        public static string GnssGisSmartAntenna {
            get {
                return ResourceManager.GetString("GnssGisSmartAntenna", resourceCulture);
            }
        }
        
        public static string HintProfileDescription {
            get {
                return ResourceManager.GetString("HintProfileDescription", resourceCulture);
            }
        }
        
        public static string HintProfileName {
            get {
                return ResourceManager.GetString("HintProfileName", resourceCulture);
            }
        }
        
        public static string ImportingCoordinateSystem {
            get {
                return ResourceManager.GetString("ImportingCoordinateSystem", resourceCulture);
            }
        }
        
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        public static string InfoAngle {
            get {
                return ResourceManager.GetString("InfoAngle", resourceCulture);
            }
        }
        
        public static string InfoAngleType {
            get {
                return ResourceManager.GetString("InfoAngleType", resourceCulture);
            }
        }
        
        public static string InfoAverageGeoidSeparation {
            get {
                return ResourceManager.GetString("InfoAverageGeoidSeparation", resourceCulture);
            }
        }
        
        public static string InfoAzimuth {
            get {
                return ResourceManager.GetString("InfoAzimuth", resourceCulture);
            }
        }
        
        public static string InfoCentralMeridian {
            get {
                return ResourceManager.GetString("InfoCentralMeridian", resourceCulture);
            }
        }
        
        public static string InfoDatum {
            get {
                return ResourceManager.GetString("InfoDatum", resourceCulture);
            }
        }
        
        public static string InfoEllipsoid {
            get {
                return ResourceManager.GetString("InfoEllipsoid", resourceCulture);
            }
        }
        
        public static string InfoFalseEasting {
            get {
                return ResourceManager.GetString("InfoFalseEasting", resourceCulture);
            }
        }
        
        public static string InfoFalseNorthing {
            get {
                return ResourceManager.GetString("InfoFalseNorthing", resourceCulture);
            }
        }
        
        public static string InfoGeoCrdSystem {
            get {
                return ResourceManager.GetString("InfoGeoCrdSystem", resourceCulture);
            }
        }
        
        public static string InfoGeoCrdSystemShort {
            get {
                return ResourceManager.GetString("InfoGeoCrdSystemShort", resourceCulture);
            }
        }
        
        public static string InfoGeoid {
            get {
                return ResourceManager.GetString("InfoGeoid", resourceCulture);
            }
        }
        
        public static string InfoHeight {
            get {
                return ResourceManager.GetString("InfoHeight", resourceCulture);
            }
        }
        
        public static string InfoHemisphere {
            get {
                return ResourceManager.GetString("InfoHemisphere", resourceCulture);
            }
        }
        
        public static string InfoHemisphereNorth {
            get {
                return ResourceManager.GetString("InfoHemisphereNorth", resourceCulture);
            }
        }
        
        public static string InfoHemisphereSouth {
            get {
                return ResourceManager.GetString("InfoHemisphereSouth", resourceCulture);
            }
        }
        
        public static string InfoInverseFlattening {
            get {
                return ResourceManager.GetString("InfoInverseFlattening", resourceCulture);
            }
        }
        
        public static string InfoLatitudeOfOrigin {
            get {
                return ResourceManager.GetString("InfoLatitudeOfOrigin", resourceCulture);
            }
        }
        
        public static string InfoModel {
            get {
                return ResourceManager.GetString("InfoModel", resourceCulture);
            }
        }
        
        public static string InfoPredefinedPrjType {
            get {
                return ResourceManager.GetString("InfoPredefinedPrjType", resourceCulture);
            }
        }
        
        public static string InfoPrjCrdSystem {
            get {
                return ResourceManager.GetString("InfoPrjCrdSystem", resourceCulture);
            }
        }
        
        public static string InfoPrjCrdSystemShort {
            get {
                return ResourceManager.GetString("InfoPrjCrdSystemShort", resourceCulture);
            }
        }
        
        public static string InfoProjection {
            get {
                return ResourceManager.GetString("InfoProjection", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeCassiniSoldner {
            get {
                return ResourceManager.GetString("InfoProjectionTypeCassiniSoldner", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeDoubleStereographic {
            get {
                return ResourceManager.GetString("InfoProjectionTypeDoubleStereographic", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeMercator {
            get {
                return ResourceManager.GetString("InfoProjectionTypeMercator", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeObliqueMercator {
            get {
                return ResourceManager.GetString("InfoProjectionTypeObliqueMercator", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypePredefined {
            get {
                return ResourceManager.GetString("InfoProjectionTypePredefined", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeRSO {
            get {
                return ResourceManager.GetString("InfoProjectionTypeRSO", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeStereographic {
            get {
                return ResourceManager.GetString("InfoProjectionTypeStereographic", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeTM {
            get {
                return ResourceManager.GetString("InfoProjectionTypeTM", resourceCulture);
            }
        }
        
        public static string InfoProjectionTypeUTM {
            get {
                return ResourceManager.GetString("InfoProjectionTypeUTM", resourceCulture);
            }
        }
        
        public static string InfoRectifyType {
            get {
                return ResourceManager.GetString("InfoRectifyType", resourceCulture);
            }
        }
        
        public static string InfoScale {
            get {
                return ResourceManager.GetString("InfoScale", resourceCulture);
            }
        }
        
        public static string InfoSemiMajorAxis {
            get {
                return ResourceManager.GetString("InfoSemiMajorAxis", resourceCulture);
            }
        }
        
        public static string InfoSkew {
            get {
                return ResourceManager.GetString("InfoSkew", resourceCulture);
            }
        }
        
        public static string InfoUnits {
            get {
                return ResourceManager.GetString("InfoUnits", resourceCulture);
            }
        }
        
        public static string InfoUnkCrdSystem {
            get {
                return ResourceManager.GetString("InfoUnkCrdSystem", resourceCulture);
            }
        }
        
        public static string InfoUnkCrdSystemShort {
            get {
                return ResourceManager.GetString("InfoUnkCrdSystemShort", resourceCulture);
            }
        }
        
        public static string InfoUnknown {
            get {
                return ResourceManager.GetString("InfoUnknown", resourceCulture);
            }
        }
        
        public static string InfoZoneNumber {
            get {
                return ResourceManager.GetString("InfoZoneNumber", resourceCulture);
            }
        }
        
        public static string InternetProfile {
            get {
                return ResourceManager.GetString("InternetProfile", resourceCulture);
            }
        }
        
        public static string InternetProfileDesc {
            get {
                return ResourceManager.GetString("InternetProfileDesc", resourceCulture);
            }
        }
        
        public static string InternetProfName {
            get {
                return ResourceManager.GetString("InternetProfName", resourceCulture);
            }
        }
        
        public static string InternetWizard {
            get {
                return ResourceManager.GetString("InternetWizard", resourceCulture);
            }
        }
        
        public static string LoggingRateLabel {
            get {
                return ResourceManager.GetString("LoggingRateLabel", resourceCulture);
            }
        }
        
        public static string MenuSettings {
            get {
                return ResourceManager.GetString("MenuSettings", resourceCulture);
            }
        }
        
        public static string ModifyGeometry {
            get {
                return ResourceManager.GetString("ModifyGeometry", resourceCulture);
            }
        }
        
        public static string MsgConnectionTerminated {
            get {
                return ResourceManager.GetString("MsgConnectionTerminated", resourceCulture);
            }
        }
        
        public static string MsgConnectionToMountpointFailed {
            get {
                return ResourceManager.GetString("MsgConnectionToMountpointFailed", resourceCulture);
            }
        }
        
        public static string MsgDatumTransformationRequired {
            get {
                return ResourceManager.GetString("MsgDatumTransformationRequired", resourceCulture);
            }
        }
        
        public static string MsgEnterCscsFile {
            get {
                return ResourceManager.GetString("MsgEnterCscsFile", resourceCulture);
            }
        }
        
        public static string MsgEnterGeoidFile {
            get {
                return ResourceManager.GetString("MsgEnterGeoidFile", resourceCulture);
            }
        }
        
        public static string MsgEnterMountpoint {
            get {
                return ResourceManager.GetString("MsgEnterMountpoint", resourceCulture);
            }
        }
        
        public static string MsgEnterPortNumber {
            get {
                return ResourceManager.GetString("MsgEnterPortNumber", resourceCulture);
            }
        }
        
        public static string MsgEnterServerAddress {
            get {
                return ResourceManager.GetString("MsgEnterServerAddress", resourceCulture);
            }
        }
        
        public static string MsgEnterServerName {
            get {
                return ResourceManager.GetString("MsgEnterServerName", resourceCulture);
            }
        }
        
        public static string MsgEnterTransName {
            get {
                return ResourceManager.GetString("MsgEnterTransName", resourceCulture);
            }
        }
        
        public static string MsgEnterValidValue {
            get {
                return ResourceManager.GetString("MsgEnterValidValue", resourceCulture);
            }
        }
        
        public static string MsgFailedTransformationCreation {
            get {
                return ResourceManager.GetString("MsgFailedTransformationCreation", resourceCulture);
            }
        }
        
        public static string MsgGeoidSepInvalid {
            get {
                return ResourceManager.GetString("MsgGeoidSepInvalid", resourceCulture);
            }
        }
        
        public static string MsgInvalidBaseStationID {
            get {
                return ResourceManager.GetString("MsgInvalidBaseStationID", resourceCulture);
            }
        }
        
        public static string MsgLicenseNotValid {
            get {
                return ResourceManager.GetString("MsgLicenseNotValid", resourceCulture);
            }
        }
        
        public static string MsgLoading {
            get {
                return ResourceManager.GetString("MsgLoading", resourceCulture);
            }
        }
        
        public static string MsgMountptDownloadFailed {
            get {
                return ResourceManager.GetString("MsgMountptDownloadFailed", resourceCulture);
            }
        }
        
        public static string MsgNoBTDeviceSelected {
            get {
                return ResourceManager.GetString("MsgNoBTDeviceSelected", resourceCulture);
            }
        }
        
        public static string MsgProfileExists {
            get {
                return ResourceManager.GetString("MsgProfileExists", resourceCulture);
            }
        }
        
        public static string MsgProfileNameRequired {
            get {
                return ResourceManager.GetString("MsgProfileNameRequired", resourceCulture);
            }
        }
        
        public static string MsgResetDeviceToFactoryDefault {
            get {
                return ResourceManager.GetString("MsgResetDeviceToFactoryDefault", resourceCulture);
            }
        }
        
        public static string MsgSelectCreateDatumTransformation {
            get {
                return ResourceManager.GetString("MsgSelectCreateDatumTransformation", resourceCulture);
            }
        }
        
        public static string MsgServerExists {
            get {
                return ResourceManager.GetString("MsgServerExists", resourceCulture);
            }
        }
        
        public static string MsgTransformationExists {
            get {
                return ResourceManager.GetString("MsgTransformationExists", resourceCulture);
            }
        }
        
        public static string MsgTransNameNotValid {
            get {
                return ResourceManager.GetString("MsgTransNameNotValid", resourceCulture);
            }
        }
        
        public static string MultiFrequency {
            get {
                return ResourceManager.GetString("MultiFrequency", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string Nearest {
            get {
                return ResourceManager.GetString("Nearest", resourceCulture);
            }
        }
        
        public static string NetworkType {
            get {
                return ResourceManager.GetString("NetworkType", resourceCulture);
            }
        }
        
        public static string NextButtonText {
            get {
                return ResourceManager.GetString("NextButtonText", resourceCulture);
            }
        }
        
        public static string NfAntennaConnectionErrorMsg {
            get {
                return ResourceManager.GetString("NfAntennaConnectionErrorMsg", resourceCulture);
            }
        }
        
        public static string NfAntennaConnectionErrorTitle {
            get {
                return ResourceManager.GetString("NfAntennaConnectionErrorTitle", resourceCulture);
            }
        }
        
        public static string NfAntennaConnectMsg {
            get {
                return ResourceManager.GetString("NfAntennaConnectMsg", resourceCulture);
            }
        }
        
        public static string NfAntennaConnectTitle {
            get {
                return ResourceManager.GetString("NfAntennaConnectTitle", resourceCulture);
            }
        }
        
        public static string NfAntennaDisconnectMsg {
            get {
                return ResourceManager.GetString("NfAntennaDisconnectMsg", resourceCulture);
            }
        }
        
        public static string NfAntennaDisconnectTitle {
            get {
                return ResourceManager.GetString("NfAntennaDisconnectTitle", resourceCulture);
            }
        }
        
        public static string NfDistoConnectedMsg {
            get {
                return ResourceManager.GetString("NfDistoConnectedMsg", resourceCulture);
            }
        }
        
        public static string NfDistoConnectedTitle {
            get {
                return ResourceManager.GetString("NfDistoConnectedTitle", resourceCulture);
            }
        }
        
        public static string NfDistoConnectionErrorMsg {
            get {
                return ResourceManager.GetString("NfDistoConnectionErrorMsg", resourceCulture);
            }
        }
        
        public static string NfDistoConnectionLostTitle {
            get {
                return ResourceManager.GetString("NfDistoConnectionLostTitle", resourceCulture);
            }
        }
        
        public static string NfDistoConnectionNoResponseMsg {
            get {
                return ResourceManager.GetString("NfDistoConnectionNoResponseMsg", resourceCulture);
            }
        }
        
        public static string NfDistoConnectionTimeoutMsg {
            get {
                return ResourceManager.GetString("NfDistoConnectionTimeoutMsg", resourceCulture);
            }
        }
        
        public static string NfDistoDisconnectedTitle {
            get {
                return ResourceManager.GetString("NfDistoDisconnectedTitle", resourceCulture);
            }
        }
        
        public static string NfRTKConnectionErrorMsg {
            get {
                return ResourceManager.GetString("NfRTKConnectionErrorMsg", resourceCulture);
            }
        }
        
        public static string NfRTKConnectionErrorTitle {
            get {
                return ResourceManager.GetString("NfRTKConnectionErrorTitle", resourceCulture);
            }
        }
        
        public static string NfRTKConnectMsg {
            get {
                return ResourceManager.GetString("NfRTKConnectMsg", resourceCulture);
            }
        }
        
        public static string NfRTKConnectTitle {
            get {
                return ResourceManager.GetString("NfRTKConnectTitle", resourceCulture);
            }
        }
        
        public static string NfRTKDisconnectMsg {
            get {
                return ResourceManager.GetString("NfRTKDisconnectMsg", resourceCulture);
            }
        }
        
        public static string NfRTKDisconnectTitle {
            get {
                return ResourceManager.GetString("NfRTKDisconnectTitle", resourceCulture);
            }
        }
        
        public static string NfRTKGPSCorrectionsTitle {
            get {
                return ResourceManager.GetString("NfRTKGPSCorrectionsTitle", resourceCulture);
            }
        }
        
        public static string NfRTKNoCorrectionsReceivedMsg {
            get {
                return ResourceManager.GetString("NfRTKNoCorrectionsReceivedMsg", resourceCulture);
            }
        }
        
        public static string NfRTKSourceNetwork {
            get {
                return ResourceManager.GetString("NfRTKSourceNetwork", resourceCulture);
            }
        }
        
        public static string NfRTKSourceSingleBaseStation {
            get {
                return ResourceManager.GetString("NfRTKSourceSingleBaseStation", resourceCulture);
            }
        }
        
        public static string NfRTKStoppedReceivingCorrectionsMsg {
            get {
                return ResourceManager.GetString("NfRTKStoppedReceivingCorrectionsMsg", resourceCulture);
            }
        }
        
        public static string NMEALoggingRateSettingTitle {
            get {
                return ResourceManager.GetString("NMEALoggingRateSettingTitle", resourceCulture);
            }
        }
        
        public static string NMEASettings {
            get {
                return ResourceManager.GetString("NMEASettings", resourceCulture);
            }
        }
        
        public static string NMEASettingTitle {
            get {
                return ResourceManager.GetString("NMEASettingTitle", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NoneAntennaConnected {
            get {
                return ResourceManager.GetString("NoneAntennaConnected", resourceCulture);
            }
        }
        
        public static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        public static string NotAvailableTurnOffTilt {
            get {
                return ResourceManager.GetString("NotAvailableTurnOffTilt", resourceCulture);
            }
        }
        
        public static string NotConnected {
            get {
                return ResourceManager.GetString("NotConnected", resourceCulture);
            }
        }
        
        public static string OccupationTimeMenuTitle {
            get {
                return ResourceManager.GetString("OccupationTimeMenuTitle", resourceCulture);
            }
        }
        
        public static string OccupyPointAlways {
            get {
                return ResourceManager.GetString("OccupyPointAlways", resourceCulture);
            }
        }
        
        public static string OccupyPointConditionOnlyIf {
            get {
                return ResourceManager.GetString("OccupyPointConditionOnlyIf", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string OpenSource {
            get {
                return ResourceManager.GetString("OpenSource", resourceCulture);
            }
        }
        
        public static string OpenSourceInfo {
            get {
                return ResourceManager.GetString("OpenSourceInfo", resourceCulture);
            }
        }
        
        public static string OptionAutomatic {
            get {
                return ResourceManager.GetString("OptionAutomatic", resourceCulture);
            }
        }
        
        public static string OtherGNSSAntenna {
            get {
                return ResourceManager.GetString("OtherGNSSAntenna", resourceCulture);
            }
        }
        
        public static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        public static string PredefinedCoordinateSystems {
            get {
                return ResourceManager.GetString("PredefinedCoordinateSystems", resourceCulture);
            }
        }
        
        public static string PredefinedGeoid {
            get {
                return ResourceManager.GetString("PredefinedGeoid", resourceCulture);
            }
        }
        
        public static string PreviousButtonText {
            get {
                return ResourceManager.GetString("PreviousButtonText", resourceCulture);
            }
        }
        
        public static string ProfileDetails {
            get {
                return ResourceManager.GetString("ProfileDetails", resourceCulture);
            }
        }
        
        public static string ProfileProperties {
            get {
                return ResourceManager.GetString("ProfileProperties", resourceCulture);
            }
        }
        
        public static string Radio {
            get {
                return ResourceManager.GetString("Radio", resourceCulture);
            }
        }
        
        public static string RadioBeacon {
            get {
                return ResourceManager.GetString("RadioBeacon", resourceCulture);
            }
        }
        
        public static string RadioProfile {
            get {
                return ResourceManager.GetString("RadioProfile", resourceCulture);
            }
        }
        
        public static string RadioProfileDesc {
            get {
                return ResourceManager.GetString("RadioProfileDesc", resourceCulture);
            }
        }
        
        public static string RadioProfName {
            get {
                return ResourceManager.GetString("RadioProfName", resourceCulture);
            }
        }
        
        public static string RadioWizard {
            get {
                return ResourceManager.GetString("RadioWizard", resourceCulture);
            }
        }
        
        public static string ReadingName {
            get {
                return ResourceManager.GetString("ReadingName", resourceCulture);
            }
        }
        
        public static string ReadingSystemName {
            get {
                return ResourceManager.GetString("ReadingSystemName", resourceCulture);
            }
        }
        
        public static string ReadingTitle {
            get {
                return ResourceManager.GetString("ReadingTitle", resourceCulture);
            }
        }
        
        public static string RealtimeCorrections {
            get {
                return ResourceManager.GetString("RealtimeCorrections", resourceCulture);
            }
        }
        
        public static string RealtimeCorrectionsNotSupportedMsg {
            get {
                return ResourceManager.GetString("RealtimeCorrectionsNotSupportedMsg", resourceCulture);
            }
        }
        
        public static string ReferenceAntenna {
            get {
                return ResourceManager.GetString("ReferenceAntenna", resourceCulture);
            }
        }
        
        public static string ReleaseDate {
            get {
                return ResourceManager.GetString("ReleaseDate", resourceCulture);
            }
        }
        
        public static string ResetAntenna {
            get {
                return ResourceManager.GetString("ResetAntenna", resourceCulture);
            }
        }
        
        public static string ResetAntennaDesc {
            get {
                return ResourceManager.GetString("ResetAntennaDesc", resourceCulture);
            }
        }
        
        public static string ResetAntennaIOS {
            get {
                return ResourceManager.GetString("ResetAntennaIOS", resourceCulture);
            }
        }
        
        public static string ResetSuccess {
            get {
                return ResourceManager.GetString("ResetSuccess", resourceCulture);
            }
        }
        
        public static string RTKConnectionNotAuthotizedMsg {
            get {
                return ResourceManager.GetString("RTKConnectionNotAuthotizedMsg", resourceCulture);
            }
        }
        
        public static string RTKConnectionTask {
            get {
                return ResourceManager.GetString("RTKConnectionTask", resourceCulture);
            }
        }
        
        public static string RTKCorrectionDetails {
            get {
                return ResourceManager.GetString("RTKCorrectionDetails", resourceCulture);
            }
        }
        
        public static string RTKCorrectionReceived {
            get {
                return ResourceManager.GetString("RTKCorrectionReceived", resourceCulture);
            }
        }
        
        public static string RTKCorrectionWaiting {
            get {
                return ResourceManager.GetString("RTKCorrectionWaiting", resourceCulture);
            }
        }
        
        public static string RtkDataFormat {
            get {
                return ResourceManager.GetString("RtkDataFormat", resourceCulture);
            }
        }
        
        public static string RTKDataServer {
            get {
                return ResourceManager.GetString("RTKDataServer", resourceCulture);
            }
        }
        
        public static string RTKDeviceConnected {
            get {
                return ResourceManager.GetString("RTKDeviceConnected", resourceCulture);
            }
        }
        
        public static string RTKDeviceConnectFailed {
            get {
                return ResourceManager.GetString("RTKDeviceConnectFailed", resourceCulture);
            }
        }
        
        public static string RTKFailed {
            get {
                return ResourceManager.GetString("RTKFailed", resourceCulture);
            }
        }
        
        public static string RTKFailSaveProfile {
            get {
                return ResourceManager.GetString("RTKFailSaveProfile", resourceCulture);
            }
        }
        
        public static string RTKStatus {
            get {
                return ResourceManager.GetString("RTKStatus", resourceCulture);
            }
        }
        
        public static string SatelliteBasedCorrections {
            get {
                return ResourceManager.GetString("SatelliteBasedCorrections", resourceCulture);
            }
        }
        
        public static string SaveAsAttribute {
            get {
                return ResourceManager.GetString("SaveAsAttribute", resourceCulture);
            }
        }
        
        public static string SaveProfile {
            get {
                return ResourceManager.GetString("SaveProfile", resourceCulture);
            }
        }
        
        public static string SBASAutoConnect {
            get {
                return ResourceManager.GetString("SBASAutoConnect", resourceCulture);
            }
        }
        
        public static string Scale {
            get {
                return ResourceManager.GetString("Scale", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SelectCoordinateSystem {
            get {
                return ResourceManager.GetString("SelectCoordinateSystem", resourceCulture);
            }
        }
        
        public static string SelectMountpoint {
            get {
                return ResourceManager.GetString("SelectMountpoint", resourceCulture);
            }
        }
        
        public static string SelectProfType {
            get {
                return ResourceManager.GetString("SelectProfType", resourceCulture);
            }
        }
        
        public static string SelectRadio {
            get {
                return ResourceManager.GetString("SelectRadio", resourceCulture);
            }
        }
        
        public static string SelectServer {
            get {
                return ResourceManager.GetString("SelectServer", resourceCulture);
            }
        }
        
        public static string SelectTransformation {
            get {
                return ResourceManager.GetString("SelectTransformation", resourceCulture);
            }
        }
        
        public static string Sensor {
            get {
                return ResourceManager.GetString("Sensor", resourceCulture);
            }
        }
        
        public static string SensorSettings {
            get {
                return ResourceManager.GetString("SensorSettings", resourceCulture);
            }
        }
        
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        public static string ServiceType {
            get {
                return ResourceManager.GetString("ServiceType", resourceCulture);
            }
        }
        
        public static string SetAboutTitle {
            get {
                return ResourceManager.GetString("SetAboutTitle", resourceCulture);
            }
        }
        
        public static string SetAntennaHt {
            get {
                return ResourceManager.GetString("SetAntennaHt", resourceCulture);
            }
        }
        
        public static string SetAntennaSubtitle {
            get {
                return ResourceManager.GetString("SetAntennaSubtitle", resourceCulture);
            }
        }
        
        public static string SetAntennaTitle {
            get {
                return ResourceManager.GetString("SetAntennaTitle", resourceCulture);
            }
        }
        
        public static string SetCutOffAngle {
            get {
                return ResourceManager.GetString("SetCutOffAngle", resourceCulture);
            }
        }
        
        public static string SetGPSTitle {
            get {
                return ResourceManager.GetString("SetGPSTitle", resourceCulture);
            }
        }
        
        public static string SettingCatPosition {
            get {
                return ResourceManager.GetString("SettingCatPosition", resourceCulture);
            }
        }
        
        public static string SettingCatSensor {
            get {
                return ResourceManager.GetString("SettingCatSensor", resourceCulture);
            }
        }
        
        public static string SettingCatSystem {
            get {
                return ResourceManager.GetString("SettingCatSystem", resourceCulture);
            }
        }
        
        public static string SingleFrequency {
            get {
                return ResourceManager.GetString("SingleFrequency", resourceCulture);
            }
        }
        
        public static string SmartPositions {
            get {
                return ResourceManager.GetString("SmartPositions", resourceCulture);
            }
        }
        
        public static string SmartPositionsCheckServer {
            get {
                return ResourceManager.GetString("SmartPositionsCheckServer", resourceCulture);
            }
        }
        
        public static string SmartPositionsCheckServerFail {
            get {
                return ResourceManager.GetString("SmartPositionsCheckServerFail", resourceCulture);
            }
        }
        
        public static string SmartPositionsNetworkType {
            get {
                return ResourceManager.GetString("SmartPositionsNetworkType", resourceCulture);
            }
        }
        
        public static string SmartPositionsNetworkTypeAny {
            get {
                return ResourceManager.GetString("SmartPositionsNetworkTypeAny", resourceCulture);
            }
        }
        
        public static string SmartPositionsNetworkTypeWifi {
            get {
                return ResourceManager.GetString("SmartPositionsNetworkTypeWifi", resourceCulture);
            }
        }
        
        public static string SmartPositionsServer {
            get {
                return ResourceManager.GetString("SmartPositionsServer", resourceCulture);
            }
        }
        
        public static string SmartPositionsServerAddFail {
            get {
                return ResourceManager.GetString("SmartPositionsServerAddFail", resourceCulture);
            }
        }
        
        public static string SmartPositionsServerAddSuccess {
            get {
                return ResourceManager.GetString("SmartPositionsServerAddSuccess", resourceCulture);
            }
        }
        
        public static string SmartPositionsServerConnectionDetails {
            get {
                return ResourceManager.GetString("SmartPositionsServerConnectionDetails", resourceCulture);
            }
        }
        
        public static string SmartPositionsServerUpdateSuccess {
            get {
                return ResourceManager.GetString("SmartPositionsServerUpdateSuccess", resourceCulture);
            }
        }
        
        public static string Starting {
            get {
                return ResourceManager.GetString("Starting", resourceCulture);
            }
        }
        
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        public static string StorageTypeSdCard {
            get {
                return ResourceManager.GetString("StorageTypeSdCard", resourceCulture);
            }
        }
        
        public static string StorageTypeUsb {
            get {
                return ResourceManager.GetString("StorageTypeUsb", resourceCulture);
            }
        }
        
        public static string SubscriptionEnd {
            get {
                return ResourceManager.GetString("SubscriptionEnd", resourceCulture);
            }
        }
        
        public static string SwitchOnLocAccess {
            get {
                return ResourceManager.GetString("SwitchOnLocAccess", resourceCulture);
            }
        }
        
        public static string TaskTimedOut {
            get {
                return ResourceManager.GetString("TaskTimedOut", resourceCulture);
            }
        }
        
        public static string TiltCompensation {
            get {
                return ResourceManager.GetString("TiltCompensation", resourceCulture);
            }
        }
        
        public static string TitleSettings {
            get {
                return ResourceManager.GetString("TitleSettings", resourceCulture);
            }
        }
        
        public static string Transformation {
            get {
                return ResourceManager.GetString("Transformation", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        public static string UpgradeAntennaDescription {
            get {
                return ResourceManager.GetString("UpgradeAntennaDescription", resourceCulture);
            }
        }
        
        public static string UpgradeAntennaTitle {
            get {
                return ResourceManager.GetString("UpgradeAntennaTitle", resourceCulture);
            }
        }
        
        public static string UseUniqueBaseStation {
            get {
                return ResourceManager.GetString("UseUniqueBaseStation", resourceCulture);
            }
        }
        
        public static string VersionInfo {
            get {
                return ResourceManager.GetString("VersionInfo", resourceCulture);
            }
        }
        
        public static string WaitingForConnect {
            get {
                return ResourceManager.GetString("WaitingForConnect", resourceCulture);
            }
        }
        
        public static string X0 {
            get {
                return ResourceManager.GetString("X0", resourceCulture);
            }
        }
        
        public static string XRotation {
            get {
                return ResourceManager.GetString("XRotation", resourceCulture);
            }
        }
        
        public static string XTranslation {
            get {
                return ResourceManager.GetString("XTranslation", resourceCulture);
            }
        }
        
        public static string Y0 {
            get {
                return ResourceManager.GetString("Y0", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YRotation {
            get {
                return ResourceManager.GetString("YRotation", resourceCulture);
            }
        }
        
        public static string YTranslation {
            get {
                return ResourceManager.GetString("YTranslation", resourceCulture);
            }
        }
        
        public static string Z0 {
            get {
                return ResourceManager.GetString("Z0", resourceCulture);
            }
        }
        
        public static string ZRotation {
            get {
                return ResourceManager.GetString("ZRotation", resourceCulture);
            }
        }
        
        public static string ZTranslation {
            get {
                return ResourceManager.GetString("ZTranslation", resourceCulture);
            }
        }
    }
}
