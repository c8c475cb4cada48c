/*
 * Describes one pool part: its type, its owning section id, a property list, nested part devices
 * and a list of values. value(key) returns the first entry in values whose Key matches. Only that
 * lookup holds any logic; every other member is plain settable state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("poolPart")]

    public class SOLNOTECPoolPart
    {
        private bool _hasProperties;
        public bool hasProperties { get { return _hasProperties; } set { _hasProperties = value; } }

        private bool _hasSectionId;
        public bool hasSectionId { get { return _hasSectionId; } set { _hasSectionId = value; } }

        private bool _hasType;
        public bool hasType { get { return _hasType; } set { _hasType = value; } }

        private List<SOLNOTECPoolPartProperty> _properties = new List<SOLNOTECPoolPartProperty>();
        public List<SOLNOTECPoolPartProperty> properties { get { return _properties; } set { _properties = value; } }

        /// <summary>
        /// sectionId starts as an empty string, and no code here checks it against any pool's
        /// sections.
        /// </summary>
        private string _sectionId = String.Empty;
        public string sectionId { get { return _sectionId; } set { _sectionId = value; } }

        private SOLNOTECPoolPartPartType _type;
        public SOLNOTECPoolPartPartType type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// values has no has-flag and is the list that value(key) searches in order. With entries
        /// keyed "a", "b", "a", value("a") returns the first "a" entry. Null entries are skipped,
        /// and a null list gives null instead of throwing.
        /// </summary>
        private List<SOLNOTECPoolPartValue> _values = new List<SOLNOTECPoolPartValue>();
        public List<SOLNOTECPoolPartValue> values { get { return _values; } set { _values = value; } }

        /// <summary>
        /// parts holds nested part devices and has no has-flag either.
        /// </summary>
        private List<SOLNOTECBaseDevice> _parts = new List<SOLNOTECBaseDevice>();
        public List<SOLNOTECBaseDevice> parts { get { return _parts; } set { _parts = value; } }

        /// <summary>
        /// The value with this key, or null when the part has none.
        /// </summary>
        public SOLNOTECPoolPartValue value(string key) { return values?.FirstOrDefault(v => v != null && v.Key == key); }
    }

}
