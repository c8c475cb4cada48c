// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
using System.Collections.Generic;

namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // A controller the host drives with the values of the configuration items
    public abstract class DataDrivenConfigurationController : DriverConfigurationController
    {
        public enum ApplyConfigurationAction
        {
            GET_VALUES,
            VALUES_CHANGED,
            APPLY
        }

        // Null means no errors
        public abstract ConfigurationItemErrors ApplyConfigurationItems(ApplyConfigurationAction action, string stepId, IDictionary<string, DriverEntityValue> values);
    }
}
