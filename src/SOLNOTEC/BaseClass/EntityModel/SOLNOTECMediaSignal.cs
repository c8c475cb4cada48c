/*
 * Holds a media signal's audio and video readings (presence, HDCP, activity, clipping and signal
 * level) and the settings that switch three audio measurements on or off, each with a has flag.
 * The six enable and disable commands ignore param, call send with null and return its result;
 * only SetAudioActiveThreshold passes args(param). None of the commands write the stored enabled
 * values, so those change only through their setters. The image focus capability differs here,
 * because its auto adjust commands go through run.
 */
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("mediaSignal")]

    public class SOLNOTECMediaSignal : SOLNOTECCapability
    {
        /// <summary>
        /// Eighteen has flags follow, one per value or command, all starting false; this class
        /// never reads them.
        /// </summary>
        private bool _hasAudioActiveThreshold;
        public bool hasAudioActiveThreshold { get { return _hasAudioActiveThreshold; } set { _hasAudioActiveThreshold = value; } }

        private bool _hasAudioSignalLevelDecibels;
        public bool hasAudioSignalLevelDecibels { get { return _hasAudioSignalLevelDecibels; } set { _hasAudioSignalLevelDecibels = value; } }

        private bool _hasAudioSignalLevelRelative;
        public bool hasAudioSignalLevelRelative { get { return _hasAudioSignalLevelRelative; } set { _hasAudioSignalLevelRelative = value; } }

        private bool _hasDisableAudioSignalLevel;
        public bool hasDisableAudioSignalLevel { get { return _hasDisableAudioSignalLevel; } set { _hasDisableAudioSignalLevel = value; } }

        private bool _hasDisableIsAudioActive;
        public bool hasDisableIsAudioActive { get { return _hasDisableIsAudioActive; } set { _hasDisableIsAudioActive = value; } }

        private bool _hasDisableIsAudioClipping;
        public bool hasDisableIsAudioClipping { get { return _hasDisableIsAudioClipping; } set { _hasDisableIsAudioClipping = value; } }

        private bool _hasEnableAudioSignalLevel;
        public bool hasEnableAudioSignalLevel { get { return _hasEnableAudioSignalLevel; } set { _hasEnableAudioSignalLevel = value; } }

        private bool _hasEnableIsAudioActive;
        public bool hasEnableIsAudioActive { get { return _hasEnableIsAudioActive; } set { _hasEnableIsAudioActive = value; } }

        private bool _hasEnableIsAudioClipping;
        public bool hasEnableIsAudioClipping { get { return _hasEnableIsAudioClipping; } set { _hasEnableIsAudioClipping = value; } }

        private bool _hasIsAudioActive;
        public bool hasIsAudioActive { get { return _hasIsAudioActive; } set { _hasIsAudioActive = value; } }

        private bool _hasIsAudioActiveEnabled;
        public bool hasIsAudioActiveEnabled { get { return _hasIsAudioActiveEnabled; } set { _hasIsAudioActiveEnabled = value; } }

        private bool _hasIsAudioClipping;
        public bool hasIsAudioClipping { get { return _hasIsAudioClipping; } set { _hasIsAudioClipping = value; } }

        private bool _hasIsAudioClippingEnabled;
        public bool hasIsAudioClippingEnabled { get { return _hasIsAudioClippingEnabled; } set { _hasIsAudioClippingEnabled = value; } }

        private bool _hasIsAudioPresent;
        public bool hasIsAudioPresent { get { return _hasIsAudioPresent; } set { _hasIsAudioPresent = value; } }

        private bool _hasIsAudioSignalLevelEnabled;
        public bool hasIsAudioSignalLevelEnabled { get { return _hasIsAudioSignalLevelEnabled; } set { _hasIsAudioSignalLevelEnabled = value; } }

        private bool _hasIsHdcp;
        public bool hasIsHdcp { get { return _hasIsHdcp; } set { _hasIsHdcp = value; } }

        private bool _hasIsVideoPresent;
        public bool hasIsVideoPresent { get { return _hasIsVideoPresent; } set { _hasIsVideoPresent = value; } }

        private bool _hasSetAudioActiveThreshold;
        public bool hasSetAudioActiveThreshold { get { return _hasSetAudioActiveThreshold; } set { _hasSetAudioActiveThreshold = value; } }

        /// <summary>
        /// Not clamped to audioActiveThresholdRange; that range has no initializer and holds its
        /// type's default until assigned.
        /// </summary>
        private double _audioActiveThreshold;
        public double audioActiveThreshold { get { return _audioActiveThreshold; } set { _audioActiveThreshold = value; } }

        private SOLNOTECRange _audioActiveThresholdRange;
        public SOLNOTECRange audioActiveThresholdRange { get { return _audioActiveThresholdRange; } set { _audioActiveThresholdRange = value; } }

        /// <summary>
        /// Starts as String.Empty, so a unit that was never reported reads as an empty string
        /// rather than null.
        /// </summary>
        private string _audioActiveThresholdUnits = String.Empty;
        public string audioActiveThresholdUnits { get { return _audioActiveThresholdUnits; } set { _audioActiveThresholdUnits = value; } }

        /// <summary>
        /// The decibel and relative levels are separate doubles with separate has flags; neither is
        /// computed from the other here, and both start at 0.
        /// </summary>
        private double _audioSignalLevelDecibels;
        public double audioSignalLevelDecibels { get { return _audioSignalLevelDecibels; } set { _audioSignalLevelDecibels = value; } }

        private double _audioSignalLevelRelative;
        public double audioSignalLevelRelative { get { return _audioSignalLevelRelative; } set { _audioSignalLevelRelative = value; } }

        /// <summary>
        /// isAudioActive and isAudioActiveEnabled are independent fields; nothing here clears the
        /// first when the second is false, and the clipping and signal level pairs behave the same
        /// way.
        /// </summary>
        private bool _isAudioActive;
        public bool isAudioActive { get { return _isAudioActive; } set { _isAudioActive = value; } }

        private bool _isAudioActiveEnabled;
        public bool isAudioActiveEnabled { get { return _isAudioActiveEnabled; } set { _isAudioActiveEnabled = value; } }

        private bool _isAudioClipping;
        public bool isAudioClipping { get { return _isAudioClipping; } set { _isAudioClipping = value; } }

        private bool _isAudioClippingEnabled;
        public bool isAudioClippingEnabled { get { return _isAudioClippingEnabled; } set { _isAudioClippingEnabled = value; } }

        private bool _isAudioPresent;
        public bool isAudioPresent { get { return _isAudioPresent; } set { _isAudioPresent = value; } }

        private bool _isAudioSignalLevelEnabled;
        public bool isAudioSignalLevelEnabled { get { return _isAudioSignalLevelEnabled; } set { _isAudioSignalLevelEnabled = value; } }

        /// <summary>
        /// isHdcp and isVideoPresent are plain flags set only from outside; no command here changes
        /// them.
        /// </summary>
        private bool _isHdcp;
        public bool isHdcp { get { return _isHdcp; } set { _isHdcp = value; } }

        private bool _isVideoPresent;
        public bool isVideoPresent { get { return _isVideoPresent; } set { _isVideoPresent = value; } }

        /// <summary>
        /// param is ignored and send receives null, so the enable and disable commands carry no
        /// arguments whatever the host passes.
        /// </summary>
        public object DisableAudioSignalLevel(IDictionary<string, DriverEntityValue> param) { return send(null); }
        public object DisableIsAudioActive(IDictionary<string, DriverEntityValue> param) { return send(null); }
        public object DisableIsAudioClipping(IDictionary<string, DriverEntityValue> param) { return send(null); }
        /// <summary>
        /// Each enable command here has a matching disable above; neither touches the stored
        /// enabled value, so that value stays as last set until its setter is called.
        /// </summary>
        public object EnableAudioSignalLevel(IDictionary<string, DriverEntityValue> param) { return send(null); }
        public object EnableIsAudioActive(IDictionary<string, DriverEntityValue> param) { return send(null); }
        public object EnableIsAudioClipping(IDictionary<string, DriverEntityValue> param) { return send(null); }
        /// <summary>
        /// The only command here that forwards param, through args, to send; it leaves
        /// audioActiveThreshold unchanged, so the stored value shows the new threshold only once it
        /// is set again.
        /// </summary>
        public object SetAudioActiveThreshold(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
    }
}
