/*
 * Shows one setpoint for a CPLLCHVACDevice. The heat range bounds it, and a panel setpoint goes to
 * the heat, cool and auto values alike. updateDeviceValues republishes setpoint, mode and
 * temperature from the device and raises the event of a newly reached mode. establishEvents
 * rebuilds one event per entry in the device's modes, so mode changes fire only after it has run.
 */
using System;
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Thermostat on a CPLLCHVACDevice with one setpoint, shown as T (double for fractional
    /// degrees, long for whole ones). The setpoint's range is the heat range; a setpoint from the
    /// panel is kept inside it and reported through onAutoSetpointTo. With events, each mode has
    /// one that fires when the device's mode changes to it.
    /// </summary>
    public class CPLLCSDKExtensionUIThermostat<T> : CPLLCSDKExtensionUIBase, IThermostat where T : struct, IConvertible
    {
        private Action<double> _onAutoSetpointTo;
        public Action<double> onAutoSetpointTo { get { return _onAutoSetpointTo; } set { _onAutoSetpointTo = value; } }

        private CPLLCHVACDevice _hvac;
        private readonly Dictionary<string, SOLNOTECEvent> _events = new Dictionary<string, SOLNOTECEvent>();
        private string _lastMode;

        private bool _hasSave;
        public bool hasSave { get { return _hasSave; } set { _hasSave = value; } }

        private bool _hasTile;
        public bool hasTile { get { return _hasTile; } set { _hasTile = value; } }

        private bool _hasOnOff;
        public bool hasOnOff { get { return _hasOnOff; } set { _hasOnOff = value; } }

        public CPLLCSDKExtensionUIThermostat(ICPLLCOwner owner, CPLLCHVACDevice hvac, CPLLCSDKDeviceSettings settings, int id)
          : base(owner, id)
        {
            _hvac = hvac;
        }

        public void establishProperties(SOLNOTECRange heat, SOLNOTECRange cool)
        {
            base.establishProperties();
            addProperty("Range", range(heat));
            // The setpoint names key("Range"), e.g. "ui7Range" for id 7, as its range source.
            addProperty("Setpoint", value(heat.value), key("Range"));
            addProperty("Temperature", _hvac.currentTemp);
            addProperty("Mode", _hvac.currentMode);
        }

        public override void establishActions()
        {
            addAction<T>("Setpoint", setpoint =>
            {
                SOLNOTECRange heat = _hvac.heat;
                // The bounds come from the device's heat range at the time of the command; with
                // min 16 and max 30, a setpoint of 35 becomes 30.
                double result = Math.Min(Math.Max(setpoint.ToDouble(null), heat.min), heat.max);
                heat.value = _hvac.cool.value = _hvac.auto.value = result;
                // Published as T; for long, 21.5 becomes 22 (ties to even), while onAutoSetpointTo
                // still gets the double.
                setProperty("Setpoint", value(result));
                _onAutoSetpointTo?.Invoke(result);
            });
        }

        public void establishEvents()
        {
            foreach (string name in _events.Keys)
                SOLNOTECEvent.Remove(owner, name);
            _events.Clear();

            // Event names come from key, e.g. "ui7.cool" for id 7 and mode "cool". The dictionary
            // is keyed by the bare mode name that updateDeviceValues looks up.
            foreach (KeyValuePair<string, string> mode in _hvac.modes)
                _events[mode.Key] = new SOLNOTECEvent(owner, key("." + mode.Key), Label + "/`" + mode.Value + "`+")
                { onConsole = onConsole, onException = onException };
        }

        public void initializeUI() { initializeUI(Label); }

        public void updateRange(SOLNOTECRange heat, SOLNOTECRange cool)
        {
            // Only the range property is rewritten, so a published setpoint outside the new range
            // stays as it is.
            setProperty("Range", range(heat));
        }

        /// <summary>
        /// Publishes the device's setpoint, mode and, when it has one, current temperature.
        /// </summary>
        public void updateDeviceValues()
        {
            setProperty("Setpoint", value(_hvac.heat.value));
            if (_hvac.hasCurrentTemp)
                setProperty("Temperature", _hvac.currentTemp);
            setProperty("Mode", _hvac.currentMode);

            SOLNOTECEvent changed;
            // The first call only records the mode. After that, a change such as heat to cool
            // raises the "cool" entry, if modes holds it.
            if (_lastMode != null && _lastMode != _hvac.currentMode && _events.TryGetValue(_hvac.currentMode, out changed))
                changed.Raise();
            _lastMode = _hvac.currentMode;
        }

        private static T value(double number) { return (T)Convert.ChangeType(number, typeof(T)); }

        private static DriverEntityValueRange range(SOLNOTECRange r) { return new DriverEntityValueRange(r.min, r.max, r.step); }

        public override string createUI(int width)
        {
            // Modes are the comma-joined keys, e.g. "heat,cool,auto", and onoff is 1 or 0.
            return markup("thermostat", width, string.Format(" units='{0}' modes='{1}' onoff='{2}'",
              _hvac.isCentigrade ? "C" : "F", string.Join(",", _hvac.modes.Keys), _hasOnOff ? 1 : 0));
        }
    }
}
