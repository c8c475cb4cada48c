using Newtonsoft.Json.Linq;
using SOLNOTEC.BaseClass;

namespace SOLNOTEC.Devices
{
    // A switch port, 1-based, with its PoE power
    public class UnifiPort : SOLNOTECBaseDevice
    {
        private readonly UnifiDevice _device;
        public UnifiDevice Device { get { return _device; } }

        private readonly int _index;
        public int Index { get { return _index; } }

        private JObject _raw = new JObject();
        public JObject Raw { get { return _raw; } }

        // The name of the client or device seen on the port
        private string _clientName = string.Empty;
        public string ClientName { get { return _clientName; } }

        private bool _isPoeEnabled;
        public bool isPoeEnabled { get { return _isPoeEnabled; } }

        // The last PoE mode other than "off", restored when PoE is enabled again
        private string poeMode = "auto";

        public UnifiPort(UnifiDevice device, int index)
        {
            _device = device;
            _index = index;
            ID = string.Format("{0} {1}", device.MAC, index);
            Name = "Port " + index;
        }

        public string getPoeMode()
        {
            return poeMode;
        }

        // True when the name changed
        public bool setClientName(string name)
        {
            if (name == _clientName)
                return false;
            _clientName = name;
            return true;
        }

        public void setPoeEnabled(bool enabled)
        {
            _isPoeEnabled = enabled;
        }

        // Takes a port_table row, true when a shown value changed
        public bool updateAsPort(JObject port)
        {
            _raw = port;
            string mode = UnifiJson.getString(port, "poe_mode", "off");
            if (mode != "off")
                poeMode = mode;
            return apply(UnifiJson.getString(port, "name", "Port " + Index), mode != "off");
        }

        // Takes an integration interfaces.ports row, true when a shown value changed
        public bool updateIntegration(JObject port)
        {
            _raw = port;
            return apply(Name, UnifiJson.getBool(UnifiJson.getObject(port, "poe"), "enabled", false));
        }

        private bool apply(string name, bool poe)
        {
            bool changed = name != Name || poe != isPoeEnabled || Device.isAvailable != isAvailable;
            Name = name;
            _isPoeEnabled = poe;
            isAvailable = Device.isAvailable;
            return changed;
        }

        // Switches the port's PoE power on or off
        public bool setPoe(bool enable)
        {
            return Device.network.sendPortProfile(this, enable);
        }

        // Power-cycles the device on the port
        public bool cyclePower()
        {
            return Device.network.sendPortUp(this);
        }
    }
}
