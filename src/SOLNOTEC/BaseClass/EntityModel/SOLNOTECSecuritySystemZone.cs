/*
 * Describes one security zone as four status values and a type, each beside a has-flag of the same
 * name, plus flags for bypass and unbypass. Every member is a plain stored field. Nothing links a
 * flag to its value, so isBypassed can read true while hasIsBypassed is false.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("securitySystemZone")]

    public class SOLNOTECSecuritySystemZone
    {
        private bool _hasBypass;
        public bool hasBypass { get { return _hasBypass; } set { _hasBypass = value; } }

        private bool _hasIsBypassed;
        public bool hasIsBypassed { get { return _hasIsBypassed; } set { _hasIsBypassed = value; } }

        private bool _hasIsFaulted;
        public bool hasIsFaulted { get { return _hasIsFaulted; } set { _hasIsFaulted = value; } }

        private bool _hasIsMissing;
        public bool hasIsMissing { get { return _hasIsMissing; } set { _hasIsMissing = value; } }

        private bool _hasIsTampered;
        public bool hasIsTampered { get { return _hasIsTampered; } set { _hasIsTampered = value; } }

        private bool _hasType;
        public bool hasType { get { return _hasType; } set { _hasType = value; } }

        /// <summary>
        /// hasBypass and hasUnbypass have no value or callback in this class; they are flags only.
        /// </summary>
        private bool _hasUnbypass;
        public bool hasUnbypass { get { return _hasUnbypass; } set { _hasUnbypass = value; } }

        private bool _isBypassed;
        public bool isBypassed { get { return _isBypassed; } set { _isBypassed = value; } }

        private bool _isFaulted;
        public bool isFaulted { get { return _isFaulted; } set { _isFaulted = value; } }

        private bool _isMissing;
        public bool isMissing { get { return _isMissing; } set { _isMissing = value; } }

        private bool _isTampered;
        public bool isTampered { get { return _isTampered; } set { _isTampered = value; } }

        /// <summary>
        /// SOLNOTECSecuritySystemZoneType declares no members, so type keeps its default unless it
        /// is set.
        /// </summary>
        private SOLNOTECSecuritySystemZoneType _type;
        public SOLNOTECSecuritySystemZoneType type { get { return _type; } set { _type = value; } }
    }

}
