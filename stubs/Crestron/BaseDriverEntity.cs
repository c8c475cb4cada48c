// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // A driver entity as the host sees it: its controller id, its property values, its commands and
    // the child entities it has published
    public abstract class BaseDriverEntity
    {
        private readonly Dictionary<string, ConfigurableDriverEntity> childEntities = new Dictionary<string, ConfigurableDriverEntity>();

        protected BaseDriverEntity(string controllerId)
        {
            ControllerId = controllerId;
        }

        public string ControllerId { get; }

        public PropertyChangeTracker PropertyChangeTracker { get; } = new PropertyChangeTracker();

        // The host reads the entity's properties and commands again when this is raised
        public event EventHandler DefinitionChanged;

        public void RaiseDefinitionChangedEvent()
        {
            DefinitionChanged?.Invoke(this, EventArgs.Empty);
        }

        // The host reads a property value by its key
        public abstract object GetPropertyValue(string key);

        // The host reads a range or value-list type, which properties refer to, by its key
        public abstract object GetTypeValue(string key);

        // The host runs a command by its name
        public abstract object ExecuteCommand(string name, IDictionary<string, DriverEntityValue> parameters);

        // The child entities published so far, for the host to list
        public IList<ConfigurableDriverEntity> ChildEntities
        {
            get
            {
                lock (childEntities)
                {
                    return childEntities.Values.ToList();
                }
            }
        }

        // Publishes child entities to the host and withdraws the listed controller ids
        protected void UpdateChildEntities(IEnumerable<ConfigurableDriverEntity> added, IEnumerable<string> removedControllerIds)
        {
            lock (childEntities)
            {
                foreach (string controllerId in removedControllerIds)
                {
                    childEntities.Remove(controllerId);
                }

                foreach (ConfigurableDriverEntity entity in added)
                {
                    childEntities[entity.ControllerId] = entity;
                }
            }
        }
    }
}
