/*
 * Holds a device's battery data as plain values that callers set and read directly. Each has* flag
 * pairs with the value of the same name, ten pairs in all. The class has no commands and, unlike
 * the camera capabilities, does not derive from SOLNOTECCapability, so nothing here sends
 * anything. A new instance has every flag false, every number 0, customBatterySize empty and both
 * enums at their zero value.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// The API name matches the batteryInformation member of SOLNOTECCapabilities, which holds this
    /// object.
    /// </summary>
    [SOLNOTECApi("batteryInformation")]

    public class SOLNOTECBatteryInformation
    {
        private bool _hasBatteryCount;
        public bool hasBatteryCount { get { return _hasBatteryCount; } set { _hasBatteryCount = value; } }

        private bool _hasBatterySize;
        public bool hasBatterySize { get { return _hasBatterySize; } set { _hasBatterySize = value; } }

        private bool _hasCustomBatterySize;
        public bool hasCustomBatterySize { get { return _hasCustomBatterySize; } set { _hasCustomBatterySize = value; } }

        private bool _hasCycles;
        public bool hasCycles { get { return _hasCycles; } set { _hasCycles = value; } }

        private bool _hasHealth;
        public bool hasHealth { get { return _hasHealth; } set { _hasHealth = value; } }

        private bool _hasIsCharging;
        public bool hasIsCharging { get { return _hasIsCharging; } set { _hasIsCharging = value; } }

        private bool _hasIsRechargeable;
        public bool hasIsRechargeable { get { return _hasIsRechargeable; } set { _hasIsRechargeable = value; } }

        private bool _hasLevel;
        public bool hasLevel { get { return _hasLevel; } set { _hasLevel = value; } }

        private bool _hasRemainingTimeToEmpty;
        public bool hasRemainingTimeToEmpty { get { return _hasRemainingTimeToEmpty; } set { _hasRemainingTimeToEmpty = value; } }

        private bool _hasState;
        public bool hasState { get { return _hasState; } set { _hasState = value; } }

        private long _batteryCount;
        public long batteryCount { get { return _batteryCount; } set { _batteryCount = value; } }

        /// <summary>
        /// The enum type declares no named members, so a new instance holds its zero value here.
        /// </summary>
        private SOLNOTECBatteryInformationBatterySize _batterySize;
        public SOLNOTECBatteryInformationBatterySize batterySize { get { return _batterySize; } set { _batterySize = value; } }

        /// <summary>
        /// Starts empty rather than null; the setter accepts any value, null included.
        /// </summary>
        private string _customBatterySize = String.Empty;
        public string customBatterySize { get { return _customBatterySize; } set { _customBatterySize = value; } }

        private long _cycles;
        public long cycles { get { return _cycles; } set { _cycles = value; } }

        private long _health;
        public long health { get { return _health; } set { _health = value; } }

        private bool _isCharging;
        public bool isCharging { get { return _isCharging; } set { _isCharging = value; } }

        private bool _isRechargeable;
        public bool isRechargeable { get { return _isRechargeable; } set { _isRechargeable = value; } }

        /// <summary>
        /// level, health, cycles and remainingTimeToEmpty are whole numbers, and no setter checks
        /// them against a range.
        /// </summary>
        private long _level;
        public long level { get { return _level; } set { _level = value; } }

        private long _remainingTimeToEmpty;
        public long remainingTimeToEmpty { get { return _remainingTimeToEmpty; } set { _remainingTimeToEmpty = value; } }

        private SOLNOTECBatteryInformationBatteryState _state;
        public SOLNOTECBatteryInformationBatteryState state { get { return _state; } set { _state = value; } }
    }
}
