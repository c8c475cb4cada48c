#region

using System.Collections.Generic;
using System.Linq;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;

#endregion

namespace SOLNOTEC.SDK.Platform;

/// <summary>
/// Extension that pairs a device as a fixed list of relays. Each slot holds the relay's device and
/// its name; the names of the slots that hold a relay are published to the host as the list
/// property "relays".
/// </summary>
public class CPLLCSDKPairedListRelays : CPLLCSDKPlatformExtension
{
    const string relaysKey = "relays";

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

        if (!Properties.TryGetValue(relaysKey, out ICPLLCProperty property))
            Properties[relaysKey] = property = new SOLNOTECPropertyList<string>(this, relaysKey, null, DriverEntityValueType.List);
        ((SOLNOTECPropertyList<string>)property).Value = value;
    }

    public override void Link()
    {
        refreshNames();
    }

    public override void updateDevice(SOLNOTECBaseDevice device)
    {
        refreshNames();
    }
}
