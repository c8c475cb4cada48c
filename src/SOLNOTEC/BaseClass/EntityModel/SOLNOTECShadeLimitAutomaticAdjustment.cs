/*
 * Flags and state for a shade's automatic limit search, plus an onFindLimits callback field. No
 * member here invokes onFindLimits or sets isFindingLimits; both stay as outside code leaves them.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeLimitAutomaticAdjustment")]

    public class SOLNOTECShadeLimitAutomaticAdjustment
    {
        private bool _hasFindLimits;
        public bool hasFindLimits { get { return _hasFindLimits; } set { _hasFindLimits = value; } }

        private bool _hasIsFindingLimits;
        public bool hasIsFindingLimits { get { return _hasIsFindingLimits; } set { _hasIsFindingLimits = value; } }

        private bool _isFindingLimits;
        public bool isFindingLimits { get { return _isFindingLimits; } set { _isFindingLimits = value; } }

        public Action onFindLimits;
    }

}
