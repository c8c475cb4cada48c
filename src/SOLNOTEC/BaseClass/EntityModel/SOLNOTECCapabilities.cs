/*
 * Gathers everything a device can do into one object of 63 members, each a capability reference
 * with its own backing field. No field has an initializer, so a new instance starts with all 63
 * null, and code that reads a member has to check it before use. A device gains a capability when
 * an object is assigned to the member, as UiExample does through part.Capabilities.poolPart and
 * controller.Capabilities.poolController. The setters store what they get without checks, so
 * assigning null takes a capability away and assigning a new object replaces the old one whole.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// What a device can do: one member per capability, null while the device lacks it.
    /// </summary>
    public class SOLNOTECCapabilities
    {
        /// <summary>
        /// Its class has values and has* flags but no commands and no SOLNOTECCapability base, so
        /// this member carries nothing to send.
        /// </summary>
        private SOLNOTECBatteryInformation _batteryInformation;
        public SOLNOTECBatteryInformation batteryInformation { get { return _batteryInformation; } set { _batteryInformation = value; } }

        /// <summary>
        /// The brightness commands return object from the base run and send, while the exposure,
        /// privacy and tracking framing commands return Task&lt;Response&lt;SOLNOTECAction&gt;&gt;,
        /// so callers handle a different return type here.
        /// </summary>
        private SOLNOTECCameraBrightness _cameraBrightness;
        public SOLNOTECCameraBrightness cameraBrightness { get { return _cameraBrightness; } set { _cameraBrightness = value; } }

        /// <summary>
        /// Setting this member does not fill its four ranges: they stay null inside the object
        /// until assigned, while its supportedExposureModes list starts empty.
        /// </summary>
        private SOLNOTECCameraExposure _cameraExposure;
        public SOLNOTECCameraExposure cameraExposure { get { return _cameraExposure; } set { _cameraExposure = value; } }

        /// <summary>
        /// Its isEnabled and isAutoModeEnabled flags change only by assignment, since its commands
        /// only send.
        /// </summary>
        private SOLNOTECCameraPrivacy _cameraPrivacy;
        public SOLNOTECCameraPrivacy cameraPrivacy { get { return _cameraPrivacy; } set { _cameraPrivacy = value; } }

        /// <summary>
        /// Its enable and disable commands pass the object's own onEnable and onDisable fields to
        /// run, so a new object put here starts with both handlers null until they are assigned
        /// again.
        /// </summary>
        private SOLNOTECCameraTrackingFraming _cameraTrackingFraming;
        public SOLNOTECCameraTrackingFraming cameraTrackingFraming { get { return _cameraTrackingFraming; } set { _cameraTrackingFraming = value; } }

        private SOLNOTECControlPanel _controlPanel;
        public SOLNOTECControlPanel controlPanel { get { return _controlPanel; } set { _controlPanel = value; } }

        private SOLNOTECCustomCommand _customCommand;
        public SOLNOTECCustomCommand customCommand { get { return _customCommand; } set { _customCommand = value; } }

        private SOLNOTECDeviceAutoPowerOff _deviceAutoPowerOff;
        public SOLNOTECDeviceAutoPowerOff deviceAutoPowerOff { get { return _deviceAutoPowerOff; } set { _deviceAutoPowerOff = value; } }

        private SOLNOTECDeviceComponentLabel _deviceComponentLabel;
        public SOLNOTECDeviceComponentLabel deviceComponentLabel { get { return _deviceComponentLabel; } set { _deviceComponentLabel = value; } }

        private SOLNOTECDeviceConfiguration _deviceConfiguration;
        public SOLNOTECDeviceConfiguration deviceConfiguration { get { return _deviceConfiguration; } set { _deviceConfiguration = value; } }

        private SOLNOTECDeviceIdentification _deviceIdentification;
        public SOLNOTECDeviceIdentification deviceIdentification { get { return _deviceIdentification; } set { _deviceIdentification = value; } }

        private SOLNOTECDeviceInformation _deviceInformation;
        public SOLNOTECDeviceInformation deviceInformation { get { return _deviceInformation; } set { _deviceInformation = value; } }

        private SOLNOTECDeviceName _deviceName;
        public SOLNOTECDeviceName deviceName { get { return _deviceName; } set { _deviceName = value; } }

        private SOLNOTECDevicePower _devicePower;
        public SOLNOTECDevicePower devicePower { get { return _devicePower; } set { _devicePower = value; } }

        private SOLNOTECDevicePowerSaving _devicePowerSaving;
        public SOLNOTECDevicePowerSaving devicePowerSaving { get { return _devicePowerSaving; } set { _devicePowerSaving = value; } }

        private SOLNOTECErrorIndicator _errorIndicator;
        public SOLNOTECErrorIndicator errorIndicator { get { return _errorIndicator; } set { _errorIndicator = value; } }

        private SOLNOTECImageConfiguration _imageConfiguration;
        public SOLNOTECImageConfiguration imageConfiguration { get { return _imageConfiguration; } set { _imageConfiguration = value; } }

        private SOLNOTECImageFocus _imageFocus;
        public SOLNOTECImageFocus imageFocus { get { return _imageFocus; } set { _imageFocus = value; } }

        private SOLNOTECImageZoom _imageZoom;
        public SOLNOTECImageZoom imageZoom { get { return _imageZoom; } set { _imageZoom = value; } }

        private SOLNOTECIndicatorLight _indicatorLight;
        public SOLNOTECIndicatorLight indicatorLight { get { return _indicatorLight; } set { _indicatorLight = value; } }

        private SOLNOTECLightDimmerConfiguration _lightDimmerConfiguration;
        public SOLNOTECLightDimmerConfiguration lightDimmerConfiguration { get { return _lightDimmerConfiguration; } set { _lightDimmerConfiguration = value; } }

        private SOLNOTECMediaContentContext _mediaContentContext;
        public SOLNOTECMediaContentContext mediaContentContext { get { return _mediaContentContext; } set { _mediaContentContext = value; } }

        private SOLNOTECMediaDevice _mediaDevice;
        public SOLNOTECMediaDevice mediaDevice { get { return _mediaDevice; } set { _mediaDevice = value; } }

        private SOLNOTECMediaSignal _mediaSignal;
        public SOLNOTECMediaSignal mediaSignal { get { return _mediaSignal; } set { _mediaSignal = value; } }

        private SOLNOTECMediaStream _mediaStream;
        public SOLNOTECMediaStream mediaStream { get { return _mediaStream; } set { _mediaStream = value; } }

        private SOLNOTECMenuButton _menuButton;
        public SOLNOTECMenuButton menuButton { get { return _menuButton; } set { _menuButton = value; } }

        private SOLNOTECNetworkAdapterInformation _networkAdapterInformation;
        public SOLNOTECNetworkAdapterInformation networkAdapterInformation { get { return _networkAdapterInformation; } set { _networkAdapterInformation = value; } }

        /// <summary>
        /// networkPort and networkPortContainer are separate members, each set or null on its own,
        /// so one device object can carry both, either or neither.
        /// </summary>
        private SOLNOTECNetworkPort _networkPort;
        public SOLNOTECNetworkPort networkPort { get { return _networkPort; } set { _networkPort = value; } }

        private SOLNOTECNetworkPortContainer _networkPortContainer;
        public SOLNOTECNetworkPortContainer networkPortContainer { get { return _networkPortContainer; } set { _networkPortContainer = value; } }

        private SOLNOTECNumericKeypad _numericKeypad;
        public SOLNOTECNumericKeypad numericKeypad { get { return _numericKeypad; } set { _numericKeypad = value; } }

        private SOLNOTECOccupancySensorConfiguration _occupancySensorConfiguration;
        public SOLNOTECOccupancySensorConfiguration occupancySensorConfiguration { get { return _occupancySensorConfiguration; } set { _occupancySensorConfiguration = value; } }

        private SOLNOTECPingDeviceMonitoring _pingDeviceMonitoring;
        public SOLNOTECPingDeviceMonitoring pingDeviceMonitoring { get { return _pingDeviceMonitoring; } set { _pingDeviceMonitoring = value; } }

        private SOLNOTECPlatformEthernetController _platformEthernetController;
        public SOLNOTECPlatformEthernetController platformEthernetController { get { return _platformEthernetController; } set { _platformEthernetController = value; } }

        private SOLNOTECPlatformPairing _platformPairing;
        public SOLNOTECPlatformPairing platformPairing { get { return _platformPairing; } set { _platformPairing = value; } }

        private SOLNOTECPlatformWirelessController _platformWirelessController;
        public SOLNOTECPlatformWirelessController platformWirelessController { get { return _platformWirelessController; } set { _platformWirelessController = value; } }

        /// <summary>
        /// pool, poolController and poolPart are three separate members. UiExample sets only
        /// poolController and poolPart, and sets them on two different device objects.
        /// </summary>
        private SOLNOTECPool _pool;
        public SOLNOTECPool pool { get { return _pool; } set { _pool = value; } }

        /// <summary>
        /// In UiExample the controller's object lists the part devices in parts, and each part
        /// device carries its own poolPart, so the values sit one level below the controller.
        /// </summary>
        private SOLNOTECPoolController _poolController;
        public SOLNOTECPoolController poolController { get { return _poolController; } set { _poolController = value; } }

        /// <summary>
        /// In UiExample this holds the heater, setpoint and temperature values, and the heater and
        /// setpoint are the ones its commands change.
        /// </summary>
        private SOLNOTECPoolPart _poolPart;
        public SOLNOTECPoolPart poolPart { get { return _poolPart; } set { _poolPart = value; } }

        /// <summary>
        /// powerBank and powerBankContainer are likewise independent: setting one does not set the
        /// other.
        /// </summary>
        private SOLNOTECPowerBank _powerBank;
        public SOLNOTECPowerBank powerBank { get { return _powerBank; } set { _powerBank = value; } }

        private SOLNOTECPowerBankContainer _powerBankContainer;
        public SOLNOTECPowerBankContainer powerBankContainer { get { return _powerBankContainer; } set { _powerBankContainer = value; } }

        private SOLNOTECPowerFaults _powerFaults;
        public SOLNOTECPowerFaults powerFaults { get { return _powerFaults; } set { _powerFaults = value; } }

        private SOLNOTECPowerOverEthernetPort _powerOverEthernetPort;
        public SOLNOTECPowerOverEthernetPort powerOverEthernetPort { get { return _powerOverEthernetPort; } set { _powerOverEthernetPort = value; } }

        private SOLNOTECRebootController _rebootController;
        public SOLNOTECRebootController rebootController { get { return _rebootController; } set { _rebootController = value; } }

        private SOLNOTECReporting _reporting;
        public SOLNOTECReporting reporting { get { return _reporting; } set { _reporting = value; } }

        private SOLNOTECSceneController _sceneController;
        public SOLNOTECSceneController sceneController { get { return _sceneController; } set { _sceneController = value; } }

        private SOLNOTECSchedulingService _schedulingService;
        public SOLNOTECSchedulingService schedulingService { get { return _schedulingService; } set { _schedulingService = value; } }

        /// <summary>
        /// securitySystem, securitySystemArea, securitySystemAreaContainer and securitySystemZone
        /// are four independent members, so any of them may be null while another is set.
        /// </summary>
        private SOLNOTECSecuritySystem _securitySystem;
        public SOLNOTECSecuritySystem securitySystem { get { return _securitySystem; } set { _securitySystem = value; } }

        private SOLNOTECSecuritySystemArea _securitySystemArea;
        public SOLNOTECSecuritySystemArea securitySystemArea { get { return _securitySystemArea; } set { _securitySystemArea = value; } }

        private SOLNOTECSecuritySystemAreaContainer _securitySystemAreaContainer;
        public SOLNOTECSecuritySystemAreaContainer securitySystemAreaContainer { get { return _securitySystemAreaContainer; } set { _securitySystemAreaContainer = value; } }

        private SOLNOTECSecuritySystemZone _securitySystemZone;
        public SOLNOTECSecuritySystemZone securitySystemZone { get { return _securitySystemZone; } set { _securitySystemZone = value; } }

        /// <summary>
        /// The eight shade members from here on are independent, and a device can have any subset
        /// of them.
        /// </summary>
        private SOLNOTECShadeAdvancedMotorControls _shadeAdvancedMotorControls;
        public SOLNOTECShadeAdvancedMotorControls shadeAdvancedMotorControls { get { return _shadeAdvancedMotorControls; } set { _shadeAdvancedMotorControls = value; } }

        private SOLNOTECShadeErrorStatus _shadeErrorStatus;
        public SOLNOTECShadeErrorStatus shadeErrorStatus { get { return _shadeErrorStatus; } set { _shadeErrorStatus = value; } }

        private SOLNOTECShadeLimitAutomaticAdjustment _shadeLimitAutomaticAdjustment;
        public SOLNOTECShadeLimitAutomaticAdjustment shadeLimitAutomaticAdjustment { get { return _shadeLimitAutomaticAdjustment; } set { _shadeLimitAutomaticAdjustment = value; } }

        private SOLNOTECShadeLimitJog _shadeLimitJog;
        public SOLNOTECShadeLimitJog shadeLimitJog { get { return _shadeLimitJog; } set { _shadeLimitJog = value; } }

        private SOLNOTECShadeLimitSettings _shadeLimitSettings;
        public SOLNOTECShadeLimitSettings shadeLimitSettings { get { return _shadeLimitSettings; } set { _shadeLimitSettings = value; } }

        private SOLNOTECShadeTiltLimitJog _shadeTiltLimitJog;
        public SOLNOTECShadeTiltLimitJog shadeTiltLimitJog { get { return _shadeTiltLimitJog; } set { _shadeTiltLimitJog = value; } }

        private SOLNOTECShadeTiltLimitSettings _shadeTiltLimitSettings;
        public SOLNOTECShadeTiltLimitSettings shadeTiltLimitSettings { get { return _shadeTiltLimitSettings; } set { _shadeTiltLimitSettings = value; } }

        private SOLNOTECShadeTiltPosition _shadeTiltPosition;
        public SOLNOTECShadeTiltPosition shadeTiltPosition { get { return _shadeTiltPosition; } set { _shadeTiltPosition = value; } }

        private SOLNOTECSignalStrength _signalStrength;
        public SOLNOTECSignalStrength signalStrength { get { return _signalStrength; } set { _signalStrength = value; } }

        private SOLNOTECSoftwareUpdate _softwareUpdate;
        public SOLNOTECSoftwareUpdate softwareUpdate { get { return _softwareUpdate; } set { _softwareUpdate = value; } }

        private SOLNOTECSystemDiagnostics _systemDiagnostics;
        public SOLNOTECSystemDiagnostics systemDiagnostics { get { return _systemDiagnostics; } set { _systemDiagnostics = value; } }

        private SOLNOTECWebConfigurable _webConfigurable;
        public SOLNOTECWebConfigurable webConfigurable { get { return _webConfigurable; } set { _webConfigurable = value; } }

        /// <summary>
        /// The member is named powerMetering while its type is SOLNOTECPowerMeter, so code that
        /// looks for a powerMeter member finds none.
        /// </summary>
        private SOLNOTECPowerMeter _powerMetering;
        public SOLNOTECPowerMeter powerMetering { get { return _powerMetering; } set { _powerMetering = value; } }
    }
}
