/*
 * Models a power fault monitor tagged SOLNOTECApi("powerFaults"): boolean is flags report which
 * faults are active, double thresholds hold the limits, and has flags mark which of these exist.
 * The five threshold setters each hand one argument to send. None of them writes its threshold
 * property, so a new limit appears here only once it is assigned. Each setter has an overload that
 * declares a double parameter under a key chosen by its caller.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("powerFaults")]

    public class SOLNOTECPowerFaults : SOLNOTECCapability
    {
        /// <summary>
        /// hasIsX flags pair with the isX states, hasXThreshold flags with the threshold values and
        /// hasSetXThreshold flags with the setter commands; no method in this class reads any of
        /// them.
        /// </summary>
        private bool _hasIsDisabledByFault;
        public bool hasIsDisabledByFault { get { return _hasIsDisabledByFault; } set { _hasIsDisabledByFault = value; } }

        private bool _hasIsHighDcOffset;
        public bool hasIsHighDcOffset { get { return _hasIsHighDcOffset; } set { _hasIsHighDcOffset = value; } }

        private bool _hasIsOverCurrent;
        public bool hasIsOverCurrent { get { return _hasIsOverCurrent; } set { _hasIsOverCurrent = value; } }

        private bool _hasIsOverHumidity;
        public bool hasIsOverHumidity { get { return _hasIsOverHumidity; } set { _hasIsOverHumidity = value; } }

        private bool _hasIsOverTemperature;
        public bool hasIsOverTemperature { get { return _hasIsOverTemperature; } set { _hasIsOverTemperature = value; } }

        private bool _hasIsOverVoltage;
        public bool hasIsOverVoltage { get { return _hasIsOverVoltage; } set { _hasIsOverVoltage = value; } }

        private bool _hasIsUnderVoltage;
        public bool hasIsUnderVoltage { get { return _hasIsUnderVoltage; } set { _hasIsUnderVoltage = value; } }

        /// <summary>
        /// Threshold presence flags are separate from the hasSet flags, so a threshold can be
        /// reported while its setter is absent.
        /// </summary>
        private bool _hasOverCurrentThreshold;
        public bool hasOverCurrentThreshold { get { return _hasOverCurrentThreshold; } set { _hasOverCurrentThreshold = value; } }

        private bool _hasOverHumidityThreshold;
        public bool hasOverHumidityThreshold { get { return _hasOverHumidityThreshold; } set { _hasOverHumidityThreshold = value; } }

        private bool _hasOverTemperatureThreshold;
        public bool hasOverTemperatureThreshold { get { return _hasOverTemperatureThreshold; } set { _hasOverTemperatureThreshold = value; } }

        private bool _hasOverVoltageThreshold;
        public bool hasOverVoltageThreshold { get { return _hasOverVoltageThreshold; } set { _hasOverVoltageThreshold = value; } }

        private bool _hasUnderVoltageThreshold;
        public bool hasUnderVoltageThreshold { get { return _hasUnderVoltageThreshold; } set { _hasUnderVoltageThreshold = value; } }

        /// <summary>
        /// One hasSet flag for each of the five setter methods, one per threshold.
        /// </summary>
        private bool _hasSetOverCurrentThreshold;
        public bool hasSetOverCurrentThreshold { get { return _hasSetOverCurrentThreshold; } set { _hasSetOverCurrentThreshold = value; } }

        private bool _hasSetOverHumidityThreshold;
        public bool hasSetOverHumidityThreshold { get { return _hasSetOverHumidityThreshold; } set { _hasSetOverHumidityThreshold = value; } }

        private bool _hasSetOverTemperatureThreshold;
        public bool hasSetOverTemperatureThreshold { get { return _hasSetOverTemperatureThreshold; } set { _hasSetOverTemperatureThreshold = value; } }

        private bool _hasSetOverVoltageThreshold;
        public bool hasSetOverVoltageThreshold { get { return _hasSetOverVoltageThreshold; } set { _hasSetOverVoltageThreshold = value; } }

        private bool _hasSetUnderVoltageThreshold;
        public bool hasSetUnderVoltageThreshold { get { return _hasSetUnderVoltageThreshold; } set { _hasSetUnderVoltageThreshold = value; } }

        /// <summary>
        /// Only isDisabledByFault and isHighDcOffset have no matching threshold or setter; the
        /// other five states have both.
        /// </summary>
        private bool _isDisabledByFault;
        public bool isDisabledByFault { get { return _isDisabledByFault; } set { _isDisabledByFault = value; } }

        private bool _isHighDcOffset;
        public bool isHighDcOffset { get { return _isHighDcOffset; } set { _isHighDcOffset = value; } }

        /// <summary>
        /// All seven fault states start false and change only when assigned; no setter in this
        /// class touches them.
        /// </summary>
        private bool _isOverCurrent;
        public bool isOverCurrent { get { return _isOverCurrent; } set { _isOverCurrent = value; } }

        private bool _isOverHumidity;
        public bool isOverHumidity { get { return _isOverHumidity; } set { _isOverHumidity = value; } }

        private bool _isOverTemperature;
        public bool isOverTemperature { get { return _isOverTemperature; } set { _isOverTemperature = value; } }

        private bool _isOverVoltage;
        public bool isOverVoltage { get { return _isOverVoltage; } set { _isOverVoltage = value; } }

        private bool _isUnderVoltage;
        public bool isUnderVoltage { get { return _isUnderVoltage; } set { _isUnderVoltage = value; } }

        /// <summary>
        /// The class keeps no unit or range for the thresholds, and each starts at 0.
        /// </summary>
        private double _overCurrentThreshold;
        public double overCurrentThreshold { get { return _overCurrentThreshold; } set { _overCurrentThreshold = value; } }

        private double _overHumidityThreshold;
        public double overHumidityThreshold { get { return _overHumidityThreshold; } set { _overHumidityThreshold = value; } }

        private double _overTemperatureThreshold;
        public double overTemperatureThreshold { get { return _overTemperatureThreshold; } set { _overTemperatureThreshold = value; } }

        /// <summary>
        /// overVoltageThreshold and underVoltageThreshold are stored independently, and nothing
        /// here compares the two.
        /// </summary>
        private double _overVoltageThreshold;
        public double overVoltageThreshold { get { return _overVoltageThreshold; } set { _overVoltageThreshold = value; } }

        private double _underVoltageThreshold;
        public double underVoltageThreshold { get { return _underVoltageThreshold; } set { _underVoltageThreshold = value; } }

        /// <summary>
        /// Each setter's argument key is the threshold it changes.
        /// </summary>
        public object SetOverCurrentThreshold(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "overCurrentThreshold")); }

        /// <summary>
        /// Declares the command's argument under the key its caller names; the overload above reads
        /// it from there.
        /// </summary>
        public void SetOverCurrentThreshold(string argumentKey, SOLNOTECAction action) { action.addParameter<double>(argumentKey); }
        /// <summary>
        /// Sending does not write overHumidityThreshold; the stored limit changes only when it is
        /// assigned.
        /// </summary>
        public object SetOverHumidityThreshold(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "overHumidityThreshold")); }
        /// <summary>
        /// Every threshold is declared as a double, matching the property it targets.
        /// </summary>
        public void SetOverHumidityThreshold(string argumentKey, SOLNOTECAction action) { action.addParameter<double>(argumentKey); }
        public object SetOverTemperatureThreshold(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "overTemperatureThreshold")); }
        public void SetOverTemperatureThreshold(string argumentKey, SOLNOTECAction action) { action.addParameter<double>(argumentKey); }
        public object SetOverVoltageThreshold(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "overVoltageThreshold")); }
        public void SetOverVoltageThreshold(string argumentKey, SOLNOTECAction action) { action.addParameter<double>(argumentKey); }
        /// <summary>
        /// The under-voltage setter reads "underVoltageThreshold", a key separate from the
        /// over-voltage one, so the two limits are set by distinct commands.
        /// </summary>
        public object SetUnderVoltageThreshold(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "underVoltageThreshold")); }
        public void SetUnderVoltageThreshold(string argumentKey, SOLNOTECAction action) { action.addParameter<double>(argumentKey); }
    }

}
