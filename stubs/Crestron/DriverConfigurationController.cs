// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // What every configuration controller of an entity shares
    public abstract class DriverConfigurationController
    {
    }
}
