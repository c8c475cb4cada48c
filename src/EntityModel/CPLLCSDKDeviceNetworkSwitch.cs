/*
 * Limits the device model to network switch devices; the constructor hands owner and device to the
 * base and adds no behavior.
 */
using SOLNOTEC.BaseClass;

using Crestron.DeviceDrivers.SDK.EntityModel.Capabilities;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    public class CPLLCSDKDeviceNetworkSwitch : CPLLCSDKDeviceModel
    {
        public CPLLCSDKDeviceNetworkSwitch(ICPLLCOwner owner,SOLNOTECNetworkSwitchDevice device) : base(owner,device)
        {
        }
    }
}
