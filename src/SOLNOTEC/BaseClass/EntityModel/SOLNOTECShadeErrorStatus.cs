/*
 * Reports a shade motor's error state as twelve bool values, each listed again as a has-flag with
 * the same name after has. The flags come first, then the values, in the same order. Every member
 * is a plain stored field, so a flag and its value change only when each is set on its own.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("shadeErrorStatus")]

    public class SOLNOTECShadeErrorStatus
    {
        /// <summary>
        /// Each has-flag here stands beside the value of the same name, and no setter reads or
        /// writes the other, so hasFirmwareLoadError = true leaves firmwareLoadError false.
        /// </summary>
        private bool _hasFirmwareLoadError;
        public bool hasFirmwareLoadError { get { return _hasFirmwareLoadError; } set { _hasFirmwareLoadError = value; } }

        private bool _hasFirmwareUpgradeInProgress;
        public bool hasFirmwareUpgradeInProgress { get { return _hasFirmwareUpgradeInProgress; } set { _hasFirmwareUpgradeInProgress = value; } }

        private bool _hasLatchedOvercurrent;
        /// <summary>
        /// hasLatchedOvercurrent follows the same pattern: it is the flag beside
        /// latchedOvercurrent, not a status reading of its own.
        /// </summary>
        public bool hasLatchedOvercurrent { get { return _hasLatchedOvercurrent; } set { _hasLatchedOvercurrent = value; } }

        private bool _hasMotorCommunicationError;
        public bool hasMotorCommunicationError { get { return _hasMotorCommunicationError; } set { _hasMotorCommunicationError = value; } }

        private bool _hasMotorDriverOvercurrent;
        public bool hasMotorDriverOvercurrent { get { return _hasMotorDriverOvercurrent; } set { _hasMotorDriverOvercurrent = value; } }

        private bool _hasMotorDriverOvertemperature;
        public bool hasMotorDriverOvertemperature { get { return _hasMotorDriverOvertemperature; } set { _hasMotorDriverOvertemperature = value; } }

        private bool _hasMotorDriverOvervoltage;
        public bool hasMotorDriverOvervoltage { get { return _hasMotorDriverOvervoltage; } set { _hasMotorDriverOvervoltage = value; } }

        private bool _hasMotorDriverUndervoltage;
        public bool hasMotorDriverUndervoltage { get { return _hasMotorDriverUndervoltage; } set { _hasMotorDriverUndervoltage = value; } }

        private bool _hasObstacleDetected;
        public bool hasObstacleDetected { get { return _hasObstacleDetected; } set { _hasObstacleDetected = value; } }

        private bool _hasOvercurrentProtection;
        public bool hasOvercurrentProtection { get { return _hasOvercurrentProtection; } set { _hasOvercurrentProtection = value; } }

        private bool _hasThermalProtection;
        public bool hasThermalProtection { get { return _hasThermalProtection; } set { _hasThermalProtection = value; } }

        private bool _hasTorqueExceeded;
        public bool hasTorqueExceeded { get { return _hasTorqueExceeded; } set { _hasTorqueExceeded = value; } }

        /// <summary>
        /// No member combines the values, so asking whether the shade has any error means checking
        /// all twelve fields one by one.
        /// </summary>
        private bool _firmwareLoadError;
        public bool firmwareLoadError { get { return _firmwareLoadError; } set { _firmwareLoadError = value; } }

        private bool _firmwareUpgradeInProgress;
        /// <summary>
        /// firmwareUpgradeInProgress sits with the error values and is stored the same way, as a
        /// bool set from outside.
        /// </summary>
        public bool firmwareUpgradeInProgress { get { return _firmwareUpgradeInProgress; } set { _firmwareUpgradeInProgress = value; } }

        private bool _latchedOvercurrent;
        public bool latchedOvercurrent { get { return _latchedOvercurrent; } set { _latchedOvercurrent = value; } }

        private bool _motorCommunicationError;
        public bool motorCommunicationError { get { return _motorCommunicationError; } set { _motorCommunicationError = value; } }

        private bool _motorDriverOvercurrent;
        /// <summary>
        /// motorDriverOvervoltage can read true while motorDriverOvertemperature stays false; no
        /// member keeps the four motor driver values consistent.
        /// </summary>
        public bool motorDriverOvercurrent { get { return _motorDriverOvercurrent; } set { _motorDriverOvercurrent = value; } }

        private bool _motorDriverOvertemperature;
        public bool motorDriverOvertemperature { get { return _motorDriverOvertemperature; } set { _motorDriverOvertemperature = value; } }

        private bool _motorDriverOvervoltage;
        public bool motorDriverOvervoltage { get { return _motorDriverOvervoltage; } set { _motorDriverOvervoltage = value; } }

        private bool _motorDriverUndervoltage;
        public bool motorDriverUndervoltage { get { return _motorDriverUndervoltage; } set { _motorDriverUndervoltage = value; } }

        private bool _obstacleDetected;
        public bool obstacleDetected { get { return _obstacleDetected; } set { _obstacleDetected = value; } }

        /// <summary>
        /// overcurrentProtection, latchedOvercurrent and motorDriverOvercurrent are three separate
        /// fields; setting one leaves the others unchanged.
        /// </summary>
        private bool _overcurrentProtection;
        public bool overcurrentProtection { get { return _overcurrentProtection; } set { _overcurrentProtection = value; } }

        private bool _thermalProtection;
        public bool thermalProtection { get { return _thermalProtection; } set { _thermalProtection = value; } }

        private bool _torqueExceeded;
        /// <summary>
        /// A new error kind needs both a value here and a has-flag in the first block to keep the
        /// pairing intact.
        /// </summary>
        public bool torqueExceeded { get { return _torqueExceeded; } set { _torqueExceeded = value; } }
    }

}
