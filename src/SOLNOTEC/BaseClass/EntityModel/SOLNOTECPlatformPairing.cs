/*
 * Lets a host turn pairing mode on and off through two commands that both pass null to the
 * inherited send, so their bodies are identical. The three has-flags and isPairing are plain
 * settable state.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("platformPairing")]

    public class SOLNOTECPlatformPairing : SOLNOTECCapability
    {
        private bool _hasDisablePairing;
        public bool hasDisablePairing { get { return _hasDisablePairing; } set { _hasDisablePairing = value; } }

        private bool _hasEnablePairing;
        public bool hasEnablePairing { get { return _hasEnablePairing; } set { _hasEnablePairing = value; } }

        private bool _hasIsPairing;
        public bool hasIsPairing { get { return _hasIsPairing; } set { _hasIsPairing = value; } }

        /// <summary>
        /// isPairing starts false, and neither command writes it.
        /// </summary>
        private bool _isPairing;
        public bool isPairing { get { return _isPairing; } set { _isPairing = value; } }

        /// <summary>
        /// The commands take no arguments and carry no state: isPairing comes from the device.
        /// </summary>
        public object DisablePairing(IDictionary<string, DriverEntityValue> command) { return send(null); }
        /// <summary>
        /// The command dictionary is never read, so any keys the host sends are dropped here.
        /// </summary>
        public object EnablePairing(IDictionary<string, DriverEntityValue> command) { return send(null); }
    }

}
