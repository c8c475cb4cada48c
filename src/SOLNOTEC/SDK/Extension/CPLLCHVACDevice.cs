using System;
using System.Collections.Generic;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Thermostat model: setpoint ranges per mode, the current mode and temperature.
    /// </summary>
    public class CPLLCHVACDevice
    {
        private bool _isCentigrade;
        public bool isCentigrade { get { return _isCentigrade; } set { _isCentigrade = value; } }

        private bool _useSingleSetPoint;
        public bool useSingleSetPoint { get { return _useSingleSetPoint; } set { _useSingleSetPoint = value; } }

        private bool _hasThermostat;
        public bool hasThermostat { get { return _hasThermostat; } set { _hasThermostat = value; } }

        private bool _hasCurrentTemp;
        public bool hasCurrentTemp { get { return _hasCurrentTemp; } set { _hasCurrentTemp = value; } }

        private string _currentMode = string.Empty;
        public string currentMode { get { return _currentMode; } set { _currentMode = value; } }

        private double _currentTemp;
        public double currentTemp { get { return _currentTemp; } set { _currentTemp = value; } }

        /// <summary>
        /// Mode key to its label.
        /// </summary>
        private IDictionary<string, string> _modes = new Dictionary<string, string>();
        public IDictionary<string, string> modes { get { return _modes; } }

        /// <summary>
        /// Until a live range is copied in, each range is 0 to 100 in steps of 1.
        /// </summary>
        private SOLNOTECRange _heat = new SOLNOTECRange { max = 100, step = 1 };
        public SOLNOTECRange heat { get { return _heat; } }

        private SOLNOTECRange _cool = new SOLNOTECRange { max = 100, step = 1 };
        public SOLNOTECRange cool { get { return _cool; } }

        private SOLNOTECRange _auto = new SOLNOTECRange { max = 100, step = 1 };
        public SOLNOTECRange auto { get { return _auto; } }
    }
}
