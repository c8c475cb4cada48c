// Stand-in for the Crestron Home driver SDK (host program, not rebuilt): written from the driver's calls.
using System;
using System.Collections.Generic;

namespace Crestron.DeviceDrivers.EntityModel.Data
{
    // Tells the host which property values changed; inside a batch the changes go out together when
    // the batch is disposed
    public class PropertyChangeTracker : IDisposable
    {
        private readonly List<string> changed = new List<string>();
        private int batches;

        // Raised with the keys of the changed properties
        public event Action<IList<string>> PropertiesChanged;

        // The driver always passes false; what the flag selects is not visible from the driver
        public IDisposable StartBatchedUpdate(bool flag)
        {
            lock (changed)
            {
                batches++;
            }
            return this;
        }

        public void PropertyChanged(string key)
        {
            lock (changed)
            {
                if (!changed.Contains(key))
                {
                    changed.Add(key);
                }
            }
            send();
        }

        // Ends the innermost batch
        public void Dispose()
        {
            lock (changed)
            {
                if (batches > 0)
                {
                    batches--;
                }
            }
            send();
        }

        private void send()
        {
            List<string> keys;
            lock (changed)
            {
                if (batches > 0 || changed.Count == 0)
                {
                    return;
                }
                keys = new List<string>(changed);
                changed.Clear();
            }
            PropertiesChanged?.Invoke(keys);
        }
    }
}
