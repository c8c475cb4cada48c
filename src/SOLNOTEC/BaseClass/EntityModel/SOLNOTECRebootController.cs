/*
 * Models a reboot capability tagged SOLNOTECApi("rebootController"), with has flags, a
 * reboot-required flag and a status, plus string constants that hold the two property names.
 * Reboot takes no arguments and calls send with null.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("rebootController")]

    public class SOLNOTECRebootController : SOLNOTECCapability
    {
        public const string RebootRequiredPropertyName = "rebootRequired";
        public const string StatusPropertyName = "status";

        private bool _hasReboot;
        public bool hasReboot { get { return _hasReboot; } set { _hasReboot = value; } }

        private bool _hasRebootRequired;
        public bool hasRebootRequired { get { return _hasRebootRequired; } set { _hasRebootRequired = value; } }

        private bool _hasStatus;
        public bool hasStatus { get { return _hasStatus; } set { _hasStatus = value; } }

        private bool _rebootRequired;
        public bool rebootRequired { get { return _rebootRequired; } set { _rebootRequired = value; } }

        private SOLNOTECRebootControllerRebootStatus _status;
        public SOLNOTECRebootControllerRebootStatus status { get { return _status; } set { _status = value; } }
        /// <summary>
        /// Reboot does not change status or rebootRequired; they change only when assigned.
        /// </summary>
        public object Reboot() { return send(null); }
    }

}
