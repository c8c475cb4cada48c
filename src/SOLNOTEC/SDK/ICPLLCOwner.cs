using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK
{
    // The entity a device model or capability set publishes its properties and commands on
    public partial interface ICPLLCOwner
    {
        IDictionary<string, ICPLLCProperty> Properties { get; }
        IDictionary<string, SOLNOTECAction> Actions { get; }
        BaseDriverEntity Entity { get; }
        CPLLCSDKDeviceSettings Settings { get; }
        bool isTesting { get; }
        bool isLicensed { get; }
        CPLLCIO nd { get; }

        void startPolling();
        void stopPolling();
        void beginExtension(bool ui, bool option);
        void endExtension(DelegateDataDrivenConfigurationController.ApplyConfigurationItemValuesFunc func);
    }
}
