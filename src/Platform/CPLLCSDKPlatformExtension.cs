/*
 * Base class for extensions owned by a `CPLLCSDKPlatform`. The constructor records the owner,
 * routes `onConsole` output to `onExtensionConsole` subscribers and starts out licensed and
 * enabled. Errors are not handled here; they are forwarded to `onExtensionException`. `Dispose`
 * cleans up once: it stops polling, runs `disposeWrapper` and then disposes the base. Applying
 * configuration marks the extension as applied, and license changes are routed to
 * `onLicenseExpired` or `onIsLicensed`.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK.Extension;
using SOLNOTEC.SDK.Platform.Interfaces;
using Crestron.DeviceDrivers.EntityModel.Configuration;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK.EntityModel;
using static SOLNOTEC.SDK.Definitions;

#endregion

namespace SOLNOTEC.SDK.Platform;

public class CPLLCSDKPlatformExtension : CPLLCSDKExtensionBase, IPlatformDevice, IPlatformExtension, IDisposable
{
    CPLLCSDKPlatform platform;

    /// <summary>
    /// Logging event for indication of one sort or another
    /// </summary>
    public event sendString onExtensionConsole;


    public event sendException onExtensionException;

    DeviceUxCategory device_category;

    public DeviceUxCategory UxCategory
    {
        get
        {
            return device_category;
        }

        set
        {
            device_category = value;
        }
    }

    bool applied;

    public bool hasApplied => applied;
    internal void setApplied(bool state)
    {
        applied = state;
    }

    internal protected Func<bool, IPlatformExtension> remake;
    protected Action disposeWrapper;

    int disposed;

    /// <summary>
    /// The base receives the owner's unique id and uuid plus this extension's id. A failure in
    /// setup is reported through `onException` rather than thrown.
    /// </summary>
    protected CPLLCSDKPlatformExtension(CPLLCSDKPlatform owner, string id) : base(owner.getUniqueId(), owner.getUuid(), id)
    {
        try
        {
            setOwner(owner);
            // Console output now reaches outside listeners only through `onSDKExtensionConsole`
            // and the `onExtensionConsole` event.
            onConsole = onSDKExtensionConsole;
            Settings.isExtension = false;
            isLicensed = true;
            isEnabled = true;
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.Internal, ex);
        }
    }

    internal CPLLCSDKPlatform getOwner()
    {
        return platform;
    }

    internal void setOwner(CPLLCSDKPlatform owner)
    {
        platform = owner;
    }

    public override void onException(string area, Exception ex)
    {
        onExtensionException?.Invoke(area, ex);
    }

    public override void Dispose()
    {
        onConsole?.Invoke(SOLNOTECLocalization.Dispose + " " + ControllerId);
        // The exchange makes the cleanup below run once, even when `Dispose` is called again or
        // concurrently. The console line above is still written on every call.
        if (Interlocked.Exchange(ref disposed, 1) != 0) return;
        try
        {
            // Dispose of objects
            stopPolling();
            disposeWrapper?.Invoke();
        }
        catch (Exception ex)
        {
            onException(SOLNOTECLocalization.Dispose, ex);
        }

        base.Dispose();
    }

    /// <summary>
    /// Poll the device for changes
    /// </summary>
    public virtual void Update()
    {
        onUpdate();
    }

    public virtual void Link()
    {
    }
    public virtual void Trigger(string user)
    {
    }
    public virtual void updateDevice(SOLNOTECBaseDevice device)
    {
    }
    public virtual void onDebuggingStateChange(bool state)
    {
        isTesting = state;
        Settings.isTesting = state;
    }

    public virtual void onPlatformDisconnect()
    {
        stopPolling();
    }


    #region Devices
    /// <summary>
    /// Polling is scoped to the owning platform rather than to this extension instance.
    /// </summary>
    public override object pollingScope => getOwner();
    #endregion

    protected override ConfigurationItemErrors ApplyConfigurationItems(
        DataDrivenConfigurationController.ApplyConfigurationAction action, string stepId,
        IDictionary<string, DriverEntityValue?> values)
    {
        // The flag is set before delegating, so `hasApplied` becomes true even when the base
        // reports configuration errors.
        setApplied(true);
        return base.ApplyConfigurationItems(action, stepId, values);
    }

    public void onLicenseStateChanged(bool state)
    {
        onConsole?.Invoke($"CPLLCSDKPlatformExtension.onLicenseStateChanged({state})");
        isLicensed = state;
        // A false state calls `onLicenseExpired`, and a true state calls `onIsLicensed`.
        if (!isLicensed)
            onLicenseExpired();
        else
            onIsLicensed();
    }

    void onSDKExtensionConsole(string value)
    {
        onExtensionConsole?.Invoke(value);
    }
}
