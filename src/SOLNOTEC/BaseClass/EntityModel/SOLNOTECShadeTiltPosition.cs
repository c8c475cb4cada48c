/*
 * Models a tilting shade's position and tilt as a capability: eighteen has-flags, the current
 * values with their ranges, seven callback fields and eleven command methods. Seven commands hand
 * their own callback to run; close, jogClosed, setPosition and setTiltAmount call send instead,
 * the last two with their argument. Both run and send come from SOLNOTECCapability. The stored
 * values and flags are plain fields, and no method here writes them.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeTiltPosition")]

    public class SOLNOTECShadeTiltPosition : SOLNOTECCapability
    {
        /// <summary>
        /// No command method reads a has-flag, so calling open() while hasOpen is false still calls
        /// run with onOpen.
        /// </summary>
        private bool _hasClose;
        public bool hasClose { get { return _hasClose; } set { _hasClose = value; } }

        private bool _hasFullyOpenTiltAmount;
        public bool hasFullyOpenTiltAmount { get { return _hasFullyOpenTiltAmount; } set { _hasFullyOpenTiltAmount = value; } }

        private bool _hasIsFullyClosed;
        public bool hasIsFullyClosed { get { return _hasIsFullyClosed; } set { _hasIsFullyClosed = value; } }

        private bool _hasIsFullyOpen;
        public bool hasIsFullyOpen { get { return _hasIsFullyOpen; } set { _hasIsFullyOpen = value; } }

        private bool _hasJogClosed;
        public bool hasJogClosed { get { return _hasJogClosed; } set { _hasJogClosed = value; } }

        private bool _hasJogDown;
        public bool hasJogDown { get { return _hasJogDown; } set { _hasJogDown = value; } }

        private bool _hasJogOpen;
        public bool hasJogOpen { get { return _hasJogOpen; } set { _hasJogOpen = value; } }

        private bool _hasJogUp;
        public bool hasJogUp { get { return _hasJogUp; } set { _hasJogUp = value; } }

        private bool _hasLevelTransition;
        public bool hasLevelTransition { get { return _hasLevelTransition; } set { _hasLevelTransition = value; } }

        private bool _hasOpen;
        public bool hasOpen { get { return _hasOpen; } set { _hasOpen = value; } }

        private bool _hasPosition;
        public bool hasPosition { get { return _hasPosition; } set { _hasPosition = value; } }

        private bool _hasSetPosition;
        public bool hasSetPosition { get { return _hasSetPosition; } set { _hasSetPosition = value; } }

        private bool _hasSetTiltAmount;
        public bool hasSetTiltAmount { get { return _hasSetTiltAmount; } set { _hasSetTiltAmount = value; } }

        private bool _hasStop;
        public bool hasStop { get { return _hasStop; } set { _hasStop = value; } }

        private bool _hasSupportsTiltAtAnyPosition;
        public bool hasSupportsTiltAtAnyPosition { get { return _hasSupportsTiltAtAnyPosition; } set { _hasSupportsTiltAtAnyPosition = value; } }

        private bool _hasTiltAmount;
        public bool hasTiltAmount { get { return _hasTiltAmount; } set { _hasTiltAmount = value; } }

        private bool _hasTiltDown;
        public bool hasTiltDown { get { return _hasTiltDown; } set { _hasTiltDown = value; } }

        private bool _hasTiltUp;
        public bool hasTiltUp { get { return _hasTiltUp; } set { _hasTiltUp = value; } }

        private double _fullyOpenTiltAmount;
        /// <summary>
        /// fullyOpenTiltAmount is stored apart from tiltAmount, and nothing compares them, so
        /// isFullyOpen does not follow from tiltAmount reaching it.
        /// </summary>
        public double fullyOpenTiltAmount { get { return _fullyOpenTiltAmount; } set { _fullyOpenTiltAmount = value; } }

        private bool _isFullyClosed;
        /// <summary>
        /// isFullyClosed and isFullyOpen are written only from outside; both can read true, or both
        /// false, at once.
        /// </summary>
        public bool isFullyClosed { get { return _isFullyClosed; } set { _isFullyClosed = value; } }

        private bool _isFullyOpen;
        public bool isFullyOpen { get { return _isFullyOpen; } set { _isFullyOpen = value; } }

        private SOLNOTECLevelTransition _levelTransition;
        /// <summary>
        /// levelTransition is kept as given and is not used by any method of this class.
        /// </summary>
        public SOLNOTECLevelTransition levelTransition { get { return _levelTransition; } set { _levelTransition = value; } }

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        private double _position;
        public double position { get { return _position; } set { _position = value; } }

        private SOLNOTECRange _positionRange;
        /// <summary>
        /// The setters for position and tiltAmount don't check positionRange or tiltAmountRange; a
        /// value of 1.5 is stored as 1.5.
        /// </summary>
        public SOLNOTECRange positionRange { get { return _positionRange; } set { _positionRange = value; } }

        private bool _supportsTiltAtAnyPosition;
        public bool supportsTiltAtAnyPosition { get { return _supportsTiltAtAnyPosition; } set { _supportsTiltAtAnyPosition = value; } }

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        private double _tiltAmount;
        public double tiltAmount { get { return _tiltAmount; } set { _tiltAmount = value; } }

        private SOLNOTECRange _tiltAmountRange;
        public SOLNOTECRange tiltAmountRange { get { return _tiltAmountRange; } set { _tiltAmountRange = value; } }

        /// <summary>
        /// Callback fields are null until assigned; what run does with a null one is decided in
        /// SOLNOTECCapability.
        /// </summary>
        public Action onJogDown;
        public Action onJogOpen;
        public Action onJogUp;
        public Action onOpen;
        public Action onStop;
        public Action onTiltDown;
        public Action onTiltUp;

        /// <summary>
        /// Motion is the driver's. Commands without a callback of their own go to onCommand.
        /// </summary>
        public object close() { return send(null); }
        /// <summary>
        /// close and jogClosed have no callback field of their own and pass null to send.
        /// </summary>
        public object jogClosed() { return send(null); }
        /// <summary>
        /// jogDown and jogUp use their own callbacks, kept apart from onTiltDown and onTiltUp
        /// below.
        /// </summary>
        public object jogDown() { return run(onJogDown); }
        public object jogOpen() { return run(onJogOpen); }
        public object jogUp() { return run(onJogUp); }
        public object open() { return run(onOpen); }
        public object stop() { return run(onStop); }
        public object tiltDown() { return run(onTiltDown); }
        public object tiltUp() { return run(onTiltUp); }
        /// <summary>
        /// setPosition(0.5) hands 0.5 to send and leaves position as it was; the stored value
        /// changes only when the property is set.
        /// </summary>
        public object setPosition(double position) { return send(position); }
        /// <summary>
        /// setTiltAmount works the same way, so tiltAmount keeps its old value after the call.
        /// </summary>
        public object setTiltAmount(double tiltAmount) { return send(tiltAmount); }
    }

}
