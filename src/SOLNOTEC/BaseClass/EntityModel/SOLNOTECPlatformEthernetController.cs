using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("platformEthernetController")]

    public class SOLNOTECPlatformEthernetController : SOLNOTECCapability
    {
        private bool _hasAddDevice;
        public bool hasAddDevice { get { return _hasAddDevice; } set { _hasAddDevice = value; } }

        private bool _hasRemoveDevice;
        public bool hasRemoveDevice { get { return _hasRemoveDevice; } set { _hasRemoveDevice = value; } }

        /// <summary>
        /// Hands on "sessionId", "timeoutMs" and "devicePortIndex".
        /// </summary>
        public object AddDevice(IDictionary<string, DriverEntityValue> command) { return send(args(command)); }
        public object RemoveDevice(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "deviceId")); }
    }

}
