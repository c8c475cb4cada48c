#region

using System;
using System.Collections.Generic;
using System.Linq;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.EntityModel;
using SOLNOTEC.SDK.Extension;
using SOLNOTEC.SDK.Platform.Interfaces;
using SOLNOTEC.Support;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;

#endregion

namespace SOLNOTEC.SDK.Platform;

/// <summary>
/// Base of a platform driver. It keeps the configuration model, retries a failed link, and hands
/// each paired device to the host as a child entity at the end of an announcement batch.
/// </summary>
public class CPLLCSDKPlatform : CPLLCSDKExtensionBase
{
    /// <summary>
    /// Seconds before a failed link is tried again.
    /// </summary>
    const double relinkSeconds = 30;
    const string managedDevicesKey = "managedDevices";

    readonly PlatformPair identity;
    readonly Dictionary<string, CPLLCSDKDeviceProperty> deviceProperties = new();
    /// <summary>
    /// Paired extensions by device ID; the dictionary is also the lock for published and errors.
    /// </summary>
    readonly Dictionary<string, Paired> paired = new();
    readonly Dictionary<string, string> errors = new();

    CPLLCIO io;
    SOLNOTECTimer relink;
    bool linked;
    volatile bool disposing;

    protected CPLLCSDKPlatform(DriverControllerCreationArgs args, DriverImplementationResources resources, SOLNOTECBaseDevice device, string platformNamespace, string deviceTypeName)
        : base(args, resources, platformNamespace)
    {
        identity = new PlatformPair(platformNamespace, deviceTypeName);
        Device = device;
    }

    #region Identity and configuration model
    public string getUniqueId() => ControllerId;

    public string getUuid() => identity.Object;

    public void setIO(CPLLCIO value) => io = value;

    public CPLLCIO getIO() => io;

    public IDictionary<string, CPLLCSDKDeviceProperty> getDeviceProperties() => deviceProperties;

    public IDictionary<string, ICPLLCProperty> getProperties() => Properties;

    public bool useNativePower => getIO()?.getBool(SOLNOTECLocalization.NativePower) ?? false;

    /// <summary>
    /// Stores the values the host sends. A value counts as changed when it differs from the one
    /// stored before, so a repeated GET_VALUES changes nothing.
    /// </summary>
    protected override ConfigurationItemErrors ApplyConfigurationItems(DataDrivenConfigurationController.ApplyConfigurationAction action, string stepId, IDictionary<string, DriverEntityValue?> values)
    {
        lock (deviceProperties)
        {
            foreach (CPLLCSDKDeviceProperty item in deviceProperties.Values)
                item.Changed = false;

            foreach (KeyValuePair<string, DriverEntityValue?> value in values ?? new Dictionary<string, DriverEntityValue?>())
            {
                string text = value.Value?.StringValue;
                if (!deviceProperties.TryGetValue(value.Key, out CPLLCSDKDeviceProperty item))
                    deviceProperties[value.Key] = item = new CPLLCSDKDeviceProperty();
                item.Changed = item.Value != text;
                item.Value = text;
            }
        }

        return null;
    }

    /// <summary>
    /// The errors reported since the last configuration call, or null when there are none. The
    /// link runs on its own thread, so its errors come back with the next call.
    /// </summary>
    protected ConfigurationItemErrors handleApplyConfigurationItemsReturn()
    {
        lock (paired)
        {
            if (errors.Count == 0) return null;
            ConfigurationItemErrors result = new ConfigurationItemErrors();
            foreach (KeyValuePair<string, string> error in errors)
                result[error.Key] = error.Value;
            errors.Clear();
            return result;
        }
    }

    void report(string key, string message)
    {
        onConsole?.Invoke($"CPLLCSDKPlatform.report({key}, {message})");
        lock (paired)
        {
            errors[key] = message;
        }
    }

    protected void onError(string message) => report(string.Empty, message);

    protected void invalidIPAddress() => report(SOLNOTECLocalization.Host, SOLNOTECLocalization.InvalidAddress);

    protected void invalidUsernamePassword() => report(SOLNOTECLocalization.Password, SOLNOTECLocalization.InvalidLogin);

    /// <summary>
    /// The platform's licence change is handed on to every paired extension.
    /// </summary>
    public override void licenseStateChanged(bool state)
    {
        base.licenseStateChanged(state);
        foreach (Paired item in pairedList())
            (item.Extension as CPLLCSDKPlatformExtension)?.onLicenseStateChanged(state);
    }

    /// <summary>
    /// The host turns debugging on or off; handleDebug hands it to every paired extension.
    /// </summary>
    public virtual void onDebuggingStateChange(bool state)
    {
        isTesting = state;
        handleDebug();
    }

    protected virtual void handleDebug()
    {
        foreach (Paired item in pairedList())
            item.Extension.onDebuggingStateChange(isTesting);
    }
    #endregion

    #region Linking
    /// <summary>
    /// A link attempt finished. The first one only records it; after a relink every paired device
    /// is paired again, so renames reach the host.
    /// </summary>
    protected void linkDone()
    {
        onConsole?.Invoke("CPLLCSDKPlatform.linkDone()");
        relink?.Dispose();
        relink = null;

        if (!linked)
        {
            linked = true;
            return;
        }

        foreach (Paired item in pairedList().Where(i => i.Published))
        {
            IPlatformExtension fresh = pairAgain(item.Extension, item.Device);
            if (fresh is not null && fresh != item.Extension)
                onPairedAgain(item.Extension, fresh, item.Device);
        }
    }

    /// <summary>
    /// Runs retry once after the relink delay, unless the platform is disposed first.
    /// </summary>
    protected void linkAgain(Action retry)
    {
        onConsole?.Invoke("CPLLCSDKPlatform.linkAgain()");
        if (disposing) return;
        relink?.Dispose();
        relink = new SOLNOTECTimer(_ => retry(), relinkSeconds, false, false) { onException = onException };
    }
    #endregion

    #region Paired devices
    /// <summary>
    /// True when the device is already paired.
    /// </summary>
    protected bool filterPairedDevice(SOLNOTECBaseDevice device)
    {
        lock (paired)
        {
            return device is null || paired.ContainsKey(device.ID);
        }
    }

    /// <summary>
    /// Records the extension for the device; it reaches the host with the next onEnd.
    /// </summary>
    protected void establishPairedDevice(IPlatformExtension ext, SOLNOTECBaseDevice device, DeviceUxCategory category)
    {
        onConsole?.Invoke($"CPLLCSDKPlatform.establishPairedDevice({device.ID}, {category})");
        ext.UxCategory = category;
        ext.onExtensionConsole += toConsole;
        ext.onExtensionException += onException;
        lock (paired)
        {
            paired[device.ID] = new Paired { Extension = ext, Device = device };
        }
    }

    /// <summary>
    /// End of an announcement batch: the devices paired since the last batch are handed to the
    /// host and linked.
    /// </summary>
    protected void onEnd()
    {
        List<Paired> fresh;
        lock (paired)
        {
            if (disposing) return;
            fresh = paired.Values.Where(i => !i.Published).ToList();
            fresh.ForEach(i => i.Published = true);
        }

        if (fresh.Count == 0) return;
        onConsole?.Invoke($"CPLLCSDKPlatform.onEnd() {fresh.Count} paired");

        publish(fresh.Select(i => i.Extension), new List<string>());
        foreach (Paired item in fresh)
        {
            item.Extension.Link();
            item.Linked = true;
        }
    }

    /// <summary>
    /// Pushes a changed device to its paired extension, once it is linked.
    /// </summary>
    protected void onUpdate(SOLNOTECBaseDevice device)
    {
        Paired item;
        lock (paired)
        {
            if (device is null || !paired.TryGetValue(device.ID, out item) || !item.Linked) return;
        }

        item.Extension.updateDevice(device);
    }

    protected virtual IPlatformExtension pairAgain(IPlatformExtension old, SOLNOTECBaseDevice device)
    {
        return PlatformPair.CreatePairedObject(old.GetType().Name, this, device, isTesting) as IPlatformExtension;
    }

    /// <summary>
    /// Swaps the fresh extension in for the old one, with the host too. The fresh extension's
    /// device, built anew from the current one, is what the host is told of from then on.
    /// </summary>
    protected virtual void onPairedAgain(IPlatformExtension old, IPlatformExtension fresh, SOLNOTECBaseDevice device)
    {
        onConsole?.Invoke($"CPLLCSDKPlatform.onPairedAgain({device.ID})");
        fresh.UxCategory = old.UxCategory;
        fresh.onExtensionConsole += toConsole;
        fresh.onExtensionException += onException;
        Paired item = new Paired { Extension = fresh, Device = (fresh as CPLLCSDKExtensionBase)?.Device ?? device, Published = true };
        lock (paired)
        {
            paired[device.ID] = item;
        }

        publish(new[] { fresh }, new List<string> { ((BaseDriverEntity)old).ControllerId });
        old.Dispose();
        fresh.Link();
        item.Linked = true;
    }

    /// <summary>
    /// Hands the extensions to the host as child entities, withdraws the removed ones, and
    /// publishes what each paired child is in the property "managedDevices".
    /// </summary>
    void publish(IEnumerable<IPlatformExtension> add, List<string> removeIds)
    {
        publishChildren(add.Select(e => new ConfigurableDriverEntity(((BaseDriverEntity)e).ControllerId, (BaseDriverEntity)e, NoConfigurationController.Instance)).ToList(), removeIds);

        Dictionary<string, PlatformManagedDevice> devices = pairedList().Where(i => i.Published).ToDictionary(i => ((BaseDriverEntity)i.Extension).ControllerId,
            i => new PlatformManagedDevice(i.Extension.UxCategory, i.Device.Name, i.Device.Manufacturer, i.Device.Model, i.Device.SerialNumber));
        if (!Properties.TryGetValue(managedDevicesKey, out ICPLLCProperty property))
            Properties[managedDevicesKey] = property = new SOLNOTECProperty<Dictionary<string, PlatformManagedDevice>>(this, managedDevicesKey, null, null, null, null, false, true, false, null, null, null, null, null);
        ((SOLNOTECProperty<Dictionary<string, PlatformManagedDevice>>)property).Value = devices;
    }

    List<Paired> pairedList()
    {
        lock (paired)
        {
            return paired.Values.ToList();
        }
    }
    #endregion

    public override void Dispose()
    {
        disposing = true;
        relink?.Dispose();
        foreach (Paired item in pairedList())
            item.Extension.Dispose();
        lock (paired)
        {
            paired.Clear();
        }

        base.Dispose();
    }

    sealed class Paired
    {
        public IPlatformExtension Extension;
        public SOLNOTECBaseDevice Device;
        public bool Published;
        public volatile bool Linked;
    }
}
