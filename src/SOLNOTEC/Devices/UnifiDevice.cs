using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using SOLNOTEC.BaseClass;

namespace SOLNOTEC.Devices
{
    // A UniFi device (switch, power strip, access point), identified by its normalized mac
    public class UnifiDevice : SOLNOTECBaseDevice
    {
        private readonly object lockObject = new object();
        private JObject raw = new JObject();

        private readonly SOLNOTECUnifiNetwork _network;
        internal SOLNOTECUnifiNetwork network { get { return _network; } }

        private readonly string _mac;
        public string MAC { get { return _mac; } }

        // The controller's object id: _id in login mode, id in API key mode
        private string _deviceId = string.Empty;
        public string DeviceId { get { return _deviceId; } }

        private int _portCount;
        public int PortCount { get { return _portCount; } }

        private int _outletCount;
        public int OutletCount { get { return _outletCount; } }

        private readonly List<UnifiPort> _ports = new List<UnifiPort>();
        public List<UnifiPort> Ports { get { return _ports; } }

        private readonly List<UnifiOutlet> _outlets = new List<UnifiOutlet>();
        public List<UnifiOutlet> Outlets { get { return _outlets; } }

        public UnifiDevice(SOLNOTECUnifiNetwork network, string mac)
        {
            _network = network;
            _mac = mac;
            ID = mac;
            Name = mac;
            Manufacturer = "Ubiquiti";
        }

        // A field of the last stat/device or device:sync object
        public JToken getRaw(string key)
        {
            lock (lockObject)
                return raw[key];
        }

        // Stores a stat/device or device:sync object, true when a shown value changed
        public bool updateRaw(JObject item)
        {
            lock (lockObject)
                raw = item;
            // A device without a name shows its model; state 1 is connected
            return apply(UnifiJson.getString(item, "_id", DeviceId), UnifiJson.getString(item, "name", UnifiJson.getString(item, "model", MAC)),
                UnifiJson.getString(item, "model", Model), UnifiJson.getString(item, "serial", SerialNumber),
                UnifiJson.getString(item, "version", FirmwareVersion), UnifiJson.getInt(item, "state", 1) == 1);
        }

        // Replaces one field after a successful change at the controller
        public void updateRaw(string key, JToken value)
        {
            lock (lockObject)
                raw[key] = value;
        }

        // Takes the values of an integration API device, true when a shown value changed
        public bool updateIntegration(JObject item)
        {
            return apply(UnifiJson.getString(item, "id", DeviceId), UnifiJson.getString(item, "name", UnifiJson.getString(item, "model", MAC)),
                UnifiJson.getString(item, "model", Model), SerialNumber, UnifiJson.getString(item, "firmwareVersion", FirmwareVersion),
                UnifiJson.getString(item, "state", "ONLINE") == "ONLINE");
        }

        private bool apply(string deviceId, string name, string model, string serial, string firmware, bool available)
        {
            bool changed = deviceId != DeviceId || name != Name || model != Model || serial != SerialNumber || firmware != FirmwareVersion || available != isAvailable;
            _deviceId = deviceId;
            Name = name;
            Model = model;
            SerialNumber = serial;
            FirmwareVersion = firmware;
            isAvailable = available;
            return changed;
        }

        // The number of ports, from the largest port count or active port number
        public void setPortStatistic(int numPorts, int maxActivePortIdx)
        {
            _portCount = System.Math.Max(numPorts, maxActivePortIdx);
        }

        public void setPortStatistic(UnifiPort port)
        {
            lock (_ports)
                _ports.Add(port);
        }

        public void setOutletStatistic(int maxOutletIndex)
        {
            _outletCount = maxOutletIndex;
        }

        // Adds a new outlet, keeping the list in index order
        public void setOutletStatistic(UnifiOutlet outlet)
        {
            lock (_outlets)
            {
                _outlets.Add(outlet);
                _outlets.Sort((a, b) => a.Index.CompareTo(b.Index));
            }
        }

        // Restarts the device, hard or soft
        public bool restart(bool hard)
        {
            return network.sendPowerCycle(this, hard);
        }

        // Starts or stops the locating light
        public bool locate(bool on)
        {
            return network.sendLocator(this, on);
        }
    }
}
