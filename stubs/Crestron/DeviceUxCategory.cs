// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // How the host shows a device
    public enum DeviceUxCategory
    {
        PowerController,
        PoolTab,
        SpaTab
    }
}
