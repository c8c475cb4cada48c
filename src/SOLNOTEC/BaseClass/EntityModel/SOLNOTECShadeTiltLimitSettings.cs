/*
 * Records whether a shade supports an upper tilt limit and whether it is set, with five callback
 * fields for clearing or setting that limit and for starting and stopping tilt. The class invokes
 * none of the callbacks and ties no flag to a callback.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeTiltLimitSettings")]

    public class SOLNOTECShadeTiltLimitSettings
    {
        private bool _hasClearUpperLimit;
        public bool hasClearUpperLimit { get { return _hasClearUpperLimit; } set { _hasClearUpperLimit = value; } }

        private bool _hasIsUpperLimitSet;
        public bool hasIsUpperLimitSet { get { return _hasIsUpperLimitSet; } set { _hasIsUpperLimitSet = value; } }

        private bool _hasSetUpperLimit;
        public bool hasSetUpperLimit { get { return _hasSetUpperLimit; } set { _hasSetUpperLimit = value; } }

        private bool _hasStartTiltDown;
        public bool hasStartTiltDown { get { return _hasStartTiltDown; } set { _hasStartTiltDown = value; } }

        private bool _hasStartTiltUp;
        public bool hasStartTiltUp { get { return _hasStartTiltUp; } set { _hasStartTiltUp = value; } }

        private bool _hasStopTilt;
        public bool hasStopTilt { get { return _hasStopTilt; } set { _hasStopTilt = value; } }

        private bool _isUpperLimitSet;
        /// <summary>
        /// Nothing in this class writes isUpperLimitSet; it keeps whatever outside code stores.
        /// </summary>
        public bool isUpperLimitSet { get { return _isUpperLimitSet; } set { _isUpperLimitSet = value; } }

        /// <summary>
        /// Each callback field is null until assigned, so callers check it before invoking.
        /// </summary>
        public Action onClearUpperLimit;
        public Action onSetUpperLimit;
        public Action onStartTiltDown;
        public Action onStartTiltUp;
        public Action onStopTilt;
    }

}
