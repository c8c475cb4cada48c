using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.Extension;

namespace SOLNOTEC.SDK
{
    // What an owner offers the extension UI drawn on it
    public partial interface ICPLLCOwner
    {
        CPLLCSDKExtensionBase Base { get; }
        DataDrivenConfigurationController ConfigurationController { get; }
        bool isEnabled { get; set; }
        bool isInitialized { get; set; }
        bool initializing { get; }
    }
}
