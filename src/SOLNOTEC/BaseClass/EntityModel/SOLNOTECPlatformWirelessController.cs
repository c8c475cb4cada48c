using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("platformWirelessController")]

    public class SOLNOTECPlatformWirelessController : SOLNOTECCapability
    {
        private bool _hasRemoveDevice;
        public bool hasRemoveDevice { get { return _hasRemoveDevice; } set { _hasRemoveDevice = value; } }
        public object RemoveDevice(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "deviceId")); }
    }

}
