using Newtonsoft.Json.Linq;
using SOLNOTEC.BaseClass;

namespace SOLNOTEC.Devices
{
    // An outlet of a power strip, 1-based; close is on and open is off
    public class UnifiOutlet : SOLNOTECBaseDevice
    {
        private readonly UnifiDevice _device;
        public UnifiDevice Device { get { return _device; } }

        private readonly int _index;
        public int Index { get { return _index; } }

        private JObject _raw = new JObject();
        public JObject Raw { get { return _raw; } }

        private string _outletName = string.Empty;
        public string OutletName { get { return _outletName; } }

        private bool _isOn;
        public bool isOn { get { return _isOn; } }

        public UnifiOutlet(UnifiDevice device, int index)
        {
            _device = device;
            _index = index;
            ID = string.Format("{0} {1}", device.MAC, index);
            Name = "Outlet " + index;
        }

        // Takes an outlet_table row, true when a shown value changed
        public bool updateValues(JObject row)
        {
            _raw = row;
            string name = UnifiJson.getString(row, "name", string.Empty);
            bool on = UnifiJson.getBool(row, "relay_state", false);
            bool changed = name != OutletName || on != isOn || Device.isAvailable != isAvailable;
            _outletName = name;
            _isOn = on;
            isAvailable = Device.isAvailable;
            return changed;
        }

        // The relay state after a successful change at the controller
        public void setRelayState(bool on)
        {
            _isOn = on;
        }

        // Switches the outlet on
        public bool setClose()
        {
            return Device.network.sendOutletRelay(this, true);
        }

        // Switches the outlet off
        public bool setOpen()
        {
            return Device.network.sendOutletRelay(this, false);
        }
    }
}
