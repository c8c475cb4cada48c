#region

using SOLNOTEC.SDK.EntityModel;

#endregion

namespace SOLNOTEC.SDK.Platform;

/// <summary>
/// Device model of a paired power controller: the paired device's power bank container publishes
/// one child entity per bank.
/// </summary>
public class SOLNOTECPowerControllerModel : CPLLCSDKDeviceModel
{
    public SOLNOTECPowerControllerModel(CPLLCSDKPairedModel owner) : base(owner, owner.Device)
    {
    }
}
