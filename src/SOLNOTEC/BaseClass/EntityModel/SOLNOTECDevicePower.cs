/*
 * Holds power state and timing for one device: the current state, ready times after power on and
 * off with their defaults, a general ready time, has flags for values and commands, and handler
 * slots for on, off and toggle. Values, flags and handlers are all independent; setting state or a
 * ready time touches no flag, and nothing here invokes the handlers.
 */
using SOLNOTEC.BaseClass;
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("devicePower")]

    public class SOLNOTECDevicePower
    {
        private bool _hasDefaultReadyTimeAfterPowerOff;
        public bool hasDefaultReadyTimeAfterPowerOff { get { return _hasDefaultReadyTimeAfterPowerOff; } set { _hasDefaultReadyTimeAfterPowerOff = value; } }

        private bool _hasDefaultReadyTimeAfterPowerOn;
        public bool hasDefaultReadyTimeAfterPowerOn { get { return _hasDefaultReadyTimeAfterPowerOn; } set { _hasDefaultReadyTimeAfterPowerOn = value; } }

        private bool _hasOff;
        public bool hasOff { get { return _hasOff; } set { _hasOff = value; } }

        private bool _hasOn;
        public bool hasOn { get { return _hasOn; } set { _hasOn = value; } }

        private bool _hasReadyTimeAfterPowerOff;
        public bool hasReadyTimeAfterPowerOff { get { return _hasReadyTimeAfterPowerOff; } set { _hasReadyTimeAfterPowerOff = value; } }

        private bool _hasReadyTimeAfterPowerOn;
        public bool hasReadyTimeAfterPowerOn { get { return _hasReadyTimeAfterPowerOn; } set { _hasReadyTimeAfterPowerOn = value; } }

        private bool _hasSetReadyTimeAfterPowerOff;
        public bool hasSetReadyTimeAfterPowerOff { get { return _hasSetReadyTimeAfterPowerOff; } set { _hasSetReadyTimeAfterPowerOff = value; } }

        private bool _hasSetReadyTimeAfterPowerOn;
        public bool hasSetReadyTimeAfterPowerOn { get { return _hasSetReadyTimeAfterPowerOn; } set { _hasSetReadyTimeAfterPowerOn = value; } }

        private bool _hasState;
        public bool hasState { get { return _hasState; } set { _hasState = value; } }

        private bool _hasToggle;
        public bool hasToggle { get { return _hasToggle; } set { _hasToggle = value; } }

        /// <summary>
        /// Default and current ready times are separate fields; nothing here copies a default into
        /// the current value, so readyTimeAfterPowerOff stays 0 until set even when its default is
        /// nonzero.
        /// </summary>
        private long _defaultReadyTimeAfterPowerOff;
        public long defaultReadyTimeAfterPowerOff { get { return _defaultReadyTimeAfterPowerOff; } set { _defaultReadyTimeAfterPowerOff = value; } }

        private long _defaultReadyTimeAfterPowerOn;
        public long defaultReadyTimeAfterPowerOn { get { return _defaultReadyTimeAfterPowerOn; } set { _defaultReadyTimeAfterPowerOn = value; } }

        /// <summary>
        /// Has no has flag of its own among the flags above; it is stored like the others as a
        /// unitless long.
        /// </summary>
        private long _readyTime;
        public long readyTime { get { return _readyTime; } set { _readyTime = value; } }

        private long _readyTimeAfterPowerOff;
        public long readyTimeAfterPowerOff { get { return _readyTimeAfterPowerOff; } set { _readyTimeAfterPowerOff = value; } }

        private long _readyTimeAfterPowerOn;
        public long readyTimeAfterPowerOn { get { return _readyTimeAfterPowerOn; } set { _readyTimeAfterPowerOn = value; } }

        /// <summary>
        /// Starts as Off, the enum's zero member, since fields default to zero.
        /// </summary>
        private SOLNOTECDevicePowerState _state;
        public SOLNOTECDevicePowerState state { get { return _state; } set { _state = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }

        /// <summary>
        /// Public delegate fields that start null; this class never calls them.
        /// </summary>
        public Action onOff;
        public Action onOn;
        public Action onToggle;
    }
}
