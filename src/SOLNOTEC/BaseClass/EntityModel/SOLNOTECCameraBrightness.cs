/*
 * Holds a camera's brightness state and five commands on it. Enable and disable pass the base's
 * run both a handler field and a local fallback that writes isAutoAdjustEnabled. Raise, lower and
 * set hand their argument to send. All five return what those base calls return, typed as object.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("cameraBrightness")]

    public class SOLNOTECCameraBrightness : SOLNOTECCapability
    {
        /// <summary>
        /// The names repeat: lower and raise both use "levelDifference", and the level property and
        /// the set parameter both use "level".
        /// </summary>
        public const string IsAutoAdjustEnabledPropertyName = "isAutoAdjustEnabled";
        public const string LevelPropertyName = "level";
        public const string LowerLevelDifferenceParamName = "levelDifference";
        public const string RaiseLevelDifferenceParamName = "levelDifference";
        public const string SetLevelParamName = "level";

        private bool _hasDisableAutoAdjust;
        public bool hasDisableAutoAdjust { get { return _hasDisableAutoAdjust; } set { _hasDisableAutoAdjust = value; } }

        private bool _hasEnableAutoAdjust;
        public bool hasEnableAutoAdjust { get { return _hasEnableAutoAdjust; } set { _hasEnableAutoAdjust = value; } }

        private bool _hasIsAutoAdjustEnabled;
        public bool hasIsAutoAdjustEnabled { get { return _hasIsAutoAdjustEnabled; } set { _hasIsAutoAdjustEnabled = value; } }

        private bool _hasLevel;
        public bool hasLevel { get { return _hasLevel; } set { _hasLevel = value; } }

        private bool _hasLower;
        public bool hasLower { get { return _hasLower; } set { _hasLower = value; } }

        private bool _hasRaise;
        public bool hasRaise { get { return _hasRaise; } set { _hasRaise = value; } }

        private bool _hasSet;
        public bool hasSet { get { return _hasSet; } set { _hasSet = value; } }

        private bool _isAutoAdjustEnabled;
        public bool isAutoAdjustEnabled { get { return _isAutoAdjustEnabled; } set { _isAutoAdjustEnabled = value; } }

        private double _level;
        public double level { get { return _level; } set { _level = value; } }

        private SOLNOTECRange _levelRange;
        public SOLNOTECRange levelRange { get { return _levelRange; } set { _levelRange = value; } }

        /// <summary>
        /// Public fields that stay null until a caller assigns them; each goes to run together with
        /// its fallback.
        /// </summary>
        public Action onDisableAutoAdjust;
        public Action onEnableAutoAdjust;

        public object DisableAutoAdjust() { return run(onDisableAutoAdjust, () => isAutoAdjustEnabled = false); }
        public object EnableAutoAdjust() { return run(onEnableAutoAdjust, () => isAutoAdjustEnabled = true); }
        /// <summary>
        /// Lower and Raise take an int step, while Set takes a double level.
        /// </summary>
        public object Lower(int levelDifference) { return send(levelDifference); }
        public object Raise(int levelDifference) { return send(levelDifference); }
        public object Set(double level) { return send(level); }
    }
}
