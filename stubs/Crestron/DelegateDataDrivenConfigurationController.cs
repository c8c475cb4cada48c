// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
using System.Collections.Generic;

namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // A data-driven controller that hands the values to the driver's function
    public class DelegateDataDrivenConfigurationController : DataDrivenConfigurationController
    {
        public delegate ConfigurationItemErrors ApplyConfigurationItemValuesFunc(ApplyConfigurationAction action, string stepId, IDictionary<string, DriverEntityValue> values);

        private readonly ApplyConfigurationItemValuesFunc apply;

        // The driver passes its configuration definition first and null for the last two
        public DelegateDataDrivenConfigurationController(object definition, ApplyConfigurationItemValuesFunc apply, object third, object fourth)
        {
            Definition = definition;
            this.apply = apply;
        }

        public object Definition { get; }

        public override ConfigurationItemErrors ApplyConfigurationItems(ApplyConfigurationAction action, string stepId, IDictionary<string, DriverEntityValue> values)
        {
            return apply(action, stepId, values);
        }
    }
}
