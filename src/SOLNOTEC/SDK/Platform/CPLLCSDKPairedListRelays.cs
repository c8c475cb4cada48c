#region

using System;
using System.Collections.Generic;
using System.Linq;
using SOLNOTEC.BaseClass;
using SOLNOTEC.Devices;
using SOLNOTEC.SDK.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;

#endregion

namespace SOLNOTEC.SDK.Platform;

/// <summary>
/// Extension that pairs a device as a fixed list of relays. Each slot holds the relay's device and
/// its name; the names of the slots that hold a relay are published to the host as the list
/// property "relays", their states (true when closed, that is on) in the same order as "states",
/// and the device's availability as "Is Online". The commands "on" and "off" close or open the
/// relay named by their parameter "relay".
/// </summary>
public class CPLLCSDKPairedListRelays : CPLLCSDKPlatformExtension
{
    const string relaysKey = "relays";
    const string statesKey = "states";
    const string onlineKey = "Is Online";
    const string relayParameter = "relay";

    readonly SOLNOTECBaseDevice[] relays;
    readonly string[] names;
    readonly bool publishNames;

    /// <summary>
    /// Slots without a given name are called item and their 1-based number, e.g. "Power 2".
    /// </summary>
    public CPLLCSDKPairedListRelays(CPLLCSDKPlatform owner, SOLNOTECBaseDevice device, string item, int count, bool testing, string[] initialNames, bool publishNames)
        : base(owner, device.ID)
    {
        Device = device;
        isTesting = testing;
        Settings.isTesting = testing;
        this.publishNames = publishNames;

        relays = new SOLNOTECBaseDevice[count];
        names = Enumerable.Range(0, count).Select(i => initialNames != null && i < initialNames.Length ? initialNames[i] : $"{item} {i + 1}").ToArray();
    }

    public void setRelay(int slot, SOLNOTECBaseDevice relay)
    {
        lock (relays)
        {
            relays[slot] = relay;
        }
    }

    /// <summary>
    /// True when the slot's name changed.
    /// </summary>
    public bool setDeviceName(int slot, string name)
    {
        lock (relays)
        {
            if (names[slot] == name) return false;
            names[slot] = name;
            return true;
        }
    }

    public void refreshNames()
    {
        if (!publishNames) return;
        List<string> value;
        lock (relays)
        {
            value = names.Where((name, slot) => relays[slot] != null).ToList();
        }

        publish(relaysKey, value, () => new SOLNOTECPropertyList<string>(this, relaysKey, null, DriverEntityValueType.List));
    }

    /// <summary>
    /// Sets the property's value, making the property the first time.
    /// </summary>
    void publish<T>(string key, T value, Func<SOLNOTECProperty<T>> create)
    {
        if (!Properties.TryGetValue(key, out ICPLLCProperty property))
            Properties[key] = property = create();
        ((SOLNOTECProperty<T>)property).Value = value;
    }

    /// <summary>
    /// The names, the relay states and Is Online, which holds while licensed and available.
    /// </summary>
    void refresh()
    {
        refreshNames();
        List<bool> states;
        lock (relays)
        {
            states = relays.Where(relay => relay != null).Select(relay => (relay as UnifiOutlet)?.isOn ?? false).ToList();
        }

        publish(statesKey, states, () => new SOLNOTECPropertyList<bool>(this, statesKey, null, DriverEntityValueType.List));
        publish(onlineKey, isLicensed && Device.isAvailable,
            () => new SOLNOTECProperty<bool>(this, onlineKey, null, null, null, null, false, true, false, null, null, null, null, null));
    }

    /// <summary>
    /// Closes (on) or opens (off) the named relay at its device. Like the capabilities' commands,
    /// it does nothing unless licensed and available; an unknown name or a refused switch fails.
    /// </summary>
    void addSwitch(string key, bool close)
    {
        SOLNOTECAction action = new(this, key, null) { onConsole = onConsole, onException = onException };
        action.addParameter<string>(relayParameter);
        action.onExecute = (name, parameters) =>
        {
            if (!isLicensed || !Device.isAvailable) return null;
            string relay = SOLNOTECAction.getParameter<string>(parameters, relayParameter);
            UnifiOutlet outlet;
            lock (relays)
            {
                outlet = relays.Where((device, slot) => names[slot] == relay).OfType<UnifiOutlet>().FirstOrDefault();
            }

            return outlet != null && (close ? outlet.setClose() : outlet.setOpen()) ? null : DriverEntityCommandResult.Failure;
        };
        action.Create(false, false);
    }

    public override void Link()
    {
        addSwitch("on", true);
        addSwitch("off", false);
        refresh();
        RaiseDefinitionChangedEvent();
    }

    public override void updateDevice(SOLNOTECBaseDevice device)
    {
        refresh();
    }

    protected override void onIsLicensed()
    {
        refresh();
    }

    protected override void onLicenseExpired()
    {
        refresh();
    }
}
