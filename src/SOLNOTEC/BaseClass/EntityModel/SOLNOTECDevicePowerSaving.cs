/*
 * Holds power-saving settings for one device: a current mode meant to come from a supported list,
 * has flags for the mode, setting it, sleep and wake, and handler slots for sleep and wake.
 * Nothing here checks mode against supportedModes or calls the handlers.
 */
using SOLNOTEC.BaseClass;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("devicePowerSaving")]

    public class SOLNOTECDevicePowerSaving
    {
        private bool _hasMode;
        public bool hasMode { get { return _hasMode; } set { _hasMode = value; } }

        private bool _hasSetMode;
        public bool hasSetMode { get { return _hasSetMode; } set { _hasSetMode = value; } }

        private bool _hasSleep;
        public bool hasSleep { get { return _hasSleep; } set { _hasSleep = value; } }

        private bool _hasWake;
        public bool hasWake { get { return _hasWake; } set { _hasWake = value; } }

        private string _mode = String.Empty;
        public string mode { get { return _mode; } set { _mode = value; } }

        /// <summary>
        /// List.Contains on this list uses ordinal, case-sensitive string equality.
        /// </summary>
        private List<string> _supportedModes = new List<string>();
        public List<string> supportedModes { get { return _supportedModes; } set { _supportedModes = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }

        public Action onSleep;
        public Action onWake;
    }
}
