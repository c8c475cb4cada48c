/*
 * Models ping-based device monitoring. Twenty has-flags mark which members apply, and the class
 * keeps the current settings: delay, interval, retries, timeout and reboot attempts, each with a
 * SOLNOTECRange, plus targets, reboot mode, failed-attempt count and enabled state.
 * ClearPingTargets, Enable and Disable go through the inherited run with an optional Action
 * callback. The seven setter commands each pass one named argument through arg to send. Each
 * setter also has a second overload that declares that argument on a SOLNOTECAction under a key
 * its caller gives. The setter methods here assign no property themselves, so the local values
 * change only through their own property setters.
 */
using System;
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("pingDeviceMonitoring")]

    public class SOLNOTECPingDeviceMonitoring : SOLNOTECCapability
    {
        /// <summary>
        /// Flags start false, and no method in this class reads them before a command runs.
        /// </summary>
        private bool _hasClearPingTargets;
        public bool hasClearPingTargets { get { return _hasClearPingTargets; } set { _hasClearPingTargets = value; } }

        private bool _hasDisable;
        public bool hasDisable { get { return _hasDisable; } set { _hasDisable = value; } }

        private bool _hasEnable;
        public bool hasEnable { get { return _hasEnable; } set { _hasEnable = value; } }

        private bool _hasFailedPingAttempts;
        public bool hasFailedPingAttempts { get { return _hasFailedPingAttempts; } set { _hasFailedPingAttempts = value; } }

        private bool _hasIsEnabled;
        public bool hasIsEnabled { get { return _hasIsEnabled; } set { _hasIsEnabled = value; } }

        private bool _hasNumberOfTargetsSupported;
        public bool hasNumberOfTargetsSupported { get { return _hasNumberOfTargetsSupported; } set { _hasNumberOfTargetsSupported = value; } }

        private bool _hasPingDelay;
        public bool hasPingDelay { get { return _hasPingDelay; } set { _hasPingDelay = value; } }

        private bool _hasPingInterval;
        public bool hasPingInterval { get { return _hasPingInterval; } set { _hasPingInterval = value; } }

        private bool _hasPingRetries;
        public bool hasPingRetries { get { return _hasPingRetries; } set { _hasPingRetries = value; } }

        private bool _hasPingTargets;
        public bool hasPingTargets { get { return _hasPingTargets; } set { _hasPingTargets = value; } }

        private bool _hasPingTimeout;
        public bool hasPingTimeout { get { return _hasPingTimeout; } set { _hasPingTimeout = value; } }

        private bool _hasRebootAttempts;
        public bool hasRebootAttempts { get { return _hasRebootAttempts; } set { _hasRebootAttempts = value; } }

        private bool _hasRebootMode;
        public bool hasRebootMode { get { return _hasRebootMode; } set { _hasRebootMode = value; } }

        private bool _hasSetPingDelay;
        public bool hasSetPingDelay { get { return _hasSetPingDelay; } set { _hasSetPingDelay = value; } }

        private bool _hasSetPingInterval;
        public bool hasSetPingInterval { get { return _hasSetPingInterval; } set { _hasSetPingInterval = value; } }

        private bool _hasSetPingRetries;
        public bool hasSetPingRetries { get { return _hasSetPingRetries; } set { _hasSetPingRetries = value; } }

        private bool _hasSetPingTargets;
        public bool hasSetPingTargets { get { return _hasSetPingTargets; } set { _hasSetPingTargets = value; } }

        private bool _hasSetPingTimeout;
        public bool hasSetPingTimeout { get { return _hasSetPingTimeout; } set { _hasSetPingTimeout = value; } }

        private bool _hasSetRebootAttempts;
        public bool hasSetRebootAttempts { get { return _hasSetRebootAttempts; } set { _hasSetRebootAttempts = value; } }

        private bool _hasSetRebootMode;
        public bool hasSetRebootMode { get { return _hasSetRebootMode; } set { _hasSetRebootMode = value; } }

        /// <summary>
        /// failedPingAttempts is only stored here; no method in this class counts or resets it.
        /// </summary>
        private long _failedPingAttempts;
        public long failedPingAttempts { get { return _failedPingAttempts; } set { _failedPingAttempts = value; } }

        private bool _isEnabled;
        public bool isEnabled { get { return _isEnabled; } set { _isEnabled = value; } }

        /// <summary>
        /// No code here compares numberOfTargetsSupported with pingTargets.Count, so a longer list
        /// is kept as assigned.
        /// </summary>
        private long _numberOfTargetsSupported;
        public long numberOfTargetsSupported { get { return _numberOfTargetsSupported; } set { _numberOfTargetsSupported = value; } }

        private long _pingDelay;
        public long pingDelay { get { return _pingDelay; } set { _pingDelay = value; } }

        /// <summary>
        /// Each range field starts null and pairs by name with the long before it; nothing here
        /// bounds the long by its range.
        /// </summary>
        private SOLNOTECRange _pingDelayRange;
        public SOLNOTECRange pingDelayRange { get { return _pingDelayRange; } set { _pingDelayRange = value; } }

        private long _pingInterval;
        public long pingInterval { get { return _pingInterval; } set { _pingInterval = value; } }

        private SOLNOTECRange _pingIntervalRange;
        public SOLNOTECRange pingIntervalRange { get { return _pingIntervalRange; } set { _pingIntervalRange = value; } }

        private long _pingRetries;
        public long pingRetries { get { return _pingRetries; } set { _pingRetries = value; } }

        private SOLNOTECRange _pingRetriesRange;
        public SOLNOTECRange pingRetriesRange { get { return _pingRetriesRange; } set { _pingRetriesRange = value; } }

        private long _pingTimeout;
        public long pingTimeout { get { return _pingTimeout; } set { _pingTimeout = value; } }

        private SOLNOTECRange _pingTimeoutRange;
        public SOLNOTECRange pingTimeoutRange { get { return _pingTimeoutRange; } set { _pingTimeoutRange = value; } }

        /// <summary>
        /// Starts empty; SetPingTargets hands the host's pingTargets argument to send without
        /// writing it into this list.
        /// </summary>
        private List<string> _pingTargets = new List<string>();
        public List<string> pingTargets { get { return _pingTargets; } set { _pingTargets = value; } }

        private long _rebootAttempts;
        public long rebootAttempts { get { return _rebootAttempts; } set { _rebootAttempts = value; } }

        private SOLNOTECRange _rebootAttemptsRange;
        public SOLNOTECRange rebootAttemptsRange { get { return _rebootAttemptsRange; } set { _rebootAttemptsRange = value; } }

        /// <summary>
        /// Starts at the enum default, 0, because its enum type declares no named values.
        /// </summary>
        private SOLNOTECPingDeviceMonitoringPingTargetRebootMode _rebootMode;
        public SOLNOTECPingDeviceMonitoringPingTargetRebootMode rebootMode { get { return _rebootMode; } set { _rebootMode = value; } }

        /// <summary>
        /// Public fields, null until assigned; each command reads its field at call time, so a
        /// callback assigned after construction is used by the next call.
        /// </summary>
        public Action onClearPingTargets;
        public Action onDisable;
        public Action onEnable;

        /// <summary>
        /// Clearing targets has no local state, so it needs its callback.
        /// </summary>
        public object ClearPingTargets(IDictionary<string, DriverEntityValue> command) { return run(onClearPingTargets); }

        /// <summary>
        /// Enable and disable prefer their callbacks; without them they set isEnabled.
        /// </summary>
        public object Disable(IDictionary<string, DriverEntityValue> command) { return run(onDisable, () => isEnabled = false); }
        /// <summary>
        /// The fallback lambda writes through the isEnabled property rather than _isEnabled, so any
        /// logic added to that setter also applies here.
        /// </summary>
        public object Enable(IDictionary<string, DriverEntityValue> command) { return run(onEnable, () => isEnabled = true); }

        /// <summary>
        /// The argument key is "delayDuration", not "pingDelay".
        /// </summary>
        public object SetPingDelay(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "delayDuration")); }

        /// <summary>
        /// Declares the command's argument under the key its caller names; the overload above reads
        /// it from there.
        /// </summary>
        public void SetPingDelay(string argumentKey, SOLNOTECAction action) { action.addParameter<long>(argumentKey); }
        /// <summary>
        /// Reads the argument under the fixed key "pingInterval", while the overload declares it
        /// under whatever key its caller passes. For example, declaring it as "interval" leaves the
        /// command still looking up "pingInterval", so the two keys must agree for the value to
        /// arrive.
        /// </summary>
        public object SetPingInterval(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "pingInterval")); }
        public void SetPingInterval(string argumentKey, SOLNOTECAction action) { action.addParameter<long>(argumentKey); }
        public object SetPingRetries(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "pingRetries")); }
        public void SetPingRetries(string argumentKey, SOLNOTECAction action) { action.addParameter<long>(argumentKey); }
        /// <summary>
        /// pingTargets is declared as List&lt;string&gt;, the only setter argument here that is
        /// neither a long nor an enum; it still goes to send as one argument.
        /// </summary>
        public object SetPingTargets(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "pingTargets")); }
        public void SetPingTargets(string argumentKey, SOLNOTECAction action) { action.addParameter<List<string>>(argumentKey); }
        /// <summary>
        /// Reads "pingTimeout", which its declaring overload types as a long, like the pingTimeout
        /// property and its range.
        /// </summary>
        public object SetPingTimeout(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "pingTimeout")); }
        public void SetPingTimeout(string argumentKey, SOLNOTECAction action) { action.addParameter<long>(argumentKey); }
        /// <summary>
        /// rebootAttempts follows the same pattern: the key matches the property name, and the
        /// argument is declared as a long.
        /// </summary>
        public object SetRebootAttempts(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "rebootAttempts")); }
        public void SetRebootAttempts(string argumentKey, SOLNOTECAction action) { action.addParameter<long>(argumentKey); }

        /// <summary>
        /// The argument key is "pingTargetRebootMode", not "rebootMode".
        /// </summary>
        public object SetRebootMode(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "pingTargetRebootMode")); }
        /// <summary>
        /// Declares the argument with the reboot-mode enum type rather than long, unlike the other
        /// setters here.
        /// </summary>
        public void SetRebootMode(string argumentKey, SOLNOTECAction action) { action.addParameter<SOLNOTECPingDeviceMonitoringPingTargetRebootMode>(argumentKey); }
    }

}
