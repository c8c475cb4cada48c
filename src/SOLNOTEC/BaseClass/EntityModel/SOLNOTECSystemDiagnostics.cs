/*
 * Holds a system's diagnostics: component temperatures and cooling fans keyed by string, CPU and
 * RAM use as percentages, and uptime, each beside a has-flag. The five constants spell those
 * property names as strings. All values are plain stored fields, so a has-flag and its value
 * change independently.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("systemDiagnostics")]

    public class SOLNOTECSystemDiagnostics
    {
        /// <summary>
        /// Each constant matches the name of the property it refers to, so renaming a property
        /// means updating its constant too.
        /// </summary>
        public const string ComponentTemperaturesPropertyName = "componentTemperatures";
        public const string CoolingFansPropertyName = "coolingFans";
        public const string CpuUsagePercentPropertyName = "cpuUsagePercent";
        public const string RamUsagePercentPropertyName = "ramUsagePercent";
        public const string UptimeMinutesPropertyName = "uptimeMinutes";

        private bool _hasComponentTemperatures;
        public bool hasComponentTemperatures { get { return _hasComponentTemperatures; } set { _hasComponentTemperatures = value; } }

        private bool _hasCoolingFans;
        public bool hasCoolingFans { get { return _hasCoolingFans; } set { _hasCoolingFans = value; } }

        private bool _hasCpuUsagePercent;
        public bool hasCpuUsagePercent { get { return _hasCpuUsagePercent; } set { _hasCpuUsagePercent = value; } }

        private bool _hasRamUsagePercent;
        public bool hasRamUsagePercent { get { return _hasRamUsagePercent; } set { _hasRamUsagePercent = value; } }

        private bool _hasUptimeMinutes;
        public bool hasUptimeMinutes { get { return _hasUptimeMinutes; } set { _hasUptimeMinutes = value; } }

        /// <summary>
        /// Both dictionaries start empty rather than null, so callers can add entries or enumerate
        /// them at once.
        /// </summary>
        private Dictionary<string, SOLNOTECSystemDiagnosticsComponentTemperature> _componentTemperatures = new Dictionary<string, SOLNOTECSystemDiagnosticsComponentTemperature>();
        /// <summary>
        /// Setting componentTemperatures replaces the dictionary reference; code still holding the
        /// old one no longer sees this object's entries.
        /// </summary>
        public Dictionary<string, SOLNOTECSystemDiagnosticsComponentTemperature> componentTemperatures { get { return _componentTemperatures; } set { _componentTemperatures = value; } }

        private Dictionary<string, SOLNOTECSystemDiagnosticsCoolingFanStatus> _coolingFans = new Dictionary<string, SOLNOTECSystemDiagnosticsCoolingFanStatus>();
        public Dictionary<string, SOLNOTECSystemDiagnosticsCoolingFanStatus> coolingFans { get { return _coolingFans; } set { _coolingFans = value; } }

        private long _cpuUsagePercent;
        /// <summary>
        /// Neither percentage is clamped: a cpuUsagePercent of 120 is stored as 120.
        /// </summary>
        public long cpuUsagePercent { get { return _cpuUsagePercent; } set { _cpuUsagePercent = value; } }

        private long _ramUsagePercent;
        public long ramUsagePercent { get { return _ramUsagePercent; } set { _ramUsagePercent = value; } }

        /// <summary>
        /// Counted in minutes, so one day of uptime reads 1440.
        /// </summary>
        private long _uptimeMinutes;
        public long uptimeMinutes { get { return _uptimeMinutes; } set { _uptimeMinutes = value; } }
    }

}
