using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("platformWirelessController")]

    public class SOLNOTECPlatformWirelessController : SOLNOTECCapability
    {
        private bool _hasRemoveDevice;
        public bool hasRemoveDevice { get { return _hasRemoveDevice; } set { _hasRemoveDevice = value; } }
        public object RemoveDevice(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "deviceId")); }

        /// <summary>
        /// Declares the command's argument under the key its caller names; the overload above reads
        /// it from there.
        /// </summary>
        public void RemoveDevice(string argumentKey, SOLNOTECAction action) { action.addParameter<string>(argumentKey); }
    }

}
