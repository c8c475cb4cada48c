// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // For an entity with nothing to configure
    public sealed class NoConfigurationController : DriverConfigurationController
    {
        public static NoConfigurationController Instance { get; } = new NoConfigurationController();

        private NoConfigurationController()
        {
        }
    }
}
