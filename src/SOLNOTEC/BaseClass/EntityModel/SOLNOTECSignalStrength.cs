/*
 * Holds a signal's strength as dBm, as a percentage and as a named level, each with a has-flag,
 * along with the list of level names. The three constants spell the property names as strings.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("signalStrength")]

    public class SOLNOTECSignalStrength
    {
        public const string DBmPropertyName = "dBm";
        public const string PercentagePropertyName = "percentage";
        public const string StrengthPropertyName = "strength";

        private bool _hasDBm;
        public bool hasDBm { get { return _hasDBm; } set { _hasDBm = value; } }

        private bool _hasPercentage;
        public bool hasPercentage { get { return _hasPercentage; } set { _hasPercentage = value; } }

        private bool _hasStrength;
        public bool hasStrength { get { return _hasStrength; } set { _hasStrength = value; } }

        /// <summary>
        /// Passed on as read, with no range: -70 dBm stays -70.
        /// </summary>
        private long _dBm;
        public long dBm { get { return _dBm; } set { _dBm = value; } }

        private long _percentage;
        /// <summary>
        /// percentage is stored as given with no clamp, so 150 stays 150.
        /// </summary>
        public long percentage { get { return _percentage; } set { _percentage = value; } }

        private string _strength = String.Empty;
        /// <summary>
        /// The setter doesn't check strength against strengthValues; any string, null included, is
        /// stored.
        /// </summary>
        public string strength { get { return _strength; } set { _strength = value; } }

        private List<string> _strengthValues = new List<string>();
        /// <summary>
        /// strengthValues starts empty, and its setter stores the caller's list reference.
        /// </summary>
        public List<string> strengthValues { get { return _strengthValues; } set { _strengthValues = value; } }
    }

}
