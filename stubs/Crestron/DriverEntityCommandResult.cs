// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // What a command reports back to the host when it could not run
    public enum DriverEntityCommandResult
    {
        Success,
        Failure
    }
}
