// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // One value handed in by the host: a command argument or a configuration value
    public class DriverEntityValue
    {
        public DriverEntityValue(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public string StringValue => Value as string ?? (Value == null ? null : System.Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture));

        // A command handler casts an argument to the type it expects
        public static explicit operator string(DriverEntityValue value) => value?.StringValue;
        public static explicit operator double(DriverEntityValue value) => System.Convert.ToDouble(value.Value, System.Globalization.CultureInfo.InvariantCulture);
    }
}
