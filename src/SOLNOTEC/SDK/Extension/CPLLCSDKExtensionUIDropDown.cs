/*
 * Publishes a choice list and the selected choice as owner properties. The panel's command accepts
 * only a name in the current list, stores it through setValue and then calls onValueChanged.
 * setAvailable only replaces the list, while updateAvailable also republishes it. establishEvents
 * builds one event per non-empty choice from the list as it stands at that moment, so it needs the
 * list set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Choice list. With choice events, each choice has an event named SequenceName + "." + choice
    /// that fires when the value changes to it.
    /// </summary>
    public class CPLLCSDKExtensionUIDropDown : CPLLCSDKExtensionUIBase
    {
        public Action<string> onValueChanged;

        private CPLLCSDKDeviceSettings _settings;

        private List<string> _available = new List<string>();
        private readonly Dictionary<string, SOLNOTECEvent> _events = new Dictionary<string, SOLNOTECEvent>();

        private string _value;
        /// <summary>
        /// Reads as empty until the first setValue, so the property made by establishProperties
        /// starts empty.
        /// </summary>
        public string Value { get { return _value ?? string.Empty; } }

        private string _SequenceName = string.Empty;
        public string SequenceName { get { return _SequenceName; } set { _SequenceName = value; } }

        private bool _hasChoiceEvents;
        public bool hasChoiceEvents { get { return _hasChoiceEvents; } set { _hasChoiceEvents = value; } }

        private bool _hasSave;
        public bool hasSave { get { return _hasSave; } set { _hasSave = value; } }

        public CPLLCSDKExtensionUIDropDown(ICPLLCOwner owner, string label, int id, CPLLCSDKDeviceSettings settings)
          : base(owner, id)
        {
            Label = label;
            _settings = settings;
        }

        public override void establishProperties()
        {
            base.establishProperties();
            addProperty("Values", choices());
            // The selection names the list by key, e.g. "ui3Values" for id 3, as its values
            // source.
            addProperty(string.Empty, Value, null, key("Values"));
        }

        public override void establishActions()
        {
            addAction<string>(string.Empty, value =>
            {
                // A value outside the current list is dropped, with neither the property nor the
                // callback touched.
                if (!_available.Contains(value)) return;
                setValue(value);
                onValueChanged?.Invoke(value);
            });
        }

        /// <summary>
        /// Replaces the choice events; the description is the ui prefix and the choice.
        /// </summary>
        public void establishEvents()
        {
            // Events made by an earlier call are removed from the owner first, so repeating the
            // call leaves no stale event behind.
            foreach (string name in _events.Keys)
                SOLNOTECEvent.Remove(owner, name);
            _events.Clear();

            if (!_hasChoiceEvents) return;

            // Without settings or a ui value the prefix is "/all"; label "Input" and choice "HDMI"
            // then give the description "/all/`Input HDMI`+".
            string prefix = string.IsNullOrEmpty(_settings?.ui) ? "/all" : _settings.ui;
            foreach (string choice in _available.Where(x => x.Length > 0))
            {
                string name = _SequenceName + "." + choice;
                _events[name] = new SOLNOTECEvent(owner, name, prefix + "/`" + Label + " " + choice + "`+")
                { onConsole = onConsole, onException = onException };
            }
        }

        public void setAvailable(List<string> available)
        {
            // Keeps a copy, so later changes to the caller's list don't alter the choices; the
            // property and the events are not refreshed here.
            _available = new List<string>(available);
        }

        public void updateAvailable(List<string> available)
        {
            setAvailable(available);
            setProperty("Values", choices());
        }

        /// <summary>
        /// The first value only records; a later change fires the new choice's event.
        /// </summary>
        public void setValue(string value)
        {
            SOLNOTECEvent changed;
            // With SequenceName "Src", going from "A" to "B" raises "Src.B". Setting "B" again
            // raises nothing, and neither does the first call while _value is null.
            if (_value != null && _value != value && _events.TryGetValue(_SequenceName + "." + value, out changed))
                changed.Raise();

            _value = value;
            setProperty(string.Empty, value);
        }

        private IEnumerable<DriverEntityAvailableValue> choices()
        {
            // Each choice serves as both its key and its shown text.
            return _available.Select(x => new DriverEntityAvailableValue(x, x)).ToList();
        }

        public override string createUI(int width)
        {
            return markup("dropdown", width, " values='" + key("Values") + "'");
        }
    }
}
