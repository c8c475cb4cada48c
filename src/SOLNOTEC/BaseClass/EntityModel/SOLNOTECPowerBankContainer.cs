/*
 * Models a container of power banks tagged SOLNOTECApi("powerBankContainer"), holding the bank
 * devices and a power-on order as a list of strings. SetPowerOnSequence hands its
 * "powerOnSequence" argument to send and does not change the powerOnSequence property. Its other
 * overload declares a List<string> parameter under the caller's key.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("powerBankContainer")]

    public class SOLNOTECPowerBankContainer : SOLNOTECCapability
    {
        private bool _hasBanks;
        public bool hasBanks { get { return _hasBanks; } set { _hasBanks = value; } }

        private bool _hasPowerOnSequence;
        public bool hasPowerOnSequence { get { return _hasPowerOnSequence; } set { _hasPowerOnSequence = value; } }

        private bool _hasSetPowerOnSequence;
        public bool hasSetPowerOnSequence { get { return _hasSetPowerOnSequence; } set { _hasSetPowerOnSequence = value; } }

        private List<SOLNOTECBaseDevice> _banks = new List<SOLNOTECBaseDevice>();
        /// <summary>
        /// Both lists start empty, not null, but the setters accept any replacement, including
        /// null.
        /// </summary>
        public List<SOLNOTECBaseDevice> banks { get { return _banks; } set { _banks = value; } }

        private List<string> _powerOnSequence = new List<string>();
        public List<string> powerOnSequence { get { return _powerOnSequence; } set { _powerOnSequence = value; } }
        public object SetPowerOnSequence(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "powerOnSequence")); }

        /// <summary>
        /// Declares the command's argument under the key its caller names; the overload above reads
        /// it from there.
        /// </summary>
        public void SetPowerOnSequence(string argumentKey, SOLNOTECAction action) { action.addParameter<List<string>>(argumentKey); }
    }

}
