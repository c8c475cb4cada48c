/*
 * Describes a pool: whether it is enabled, its type, a list of part devices and a string-keyed
 * dictionary of sections, each paired with a has-flag. The class holds state only, with no base
 * type or methods.
 */
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("pool")]

    public class SOLNOTECPool
    {
        private bool _hasIsEnabled;
        public bool hasIsEnabled { get { return _hasIsEnabled; } set { _hasIsEnabled = value; } }

        private bool _hasParts;
        public bool hasParts { get { return _hasParts; } set { _hasParts = value; } }

        private bool _hasSections;
        public bool hasSections { get { return _hasSections; } set { _hasSections = value; } }

        private bool _hasType;
        public bool hasType { get { return _hasType; } set { _hasType = value; } }

        private bool _isEnabled;
        public bool isEnabled { get { return _isEnabled; } set { _isEnabled = value; } }

        /// <summary>
        /// parts and sections start empty rather than null, though their setters can still replace
        /// either with null.
        /// </summary>
        private List<SOLNOTECBaseDevice> _parts = new List<SOLNOTECBaseDevice>();
        public List<SOLNOTECBaseDevice> parts { get { return _parts; } set { _parts = value; } }

        private Dictionary<string, SOLNOTECPoolSection> _sections = new Dictionary<string, SOLNOTECPoolSection>();
        public Dictionary<string, SOLNOTECPoolSection> sections { get { return _sections; } set { _sections = value; } }

        private SOLNOTECPoolType _type;
        public SOLNOTECPoolType type { get { return _type; } set { _type = value; } }
    }

}
