/*
 * Holds the image focus state a device reports, with a has flag beside each value and command, and
 * turns host commands into calls on the base class. Closer, Farther and the three setters pass
 * args(param) to send and return its result. Enabling and disabling auto adjust go through run
 * with a hook field and a lambda that sets isAutoAdjustEnabled, so the stored flag can be written
 * from here as well as through its setter. Trigger uses run with only its hook.
 */
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// Commands with arguments hand them all on by name, as the host sent them.
    /// </summary>
    [SOLNOTECApi("imageFocus")]

    public class SOLNOTECImageFocus : SOLNOTECCapability
    {
        /// <summary>
        /// Every has flag is a plain bool that starts false; nothing in this class reads them, so
        /// whoever fills the object sets them to say which values and commands apply.
        /// </summary>
        private bool _hasAutoFocusMode;
        public bool hasAutoFocusMode { get { return _hasAutoFocusMode; } set { _hasAutoFocusMode = value; } }

        private bool _hasAutoFocusSensitivity;
        public bool hasAutoFocusSensitivity { get { return _hasAutoFocusSensitivity; } set { _hasAutoFocusSensitivity = value; } }

        private bool _hasCloser;
        public bool hasCloser { get { return _hasCloser; } set { _hasCloser = value; } }

        private bool _hasDisableAutoAdjust;
        public bool hasDisableAutoAdjust { get { return _hasDisableAutoAdjust; } set { _hasDisableAutoAdjust = value; } }

        private bool _hasEnableAutoAdjust;
        public bool hasEnableAutoAdjust { get { return _hasEnableAutoAdjust; } set { _hasEnableAutoAdjust = value; } }

        private bool _hasFarther;
        public bool hasFarther { get { return _hasFarther; } set { _hasFarther = value; } }

        private bool _hasIsAutoAdjustEnabled;
        public bool hasIsAutoAdjustEnabled { get { return _hasIsAutoAdjustEnabled; } set { _hasIsAutoAdjustEnabled = value; } }

        private bool _hasLevel;
        public bool hasLevel { get { return _hasLevel; } set { _hasLevel = value; } }

        private bool _hasSetAutoFocusMode;
        public bool hasSetAutoFocusMode { get { return _hasSetAutoFocusMode; } set { _hasSetAutoFocusMode = value; } }

        private bool _hasSetAutoFocusSensitivity;
        public bool hasSetAutoFocusSensitivity { get { return _hasSetAutoFocusSensitivity; } set { _hasSetAutoFocusSensitivity = value; } }

        private bool _hasSetLevel;
        public bool hasSetLevel { get { return _hasSetLevel; } set { _hasSetLevel = value; } }

        private bool _hasTrigger;
        public bool hasTrigger { get { return _hasTrigger; } set { _hasTrigger = value; } }

        /// <summary>
        /// Starts as String.Empty, not null, so reading it before a mode is reported gives an empty
        /// string; the setter accepts any value, including null.
        /// </summary>
        private string _autoFocusMode = String.Empty;
        public string autoFocusMode { get { return _autoFocusMode; } set { _autoFocusMode = value; } }

        private long _autoFocusSensitivity;
        public long autoFocusSensitivity { get { return _autoFocusSensitivity; } set { _autoFocusSensitivity = value; } }

        /// <summary>
        /// No initializer, so it holds the default of SOLNOTECRange until assigned; levelRange is
        /// the same.
        /// </summary>
        private SOLNOTECRange _autoFocusSensitivityRange;
        public SOLNOTECRange autoFocusSensitivityRange { get { return _autoFocusSensitivityRange; } set { _autoFocusSensitivityRange = value; } }

        private bool _isAutoAdjustEnabled;
        public bool isAutoAdjustEnabled { get { return _isAutoAdjustEnabled; } set { _isAutoAdjustEnabled = value; } }

        private double _level;
        public double level { get { return _level; } set { _level = value; } }

        private SOLNOTECRange _levelRange;
        public SOLNOTECRange levelRange { get { return _levelRange; } set { _levelRange = value; } }

        /// <summary>
        /// Starts as an empty list; the setter stores the given list itself rather than a copy, so
        /// later changes to the caller's list show here.
        /// </summary>
        private List<string> _supportedAutoFocusModes = new List<string>();
        public List<string> supportedAutoFocusModes { get { return _supportedAutoFocusModes; } set { _supportedAutoFocusModes = value; } }

        /// <summary>
        /// Hook fields that are null until assigned; each is handed to run by its command method
        /// below.
        /// </summary>
        public Action onDisableAutoAdjust;
        public Action onEnableAutoAdjust;
        public Action onTrigger;

        public object Closer(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        /// <summary>
        /// Ignores param; hands run the onDisableAutoAdjust hook and a lambda that sets
        /// isAutoAdjustEnabled to false, and run decides whether and when each is called.
        /// </summary>
        public object DisableAutoAdjust(IDictionary<string, DriverEntityValue> param) { return run(onDisableAutoAdjust, () => isAutoAdjustEnabled = false); }
        public object EnableAutoAdjust(IDictionary<string, DriverEntityValue> param) { return run(onEnableAutoAdjust, () => isAutoAdjustEnabled = true); }
        public object Farther(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetAutoFocusMode(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetAutoFocusSensitivity(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetLevel(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        /// <summary>
        /// Also ignores param, and unlike the auto adjust commands gives run no lambda, since no
        /// stored value here tracks a trigger.
        /// </summary>
        public object Trigger(IDictionary<string, DriverEntityValue> param) { return run(onTrigger); }
    }
}
