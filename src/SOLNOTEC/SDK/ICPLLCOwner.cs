using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK
{
    // The entity a device model or capability set publishes its properties and commands on
    public partial interface ICPLLCOwner
    {
        IDictionary<string, ICPLLCProperty> Properties { get; }
        // The range and value-list types the properties refer to, apart from the properties, so
        // a type and the property that uses it may share a key
        IDictionary<string, ICPLLCProperty> Types { get; }
        IDictionary<string, SOLNOTECAction> Actions { get; }
        BaseDriverEntity Entity { get; }
        CPLLCSDKDeviceSettings Settings { get; }
        bool isTesting { get; }
        bool isLicensed { get; }
        CPLLCIO Definition { get; }

        void startPolling();
        void stopPolling();
        void beginExtension(bool ui, bool option);
        void endExtension(DelegateDataDrivenConfigurationController.ApplyConfigurationItemValuesFunc func);
    }
}
