/*
 * Models a security panel capability tagged SOLNOTECApi("securitySystem"): has flags, an arming
 * mode and a free-text custom arming mode, alarm and fault states, emulated buttons and lights
 * keyed by string, and the arming operations on offer. The three commands, SetArmingMode,
 * SetCustomArmingMode and TriggerFunctionButton, each convert the host's arguments with args and
 * pass them to send. None of them writes armingMode, customArmingMode or any alarm state, so those
 * change only when they are assigned.
 */
using System;
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("securitySystem")]

    public class SOLNOTECSecuritySystem : SOLNOTECCapability
    {
        /// <summary>
        /// hasArmingMode and hasCustomArmingMode cover the two mode values, and hasSetArmingMode
        /// and hasSetCustomArmingMode cover the two commands; no method in this class reads any has
        /// flag.
        /// </summary>
        private bool _hasArmingMode;
        public bool hasArmingMode { get { return _hasArmingMode; } set { _hasArmingMode = value; } }

        private bool _hasCustomArmingMode;
        public bool hasCustomArmingMode { get { return _hasCustomArmingMode; } set { _hasCustomArmingMode = value; } }

        /// <summary>
        /// hasEmulatedFunctionButtons marks the buttons dictionary; the command that presses a
        /// button has its own flag, hasTriggerFunctionButton.
        /// </summary>
        private bool _hasEmulatedFunctionButtons;
        public bool hasEmulatedFunctionButtons { get { return _hasEmulatedFunctionButtons; } set { _hasEmulatedFunctionButtons = value; } }

        private bool _hasEmulatedIndicatorLights;
        public bool hasEmulatedIndicatorLights { get { return _hasEmulatedIndicatorLights; } set { _hasEmulatedIndicatorLights = value; } }

        /// <summary>
        /// There is one has flag for each of the ten alarm and fault states.
        /// </summary>
        private bool _hasIsAlarmActive;
        public bool hasIsAlarmActive { get { return _hasIsAlarmActive; } set { _hasIsAlarmActive = value; } }

        private bool _hasIsBurglarAlarmActive;
        public bool hasIsBurglarAlarmActive { get { return _hasIsBurglarAlarmActive; } set { _hasIsBurglarAlarmActive = value; } }

        private bool _hasIsEntryDelayActive;
        public bool hasIsEntryDelayActive { get { return _hasIsEntryDelayActive; } set { _hasIsEntryDelayActive = value; } }

        private bool _hasIsExitDelayActive;
        public bool hasIsExitDelayActive { get { return _hasIsExitDelayActive; } set { _hasIsExitDelayActive = value; } }

        private bool _hasIsFireAlarmActive;
        public bool hasIsFireAlarmActive { get { return _hasIsFireAlarmActive; } set { _hasIsFireAlarmActive = value; } }

        private bool _hasIsMedicalAlarmActive;
        public bool hasIsMedicalAlarmActive { get { return _hasIsMedicalAlarmActive; } set { _hasIsMedicalAlarmActive = value; } }

        private bool _hasIsPowerFailure;
        public bool hasIsPowerFailure { get { return _hasIsPowerFailure; } set { _hasIsPowerFailure = value; } }

        private bool _hasIsReady;
        public bool hasIsReady { get { return _hasIsReady; } set { _hasIsReady = value; } }

        private bool _hasIsTamperAlarmActive;
        public bool hasIsTamperAlarmActive { get { return _hasIsTamperAlarmActive; } set { _hasIsTamperAlarmActive = value; } }

        private bool _hasIsTelcoFailure;
        public bool hasIsTelcoFailure { get { return _hasIsTelcoFailure; } set { _hasIsTelcoFailure = value; } }

        private bool _hasSetArmingMode;
        public bool hasSetArmingMode { get { return _hasSetArmingMode; } set { _hasSetArmingMode = value; } }

        private bool _hasSetCustomArmingMode;
        public bool hasSetCustomArmingMode { get { return _hasSetCustomArmingMode; } set { _hasSetCustomArmingMode = value; } }

        /// <summary>
        /// This flag covers the list of SOLNOTECSecuritySystemArmingOperation values, not
        /// customArmingOperations.
        /// </summary>
        private bool _hasSupportedArmingOperations;
        public bool hasSupportedArmingOperations { get { return _hasSupportedArmingOperations; } set { _hasSupportedArmingOperations = value; } }

        private bool _hasTriggerFunctionButton;
        public bool hasTriggerFunctionButton { get { return _hasTriggerFunctionButton; } set { _hasTriggerFunctionButton = value; } }

        /// <summary>
        /// armingMode is an enum and customArmingMode is free text; they start at the enum's zero
        /// value and an empty string.
        /// </summary>
        private SOLNOTECSecuritySystemArmingMode _armingMode;
        public SOLNOTECSecuritySystemArmingMode armingMode { get { return _armingMode; } set { _armingMode = value; } }

        private string _customArmingMode = String.Empty;
        public string customArmingMode { get { return _customArmingMode; } set { _customArmingMode = value; } }

        /// <summary>
        /// Gated by hasSetCustomArmingMode, like the set custom arming mode command.
        /// </summary>
        private List<string> _customArmingOperations = new List<string>();
        public List<string> customArmingOperations { get { return _customArmingOperations; } set { _customArmingOperations = value; } }

        /// <summary>
        /// Both dictionaries are keyed by string and start empty. TriggerFunctionButton does not
        /// look up its button here, because it only passes on the host's arguments.
        /// </summary>
        private Dictionary<string, SOLNOTECSecuritySystemFunctionButton> _emulatedFunctionButtons = new Dictionary<string, SOLNOTECSecuritySystemFunctionButton>();
        public Dictionary<string, SOLNOTECSecuritySystemFunctionButton> emulatedFunctionButtons { get { return _emulatedFunctionButtons; } set { _emulatedFunctionButtons = value; } }

        private Dictionary<string, SOLNOTECSecuritySystemIndicatorLight> _emulatedIndicatorLights = new Dictionary<string, SOLNOTECSecuritySystemIndicatorLight>();
        public Dictionary<string, SOLNOTECSecuritySystemIndicatorLight> emulatedIndicatorLights { get { return _emulatedIndicatorLights; } set { _emulatedIndicatorLights = value; } }

        /// <summary>
        /// isAlarmActive is stored apart from the burglar, fire, medical and tamper flags; nothing
        /// here derives it from them, so each one is set on its own.
        /// </summary>
        private bool _isAlarmActive;
        public bool isAlarmActive { get { return _isAlarmActive; } set { _isAlarmActive = value; } }

        private bool _isBurglarAlarmActive;
        public bool isBurglarAlarmActive { get { return _isBurglarAlarmActive; } set { _isBurglarAlarmActive = value; } }

        /// <summary>
        /// Entry and exit delays are separate flags, and both start false.
        /// </summary>
        private bool _isEntryDelayActive;
        public bool isEntryDelayActive { get { return _isEntryDelayActive; } set { _isEntryDelayActive = value; } }

        private bool _isExitDelayActive;
        public bool isExitDelayActive { get { return _isExitDelayActive; } set { _isExitDelayActive = value; } }

        private bool _isFireAlarmActive;
        public bool isFireAlarmActive { get { return _isFireAlarmActive; } set { _isFireAlarmActive = value; } }

        private bool _isMedicalAlarmActive;
        public bool isMedicalAlarmActive { get { return _isMedicalAlarmActive; } set { _isMedicalAlarmActive = value; } }

        private bool _isPowerFailure;
        public bool isPowerFailure { get { return _isPowerFailure; } set { _isPowerFailure = value; } }

        /// <summary>
        /// isReady, isPowerFailure and isTelcoFailure are plain stored flags, like the alarm
        /// states.
        /// </summary>
        private bool _isReady;
        public bool isReady { get { return _isReady; } set { _isReady = value; } }

        private bool _isTamperAlarmActive;
        public bool isTamperAlarmActive { get { return _isTamperAlarmActive; } set { _isTamperAlarmActive = value; } }

        private bool _isTelcoFailure;
        public bool isTelcoFailure { get { return _isTelcoFailure; } set { _isTelcoFailure = value; } }

        /// <summary>
        /// The operations on offer, as typed values; the custom operations are plain strings
        /// instead.
        /// </summary>
        private List<SOLNOTECSecuritySystemArmingOperation> _supportedArmingOperations = new List<SOLNOTECSecuritySystemArmingOperation>();
        public List<SOLNOTECSecuritySystemArmingOperation> supportedArmingOperations { get { return _supportedArmingOperations; } set { _supportedArmingOperations = value; } }

        /// <summary>
        /// Arming is the driver's: each command goes to onCommand with the host's arguments.
        /// </summary>
        public object SetArmingMode(IDictionary<string, DriverEntityValue> values) { return send(args(values)); }
        /// <summary>
        /// The custom mode goes out as whatever args makes of the host's values, and
        /// customArmingMode is not updated here.
        /// </summary>
        public object SetCustomArmingMode(IDictionary<string, DriverEntityValue> values) { return send(args(values)); }
        /// <summary>
        /// The button to press is carried only in the arguments passed on; emulatedFunctionButtons
        /// is not consulted.
        /// </summary>
        public object TriggerFunctionButton(IDictionary<string, DriverEntityValue> values) { return send(args(values)); }
    }

}
