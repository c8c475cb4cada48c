#region

using System;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;

#endregion

namespace SOLNOTEC.SDK.Platform;

/// <summary>
/// Extension that pairs one device to the host through a device model; the model's capabilities
/// become the entity's properties, commands and child entities.
/// </summary>
public class CPLLCSDKPairedModel : CPLLCSDKPlatformExtension
{
    readonly CPLLCSDKDeviceModel model;

    /// <summary>
    /// The form PlatformPair.CreatePairedObject builds: a power controller.
    /// </summary>
    public CPLLCSDKPairedModel(CPLLCSDKPlatform owner, SOLNOTECBaseDevice device, bool testing)
        : this(owner, device, DeviceUxCategory.PowerController, e => new SOLNOTECPowerControllerModel(e), testing)
    {
    }

    public CPLLCSDKPairedModel(CPLLCSDKPlatform owner, SOLNOTECBaseDevice device, DeviceUxCategory category, Func<CPLLCSDKPairedModel, CPLLCSDKDeviceModel> modelFactory, bool testing)
        : base(owner, device.ID)
    {
        Device = device;
        UxCategory = category;
        isTesting = testing;
        Settings.isTesting = testing;

        model = modelFactory(this);
        model.setOutput(onConsole, onException);
        disposeWrapper = model.Dispose;
    }

    public override void Link()
    {
        model.Link();
    }

    public override void updateDevice(SOLNOTECBaseDevice device)
    {
        model.Update();
    }

    /// <summary>
    /// A licence change reaches the device model, which sets Is Online and the capabilities' children.
    /// </summary>
    protected override void onIsLicensed()
    {
        model.licenseStateChanged(true);
    }

    protected override void onLicenseExpired()
    {
        model.licenseStateChanged(false);
    }
}
