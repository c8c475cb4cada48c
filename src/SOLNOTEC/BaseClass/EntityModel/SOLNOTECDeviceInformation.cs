/*
 * Holds descriptive data: manufacturer, model, serial number, firmware version, a UX category with
 * extra categories, additional properties and a map of component versions, each beside its own has
 * flag. There is no device reference and no handler, only stored values. Every string starts empty
 * and every collection starts empty, but each setter stores whatever it receives, null included,
 * so a reader cannot count on a non-null value after assignment. Assigning a value never sets its
 * has flag.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("deviceInformation")]

    public class SOLNOTECDeviceInformation
    {
        private bool _hasAdditionalProperties;
        public bool hasAdditionalProperties { get { return _hasAdditionalProperties; } set { _hasAdditionalProperties = value; } }

        private bool _hasAdditionalUxCategories;
        public bool hasAdditionalUxCategories { get { return _hasAdditionalUxCategories; } set { _hasAdditionalUxCategories = value; } }

        private bool _hasFirmwareVersion;
        public bool hasFirmwareVersion { get { return _hasFirmwareVersion; } set { _hasFirmwareVersion = value; } }

        private bool _hasManufacturer;
        public bool hasManufacturer { get { return _hasManufacturer; } set { _hasManufacturer = value; } }

        private bool _hasModel;
        public bool hasModel { get { return _hasModel; } set { _hasModel = value; } }

        private bool _hasSerialNumber;
        public bool hasSerialNumber { get { return _hasSerialNumber; } set { _hasSerialNumber = value; } }

        private bool _hasSystemComponentVersions;
        public bool hasSystemComponentVersions { get { return _hasSystemComponentVersions; } set { _hasSystemComponentVersions = value; } }

        private bool _hasUxCategory;
        public bool hasUxCategory { get { return _hasUxCategory; } set { _hasUxCategory = value; } }

        /// <summary>
        /// A flat list of strings with no key structure; order is whatever the caller inserts.
        /// </summary>
        private List<string> _additionalProperties = new List<string>();
        public List<string> additionalProperties { get { return _additionalProperties; } set { _additionalProperties = value; } }

        private List<string> _additionalUxCategories = new List<string>();
        public List<string> additionalUxCategories { get { return _additionalUxCategories; } set { _additionalUxCategories = value; } }

        /// <summary>
        /// Stored as free text; no version parsing or comparison happens here.
        /// </summary>
        private string _firmwareVersion = String.Empty;
        public string firmwareVersion { get { return _firmwareVersion; } set { _firmwareVersion = value; } }

        private string _manufacturer = String.Empty;
        public string manufacturer { get { return _manufacturer; } set { _manufacturer = value; } }

        private string _model = String.Empty;
        public string model { get { return _model; } set { _model = value; } }

        private string _serialNumber = String.Empty;
        public string serialNumber { get { return _serialNumber; } set { _serialNumber = value; } }

        /// <summary>
        /// Keys and values are both strings; the default Dictionary comparer is ordinal and
        /// case-sensitive, so "Main" and "main" are separate entries, and the indexer overwrites a
        /// duplicate key while Add throws on one.
        /// </summary>
        private Dictionary<string, string> _systemComponentVersions = new Dictionary<string, string>();
        public Dictionary<string, string> systemComponentVersions { get { return _systemComponentVersions; } set { _systemComponentVersions = value; } }

        private string _uxCategory = String.Empty;
        public string uxCategory { get { return _uxCategory; } set { _uxCategory = value; } }
    }
}
