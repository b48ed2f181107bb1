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
        
        public static string AntennaSettings {
            get {
                return ResourceManager.GetString("AntennaSettings", resourceCulture);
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
        
        public static string ConnectedRadio {
            get {
                return ResourceManager.GetString("ConnectedRadio", resourceCulture);
            }
        }
        
        public static string ConnectingRTK {
            get {
                return ResourceManager.GetString("ConnectingRTK", resourceCulture);
            }
        }
        
        public static string ConnectingRadio {
            get {
                return ResourceManager.GetString("ConnectingRadio", resourceCulture);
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
        
        public static string DistoConnected {
            get {
                return ResourceManager.GetString("DistoConnected", resourceCulture);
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
        
        public static string ImportingCoordinateSystem {
            get {
                return ResourceManager.GetString("ImportingCoordinateSystem", resourceCulture);
            }
        }
        
        public static string InfoUnknown {
            get {
                return ResourceManager.GetString("InfoUnknown", resourceCulture);
            }
        }
        
        public static string InternetProfile {
            get {
                return ResourceManager.GetString("InternetProfile", resourceCulture);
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
        
        public static string MsgLicenseNotValid {
            get {
                return ResourceManager.GetString("MsgLicenseNotValid", resourceCulture);
            }
        }
        
        public static string NMEASettingTitle {
            get {
                return ResourceManager.GetString("NMEASettingTitle", resourceCulture);
            }
        }
        
        public static string Nearest {
            get {
                return ResourceManager.GetString("Nearest", resourceCulture);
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
        
        public static string PreviousButtonText {
            get {
                return ResourceManager.GetString("PreviousButtonText", resourceCulture);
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
        
        public static string RTKDeviceConnectFailed {
            get {
                return ResourceManager.GetString("RTKDeviceConnectFailed", resourceCulture);
            }
        }
        
        public static string RTKDeviceConnected {
            get {
                return ResourceManager.GetString("RTKDeviceConnected", resourceCulture);
            }
        }
        
        public static string RTKFailed {
            get {
                return ResourceManager.GetString("RTKFailed", resourceCulture);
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
        
        public static string RealtimeCorrectionsNotSupportedMsg {
            get {
                return ResourceManager.GetString("RealtimeCorrectionsNotSupportedMsg", resourceCulture);
            }
        }
        
        public static string SaveAsAttribute {
            get {
                return ResourceManager.GetString("SaveAsAttribute", resourceCulture);
            }
        }
        
        public static string SelectCoordinateSystem {
            get {
                return ResourceManager.GetString("SelectCoordinateSystem", resourceCulture);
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
        
        public static string SetGPSTitle {
            get {
                return ResourceManager.GetString("SetGPSTitle", resourceCulture);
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
        
        public static string SwitchOnLocAccess {
            get {
                return ResourceManager.GetString("SwitchOnLocAccess", resourceCulture);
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
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
