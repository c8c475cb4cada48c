/*
 * Drives UniFi power outlets through a `SOLNOTECUnifiNetwork`. The constructor builds the
 * configuration IO and wires network callbacks. When configuration is applied, credentials are
 * checked and `createNetworkLogins` is queued on the thread pool to link the network. The network
 * then announces outlets; each new UniFi device ID gets a `Mapping` and is paired either as a
 * native power-controller model or as a relay list. Outlet switching and power cycling run on pool
 * threads and cycle timers, and later network updates refresh the paired extension.
 * `_Controllers`, `_pairingLock`, `_loginLock` and each `Mapping`'s `CycleTimers` are separate
 * locks, and `_isDisposing` makes queued work return early.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.Devices;
using SOLNOTEC.SDK.Platform;
using SOLNOTEC.SDK.Platform.Interfaces;
using Crestron.DeviceDrivers.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using Crestron.DeviceDrivers.SDK.EntityModel;
using SOLNOTEC.Support;
using static SOLNOTEC.SDK.Definitions;

#endregion

namespace SOLNOTEC.SDK.Unifi.Power.Platform;

public class Platform : CPLLCSDKPlatform
{
    #region Privates
    /// <summary>
    /// `_loginLock` serializes `network.Link`. `_pairingLock` serializes device announcements with
    /// `pairAgain`, so a mapping is not built twice.
    /// </summary>
    readonly object _loginLock = new();
    readonly object _pairingLock = new();

    readonly SOLNOTECUnifiNetwork network = new();
    /// <summary>
    /// Record for active Unifi controllers.
    /// </summary>
    readonly Dictionary<string, Mapping> _Controllers = new();

    /// <summary>
    /// Stays true until the first configuration action other than `APPLY`. Only the first
    /// `GET_VALUES` therefore sees it set.
    /// </summary>
    bool once = true;
    /// <summary>
    /// True once a login attempt has been queued. While it is false, any qualifying configuration
    /// action triggers a new credential check.
    /// </summary>
    bool _loginCheck;
    /// <summary>
    /// False while `network.Link` runs and true afterwards. `addNetworkDevice` uses it to call
    /// `onEnd` only for devices announced after linking finished.
    /// </summary>
    bool _login;
    /// <summary>
    /// Set when the credential check on the first `GET_VALUES` failed. It is cleared by a later
    /// successful link.
    /// </summary>
    volatile bool _invalidCredentials;
    volatile bool _isDisposing;

    /// <summary>
    ///  Shared object for nulls... Created when Platform-based clases are initialized in the SDKPlatformExtension instantiation
    /// </summary>
    static SOLNOTECBaseDevice empty = new()
    {
        Name = "unifiPower",
        URL = "SDKPlatformWrapper"
    };

    #endregion

    #region Construction
    /// <summary>
    /// The base receives the shared `empty` device plus the platform namespace and controller type
    /// names. Setup failures are reported through `onException` and not thrown.
    /// </summary>
    public Platform(DriverControllerCreationArgs args, DriverImplementationResources resources)
        : base(args, resources, empty, "SOLNOTEC.SDK.Unifi.Power.Platform", "SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerController")
    {
        try
        {
            setupCallbacks();
            setupNetwork();
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.Platform, ex);
        }
    }

    public override void Dispose()
    {
        onConsole?.Invoke("CPLLCSDKPlatform.Dispose()");
        // Set first so that queued switch and login work sees it and returns early.
        _isDisposing = true;

        network.Dispose();

        // Clean up the devices.
        foreach (Mapping localMapping in ControllerList())
        {
            // This is the same lock cycleOutlet and removeOutletTimer use, so no cycle
            // timer can be added while the timers are disposed.
            lock (localMapping.CycleTimers)
            {
                foreach (SOLNOTECTimer item in localMapping.CycleTimers.Values)
                {
                    item.Dispose();
                }

                localMapping.CycleTimers.Clear();
            }
        }

        base.Dispose();
    }

    /// <summary>
    /// Returns a copy taken under the lock, so callers can iterate without holding `_Controllers`.
    /// </summary>
    List<Mapping> ControllerList()
    {
        lock (_Controllers)
        {
            return _Controllers.Values.ToList();
        }
    }

    Mapping GetController(string mac)
    {
        Mapping map;
        lock (_Controllers)
        {
            // A null MAC is looked up as an empty string because `Dictionary` throws on a null
            // key.
            _Controllers.TryGetValue(mac ?? string.Empty, out map);
        }
        return map;
    }


    #endregion
    protected override void handleDebug()
    {
        onConsole?.Invoke("Platform.handleDebug()");
        base.handleDebug();
        // Reassigned after `base.handleDebug` so the network logs through the current `onConsole`.
        network.setConsole(onConsole);
    }

    #region Setup
    void setupCallbacks()
    {
        onConsole?.Invoke("Platform.setupCallbacks()");
        // Establish the local IO object
        setIO(new CPLLCIO(getDeviceProperties(), getProperties()));

        // The IO's console output is wired only in testing mode, while exceptions are always
        // forwarded.
        if (isTesting)
            getIO().onConsole = toConsole;
        getIO().onException = new Action<string, Exception>(onException);

        // Establish IP criteria for the platform
        getIO().establishIP(string.Empty, 443, string.Empty, string.Empty);

        getIO().addStep(SOLNOTECLocalization.connectionPropertiesTitle);
        getIO().addLabel(empty.URL);
        // The key "Switch Delimiter" is repeated literally in `linkDeviceConfiguration` and
        // `createNetworkLogins`, so all three must match.
        getIO().addString("Switch Delimiter", SOLNOTECLocalization.SwitchDelimiterTitle, SOLNOTECLocalization.SwitchDelimiterDetail, SOLNOTECLocalization.DefaultSwitchDelimiter, false, false);
        getIO().addNativePower();

        CPLLCIO.fillIn(getIO().Args.Definition.Items);

        // Create config controller for use in pairng and configuration dispatch
        ConfigurationController = new DelegateDataDrivenConfigurationController(getIO().Args, ApplyConfigurationItems, null, null);
        getIO().ConfigurationController = ConfigurationController;
    }

    void setupNetwork()
    {
        onConsole?.Invoke("Platform.setupNetwork()");
        network.setConsole(onConsole);
        network.addNewClients = false;

        network.onException = new Action<string, Exception>(onException);
        network.onError = new Action<string>(onError);
        network.onInvalidIP = new Action(invalidIPAddress);
        network.onInvalidLogin = new Action(onInvalidLogin);
        // `onAdd` leads to pairing, `onUpdate` refreshes outlets or controllers, and `onConnected`
        // refreshes every known controller.
        network.onAdd = new Action<SOLNOTECBaseDevice>(addNetworkDevice);
        network.onUpdate = new Action<SOLNOTECBaseDevice>(updateNetworkDevice);
        network.onConnected = new Action<bool>(onConnect);
    }
    #endregion

    #region Configuration / Connection
    protected override ConfigurationItemErrors ApplyConfigurationItems(DataDrivenConfigurationController.ApplyConfigurationAction action, string stepId, IDictionary<string, DriverEntityValue?> values)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.ApplyConfigurationItems}({action},{stepId})");

        try
        {
            // The footer step returns null without any base processing.
            if (stepId == SOLNOTECLocalization.screenFooterTitle)
            {
                return null;
            }

            base.ApplyConfigurationItems(action, stepId, values);


            // Computed before `once` is cleared below, so only the first `GET_VALUES` gets true.
            bool linkNetwork = once && action == DataDrivenConfigurationController.ApplyConfigurationAction.GET_VALUES;

            // If a config value has changed then we are not in a OnLink event...
            if (action != DataDrivenConfigurationController.ApplyConfigurationAction.APPLY)
            {
                once = false;
            }

            // If the state of a value changes and a login is not active and all the credentials are here
            if ((action == DataDrivenConfigurationController.ApplyConfigurationAction.GET_VALUES || action == DataDrivenConfigurationController.ApplyConfigurationAction.VALUES_CHANGED && (stepId == SOLNOTECLocalization.connectionPropertiesTitle || stepId == SOLNOTECLocalization.RebuildConnectionConfigurationStepTitle)) &&
                getIO().Models.Count == 0)
            {
                // Checks the login when none has been done yet, when the previous credentials were
                // flagged invalid, or when one of the connection keys changed.
                if (!_loginCheck || _invalidCredentials || linkDeviceConfiguration())
                {
                    bool? validLogin = network.checkLogin(getIO().getString(SOLNOTECLocalization.Host).Trim(),
                        getIO().getString(SOLNOTECLocalization.Username),
                        getIO().getString(SOLNOTECLocalization.Password), string.Empty,
                        (int)getIO().getLong(SOLNOTECLocalization.Port));

                    // A failed check counts as invalid credentials only on the first `GET_VALUES`.
                    // On that run the error is raised but linking is still queued. A later failed
                    // check instead ends linking and reports a bad username or password. A null
                    // result counts as a pass.
                    _invalidCredentials = validLogin == false && linkNetwork;

                    if (validLogin == false && !_invalidCredentials)
                    {
                        _loginCheck = false;
                        linkDone();
                        invalidUsernamePassword();
                    }
                    else
                    {
                        if (_invalidCredentials)
                            onInvalidLogin();
                        _loginCheck = true;
                        ThreadPool.QueueUserWorkItem(createNetworkLogins);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.ApplyConfigurationItems, ex);
        }

        // Reached on every path except the footer step, including after a caught exception.
        return handleApplyConfigurationItemsReturn();
    }

    void onInvalidLogin()
    {
        onConsole?.Invoke("CPLLCSDKPowerPlatform.onInvalidLogin()");
        onError(SOLNOTECLocalization.InvalidLogin);
    }

    bool linkDeviceConfiguration()
    {
        onConsole?.Invoke($"CPLLCSDKPowerPlatform.linkDeviceConfiguration");
        // True if any of the five connection-related keys is marked changed.
        return new[] { SOLNOTECLocalization.Host, SOLNOTECLocalization.Port, SOLNOTECLocalization.Username, SOLNOTECLocalization.Password, "Switch Delimiter" }.Any(hasChanged);
    }

    bool hasChanged(string key)
    {
        // A key missing from the device properties counts as unchanged.
        return getDeviceProperties().ContainsKey(key) && getDeviceProperties()[key].Changed;
    }

    /// <summary>
    /// `ThreadPool` callback adapter; the state argument is ignored.
    /// </summary>
    void createNetworkLogins(object state)
    {
        createNetworkLogins();
    }

    void createNetworkLogins()
    {
        bool invalid = false;
        onConsole?.Invoke("CPLLCSDKPowerPlatform.createNetworkLogins()");

        try
        {
            if (_isDisposing) return;

            string delimiter = getIO().getString("Switch Delimiter").Trim();

            invalid = false;
            // Replaces the handler wired in `setupNetwork` with one that records a rejected login
            // in this call's local flag.
            network.onInvalidLogin = () => { invalid = true; };
            bool val;
            lock (_loginLock)
            {
                _login = false;
                val = network.Link(getIO().getString(SOLNOTECLocalization.Host).Trim(),
                    getIO().getString(SOLNOTECLocalization.Username),
                    getIO().getString(SOLNOTECLocalization.Password), string.Empty,
                    delimiter == string.Empty ? SOLNOTECLocalization.DefaultSwitchDelimiter : delimiter,
                    (int)getIO().getLong(SOLNOTECLocalization.Port));
                _login = true;
            }

            // Success clears the invalid flag and ends linking. A rejected login that was not
            // already flagged also ends linking without a retry. Any other failure hands this
            // method to `linkAgain`.
            if (val)
            {
                _invalidCredentials = false;
                linkDone();
            }
            else if (invalid && !_invalidCredentials)
            {
                linkDone();
            }
            else
            {
                linkAgain(createNetworkLogins);
            }

            // Called after every attempt that did not throw, whether or not linking succeeded.
            onEnd();
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.LoginAndPowerCheck, ex);
        }
    }

    #endregion


    /// <summary>
    /// Add a network device
    /// </summary>
    /// <param name="device"></param>
    void addNetworkDevice(SOLNOTECBaseDevice device)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.addNetworkDevice}({device?.ID}, {device?.Name})");

        try
        {
            // Only outlet announcements are handled here; other device types are ignored.
            if (device is not UnifiOutlet unifiOutlet) return;

            UnifiDevice iot = unifiOutlet.Device;

            lock (_pairingLock)
            {
                // Checked inside the pairing lock, so no new mapping is created once disposal has
                // started.
                if (_isDisposing) return;

                // Do we already service this controller
                Mapping localMap = GetController(iot.ID);
                // A known controller only has this outlet's state and name updated.
                if (localMap != null)
                {
                    updateOutletDevice(localMap, unifiOutlet);
                    return;
                }

                if (filterPairedDevice(iot))
                {
                    return;
                }

                localMap = new Mapping { Controller = iot };

                IPlatformExtension ext = createExtension(localMap);
                // In native mode the built power-controller device is paired; otherwise the UniFi
                // device itself is.
                SOLNOTECBaseDevice parentDevice = ext is CPLLCSDKPairedModel ? localMap.PowerController : iot;
                establishPairedDevice(ext, parentDevice, DeviceUxCategory.PowerController);

                lock (_Controllers)
                {
                    // Stored only after pairing, so `GetController` does not return a half-built
                    // mapping.
                    _Controllers[iot.ID] = localMap;
                }

                // To handle the case where an unknown number of network devices get announced a short time before
                if (_login)
                    onEnd();
            }
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.addNetworkDevice, ex);
        }
    }

    IPlatformExtension createExtension(Mapping mapping)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.createExtension}({mapping.Controller.MAC}, {useNativePower})");

        // The native model gets one bank per outlet known at this moment. Outlets announced later
        // find no bank in `updateOutletDevice` until the device is paired again.
        if (useNativePower)
        {
            SOLNOTECPowerControllerDevice control = createPowerController(mapping, mapping.Controller.Outlets);

            CPLLCSDKPairedModel model = new(this, control,
                DeviceUxCategory.PowerController,
                e => new SOLNOTECPowerControllerModel(e),
                isTesting);

            mapping.PowerController = control;
            mapping.Power = model;
            // The unused mode's field is cleared, because the update methods pick the active mode
            // by which field is non-null.
            mapping.PairedList = null;
            return model;
        }

        // Has at least one relay; for example, an `OutletCount` of 0 gives 1 relay. `RelayCount`
        // later bounds `createChildBankDevice`.
        int outletCount = Math.Max(1, mapping.Controller.OutletCount);
        CPLLCSDKPairedListRelays relays = new(this, mapping.Controller,
            "Unifi Power",
            outletCount,
            isTesting, null, true);
        mapping.RelayCount = outletCount;

        foreach (UnifiOutlet local in mapping.Controller.Outlets)
        {
            createChildBankDevice(mapping, relays, local);
        }

        mapping.PairedList = relays;
        mapping.Power = null;
        return relays;
    }

    SOLNOTECPowerControllerDevice createPowerController(Mapping mapping, List<UnifiOutlet> outlets)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.createPowerController}({mapping.Controller.MAC}, {outlets.Count})");
        UnifiDevice main = mapping.Controller;
        SOLNOTECPowerControllerDevice controller = new()
        {
            ID = main.ID,
            Name = main.Name,
            Manufacturer = main.Manufacturer,
            Model = main.Model,
            isAvailable = main.isAvailable,
        };
        SOLNOTECPowerBankContainer container = controller.Capabilities.powerBankContainer;
        // Power-on sequencing is switched off for the container.
        container.hasPowerOnSequence = false;
        container.hasSetPowerOnSequence = false;
        foreach (UnifiOutlet outlet in outlets)
        {
            string name = getDeviceName(outlet);

            SOLNOTECPowerBankDevice remote = new()
            {
                ID = outlet.ID,
                Name = name,
                Manufacturer = main.Manufacturer,
                Model = main.Model,
                isAvailable = outlet.isAvailable,
            };

            SOLNOTECPowerBank output = remote.Capabilities.powerBank;
            output.isOn = outlet.isOn;
            output.numberOfLoads = 1;
            output.controlMode = SOLNOTECPowerBankControlMode.FullControl;
            output.hasSetControlMode = false;
            // The default cycle delay is 5.0, adjustable from 1 to 300 in steps of 1.
            output.cyclePowerDelay = 5.0;
            output.cyclePowerDelayRange = new SOLNOTECRange { min = 1.0, max = 300.0, step = 1.0 };
            output.onOn = () => updateOutletState(mapping, outlet, true);
            output.onOff = () => updateOutletState(mapping, outlet, false);
            // Toggle inverts the bank's cached `isOn`, which `updateOutletDevice` keeps in step
            // with the outlet.
            output.onToggle = () => updateOutletState(mapping, outlet, !output.isOn);
            output.onCyclePower = () => cycleOutlet(mapping, outlet, output);

            SOLNOTECDeviceComponentLabel comp = remote.Capabilities.deviceComponentLabel;
            // The component label number is the outlet's 1-based index.
            comp.number = outlet.Index;
            comp.text = name;

            container.banks.Add(remote);
        }
        return controller;
    }

    void updateOutletState(Mapping mapping, UnifiOutlet outlet, bool state)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.updateOutletState}({outlet.ID}, {state})");
        // A direct switch first cancels any pending cycle timer for this outlet, so the timer
        // cannot switch it on later.
        removeOutletTimer(mapping, outlet.Index);

        ThreadPool.QueueUserWorkItem(_ => doSwitchOutlet(outlet, state));
    }

    void doSwitchOutlet(UnifiOutlet outlet, bool state)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.doSwitchOutlet}({outlet.ID}, {state})");
        try
        {
            if (_isDisposing) return;
            // A true state closes the outlet and a false state opens it.
            if (state) outlet.setClose();
            else outlet.setOpen();
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.updateOutletState, ex);
        }
    }

    void cycleOutlet(Mapping mapping, UnifiOutlet outlet, SOLNOTECPowerBank bank)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.cycleOutlet}({outlet.ID}, {bank.cyclePowerDelay})");

        // A pending cycle timer for the same outlet is disposed and replaced. The delay is clamped
        // to at least 1.0, so 0.5 becomes 1.0.
        lock (mapping.CycleTimers)
        {
            if (mapping.CycleTimers.TryGetValue(outlet.Index, out SOLNOTECTimer prev))
                prev.Dispose();

            mapping.CycleTimers[outlet.Index] = new SOLNOTECTimer(timer => onCycle(mapping, outlet, timer),
                Math.Max(1.0, bank.cyclePowerDelay), false, false)
            {
                onException = onException
            };
        }

        // The outlet is switched off on a pool thread; the timer started above switches it back
        // on.
        ThreadPool.QueueUserWorkItem(_ => doSwitchOutlet(outlet, false));
    }

    void onCycle(Mapping mapping, UnifiOutlet outlet, object timer)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.onCycle}({outlet.ID})");
        // The timer is removed from the map before switching on, so finished timers do not build
        // up.
        // A timer that a newer cycle or a direct switch has replaced or removed does nothing.
        lock (mapping.CycleTimers)
        {
            // Compared by identity, so a timer that was replaced or removed after it fired does
            // nothing.
            if (!mapping.CycleTimers.TryGetValue(outlet.Index, out SOLNOTECTimer current) || current != timer)
                return;
            // Re-enters the same lock, which `Monitor` allows. This disposes the timer that is
            // currently firing and removes it from the map.
            removeOutletTimer(mapping, outlet.Index);
        }

        // The switch-on happens outside the lock, so the network call does not block other timer
        // changes.
        doSwitchOutlet(outlet, true);
    }

    void removeOutletTimer(Mapping mapping, int index)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.removeOutletTimer}({mapping.Controller.MAC}, {index})");

        lock (mapping.CycleTimers)
        {
            if (mapping.CycleTimers.TryGetValue(index, out SOLNOTECTimer timer))
            {
                timer.Dispose();
            }

            mapping.CycleTimers.Remove(index);
        }
    }

    void updateNetworkDevice(SOLNOTECBaseDevice device)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.updateNetworkDevice}({device?.ID})");

        try
        {
            UnifiOutlet outlet = device as UnifiOutlet;
            // An outlet resolves to its parent UniFi device; a device announcement is used
            // directly.
            UnifiDevice iot = (outlet != null) ? outlet.Device : device as UnifiDevice;
            Mapping mapping = iot is null ? null : GetController(iot.ID);
            // Updates for controllers that were never paired are ignored.
            if (mapping == null)
            {
                return;
            }

            if (outlet != null)
            {
                updateOutletDevice(mapping, outlet);
            }
            else
            {
                refreshController(mapping);
            }
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.updateNetworkDevice, ex);
        }
    }

    void updateOutletDevice(Mapping mapping, UnifiOutlet outlet)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.updateNetworkDevice}() {outlet.ID}");
        CPLLCSDKPairedListRelays pair = mapping.PairedList;
        if (mapping.Power is not null)
        {
            SOLNOTECPowerControllerDevice control = mapping.PowerController;
            // The bank is matched by outlet ID. Outlets not present when the controller was built
            // are skipped.
            SOLNOTECBaseDevice bank = control.Capabilities.powerBankContainer.banks.FirstOrDefault(i => i.ID.Equals(outlet.ID));
            if (bank is null)
                return;
            bank.isAvailable = outlet.isAvailable;
            bank.Capabilities.powerBank.isOn = outlet.isOn;
            // Only the label text follows renames; the bank's `Name` keeps the value it was
            // created with.
            bank.Capabilities.deviceComponentLabel.text = getDeviceName(outlet);

            control.isAvailable = mapping.Controller.isAvailable;
            onUpdate(control);
        }
        else if (pair is not null)
        {
            // In relay mode the relay slot and its name are rewritten, and then the UniFi device
            // is pushed as updated.
            createChildBankDevice(mapping, pair, outlet);
            onUpdate(mapping.Controller);
        }
    }

    void refreshController(Mapping mapping)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.refreshController}({mapping.Controller.MAC}, {mapping.Controller.isAvailable})");

        SOLNOTECPowerControllerDevice control = mapping.PowerController;
        // Native mode needs both the model and the controller device; otherwise relay mode is
        // tried.
        if (mapping.Power is not null && control is not null)
        {
            control.isAvailable = mapping.Controller.isAvailable;
            control.Name = mapping.Controller.Name;
            onUpdate(control);
        }
        else if (mapping.PairedList is not null)
        {
            onUpdate(mapping.Controller);
        }
    }

    void createChildBankDevice(Mapping mapping, CPLLCSDKPairedListRelays relays, UnifiOutlet outlet)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.createChildBankDevice}({outlet.ID},{outlet.isOn}, {outlet.OutletName})");
        // Indices are 1-based in the range 1 to `RelayCount`. For example, with 8 relays, index 3
        // goes to slot 2 and index 9 is ignored.
        if ((outlet.Index < 1) || (outlet.Index > mapping.RelayCount))
        {
            return;
        }

        relays.setRelay(outlet.Index - 1, outlet);

        // `refreshNames` is called only when `setDeviceName` reports a change.
        if (relays.setDeviceName(outlet.Index - 1, getDeviceName(outlet)))
        {
            // Refresh the UI
            relays.refreshNames();
        }
    }

    string getDeviceName(UnifiOutlet item)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.getDeviceName}({item.ID}, {item.OutletName})");
        string name = (item.OutletName?.Trim() ?? string.Empty);
        // An empty name, or one equal to the parent device's name ignoring case, becomes "Outlet
        // N". For example, an outlet at index 4 named "pdu" on a device named "PDU" becomes
        // "Outlet 4".
        if (name == string.Empty || string.Equals(name, item.Device.Name?.Trim(), StringComparison.OrdinalIgnoreCase))
        {
            name = $"Outlet {item.Index}";
        }

        return name;
    }

    void onConnect(bool state)
    {
        onConsole?.Invoke($"Platform.{SOLNOTECLocalization.onConnect}({state})");
        try
        {
            // The connection state is ignored; every mapping is refreshed either way.
            foreach (Mapping mapping in ControllerList())
            {
                refreshController(mapping);
            }
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.Connect, ex);
        }
    }

    #region Extension Pairing
    /// <summary>
    /// Pair again to check for renames
    /// </summary>
    /// <param name="old"></param>
    /// <param name="device"></param>
    /// <returns></returns>
    protected override IPlatformExtension pairAgain(IPlatformExtension old, SOLNOTECBaseDevice device)
    {
        onConsole?.Invoke($"Platform.pairAgain({device?.ID})");

        try
        {
            lock (_pairingLock)
            {
                // Only extensions of the two types this class creates are rebuilt. Anything else,
                // or an unknown device, falls through to `base.pairAgain`.
                Mapping mapping = device is null ? null : GetController(device.ID);
                if (mapping is not null)
                {
                    if (old is CPLLCSDKPairedListRelays or CPLLCSDKPairedModel)
                    {
                        // Rebuilt from the current `useNativePower` setting, which also resets the
                        // mapping's mode fields.
                        return createExtension(mapping);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.PairAgain, ex);
        }

        return base.pairAgain(old, device);
    }

    protected override void onPairedAgain(IPlatformExtension old, IPlatformExtension fresh, SOLNOTECBaseDevice device)
    {
        onConsole?.Invoke($"Platform.onPairedAgain({device?.ID})");
        try
        {
            // The base runs first; then the mapping is pointed at the fresh extension that matches
            // its type.
            base.onPairedAgain(old, fresh, device);

            Mapping mapping = device is null ? null : GetController(device.ID);
            if (mapping is null) return;

            if (fresh is CPLLCSDKPairedListRelays paired)
            {
                mapping.PairedList = paired;
            }

            if (fresh is CPLLCSDKPairedModel power)
            {
                mapping.Power = power;
            }
        }
        catch (Exception e)
        {
            onException(SOLNOTECLocalization.onPairedAgain, e);
        }
    }

    #endregion

    /// <summary>
    /// One per UniFi device ID. CycleTimers holds pending cycle timers keyed by outlet index, and the
    /// dictionary itself is the lock for those timers.
    /// </summary>
    sealed class Mapping
    {
        /// <summary>
        /// The UniFi device whose ID keys this mapping.
        /// </summary>
        public UnifiDevice Controller;
        /// <summary>
        /// Set only in native power mode.
        /// </summary>
        public SOLNOTECPowerControllerDevice PowerController;
        /// <summary>
        /// Set only in relay mode.
        /// </summary>
        public CPLLCSDKPairedListRelays PairedList;
        /// <summary>
        /// The native power model, or null in relay mode.
        /// </summary>
        public CPLLCSDKPairedModel Power;
        /// <summary>
        /// The number of relays created in relay mode, which bounds the accepted outlet indices.
        /// </summary>
        public int RelayCount;
        public readonly Dictionary<int, SOLNOTECTimer> CycleTimers = new();
    }
}
