// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // A child entity as published to the host, with the controller that configures it
    public class ConfigurableDriverEntity
    {
        public ConfigurableDriverEntity(string controllerId, BaseDriverEntity entity, DriverConfigurationController configurationController)
        {
            ControllerId = controllerId;
            Entity = entity;
            ConfigurationController = configurationController;
        }

        public string ControllerId { get; }
        public BaseDriverEntity Entity { get; }
        public DriverConfigurationController ConfigurationController { get; }
    }
}
