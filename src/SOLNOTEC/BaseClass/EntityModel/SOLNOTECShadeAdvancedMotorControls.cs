/*
 * Stores a shade motor's jog, lockout and maximum movement times and its remote switch type, each
 * as a value with a has-flag and a has-set flag. The three times are longs, each kept beside a
 * SOLNOTECRange, and every setter stores what it is given without looking at that range. No member
 * ties a flag to its value or writes one field from another.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeAdvancedMotorControls")]

    public class SOLNOTECShadeAdvancedMotorControls
    {
        private bool _hasJogTime;
        public bool hasJogTime { get { return _hasJogTime; } set { _hasJogTime = value; } }

        private bool _hasLockoutTime;
        public bool hasLockoutTime { get { return _hasLockoutTime; } set { _hasLockoutTime = value; } }

        private bool _hasMaximumMovementTime;
        public bool hasMaximumMovementTime { get { return _hasMaximumMovementTime; } set { _hasMaximumMovementTime = value; } }

        private bool _hasRemoteSwitchType;
        public bool hasRemoteSwitchType { get { return _hasRemoteSwitchType; } set { _hasRemoteSwitchType = value; } }

        /// <summary>
        /// The hasSet flags stand apart from the has flags: a caller reads them separately, and
        /// setting one changes neither the other nor the value.
        /// </summary>
        private bool _hasSetJogTime;
        public bool hasSetJogTime { get { return _hasSetJogTime; } set { _hasSetJogTime = value; } }

        private bool _hasSetLockoutTime;
        public bool hasSetLockoutTime { get { return _hasSetLockoutTime; } set { _hasSetLockoutTime = value; } }

        private bool _hasSetMaximumMovementTime;
        public bool hasSetMaximumMovementTime { get { return _hasSetMaximumMovementTime; } set { _hasSetMaximumMovementTime = value; } }

        private bool _hasSetRemoteSwitchType;
        public bool hasSetRemoteSwitchType { get { return _hasSetRemoteSwitchType; } set { _hasSetRemoteSwitchType = value; } }

        private long _jogTime;
        /// <summary>
        /// jogTime = 5000 is stored as 5000 even when jogTimeRange does not include it; any
        /// checking is up to the caller.
        /// </summary>
        public long jogTime { get { return _jogTime; } set { _jogTime = value; } }

        private SOLNOTECRange _jogTimeRange;
        public SOLNOTECRange jogTimeRange { get { return _jogTimeRange; } set { _jogTimeRange = value; } }

        private long _lockoutTime;
        public long lockoutTime { get { return _lockoutTime; } set { _lockoutTime = value; } }

        private SOLNOTECRange _lockoutTimeRange;
        public SOLNOTECRange lockoutTimeRange { get { return _lockoutTimeRange; } set { _lockoutTimeRange = value; } }

        private long _maximumMovementTime;
        public long maximumMovementTime { get { return _maximumMovementTime; } set { _maximumMovementTime = value; } }

        /// <summary>
        /// Named movementTimeRange, not maximumMovementTimeRange: maximumMovementTime
        /// refers to it by that name.
        /// </summary>
        private SOLNOTECRange _movementTimeRange;
        public SOLNOTECRange movementTimeRange { get { return _movementTimeRange; } set { _movementTimeRange = value; } }

        private SOLNOTECShadeAdvancedMotorControlsRemoteSwitchMode _remoteSwitchType;
        /// <summary>
        /// The enum behind remoteSwitchType declares no members, so this field holds its default
        /// until it is set.
        /// </summary>
        public SOLNOTECShadeAdvancedMotorControlsRemoteSwitchMode remoteSwitchType { get { return _remoteSwitchType; } set { _remoteSwitchType = value; } }
    }

}
