/*
 * Lets a host add devices to, and remove devices from, an Ethernet controller. AddDevice hands its
 * whole argument dictionary to args, while RemoveDevice picks out "deviceId" through arg; both
 * return send's result. Each command has an overload that declares its arguments on a
 * SOLNOTECAction under keys its caller picks.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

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
        /// <summary>
        /// Declares the session id as a string, then the timeout and port index as longs, in that
        /// order. Because the command overload forwards the whole dictionary, no key here is fixed
        /// in code.
        /// </summary>
        public void AddDevice(string sessionIdKey, string timeoutMsKey, string devicePortIndexKey, SOLNOTECAction action)
        {
            action.addParameter<string>(sessionIdKey);
            action.addParameter<long>(timeoutMsKey);
            action.addParameter<long>(devicePortIndexKey);
        }
        /// <summary>
        /// Unlike AddDevice, this reads one fixed key, so its declaring overload must be given
        /// "deviceId" for the value to be found.
        /// </summary>
        public object RemoveDevice(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "deviceId")); }

        /// <summary>
        /// Declares the command's argument under the key its caller names; the overload above reads
        /// it from there.
        /// </summary>
        public void RemoveDevice(string argumentKey, SOLNOTECAction action) { action.addParameter<string>(argumentKey); }
    }

}
