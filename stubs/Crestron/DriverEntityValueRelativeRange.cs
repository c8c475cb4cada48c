// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // The step by which a property may be raised or lowered
    public class DriverEntityValueRelativeRange
    {
        public DriverEntityValueRelativeRange(double? increment)
        {
            Increment = increment;
        }

        public double? Increment { get; }
    }
}
