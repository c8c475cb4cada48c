/*
 * Holds automatic power-off settings for one device: a chosen configuration with its supported
 * list, a time and a remaining time as plain longs, and a has flag for each value and command. All
 * values and flags are set independently, and nothing here checks that configuration appears in
 * supportedConfigurations or that remainingTime stays within time.
 */
using SOLNOTEC.BaseClass;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("deviceAutoPowerOff")]

    public class SOLNOTECDeviceAutoPowerOff
    {
        private bool _hasConfiguration;
        public bool hasConfiguration { get { return _hasConfiguration; } set { _hasConfiguration = value; } }

        private bool _hasConfigure;
        public bool hasConfigure { get { return _hasConfigure; } set { _hasConfigure = value; } }

        private bool _hasRemainingTime;
        public bool hasRemainingTime { get { return _hasRemainingTime; } set { _hasRemainingTime = value; } }

        private bool _hasSetTime;
        public bool hasSetTime { get { return _hasSetTime; } set { _hasSetTime = value; } }

        private bool _hasTime;
        public bool hasTime { get { return _hasTime; } set { _hasTime = value; } }

        private string _configuration = String.Empty;
        public string configuration { get { return _configuration; } set { _configuration = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }

        /// <summary>
        /// No unit is attached here; the value is stored as given, negatives included.
        /// </summary>
        private long _remainingTime;
        public long remainingTime { get { return _remainingTime; } set { _remainingTime = value; } }

        /// <summary>
        /// Starts as an empty list owned by this instance; the setter replaces the reference rather
        /// than copying the list it receives.
        /// </summary>
        private List<string> _supportedConfigurations = new List<string>();
        public List<string> supportedConfigurations { get { return _supportedConfigurations; } set { _supportedConfigurations = value; } }

        private long _time;
        public long time { get { return _time; } set { _time = value; } }
    }
}
