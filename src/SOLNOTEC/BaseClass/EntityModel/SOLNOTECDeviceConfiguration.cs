/*
 * Holds two bool flags, both false at first, for factory reset and reset to defaults, plus the
 * device they belong to, which stays null until assigned.
 */
using SOLNOTEC.BaseClass;
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("deviceConfiguration")]

    public class SOLNOTECDeviceConfiguration
    {
        private bool _hasFactoryReset;
        public bool hasFactoryReset { get { return _hasFactoryReset; } set { _hasFactoryReset = value; } }

        private bool _hasResetToDefaults;
        public bool hasResetToDefaults { get { return _hasResetToDefaults; } set { _hasResetToDefaults = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }
    }
}
