/*
 * Models a Power over Ethernet port tagged SOLNOTECApi("powerOverEthernetPort"), holding
 * attachment status, effective power allocation and power class, each with a has flag. Unlike the
 * other SOLNOTECApi-tagged classes here, it does not derive from SOLNOTECCapability and has no
 * commands, so it only stores values.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("powerOverEthernetPort")]

    public class SOLNOTECPowerOverEthernetPort
    {
        private bool _hasDeviceAttached;
        public bool hasDeviceAttached { get { return _hasDeviceAttached; } set { _hasDeviceAttached = value; } }

        private bool _hasEffectivePowerAllocation;
        public bool hasEffectivePowerAllocation { get { return _hasEffectivePowerAllocation; } set { _hasEffectivePowerAllocation = value; } }

        private bool _hasPowerClass;
        public bool hasPowerClass { get { return _hasPowerClass; } set { _hasPowerClass = value; } }

        /// <summary>
        /// SOLNOTECPowerOverEthernetPortAttachmentStatus has no named members, so this starts as
        /// the unnamed value 0.
        /// </summary>
        private SOLNOTECPowerOverEthernetPortAttachmentStatus _deviceAttached;
        public SOLNOTECPowerOverEthernetPortAttachmentStatus deviceAttached { get { return _deviceAttached; } set { _deviceAttached = value; } }

        private double _effectivePowerAllocation;
        public double effectivePowerAllocation { get { return _effectivePowerAllocation; } set { _effectivePowerAllocation = value; } }

        private long _powerClass;
        public long powerClass { get { return _powerClass; } set { _powerClass = value; } }
    }

}
