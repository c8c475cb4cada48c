/*
 * Holds an occupancy sensor's configuration: eight has-flags, the current indicator operation and
 * timeout type, a local timeout as text, and a programmatic timeout as a long with its range. It
 * also lists the indicator operations the sensor supports. The three hasSet flags match the three
 * members of SOLNOTECOccupancySensorConfigurationAction, but the class declares no command methods
 * and no base type. Nothing here checks programmaticTimeout against programmaticTimeoutRange or
 * indicatorOperation against supportedIndicatorOperations, so any value assigned is kept as is.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("occupancySensorConfiguration")]

    public class SOLNOTECOccupancySensorConfiguration
    {
        private bool _hasIndicatorOperation;
        public bool hasIndicatorOperation { get { return _hasIndicatorOperation; } set { _hasIndicatorOperation = value; } }

        private bool _hasLocalTimeout;
        public bool hasLocalTimeout { get { return _hasLocalTimeout; } set { _hasLocalTimeout = value; } }

        private bool _hasProgrammaticTimeout;
        public bool hasProgrammaticTimeout { get { return _hasProgrammaticTimeout; } set { _hasProgrammaticTimeout = value; } }

        private bool _hasSetIndicatorOperation;
        public bool hasSetIndicatorOperation { get { return _hasSetIndicatorOperation; } set { _hasSetIndicatorOperation = value; } }

        private bool _hasSetProgrammaticTimeout;
        public bool hasSetProgrammaticTimeout { get { return _hasSetProgrammaticTimeout; } set { _hasSetProgrammaticTimeout = value; } }

        private bool _hasSetTimeoutType;
        public bool hasSetTimeoutType { get { return _hasSetTimeoutType; } set { _hasSetTimeoutType = value; } }

        private bool _hasSupportedIndicatorOperations;
        public bool hasSupportedIndicatorOperations { get { return _hasSupportedIndicatorOperations; } set { _hasSupportedIndicatorOperations = value; } }

        private bool _hasTimeoutType;
        public bool hasTimeoutType { get { return _hasTimeoutType; } set { _hasTimeoutType = value; } }

        /// <summary>
        /// Both enum-typed fields start at the enum default, 0, and stay there until a setter
        /// assigns them.
        /// </summary>
        private SOLNOTECOccupancySensorConfigurationIndicatorOperation _indicatorOperation;
        public SOLNOTECOccupancySensorConfigurationIndicatorOperation indicatorOperation { get { return _indicatorOperation; } set { _indicatorOperation = value; } }

        /// <summary>
        /// A string, unlike programmaticTimeout.
        /// </summary>
        private string _localTimeout = String.Empty;
        public string localTimeout { get { return _localTimeout; } set { _localTimeout = value; } }

        private long _programmaticTimeout;
        public long programmaticTimeout { get { return _programmaticTimeout; } set { _programmaticTimeout = value; } }

        /// <summary>
        /// Starts null, so a reader must check it before reading bounds from it.
        /// </summary>
        private SOLNOTECRange _programmaticTimeoutRange;
        public SOLNOTECRange programmaticTimeoutRange { get { return _programmaticTimeoutRange; } set { _programmaticTimeoutRange = value; } }

        /// <summary>
        /// Starts empty; the setter swaps in a whole new list rather than merging entries.
        /// </summary>
        private List<SOLNOTECOccupancySensorConfigurationIndicatorOperation> _supportedIndicatorOperations = new List<SOLNOTECOccupancySensorConfigurationIndicatorOperation>();
        public List<SOLNOTECOccupancySensorConfigurationIndicatorOperation> supportedIndicatorOperations { get { return _supportedIndicatorOperations; } set { _supportedIndicatorOperations = value; } }

        private SOLNOTECOccupancySensorConfigurationTimeoutType _timeoutType;
        public SOLNOTECOccupancySensorConfigurationTimeoutType timeoutType { get { return _timeoutType; } set { _timeoutType = value; } }
    }

}
