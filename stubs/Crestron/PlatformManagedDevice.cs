// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // A device a platform exposes as one of its own children
    public class PlatformManagedDevice
    {
        public PlatformManagedDevice(DeviceUxCategory category, string name, string manufacturer, string model, string serialNumber)
        {
            Category = category;
            Name = name;
            Manufacturer = manufacturer;
            Model = model;
            SerialNumber = serialNumber;
        }

        public DeviceUxCategory Category { get; }
        public string Name { get; }
        public string Manufacturer { get; }
        public string Model { get; }
        public string SerialNumber { get; }
    }
}
