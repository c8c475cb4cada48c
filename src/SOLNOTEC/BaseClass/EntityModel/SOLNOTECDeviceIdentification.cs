/*
 * Holds identify-mode state for one device: whether it is identifying, has flags for that state
 * and for the start and stop commands, and handler slots for both commands.
 */
using SOLNOTEC.BaseClass;
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("deviceIdentification")]

    public class SOLNOTECDeviceIdentification
    {
        private bool _hasIsIdentifying;
        public bool hasIsIdentifying { get { return _hasIsIdentifying; } set { _hasIsIdentifying = value; } }

        private bool _hasStartIdentifying;
        public bool hasStartIdentifying { get { return _hasStartIdentifying; } set { _hasStartIdentifying = value; } }

        private bool _hasStopIdentifying;
        public bool hasStopIdentifying { get { return _hasStopIdentifying; } set { _hasStopIdentifying = value; } }

        /// <summary>
        /// Starts false and changes only through its setter.
        /// </summary>
        private bool _isIdentifying;
        public bool isIdentifying { get { return _isIdentifying; } set { _isIdentifying = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }

        /// <summary>
        /// Nothing here calls these handlers or updates isIdentifying; both stay null until
        /// assigned.
        /// </summary>
        public Action onStartIdentifying;
        public Action onStopIdentifying;
    }
}
