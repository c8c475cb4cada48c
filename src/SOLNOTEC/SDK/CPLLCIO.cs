using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass;

namespace SOLNOTEC.SDK
{
    // The configuration an entity offers the host: its steps and its items' values by key
    public partial class CPLLCIO
    {
        // Key of the item that holds a device's polling interval in seconds
        public const string PollingKey = "Polling";

        private readonly List<string> _Steps = new List<string>();
        public IList<string> Steps { get { return _Steps; } }

        /// <summary>
        /// Each item starts at its default; the host's values replace it.
        /// </summary>
        private readonly Dictionary<string, object> _Values = new Dictionary<string, object>();
        public IDictionary<string, object> Values { get { return _Values; } }

        public CPLLCIO()
        {
        }

        public void addStep(string title)
        {
            _Steps.Add(title);
        }

        /// <summary>
        /// Offers the device's polling interval, starting at its current one. The driver passes
        /// false for the flag.
        /// </summary>
        public void addPolling(SOLNOTECBaseDevice device, bool advanced)
        {
            _Values[PollingKey] = device.pollingSeconds;
        }

        public static DriverEntityAvailableValue CreateAvailableValue(string value, string label)
        {
            return new DriverEntityAvailableValue(value, label);
        }
    }
}
