/*
 * Holds a dimmer's maximum and minimum levels, their ranges and a raise/lower time, each with a
 * has flag. It does not derive from SOLNOTECCapability and has no command methods, so its values
 * change only through the property setters.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("lightDimmerConfiguration")]

    public class SOLNOTECLightDimmerConfiguration
    {
        private bool _hasMaximumLevel;
        public bool hasMaximumLevel { get { return _hasMaximumLevel; } set { _hasMaximumLevel = value; } }

        private bool _hasMinimumLevel;
        public bool hasMinimumLevel { get { return _hasMinimumLevel; } set { _hasMinimumLevel = value; } }

        private bool _hasRaiseLowerTime;
        public bool hasRaiseLowerTime { get { return _hasRaiseLowerTime; } set { _hasRaiseLowerTime = value; } }

        /// <summary>
        /// The three hasSet flags match SOLNOTECLightDimmerConfigurationAction's three members by
        /// name.
        /// </summary>
        private bool _hasSetMaximumLevel;
        public bool hasSetMaximumLevel { get { return _hasSetMaximumLevel; } set { _hasSetMaximumLevel = value; } }

        private bool _hasSetMinimumLevel;
        public bool hasSetMinimumLevel { get { return _hasSetMinimumLevel; } set { _hasSetMinimumLevel = value; } }

        private bool _hasSetRaiseLowerTime;
        public bool hasSetRaiseLowerTime { get { return _hasSetRaiseLowerTime; } set { _hasSetRaiseLowerTime = value; } }

        /// <summary>
        /// Neither maximumLevel nor minimumLevel is checked against its range or against the other
        /// level.
        /// </summary>
        private double _maximumLevel;
        public double maximumLevel { get { return _maximumLevel; } set { _maximumLevel = value; } }

        private SOLNOTECRange _maximumLevelRange;
        public SOLNOTECRange maximumLevelRange { get { return _maximumLevelRange; } set { _maximumLevelRange = value; } }

        private double _minimumLevel;
        public double minimumLevel { get { return _minimumLevel; } set { _minimumLevel = value; } }

        private SOLNOTECRange _minimumLevelRange;
        public SOLNOTECRange minimumLevelRange { get { return _minimumLevelRange; } set { _minimumLevelRange = value; } }

        /// <summary>
        /// A long with no unit stated here; it starts at 0.
        /// </summary>
        private long _raiseLowerTime;
        public long raiseLowerTime { get { return _raiseLowerTime; } set { _raiseLowerTime = value; } }
    }
}
