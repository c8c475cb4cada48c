// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // Numeric bounds of a property
    public class DriverEntityValueRange
    {
        public DriverEntityValueRange(double? minimum, double? maximum, double? step)
        {
            Minimum = minimum;
            Maximum = maximum;
            Step = step;
        }

        public double? Minimum { get; }
        public double? Maximum { get; }
        public double? Step { get; }
    }
}
