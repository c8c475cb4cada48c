using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;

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
        public List<SOLNOTECBaseDevice> banks { get { return _banks; } set { _banks = value; } }

        private List<string> _powerOnSequence = new List<string>();
        public List<string> powerOnSequence { get { return _powerOnSequence; } set { _powerOnSequence = value; } }
        public object SetPowerOnSequence(IDictionary<string, DriverEntityValue> command) { return send(arg(command, "powerOnSequence")); }
    }

}
