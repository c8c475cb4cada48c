/*
 * Turns a pool controller device into a driver entity whose controls are built from the values
 * reported by its available pool parts. Each value becomes one PoolItem: on/off values become
 * toggles, text values become drop-downs, other numbers become sliders, and a number keyed
 * "setpoint" becomes a single-setpoint heat thermostat. The item list is encoded into the saved
 * attribute "timestamp" and decoded again in RetrieveAttributes, so controls come back before the
 * parts report in. update() adds newly seen values, stores the list, rebuilds the layout,
 * republishes the definition and pushes live values, status, info lines and events. The interlock
 * flags record which setup stages have run, so add() can replay them for late items; _itemsLock
 * guards the items, the flags, disposal and the publish timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using Crestron.DeviceDrivers.SDK.EntityModel;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK.Extension;
using SOLNOTEC.Support;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// Entity adapter for one pool controller. It owns the shared extension helpers (screen, PIN,
    /// info list and optional enable/disable switch) plus one UI control per discovered pool value.
    /// </summary>
    public class CPLLCSDKDevicePool
      : ICPLLCDevice, ICPLLCDeviceExtension, IDisposable
    {
        #region Constants

        /// <summary>
        /// Property key that receives the generated layout string in enableDisableUI.
        /// </summary>
        public const string csLayout = "poolLayout";

        /// <summary>
        /// Event names for the device-level online change event; establishEvents removes and
        /// creates them with the same literal strings.
        /// </summary>
        public const string ceOffline = "ceOffline";
        public const string ceOnline = "ceOnline";
        /// <summary>
        /// Prefix for the per-toggle event names built by uiNaming(item, suffix), such as
        /// "cePool01On".
        /// </summary>
        public const string ceSwitch = "cePool";

        #endregion



        #region Fields

        /// <summary>
        /// Backing field for onConsole; child extensions are given this raw action, while this
        /// class logs only through the gated onConsole getter.
        /// </summary>
        private Action<string> onConsoleAction;

        /// <summary>
        /// Error sink called with a context text and the exception; the same delegate is attached
        /// to every child extension in Link and link(item).
        /// </summary>
        public Action<string, Exception> onException;
        /// <summary>
        /// Optional hook invoked in establishAttributes between beginExtension and endExtension, so
        /// extra attributes land in the same extension block.
        /// </summary>
        public Action addAttributes;

        private SOLNOTECPoolControllerDevice _device;
        private ICPLLCOwner _owner;
        private CPLLCSDKDeviceSettings _settings;

        private CPLLCSDKExtensionUIScreen _screen;
        private CPLLCSDKExtensionUIEnableDisable _enableDisable;
        private CPLLCSDKExtensionUIPinCode _pin;

        private CPLLCSDKExtensionUITextList _info;

        /// <summary>
        /// Device-level ceOffline/ceOnline change event; stays null unless settings().hasEvents
        /// when establishEvents runs.
        /// </summary>
        private SOLNOTECChangeEvent _onlineChangeEvent;


        /// <summary>
        /// One generated control. add() fills at most one of toggle, drop, numeric or thermostat.
        /// Only the four fields written by encode() are persisted; the rest are rebuilt on each
        /// run.
        /// </summary>
        private sealed class PoolItem
        {
            /// <summary>
            /// 'S' toggle, 'D' drop-down, 'N' number or setpoint; decode() rejects any other
            /// letter.
            /// </summary>
            public char type = '\0';
            /// <summary>
            /// ID of the pool part device that owns the value; getValue matches on it.
            /// </summary>
            public string name = string.Empty;
            /// <summary>
            /// Key of the value inside that part's values, passed to part.value().
            /// </summary>
            public string liveKey = string.Empty;
            /// <summary>
            /// Display label, also used as the control's name and its sequence name.
            /// </summary>
            public string uiNaming = string.Empty;
            /// <summary>
            /// Zero-based index among items of the same type, taken when the item is added; it
            /// offsets the control number and numbers the toggle events.
            /// </summary>
            public int ordinal;
            /// <summary>
            /// Last choices text (drop-downs) or rangeText (numbers) applied to the control,
            /// compared later to detect changes.
            /// </summary>
            public string editedRange = string.Empty;
            public CPLLCSDKExtensionUIToggleSwitch toggle;
            public CPLLCSDKExtensionUIDropDown drop;
            public CPLLCSDKExtensionUISlider<double> numeric;
            public IThermostat thermostat;
            public CPLLCHVACDevice hvac;
            /// <summary>
            /// Only toggles get one, and only when events are enabled.
            /// </summary>
            public SOLNOTECChangeEvent onlineChangeEvent;
            /// <summary>
            /// Value captured by updateValues(true), used by request before it falls back to a
            /// fresh lookup.
            /// </summary>
            public SOLNOTECPoolPartValue liveValue;

            /// <summary>
            /// Pipe-joined persistent form, also the identity used for duplicate checks in add().
            /// Example: type 'S', name "p1", key "pump", label "Pump" gives "S|p1|pump|Pump".
            /// </summary>
            public string encode()
            {
                return string.Format("{0}|{1}|{2}|{3}", type, name, liveKey, uiNaming);
            }

            /// <summary>
            /// Returns the populated control, checked in field order, or null when none is set; the
            /// thermostat is returned only if it is also a CPLLCSDKExtensionUIBase.
            /// </summary>
            public CPLLCSDKExtensionUIBase ui()
            {
                if (toggle != null) return toggle;
                if (drop != null) return drop;
                if (numeric != null) return numeric;
                return thermostat as CPLLCSDKExtensionUIBase;
            }

            /// <summary>
            /// Only a number item keyed "setpoint" is shown as a thermostat instead of a slider.
            /// </summary>
            public bool isSetpoint()
            {
                return type == 'N' && liveKey == "setpoint";
            }
        }

        /// <summary>
        /// Kept in insertion order; ordinals and layout order depend on it.
        /// </summary>
        private readonly List<PoolItem> _items = new List<PoolItem>();
        private readonly object _itemsLock = new object();
        /// <summary>
        /// Set by Link; add() then links new items immediately.
        /// </summary>
        private bool _interlockInitialized;
        /// <summary>
        /// Set by establishProperties; add() then creates properties for new items.
        /// </summary>
        private bool _interlockProperties;
        /// <summary>
        /// Set by establishActions; add() then creates actions for new items.
        /// </summary>
        private bool _interlockActions;
        /// <summary>
        /// Set by establishEvents; add() then creates events for new items, and updateValues may
        /// recreate drop-down events.
        /// </summary>
        private bool _interlockEvents;
        /// <summary>
        /// Set on the first RetrieveAttributes; it gates the one-time restore and all later
        /// discovery in update() and addControls().
        /// </summary>
        private bool _attributesRetrieved;
        /// <summary>
        /// Set by updateUIInitialize; add() then initializes the UI of new items.
        /// </summary>
        private bool _interlockUI;

        private bool _disposed;
        /// <summary>
        /// Raised in updateValues when drop-down choices change with events on; update() reads and
        /// clears it under the lock, then republishes.
        /// </summary>
        private bool _definitionChanged;

        /// <summary>
        /// Delayed republish timer; publishDefinition replaces it and Dispose takes it, both under
        /// _itemsLock.
        /// </summary>
        private SOLNOTECTimer _timerPublish;
        /// <summary>
        /// Delay handed to the republish timer created in publishDefinition.
        /// </summary>
        public const int republishSeconds = 5;

        #endregion



        #region Constructors, destructor


        /// <summary>
        /// Stores device, owner and the owner's settings, then creates the helpers; the
        /// enable/disable switch exists only when settings().hasEnableDisable. Any exception is
        /// reported through onException.
        /// </summary>
        public CPLLCSDKDevicePool(ICPLLCOwner owner,
          SOLNOTECPoolControllerDevice device)
        {
            try
            {
                this.device(device);
                this.owner(owner);
                this.settings(owner.Settings);

                if (settings().hasEnableDisable)
                    _enableDisable = new CPLLCSDKExtensionUIEnableDisable(
                      this.owner(),
                      "/all", 0);

                _screen = new CPLLCSDKExtensionUIScreen(
                  this.owner(), this.device(), settings(),
                  10);

                _pin = new CPLLCSDKExtensionUIPinCode(
                  this.owner(), this.device(), settings(),
                  20);

                _info = new CPLLCSDKExtensionUITextList(
                  this.owner(),
                  "ceInfo", 100, 30, false, false);
            }
            catch (Exception ex)
            {
                this.onException?.Invoke(
                  $"{this.device()?.Name} ~ ",
                  ex);
            }
        }



        /// <summary>
        /// Returns the log action only when the owner reports isTesting, or when there is no owner;
        /// otherwise null, so every onConsole?.Invoke call is skipped.
        /// </summary>
        public Action<string> onConsole
        {
            get
            {
                return (!(owner()?.isTesting ?? true)) ?
                  null : onConsoleAction;
            }
            set { onConsoleAction = value; }
        }


        internal SOLNOTECPoolControllerDevice device() { return _device; }
        internal void device(SOLNOTECPoolControllerDevice value) { _device = value; }

        internal ICPLLCOwner owner() { return _owner; }
        internal void owner(ICPLLCOwner value) { _owner = value; }

        internal CPLLCSDKDeviceSettings settings() { return _settings; }
        internal void settings(CPLLCSDKDeviceSettings value) { _settings = value; }


        /// <summary>
        /// Marks the object disposed and takes the timer in one locked step, so a concurrent
        /// publishDefinition cannot install a new timer afterwards. The timer is disposed outside
        /// the lock, then the helpers, then each item's control.
        /// </summary>
        public void Dispose()
        {
            this.onConsole?.Invoke($"{this.device()?.Name} ~ ~");

            SOLNOTECTimer timerPublish;
            lock (_itemsLock)
            {
                _disposed = true;
                timerPublish = _timerPublish;
                _timerPublish = null;
            }
            timerPublish?.Dispose();

            _enableDisable?.Dispose();
            _screen?.Dispose();
            _pin?.Dispose();
            _info?.Dispose();

            lock (_itemsLock)
                foreach (PoolItem item in _items)
                    item.ui()?.Dispose();
        }

        private bool isDisposed() { lock (_itemsLock) return _disposed; }


        #endregion



        #region Entity Status Events / Methods


        /// <summary>
        /// The first call wires the helper callbacks, links all existing items and refreshes the
        /// UI. Later calls, detected through _interlockInitialized, only rerun updateUIInitialize
        /// and updateUI. Without an enable/disable switch the owner is forced enabled and the full
        /// layout is built right away.
        /// </summary>
        public void Link()
        {
            try
            {
                onConsole?.Invoke(string.Format(
                  "{0} ~ {1} ~ isTesting = {2}",
                  "Base.Link()",
                  this.device().Name,
                  settings().isTesting));

                bool initialized;
                lock (_itemsLock)
                    initialized = _interlockInitialized;

                if (initialized)
                {
                    this.updateUIInitialize();
                    this.updateUI();

                    return;
                }

                if (_enableDisable != null)
                {
                    _enableDisable.onConsole = this.onConsoleAction;
                    _enableDisable.onException += this.onException;
                    _enableDisable.onValueChanged += _enableDisable_onValueChanged;
                }
                else
                {
                    owner().isEnabled = true;
                    enableDisableUI(true);
                }

                _screen.onConsole = this.onConsoleAction;
                _screen.onException += this.onException;

                _info.onConsole = this.onConsoleAction;
                _info.onException = this.onException;
                _info.Link(settings().isTesting);

                _pin.onConsole = this.onConsoleAction;
                _pin.onException += this.onException;
                _pin.Link(settings().isTesting);
                _pin.onPinLocked += _pin_onPinLocked;
                _pin.onPinUnLocked += _pin_onPinUnLocked;

                // Setting the flag and linking the current items in one locked step means an item
                // added concurrently is linked either here or by add(), never twice or not at all.
                lock (_itemsLock)
                {
                    _interlockInitialized = true;

                    foreach (PoolItem item in _items)
                        link(item);
                }

                updateUIInitialize();
                updateUI();
            }
            catch (Exception ex)
            {
                this.onException?.Invoke(
                  $"{this.device().Name} ~ Base.Link()",
                  ex);
            }
        }

        /// <summary>
        /// Attaches logging and the error sink, then routes each control's change callback to
        /// request with a setter for the matching value field and a log text. Numbers are written
        /// in invariant culture with at least one decimal, so 20 logs as "20.0" and 21.25 as
        /// "21.25".
        /// </summary>
        private void link(PoolItem item)
        {
            CPLLCSDKExtensionUIBase ui = item.ui();

            ui.onConsole = this.onConsoleAction;
            ui.onException += this.onException;

            if (item.toggle != null)
                item.toggle.onValueChanged += new Action<bool>((
                  (value) =>
                  request(
                    item,
                    v => v.isOn = value,
                    value ? "true" : "false")));

            // The drop-down callback is assigned rather than added, so it replaces any earlier
            // handler.
            if (item.drop != null)
                item.drop.onValueChanged = new Action<string>((
                  (value) =>
                  request(
                    item,
                    v => v.text = value,
                    value)));

            if (item.numeric != null)
                item.numeric.onValueChanged += new Action<double>((
                  (value) =>
                  request(
                    item,
                    v => v.number = value,
                    value.ToString("0.0################", System.Globalization.CultureInfo.InvariantCulture))));

            // A setpoint change forces the hvac mode back to "heat" before the number is written,
            // keeping the single-setpoint heat mode in place.
            if (item.thermostat != null)
                item.thermostat.onAutoSetpointTo = new Action<double>(
                  ((value) =>
                  {
                      item.hvac.currentMode = "heat";

                      request(
                        item,
                        v => v.number = value,
                        value.ToString("0.0################", System.Globalization.CultureInfo.InvariantCulture));
                  }));
        }

        /// <summary>
        /// Extends the PIN timer on every user change, but applies the change only when
        /// settings().isDevice. It uses the value captured by the last update, or looks it up now,
        /// and gives up when the value is missing or reports canSet false. Exceptions thrown by the
        /// setter are reported, not rethrown.
        /// </summary>
        private void request(PoolItem item, Action<SOLNOTECPoolPartValue> action, string value)
        {
            onConsole?.Invoke(string.Format(
              "{0} ~ {1} ~ liveKey = {2} ~ value = {3} ~ isDevice = {4}",
              "Base.request",
              this.device().Name,
              item.uiNaming,
              value,
              settings().isDevice));

            this._pin?.timerExtend();
            if (!settings().isDevice) return;

            SOLNOTECPoolPartValue current = item.liveValue ?? getValue(item);
            if (current == null || !current.canSet)
            {
                onConsole?.Invoke(
                  $"{this.device().Name} ~ Base.Link()"
                  + $" ~ Unable to set {item.uiNaming} because missing");

                return;
            }

            try { action(current); }
            catch (Exception ex)
            {
                onException?.Invoke(
                  $"{this.device().Name} ~ SOLNOTECPoolPartValue.request( {item.uiNaming}",
                  ex);
            }
        }

        /// <summary>
        /// Sets it3Available to true only when the license state is on and the device is available;
        /// it does nothing when the property is missing or is not a bool property.
        /// </summary>
        public void licenseStateChanged(bool state)
        {
            this.onConsole?.Invoke(string.Format(
              "{0} ~ {1} ~ parentDeviceState = {2}",
              "Base.licenseStateChanged( bool state )",
              this.device().Name,
              state));

            try
            {
                ICPLLCProperty rawProp;
                if (!owner().Properties.TryGetValue(
                  "it3Available", out rawProp))
                    return;

                if (rawProp is SOLNOTECProperty<bool> available)
                    available.Value = state && device().isAvailable;
            }
            catch (Exception ex)
            {
                this.onException?.Invoke(
                  $"{this.device().Name} ~ Base.licenseStateChanged( bool state )",
                  ex);
            }
        }


        /// <summary>
        /// Every attribute registration runs between beginExtension and endExtension, so the
        /// helpers, the saved "timestamp" entry (empty by default), the native pool attributes and
        /// the addAttributes hook are applied together through func.
        /// </summary>
        public void establishAttributes(
          DelegateDataDrivenConfigurationController.
          ApplyConfigurationItemValuesFunc func)
        {
            try
            {
                onConsole?.Invoke(string.Format(
                  "{0} ~ {1} ~ isTesting = {2}",
                  "Base.establishAttributes( ... )",
                  this.device().Name,
                  owner().isTesting));

                owner().beginExtension(true, false);

                _screen.establishAttributes();
                _pin.establishAttributes();

                _enableDisable?.establishAttributes();

                owner().Definition.addSaved("timestamp", string.Empty);

                owner().Definition.addNativePools();

                addAttributes?.Invoke();
                owner().endExtension(func);
            }
            catch (Exception ex)
            {
                this.onException?.Invoke(
                  $"{this.device().Name} ~ Base.establishAttributes( ... )",
                  ex);
            }
        }


        /// <summary>
        /// Reloads the helper attributes and copies the PIN state into settings. On the first call
        /// only, it restores the saved items, then rebuilds the layout, resets the change events
        /// and runs update().
        /// </summary>
        public void RetrieveAttributes()
        {
            this.onConsole?.Invoke(
              $"{this.device().Name} ~ RetrieveAttributes()");

            _pin?.retrieveAttributes();
            settings().hasPin = _pin?.hasPinCode
              ?? false;

            _screen?.retrieveAttributes();
            _enableDisable?.retrieveAttributes();

            if (!_attributesRetrieved)
            {
                _attributesRetrieved = true;

                // The saved text holds one encoded item per line; blank lines are dropped by
                // RemoveEmptyEntries, and tokens that decode to null are skipped by add().
                string tokens = owner().Definition.getSaved(
                  "timestamp", string.Empty)
                  ?? string.Empty;
                bool valid = false;
                foreach (string token in tokens.Split(
                  new char[] { '\n' },
                  StringSplitOptions.RemoveEmptyEntries))
                    valid |= add(decode(token));

                if (valid)
                    onConsole?.Invoke(string.Format(
                      "{0} ~ {1} ~ count = {2}",
                      "Base.RetrieveAttributes()",
                      this.device().Name,
                      _items.Count));
            }

            enableDisableUI(_enableDisable?.State ?? true);

            _onlineChangeEvent?.Reset();

            lock (_itemsLock)
                foreach (PoolItem item in _items)
                    item.onlineChangeEvent?.Reset();

            update();
        }

        /// <summary>
        /// Parses one encoded line and returns null unless it has at least four fields and a first
        /// field that is one of D, S or N. Fields after the fourth are ignored. Example:
        /// "N|p1|setpoint|Pool + Setpoint" restores a setpoint item.
        /// </summary>
        private static PoolItem decode(string v)
        {
            string[] tokens = v.Split('|');
            if (tokens.Length < 4
              || tokens[0].Length != 1
              || "DSN".IndexOf(tokens[0][0]) < 0)
                return null;

            return new PoolItem()
            {
                type = tokens[0][0],
                name = tokens[1],
                liveKey = tokens[2],
                uiNaming = tokens[3]
            };
        }

        /// <summary>
        /// Snapshots the encoded items under the lock, then writes them to the saved "timestamp"
        /// attribute through the owner's configuration controller.
        /// </summary>
        private void store()
        {
            string value;
            lock (_itemsLock)
                value = string.Join("\n", _items.Select(x => x.encode()).ToArray());

            onConsole?.Invoke(string.Format(
              "{0} ~ {1} ~ count = {2}",
              "Base.store()",
              this.device().Name,
              _items.Count));

            owner().Definition.storeSaved(
              "timestamp",
              value,
              owner().ConfigurationController);
        }


        #endregion



        #region UIX Entity Status Events / Methods


        /// <summary>
        /// Creates the base properties and it3Available (starting true), then the helper properties
        /// and one set per item. The flag is set in the same locked step as the item loop so later
        /// adds are covered.
        /// </summary>
        public void establishProperties()
        {
            try
            {
                this.onConsole?.Invoke($"{this.device().Name} ~ Base.etablishProperties()");

                owner().Base.establishPropertiesUI();
                owner().Base.establishPropertiesMain();

                owner().Properties["it3Available"] =
                  new SOLNOTECProperty<bool>(owner(),
                  "it3Available", null, null, null, null, false, true, false, null, null, null, null, null)
                  { Value = true };

                _enableDisable?.establishProperties();
                _pin?.establishProperties();
                _info.establishProperties();

                lock (_itemsLock)
                {
                    _interlockProperties = true;

                    foreach (PoolItem item in _items)
                        establishProperties(item);
                }
            }
            catch (Exception ex)
            {
                this.onException?.Invoke(
                  $"{this.device().Name} ~ Base.etablishProperties()",
                  ex);
            }
        }

        /// <summary>
        /// Thermostats get their properties from the hvac heat and cool ranges; every other control
        /// creates its own.
        /// </summary>
        private void establishProperties(PoolItem item)
        {
            if (item.thermostat != null)
                item.thermostat.establishProperties(item.hvac.heat, item.hvac.cool);
            else item.ui().establishProperties();
        }


        /// <summary>
        /// Creates helper actions, then one set per item, setting the flag under the lock so later
        /// adds are covered.
        /// </summary>
        public void establishActions()
        {
            this.onConsole?.Invoke($"{this.device().Name} ~ Base.etablishActions()");

            _enableDisable?.establishActions();
            _pin?.establishActions();

            lock (_itemsLock)
            {
                _interlockActions = true;

                foreach (PoolItem item in _items)
                    item.ui().establishActions();
            }
        }


        /// <summary>
        /// Removes the device-level events first so repeated calls do not duplicate them. Item
        /// events are handled even when events are off, because toggles must still drop stale
        /// events. The device-level pair is created only with hasEvents, under settings().ui or
        /// "/all" when that is empty.
        /// </summary>
        public void establishEvents()
        {
            try
            {
                this.onConsole?.Invoke($"{this.device().Name} ~ Base.etablishEvents()");

                _enableDisable?.establishEvents();
                _pin?.establishEvents();

                SOLNOTECEvent.Remove(owner(), "ceOffline");
                SOLNOTECEvent.Remove(owner(), "ceOnline");

                _onlineChangeEvent = null;

                lock (_itemsLock)
                {
                    _interlockEvents = true;

                    foreach (PoolItem item in _items)
                        establishEvents(item);
                }

                if (!settings().hasEvents) return;

                string prefix = string.IsNullOrEmpty(settings().ui) ?
                  "/all" : settings().ui;

                _onlineChangeEvent = establishEvents(
                  "ceOffline",
                  prefix + "/` is offline`+",
                  "ceOnline",
                  prefix + "/` is now online`+");
            }
            catch (Exception ex)
            {
                this.onException?.Invoke(
                  $"{this.device().Name} ~ Base.etablishEvents()",
                  ex);
            }
        }

        /// <summary>
        /// A toggle's old On/Off events are always removed; new ones are made only with hasEvents.
        /// The On token carries the "is now online" text and the Off token the "is offline" text.
        /// Drop-downs and thermostats create their own events, again only with hasEvents.
        /// </summary>
        private void establishEvents(PoolItem item)
        {
            if (item.toggle != null)
            {
                SOLNOTECEvent.Remove(owner(), uiNaming(item, "On"));
                SOLNOTECEvent.Remove(owner(), uiNaming(item, "Off"));

                item.onlineChangeEvent = null;
                if (settings().hasEvents)
                    item.onlineChangeEvent = establishEvents(
                      uiNaming(item, "On"),
                      item.uiNaming + "/` is now online`+",
                      uiNaming(item, "Off"),
                      item.uiNaming + "/` is offline`+");
            }

            if (item.drop != null && settings().hasEvents)
                item.drop.establishEvents();

            if (item.thermostat != null && settings().hasEvents)
                item.thermostat.establishEvents();
        }

        /// <summary>
        /// Creates a change event for an online/offline token pair and attaches logging and the
        /// error sink.
        /// </summary>
        private SOLNOTECChangeEvent
          establishEvents(
          string onlineToken,
          string onlineDescription,
          string offlineToken,
          string offlineDescription)
        => new SOLNOTECChangeEvent(owner(),
          onlineToken,
          onlineDescription,
          offlineToken,
          offlineDescription)
        {
            onConsole = this.onConsoleAction,
            onException = this.onException
        };

        /// <summary>
        /// Ordinal is shown one-based with two digits: ordinal 0 with "On" gives "cePool01On",
        /// ordinal 11 with "Off" gives "cePool12Off".
        /// </summary>
        private static string uiNaming(PoolItem item, string suffix)
        => string.Format("{0}{1:00}{2}", ceSwitch, item.ordinal + 1, suffix);



        /// <summary>
        /// Yields every value of every available part that has a value list, each paired with its
        /// owning part device.
        /// </summary>
        private IEnumerable<KeyValuePair<SOLNOTECBaseDevice, SOLNOTECPoolPartValue>> values()
        {
            foreach (SOLNOTECBaseDevice candidate in availableParts())
            {
                SOLNOTECPoolPart part = candidate.Capabilities?.poolPart;
                if (part?.values == null)
                    continue;

                foreach (SOLNOTECPoolPartValue value in part.values)
                    yield return new KeyValuePair<SOLNOTECBaseDevice, SOLNOTECPoolPartValue>(
                      candidate,
                      value);
            }
        }


        /// <summary>
        /// Collects the sub-parts of each available pool plus the controller's direct parts,
        /// keeping only the available ones; the pools themselves are not included. With no
        /// controller the list is empty, and a missing pools or parts list counts as empty.
        /// </summary>
        private List<SOLNOTECBaseDevice> availableParts()
        {
            List<SOLNOTECBaseDevice> result = new List<SOLNOTECBaseDevice>();

            SOLNOTECPoolController controller = this.device().Capabilities?.poolController;
            if (controller == null)
                return result;

            List<SOLNOTECBaseDevice> pools = controller.pools ?? result;
            List<SOLNOTECBaseDevice> parts = controller.parts ?? result;

            return pools
              .Where(x => x.isAvailable)
              .SelectMany(
                x => x.Capabilities?.poolPart?.parts ?? result)
              .Concat(parts)
              .Where(x => x.isAvailable)
              .ToList();
        }


        /// <summary>
        /// Finds the item's part among the available parts by ID and reads the value under liveKey.
        /// It returns null when the part is offline or has no values, so updateValues disables the
        /// control.
        /// </summary>
        private SOLNOTECPoolPartValue getValue(PoolItem item)
        {
            SOLNOTECBaseDevice pool = availableParts()
              .FirstOrDefault(x => x.ID == item.name);

            SOLNOTECPoolPart part
              = pool?.Capabilities?.poolPart;

            if (part?.values != null)
                return part.value(item.liveKey);

            return null;
        }

        /// <summary>
        /// On/off maps to 'S', text to 'D', and any other kind to 'N'.
        /// </summary>
        private static char type(SOLNOTECPoolPartValue value)
        {
            switch (value.Kind)
            {
                case SOLNOTECPoolValueKind.OnOff: return 'S';
                case SOLNOTECPoolValueKind.Text: return 'D';
                default: return 'N';
            }
        }

        /// <summary>
        /// Label is the part name (or its ID when the name is empty), then the humanized key, then
        /// units for numbers. Key "Data" yields the bare name. Example: part "Pool", key
        /// "waterTemp", units "celsius" gives "Pool + Water Temp + °C".
        /// </summary>
        private static string naming(SOLNOTECBaseDevice device,
          SOLNOTECPoolPartValue item)
        {
            string base_ = string.IsNullOrEmpty(device.Name) ?
              device.ID : device.Name;

            if (item.Key == "Data")
                return base_;

            string result = base_
              + " + " + humanize(item.Key);

            string suffix = units(item.units);
            if (item.Kind == SOLNOTECPoolValueKind.Number
              && suffix.Length > 0)
                result += " + " + suffix.Trim();

            return result;
        }

        /// <summary>
        /// Upper-cases the first character and puts a space before each later capital: "waterTemp"
        /// becomes "Water Temp". Null gives an empty string.
        /// </summary>
        private static string humanize(string raw)
        {
            StringBuilder sb = new StringBuilder();

            string value = raw ?? string.Empty;
            for (int i = 0; i < value.Length; ++i)
            {
                char c = value[i];
                if (sb.Length == 0)
                    sb.Append(char.ToUpperInvariant(c));
                else if (char.IsUpper(c))
                    sb.Append(' ' +
                      c.ToString());

                else sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Maps known unit names to display suffixes and null or empty to no suffix; any other unit
        /// is returned behind a " + " separator.
        /// </summary>
        private static string units(string raw)
        {
            string value = raw
              ?? string.Empty;
            switch (value)
            {
                case "celsius": return "\u00B0C";
                case "fahrenheit": return "\u00B0F";
                case "kiloWattHour": return " kWh";
                case "kiloWatt": return " kW";
                case "watt": return " W";
                case "": return string.Empty;
                default: return " + " + raw;
            }
        }

        /// <summary>
        /// Registers one item under the lock. It rejects null and any item with an existing
        /// encoding, assigns the next per-type ordinal and enforces the caps: 20 drop-downs, 30
        /// toggles, 20 numbers including setpoints. It then seeds the choices or range, appends the
        /// item and replays each setup stage whose flag is already set.
        /// </summary>
        private bool add(PoolItem item)
        {
            if (item == null) return false;

            SOLNOTECPoolPartValue value;
            lock (_itemsLock)
            {
                if (_items.Any(x => x.encode() == item.encode())) return false;

                // Example: with two toggles present, a new toggle gets ordinal 2 and control
                // number 202.
                item.ordinal = _items.Count(x => x.type == item.type);

                switch (item.type)
                {
                    case 'D':
                        if (item.ordinal >= 20) return false;

                        item.drop = new CPLLCSDKExtensionUIDropDown(
                          owner(),
                          item.uiNaming,
                          300 + item.ordinal,
                          settings())
                        {
                            SequenceName = "ce" + item.uiNaming,
                            hasChoiceEvents = true,
                            hasSave = false
                        };

                        break;
                    case 'S':
                        if (item.ordinal >= 30) return false;

                        item.toggle = new CPLLCSDKExtensionUIToggleSwitch(
                          owner(),
                          item.uiNaming,
                          200 + item.ordinal,
                          "On",
                          "Off")
                        { hasSequence = true, hasSave = false };

                        break;
                    default:
                        if (item.ordinal >= 20) return false;

                        // Setpoints and sliders share the 'N' ordinals, so their 400-based numbers
                        // never collide.
                        if (item.isSetpoint())
                            initializeThermostat(item, getValue(item));
                        else
                            item.numeric = new CPLLCSDKExtensionUISlider<double>(
                              owner(),
                              item.uiNaming,
                              400 + item.ordinal,
                              string.Empty)
                            {
                                SequenceName = "ce" + item.uiNaming,
                                hasSave = false,
                                useGroup = false
                            };

                        break;
                }

                value = getValue(item);
                // With no reported choices the drop-down gets a single empty choice; the joined
                // text is kept as editedRange so updateValues notices real changes.
                if (item.drop != null)
                {
                    var at = value?.available != null && value.available.Count > 0 ? value.available : new List<string>() { string.Empty };
                    List<string> available = at;
                    item.drop.setAvailable(available);
                    item.editedRange = string.Join(Environment.NewLine, available.ToArray());
                }

                // Without a reported range the slider uses 0 to 100 with step 1.
                if (item.numeric != null)
                {
                    SOLNOTECRange range = value?.range;
                    item.numeric.setRange(range?.min ?? 0D, range?.max ?? 100D, step(range));
                    item.editedRange = rangeText(range);
                }

                _items.Add(item);

                if (_interlockInitialized) this.link(item);
                if (_interlockProperties) this.establishProperties(item);
                if (_interlockActions) item.ui().establishActions();
                if (_interlockEvents) this.establishEvents(item);
                if (_interlockUI) initializeUI(item);
            }

            return true;
        }

        /// <summary>
        /// Picks Celsius when the value's units are "celsius", or, when the value is missing (a
        /// restored item whose part is offline), when the label ends in "°C". Celsius uses a double
        /// thermostat and anything else a long one, both single setpoint in heat mode, with the
        /// caption from label().
        /// </summary>
        private void initializeThermostat(PoolItem item, SOLNOTECPoolPartValue value)
        {
            bool isCentigrade = value?.units == "celsius"
              || (value == null && item.uiNaming.EndsWith("\u00B0C"));
            item.hvac = new CPLLCHVACDevice()
            {
                isCentigrade = isCentigrade,
                useSingleSetPoint = true,
                hasThermostat = true,
                currentMode = "heat"
            };
            item.hvac.modes["heat"] = "heat";

            step(item.hvac, value?.range);
            item.editedRange = rangeText(value?.range);

            string caption = label(item.uiNaming);
            if (isCentigrade)
                item.thermostat = new CPLLCSDKExtensionUIThermostat<double>(
                  owner(),
                  item.hvac,
                  settings(),
                  400 + item.ordinal)
                {
                    Label = caption,
                    hasSave = false,
                    hasTile = false,
                    hasOnOff = false
                };
            else item.thermostat = new CPLLCSDKExtensionUIThermostat<long>(
              owner(),
              item.hvac,
              settings(),
              400 + item.ordinal)
            {
                Label = caption,
                hasSave = false,
                hasTile = false,
                hasOnOff = false
            };
        }

        /// <summary>
        /// Copies the reported min, max and step into the heat, cool and auto ranges; a null range
        /// leaves them unchanged.
        /// </summary>
        private static void step(CPLLCHVACDevice device, SOLNOTECRange range)
        {
            if (range == null)
                return;

            foreach (SOLNOTECRange target in new SOLNOTECRange[]
              { device.heat, device.cool, device.auto })
            {
                target.min = range.min;
                target.max = range.max;
                target.step = step(range);
            }
        }

        /// <summary>
        /// Derives the thermostat caption from the item label by cutting a trailing suffix and
        /// trimming whitespace.
        /// </summary>
        private static string label(string value)
        {
            string result = value
              ?? string.Empty;

            if (result.EndsWith("Heat")
              || result.EndsWith("Cool"))
                result = result.Substring(0, result.Length - 3);

            if (result.EndsWith("Setpoint"))
                result = result.Substring(
                  0, result.Length - 9);

            return result.Trim();
        }

        /// <summary>
        /// Falls back to a step of 1 when the range is missing or its step is zero, negative or
        /// NaN.
        /// </summary>
        private static double step(SOLNOTECRange range)
        => (range == null
          || !(range.step > 0D)) ? 1D : range.step;

        /// <summary>
        /// Serves both as display text and as the change fingerprint stored in editedRange.
        /// Example: min 20, max 40, step 0.5 gives "range: 20.0 to 40.0 step 0.5". A null range
        /// gives an empty string.
        /// </summary>
        private static string rangeText(SOLNOTECRange range)
        => (range == null) ? string.Empty : string.Format(
          "range: {0:0.0################} to {1:0.0################} step {2:0.0################}",
          range.min, range.max, step(range));

        /// <summary>
        /// Initializes whichever control the item holds; the thermostat takes no name.
        /// </summary>
        private void initializeUI(PoolItem item)
        {
            if (item.toggle != null)
                item.toggle.initializeUI(item.uiNaming);

            if (item.drop != null)
                item.drop.initializeUI(item.uiNaming);

            if (item.numeric != null)
                item.numeric.initializeUI(item.uiNaming);

            if (item.thermostat != null)
                item.thermostat.initializeUI();
        }

        /// <summary>
        /// Offers every live value as a candidate; duplicates fall out in add(), so the result is
        /// true only when at least one new item was registered.
        /// </summary>
        private bool add()
        {
            bool added = false;

            foreach (KeyValuePair<SOLNOTECBaseDevice, SOLNOTECPoolPartValue> pair in values())
                added |= add(new PoolItem()
                {
                    type = type(pair.Value),
                    name = pair.Key.ID,
                    liveKey = pair.Value.Key,
                    uiNaming = naming(pair.Key, pair.Value)
                });

            return added;
        }

        /// <summary>
        /// Pushes live values into every control under the lock. A control is enabled only when the
        /// device is available and the value exists and can be set; with a missing value, the old
        /// value stays but the control is disabled. capture stores the value for later writes by
        /// request.
        /// </summary>
        private void updateValues(bool capture)
        {
            bool isAvailable = device().isAvailable;
            lock (_itemsLock)
            {
                foreach (PoolItem item in _items)
                {
                    SOLNOTECPoolPartValue value = getValue(item);
                    bool enabled = isAvailable && value != null && value.canSet;

                    if (capture)
                        item.liveValue = value;

                    if (item.toggle != null)
                    {
                        if (value != null)
                            item.toggle.setValue(value.isOn);
                        item.toggle.updateUI(true, enabled);
                    }

                    if (item.drop != null)
                    {
                        string joined = value?.available != null ?
                          string.Join(Environment.NewLine, value.available.ToArray()) : string.Empty;
                        // Changed, non-empty choices replace the drop-down's list. If events are
                        // already set up and enabled, the choice events are rebuilt and the
                        // definition is marked for republishing.
                        if (value?.available != null
                          && value.available.Count > 0
                          && joined != item.editedRange)
                        {
                            item.editedRange = joined;
                            item.drop.updateAvailable(value.available);
                            if (_interlockEvents && settings().hasEvents)
                            {
                                item.drop.establishEvents();
                                _definitionChanged = true;
                            }
                        }

                        if (value != null)
                            item.drop.setValue(value.text ?? string.Empty);
                        item.drop.updateUI(true, enabled);
                    }

                    if (item.thermostat != null)
                        updateThermostat(item, value, enabled);

                    if (item.numeric != null)
                    {
                        SOLNOTECRange range = value?.range;
                        // The slider range is pushed only when its fingerprint differs from the
                        // last one applied.
                        if (range != null && rangeText(range) != item.editedRange)
                        {
                            item.editedRange = rangeText(range);
                            item.numeric.updateRange(range.min, range.max, step(range));
                        }

                        if (value != null)
                            item.numeric.setValue(value.number);
                        item.numeric.updateUI(true, enabled);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a changed range to all hvac modes and the control, and copies the single value
        /// into the heat, cool and auto setpoints. The current temperature comes from the same
        /// part's "temperature" value; a missing value or exactly 0 counts as no reading.
        /// </summary>
        private void updateThermostat(PoolItem item, SOLNOTECPoolPartValue value, bool enabled)
        {
            SOLNOTECRange range = value?.range;
            if (range != null && rangeText(range) != item.editedRange)
            {
                item.editedRange = rangeText(range);
                step(item.hvac, range);
                item.thermostat.updateRange(item.hvac.heat, item.hvac.cool);
            }

            if (value != null)
            {
                item.hvac.heat.value = value.number;
                item.hvac.cool.value = value.number;
                item.hvac.auto.value = value.number;
            }

            SOLNOTECPoolPartValue current = availableParts()
              .FirstOrDefault(x => x.ID == item.name)
              ?.Capabilities?.poolPart?.value("temperature");

            item.hvac.hasCurrentTemp = current != null && current.number != 0D;
            if (item.hvac.hasCurrentTemp)
                item.hvac.currentTemp = current.number;

            item.thermostat.updateDeviceValues();
            item.thermostat.updateUI(true, enabled);
        }

        /// <summary>
        /// Runs a full update; the guards in update() still apply.
        /// </summary>
        public void handleInitialization()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base.handleInitialization()");

            update();
        }

        /// <summary>
        /// Builds the full layout when enabled, or an empty page with the message "Disabled", and
        /// sets both in one batched update before refreshing the status.
        /// </summary>
        public void enableDisableUI(bool state)
        {
            onConsole?.Invoke(string.Format(
              "{0} ~ {1} ~ state = {2}",
              "Base.enableDisableUI( bool state )",
              this.device().Name,
              state));

            string layout = state ? createUI() : createDisabledUI();
            string message = state ? string.Empty : "Disabled";

            using (((BaseDriverEntity)owner().Base).PropertyChangeTracker.StartBatchedUpdate(false))
            {
                ((SOLNOTECProperty<string>)owner().Properties[csLayout]).Value = layout;
                ((SOLNOTECProperty<string>)owner().Properties["poolMessage"]).Value = message;
            }

            updateStatus(state);
        }

        /// <summary>
        /// Layout order is thermostats, then drop-downs two per button group (five drop-downs give
        /// groups of 2, 2 and 1), then toggles, then sliders. The "Controls" group wrapper is added
        /// only when at least one control exists. A missing PIN helper adds nothing to the page.
        /// </summary>
        private string createUI()
        {
            onConsole?.Invoke(string.Format(
              "{0} ~ {1} ~ hasHome = {2} ~ hasRoom = {3} ~ hasTileOnly = {4} ~ hasPin = {5}",
              "Base.createUI()",
              this.device().Name,
              settings().hasHome,
              settings().hasRoom,
              settings().hasTileOnly,
              settings().hasPin));

            string controls = string.Empty;
            lock (_itemsLock)
            {
                foreach (PoolItem item in _items.Where(x => x.thermostat != null))
                    controls += item.thermostat.createUI(12);

                List<CPLLCSDKExtensionUIDropDown> drops = _items
                  .Where(x => x.drop != null)
                  .Select(x => x.drop)
                  .ToList();

                for (int i = 0; i < drops.Count; i += 2)
                    controls = controls
                      + CPLLCSDKUIX.uiButtonGroupBegin(15)
                      + string.Concat(drops.Skip(i).Take(2).Select(x => x.createUI(15)).ToArray())
                      + CPLLCSDKUIX.uiButtonGroupEnd(15);

                foreach (PoolItem item in _items.Where(x => x.toggle != null))
                    controls += item.toggle.createUI(12);

                foreach (PoolItem item in _items.Where(x => x.numeric != null))
                    controls += item.numeric.createUI(12);
            }

            if (controls.Length > 0)
                controls = CPLLCSDKUIX.uiControlGroupBegin("Controls", 12)
                  + controls
                  + CPLLCSDKUIX.uiControlGroupEnd(12);

            return CPLLCSDKUIX.uiHeader(settings().hasHome, settings().hasRoom, false, settings().hasTileOnly, settings().hasPin)
              + CPLLCSDKUIX.uiPageBegin("Pool", true)
              + _pin?.createUI(15)
              + controls
              + _info.createUI(12)
              + CPLLCSDKUIX.uiPageEnd()
              + CPLLCSDKUIX.uiFooter(string.Empty);
        }

        /// <summary>
        /// Header and an empty "Pool" page, with none of the controls, PIN or info list.
        /// </summary>
        private string createDisabledUI()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base.createDisabledUI()");

            return CPLLCSDKUIX.uiHeader(settings().hasHome, settings().hasRoom)
              + CPLLCSDKUIX.uiPageBegin("Pool", true)
              + CPLLCSDKUIX.uiPageEnd()
              + CPLLCSDKUIX.uiFooter(string.Empty);
        }

        /// <summary>
        /// Status and subtitle always carry the same text, which is "Disabled" when the entity is
        /// disabled.
        /// </summary>
        private void updateStatus(bool state)
        {
            string status = state ? statusText() : "Disabled";

            onConsole?.Invoke($"{this.device().Name} ~ Base.updateStatus() ~ " + status);

            using (((BaseDriverEntity)owner().Base).PropertyChangeTracker.StartBatchedUpdate(false))
            {
                ((SOLNOTECProperty<string>)owner().Properties["poolIcon"]).Value = settings().iconOpen;
                ((SOLNOTECProperty<string>)owner().Properties["poolTitle"]).Value = settings().uiTitle;
                ((SOLNOTECProperty<string>)owner().Properties["poolStatus"]).Value = status;
                ((SOLNOTECProperty<string>)owner().Properties["poolSubtitle"]).Value = status;
            }
        }

        /// <summary>
        /// "Offline" when the device is unavailable, "No data" when no available part reports a
        /// temperature, otherwise the first such part's temperature plus its optional setpoint and
        /// heater state. Example: 27 °C, setpoint 28.5 °C, heater "on" gives "27°C / 28.5°C
        /// heating".
        /// </summary>
        private string statusText()
        {
            if (!this.device().isAvailable)
                return "Offline";

            SOLNOTECPoolPart part = availableParts()
              .Select(x => x.Capabilities?.poolPart)
              .FirstOrDefault(x => x?.value("temperature") != null);

            if (part == null)
                return "No data";

            SOLNOTECPoolPartValue temperature = part.value("temperature");
            SOLNOTECPoolPartValue setpoint = part.value("setpoint");
            SOLNOTECPoolPartValue heater = part.value("heater");

            string result = format(temperature.number) + units(temperature.units);
            if (setpoint != null)
                result = result + " / " + format(setpoint.number) + units(setpoint.units);

            if (heater != null && heater.text == "on")
                result += " heating";

            return result;
        }

        /// <summary>
        /// "ph" becomes "pH"; other keys are upper-cased, so "orp" becomes "ORP"; null gives an
        /// empty string.
        /// </summary>
        private static string keyLabel(string key)
        {
            if (key == "ph")
                return "pH";

            return (key ?? string.Empty).ToUpperInvariant();
        }

        /// <summary>
        /// Whole numbers show without decimals, others with up to two: 27 gives "27", 7.456 gives
        /// "7.46".
        /// </summary>
        private static string format(double value)
        => value.ToString(
          value % 1D == 0D ? "0" : "0.0#",
          System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Does nothing while the owner has an error, is initializing, is unlicensed or this object
        /// is disposed. New values found after the restore are stored, laid out and published
        /// first. Then availability, info lines and captured values are set in one batch, a pending
        /// definition change is published, and status and events follow.
        /// </summary>
        public void update()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base.update()");

            if (owner().Base._hasError
              || owner().initializing
              || !owner().isLicensed
              || isDisposed())
                return;

            try
            {
                if (_attributesRetrieved && add())
                {
                    store();
                    enableDisableUI(_enableDisable?.State ?? true);
                    publishDefinition();
                }

                using (((BaseDriverEntity)owner().Base).PropertyChangeTracker.StartBatchedUpdate(false))
                {
                    ((SOLNOTECProperty<bool>)owner().Properties["it3Available"]).Value = device().isAvailable;
                    _info.setLines(infoLines());
                    updateValues(true);
                }

                bool definitionChanged;
                // Reads and clears the flag in one locked step so a change raised during this pass
                // is published exactly once.
                lock (_itemsLock)
                {
                    definitionChanged = _definitionChanged;
                    _definitionChanged = false;
                }

                if (definitionChanged)
                    publishDefinition();

                updateStatus(_enableDisable?.State ?? true);
                updateEvents();
            }
            catch (Exception ex)
            {
                onException?.Invoke(
                  $"{this.device().Name} ~ Base.update()",
                  ex);
            }
        }

        /// <summary>
        /// Returns true only when new items were added and stored. It refreshes drop-down choices
        /// first and rebuilds the layout, but, unlike update(), does not publish the definition.
        /// </summary>
        public bool addControls()
        {
            onConsole?.Invoke(string.Format(
              "{0} ~ {1} ~ retrieved = {2}",
              "Base.addControls()",
              this.device().Name,
              _attributesRetrieved));

            if (!_attributesRetrieved || isDisposed())
                return false;

            try
            {
                refreshDropDowns();

                if (!add())
                    return false;

                store();
                enableDisableUI(_enableDisable?.State ?? true);

                return true;
            }
            catch (Exception ex)
            {
                onException?.Invoke(
                  $"{this.device().Name} ~ Base.addControls()",
                  ex);

                return false;
            }
        }

        /// <summary>
        /// Applies changed, non-empty choices to each drop-down without rebuilding events or
        /// marking the definition changed.
        /// </summary>
        private void refreshDropDowns()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base.refreshDropDowns()");

            lock (_itemsLock)
            {
                foreach (PoolItem item in _items.Where(x => x.drop != null))
                {
                    SOLNOTECPoolPartValue value = getValue(item);
                    if (value?.available == null || value.available.Count == 0)
                        continue;

                    string joined = string.Join(Environment.NewLine, value.available.ToArray());
                    if (joined == item.editedRange)
                        continue;

                    item.editedRange = joined;
                    item.drop.updateAvailable(value.available);
                }
            }
        }

        /// <summary>
        /// Raises the definition change now and arms a new timer to raise it again after
        /// republishSeconds, disposing the previous timer outside the lock. The second disposed
        /// check under the lock covers a Dispose that runs after the first check.
        /// </summary>
        private void publishDefinition()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base.publishDefinition()");

            if (isDisposed())
                return;

            ((BaseDriverEntity)owner().Entity).RaiseDefinitionChangedEvent();

            SOLNOTECTimer timerPublish;
            lock (_itemsLock)
            {
                if (_disposed)
                    return;

                timerPublish = _timerPublish;
                _timerPublish = new SOLNOTECTimer(
                  _ => republish(),
                  republishSeconds, false, false);
            }

            timerPublish?.Dispose();
        }

        /// <summary>
        /// Lines are "Offline" when unavailable, one line per available part listing its non-empty
        /// value texts (for example "Pool: 27°C, On"), then manufacturer, model and firmware.
        /// </summary>
        private List<string> infoLines()
        {
            List<string> lines = new List<string>();

            if (!this.device().isAvailable)
                lines.Add("Offline");

            foreach (SOLNOTECBaseDevice pool in availableParts())
            {
                SOLNOTECPoolPart part = pool.Capabilities?.poolPart;
                if (part?.values == null)
                    continue;

                string[] texts = part.values
                  .Where(x => x != null)
                  .Select(statusOf)
                  .Where(x => !string.IsNullOrEmpty(x))
                  .ToArray();

                if (texts.Length != 0)
                    lines.Add(pool.Name + ": " + string.Join(", ", texts));
            }

            string model = (this.device().Manufacturer + " + " + this.device().Model).Trim();
            if (!string.IsNullOrEmpty(this.device().FirmwareVersion))
                model = (model + " + " + this.device().FirmwareVersion).Trim();

            if (model.Length > 0)
                lines.Add(model);

            return lines;
        }

        /// <summary>
        /// On/off values show On or Off and text values their text. Numbers with units or keys
        /// longer than three characters show number and unit ("27°C"); short unitless keys show
        /// label and number, so "ph" 7.2 gives "pH + 7.2".
        /// </summary>
        private static string statusOf(SOLNOTECPoolPartValue value)
        {
            switch (value.Kind)
            {
                case SOLNOTECPoolValueKind.OnOff:
                    return value.isOn ? "On" : "Off";
                case SOLNOTECPoolValueKind.Text:
                    return value.text ?? string.Empty;
                default:
                    if (!string.IsNullOrEmpty(value.units)
                      || (value.Key ?? string.Empty).Length > 3)
                        return format(value.number) + units(value.units);

                    return keyLabel(value.Key) + " + " + format(value.number);
            }
        }

        /// <summary>
        /// Skipped while disabled. The device event gets true when the device is unavailable; item
        /// events update only while it is available, each with its value's on state, and items with
        /// no current value are left alone.
        /// </summary>
        private void updateEvents()
        {
            if (!(_enableDisable?.State ?? true))
                return;

            _onlineChangeEvent?.Update(!this.device().isAvailable);

            if (!this.device().isAvailable)
                return;

            lock (_itemsLock)
            {
                foreach (PoolItem item in _items.Where(x => x.onlineChangeEvent != null))
                {
                    SOLNOTECPoolPartValue value = getValue(item);
                    if (value != null)
                        item.onlineChangeEvent.Update(value.isOn);
                }
            }
        }

        /// <summary>
        /// Sets the title, initializes the helpers and every item, then sets _interlockUI under the
        /// lock so later adds initialize themselves. It shows values without capturing them,
        /// refreshes the status and marks the owner initialized.
        /// </summary>
        public void updateUIInitialize()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base.updateUIInitialize() ~ " + settings().uiTitle);

            using (((BaseDriverEntity)owner().Base).PropertyChangeTracker.StartBatchedUpdate(false))
            {
                ((SOLNOTECProperty<string>)owner().Properties["poolTitle"]).Value = settings().uiTitle;

                _enableDisable?.initializeUI();
                _pin?.initializeUI();
                _info.initializeUI();

                lock (_itemsLock)
                {
                    foreach (PoolItem item in _items)
                        initializeUI(item);

                    _interlockUI = true;
                }

                updateValues(false);
            }

            updateStatus(_enableDisable?.State ?? true);
            owner().isInitialized = true;
        }

        /// <summary>
        /// Syncs it3Available with license and availability before the guards, so it stays current
        /// even while updates are blocked. It runs the one-time UI initialization if needed,
        /// refreshes the PIN control, then performs a full update.
        /// </summary>
        public void updateUI()
        {
            bool available = owner().isLicensed && this.device().isAvailable;
            if (owner().Properties.ContainsKey("it3Available")
              && ((SOLNOTECProperty<bool>)owner().Properties["it3Available"]).Value != available)
                ((SOLNOTECProperty<bool>)owner().Properties["it3Available"]).Value = available;

            try
            {
                onConsole?.Invoke(string.Format(
                  "{0} ~ {1} ~ hasError = {2} ~ initializing = {3} ~ isLicensed = {4} ~ isEnabled = {5}",
                  "Base.updateUI()",
                  this.device().Name,
                  owner().Base._hasError,
                  owner().initializing,
                  owner().isLicensed,
                  owner().isEnabled));

                if (owner().Base._hasError
                  || owner().initializing
                  || !owner().isLicensed)
                    return;

                if (!owner().isInitialized)
                    updateUIInitialize();

                using (((BaseDriverEntity)owner().Base).PropertyChangeTracker.StartBatchedUpdate(false))
                    _pin?.updateUI(true, true);

                update();
            }
            catch (Exception ex)
            {
                onException?.Invoke(
                  $"{this.device().Name} ~ Base.updateUI()",
                  ex);
            }
        }

        /// <summary>
        /// Rebuilds the layout whenever the enable/disable switch changes.
        /// </summary>
        private void _enableDisable_onValueChanged(bool state)
        {
            onConsole?.Invoke(string.Format(
              "{0} ~ {1} ~ state = {2}",
              "Base._enableDisable_onValueChanged( bool state )",
              this.device().Name,
              state));

            enableDisableUI(state);
        }

        /// <summary>
        /// Keeps settings().hasPin in step with the PIN helper so the next layout shows the right
        /// header.
        /// </summary>
        private void _pin_onPinLocked()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base._pin_onPinLocked()");

            settings().hasPin = _pin.hasPinCode;
        }

        private void _pin_onPinUnLocked()
        {
            onConsole?.Invoke($"{this.device().Name} ~ Base._pin_onPinUnLocked()");

            settings().hasPin = _pin.hasPinCode;
        }

        /// <summary>
        /// Timer callback for the delayed second definition change; skipped once disposed, with
        /// exceptions reported instead of thrown.
        /// </summary>
        private void republish()
        {
            try
            {
                onConsole?.Invoke($"{this.device().Name} ~ Base.republish()");

                if (isDisposed())
                    return;

                ((BaseDriverEntity)owner().Entity).RaiseDefinitionChangedEvent();
            }
            catch (Exception ex)
            {
                onException?.Invoke(
                  $"{this.device().Name} ~ Base.publishDefinition()",
                  ex);
            }
        }

        #endregion
    }
}
