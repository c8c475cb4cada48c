// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // The errors a configuration callback reports; null stands for none
    public class ConfigurationItemErrors
    {
    }
}
