/*
 * Holds a security system's areas as a list of base devices plus three flags. The flags are plain
 * stored values: filling or replacing areas leaves hasAreas as it was, and no member here sets an
 * arming mode.
 */
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("securitySystemAreaContainer")]

    public class SOLNOTECSecuritySystemAreaContainer
    {
        private bool _hasAreas;
        public bool hasAreas { get { return _hasAreas; } set { _hasAreas = value; } }

        private bool _hasSetArmingMode;
        public bool hasSetArmingMode { get { return _hasSetArmingMode; } set { _hasSetArmingMode = value; } }

        private bool _hasSetCustomArmingMode;
        public bool hasSetCustomArmingMode { get { return _hasSetCustomArmingMode; } set { _hasSetCustomArmingMode = value; } }

        private List<SOLNOTECBaseDevice> _areas = new List<SOLNOTECBaseDevice>();
        public List<SOLNOTECBaseDevice> areas { get { return _areas; } set { _areas = value; } }
    }

}
