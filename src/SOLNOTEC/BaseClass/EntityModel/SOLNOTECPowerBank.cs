/*
 * Models a power bank capability tagged SOLNOTECApi("powerBank"): has flags say which properties
 * and commands exist, plain properties hold the bank's state, and one method handles each command.
 * On, Off, Toggle and CyclePower each pass their Action field to run. SetControlMode passes its
 * one argument to send, while SetCyclePowerDelay keeps its argument in cyclePowerDelay and passes
 * nothing on. Each command that takes an argument has a second overload that declares the
 * argument's type on a SOLNOTECAction under a key its caller chooses, and that key must be the one
 * the command overload later reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("powerBank")]

    public class SOLNOTECPowerBank : SOLNOTECCapability
    {
        /// <summary>
        /// The has flags are stored values only; no method in this class reads them.
        /// </summary>
        private bool _hasControlMode;
        public bool hasControlMode { get { return _hasControlMode; } set { _hasControlMode = value; } }

        private bool _hasCyclePower;
        public bool hasCyclePower { get { return _hasCyclePower; } set { _hasCyclePower = value; } }

        private bool _hasCyclePowerDelay;
        public bool hasCyclePowerDelay { get { return _hasCyclePowerDelay; } set { _hasCyclePowerDelay = value; } }

        /// <summary>
        /// hasIsOn covers the isOn state and hasOn the On command; likewise hasCyclePowerDelay is
        /// for the property and hasSetCyclePowerDelay for the command.
        /// </summary>
        private bool _hasIsOn;
        public bool hasIsOn { get { return _hasIsOn; } set { _hasIsOn = value; } }

        private bool _hasNumberOfLoads;
        public bool hasNumberOfLoads { get { return _hasNumberOfLoads; } set { _hasNumberOfLoads = value; } }

        private bool _hasOff;
        public bool hasOff { get { return _hasOff; } set { _hasOff = value; } }

        private bool _hasOn;
        public bool hasOn { get { return _hasOn; } set { _hasOn = value; } }

        private bool _hasSetControlMode;
        public bool hasSetControlMode { get { return _hasSetControlMode; } set { _hasSetControlMode = value; } }

        private bool _hasSetCyclePowerDelay;
        public bool hasSetCyclePowerDelay { get { return _hasSetCyclePowerDelay; } set { _hasSetCyclePowerDelay = value; } }

        private bool _hasToggle;
        public bool hasToggle { get { return _hasToggle; } set { _hasToggle = value; } }

        private SOLNOTECPowerBankControlMode _controlMode;
        public SOLNOTECPowerBankControlMode controlMode { get { return _controlMode; } set { _controlMode = value; } }

        /// <summary>
        /// Read by the driver when a power cycle starts.
        /// </summary>
        private double _cyclePowerDelay;
        public double cyclePowerDelay { get { return _cyclePowerDelay; } set { _cyclePowerDelay = value; } }

        private SOLNOTECRange _cyclePowerDelayRange;
        public SOLNOTECRange cyclePowerDelayRange { get { return _cyclePowerDelayRange; } set { _cyclePowerDelayRange = value; } }

        /// <summary>
        /// On, Off and Toggle leave this unchanged; it changes only when it is assigned.
        /// </summary>
        private bool _isOn;
        public bool isOn { get { return _isOn; } set { _isOn = value; } }

        private long _numberOfLoads;
        public long numberOfLoads { get { return _numberOfLoads; } set { _numberOfLoads = value; } }

        /// <summary>
        /// Public fields, null until the owner assigns them; each is handed to run by exactly one
        /// command method, and CyclePower uses onCyclePower.
        /// </summary>
        public Action onOn;
        public Action onOff;
        public Action onToggle;
        public Action onCyclePower;

        /// <summary>
        /// Switching is the driver's: each command goes to its callback.
        /// </summary>
        public object CyclePower(IDictionary<string, DriverEntityValue> command) { return run(onCyclePower); }
        public object Off(IDictionary<string, DriverEntityValue> command) { return run(onOff); }
        public object On(IDictionary<string, DriverEntityValue> command) { return run(onOn); }
        /// <summary>
        /// Only the "controlMode" argument goes to send, and this method does not update the
        /// controlMode property.
        /// </summary>
        public object SetControlMode(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "controlMode")); }

        /// <summary>
        /// Declares the command's argument under the key its caller names; the overload above reads
        /// it from there.
        /// </summary>
        public void SetControlMode(string argumentKey, SOLNOTECAction action) { action.addParameter<SOLNOTECPowerBankControlMode>(argumentKey); }

        /// <summary>
        /// The driver reads cyclePowerDelay when it cycles, so the new delay is kept here. The
        /// argument key is "delayDuration", as for setPingDelay.
        /// </summary>
        public object SetCyclePowerDelay(IDictionary<string, DriverEntityValue> command)
        {
            // The value is stored without a call to send or a callback, and it is not compared
            // with cyclePowerDelayRange. If it arrives as text, the invariant culture reads "2.5"
            // as 2.5 on any host.
            cyclePowerDelay = Convert.ToDouble(arg(command, "delayDuration"), CultureInfo.InvariantCulture);
            // Returns null because nothing is sent for this command.
            return null;
        }
        public void SetCyclePowerDelay(string argumentKey, SOLNOTECAction action) { action.addParameter<double>(argumentKey); }

        public object Toggle(IDictionary<string, DriverEntityValue> command) { return run(onToggle); }
    }

}
