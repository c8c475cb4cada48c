// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // One entry of a property's list of allowed values
    public class DriverEntityAvailableValue
    {
        public DriverEntityAvailableValue(string value, string label)
        {
            Value = value;
            Label = label;
        }

        public string Value { get; }
        public string Label { get; }
    }
}
