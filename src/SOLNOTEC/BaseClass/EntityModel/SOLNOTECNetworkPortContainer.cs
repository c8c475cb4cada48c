/*
 * Lists a device's ports in order as SOLNOTECBaseDevice entries, with hasPorts as a separate flag;
 * the list starts empty, and its setter can replace it.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("networkPortContainer")]

    public class SOLNOTECNetworkPortContainer
    {
        private bool _hasPorts;
        public bool hasPorts { get { return _hasPorts; } set { _hasPorts = value; } }

        private List<SOLNOTECBaseDevice> _ports = new List<SOLNOTECBaseDevice>();
        public List<SOLNOTECBaseDevice> ports { get { return _ports; } set { _ports = value; } }
    }

}
