/*
 * Holds a device's name, starting empty, beside the hasName and hasSetName flags and the owning
 * device; assigning name changes neither flag, and the device stays null until set.
 */
using SOLNOTEC.BaseClass;
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("deviceName")]

    public class SOLNOTECDeviceName
    {
        private bool _hasName;
        public bool hasName { get { return _hasName; } set { _hasName = value; } }

        private bool _hasSetName;
        public bool hasSetName { get { return _hasSetName; } set { _hasSetName = value; } }

        private string _name = String.Empty;
        public string name { get { return _name; } set { _name = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }
    }
}
