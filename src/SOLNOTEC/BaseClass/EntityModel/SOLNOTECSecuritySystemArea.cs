/*
 * Holds one security area's zones as a list of base devices, with a hasZones flag that setting or
 * filling the list never changes.
 */
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("securitySystemArea")]

    public class SOLNOTECSecuritySystemArea
    {
        private bool _hasZones;
        public bool hasZones { get { return _hasZones; } set { _hasZones = value; } }

        private List<SOLNOTECBaseDevice> _zones = new List<SOLNOTECBaseDevice>();
        public List<SOLNOTECBaseDevice> zones { get { return _zones; } set { _zones = value; } }
    }

}
