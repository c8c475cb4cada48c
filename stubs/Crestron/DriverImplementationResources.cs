// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.SDK
{
    // The host resources handed to a driver it constructs
    public class DriverImplementationResources
    {
    }
}
