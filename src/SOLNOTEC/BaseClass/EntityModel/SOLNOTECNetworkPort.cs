/*
 * Holds one network port's state: six has-flags telling which members apply, plus enabled and
 * link-up state, a port number and an Ethernet physical-properties object. All members are plain
 * properties with no commands or logic. As a result, hasEnable and hasDisable only advertise the
 * two actions that SOLNOTECNetworkPortAction names.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("networkPort")]

    public class SOLNOTECNetworkPort
    {
        private bool _hasDisable;
        public bool hasDisable { get { return _hasDisable; } set { _hasDisable = value; } }

        private bool _hasEnable;
        public bool hasEnable { get { return _hasEnable; } set { _hasEnable = value; } }

        private bool _hasIsEnabled;
        public bool hasIsEnabled { get { return _hasIsEnabled; } set { _hasIsEnabled = value; } }

        private bool _hasIsLinkUp;
        public bool hasIsLinkUp { get { return _hasIsLinkUp; } set { _hasIsLinkUp = value; } }

        private bool _hasNumber;
        public bool hasNumber { get { return _hasNumber; } set { _hasNumber = value; } }

        private bool _hasPhysicalStatus;
        public bool hasPhysicalStatus { get { return _hasPhysicalStatus; } set { _hasPhysicalStatus = value; } }

        private bool _isEnabled;
        public bool isEnabled { get { return _isEnabled; } set { _isEnabled = value; } }

        private bool _isLinkUp;
        public bool isLinkUp { get { return _isLinkUp; } set { _isLinkUp = value; } }

        /// <summary>
        /// number is a long that starts at 0, so a port that was never assigned a number reads as
        /// port 0.
        /// </summary>
        private long _number;
        public long number { get { return _number; } set { _number = value; } }

        /// <summary>
        /// Starts null; a reader must check it before use, whatever hasPhysicalStatus says.
        /// </summary>
        private SOLNOTECNetworkPortEthernetPhysicalProperties _physicalStatus;
        public SOLNOTECNetworkPortEthernetPhysicalProperties physicalStatus { get { return _physicalStatus; } set { _physicalStatus = value; } }
    }

}
