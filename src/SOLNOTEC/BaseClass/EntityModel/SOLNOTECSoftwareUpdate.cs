/*
 * Exposes a device's automatic update setting as a capability, with support flags, the current
 * state and two callback fields. Each command passes its callback, along with a lambda that writes
 * isAutoUpdateEnabled, to the inherited run.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("softwareUpdate")]

    public class SOLNOTECSoftwareUpdate : SOLNOTECCapability
    {
        /// <summary>
        /// The constant spells the isAutoUpdateEnabled property name as a string.
        /// </summary>
        public const string IsAutoUpdateEnabledPropertyName = "isAutoUpdateEnabled";

        private bool _hasDisableAutoUpdate;
        public bool hasDisableAutoUpdate { get { return _hasDisableAutoUpdate; } set { _hasDisableAutoUpdate = value; } }

        private bool _hasEnableAutoUpdate;
        public bool hasEnableAutoUpdate { get { return _hasEnableAutoUpdate; } set { _hasEnableAutoUpdate = value; } }

        private bool _hasIsAutoUpdateEnabled;
        public bool hasIsAutoUpdateEnabled { get { return _hasIsAutoUpdateEnabled; } set { _hasIsAutoUpdateEnabled = value; } }

        private bool _isAutoUpdateEnabled;
        public bool isAutoUpdateEnabled { get { return _isAutoUpdateEnabled; } set { _isAutoUpdateEnabled = value; } }

        public Action onDisableAutoUpdate;
        public Action onEnableAutoUpdate;

        /// <summary>
        /// The callbacks take precedence; without them isAutoUpdateEnabled is set.
        /// </summary>
        public object DisableAutoUpdate() { return run(onDisableAutoUpdate, () => isAutoUpdateEnabled = false); }
        /// <summary>
        /// Neither command reads hasEnableAutoUpdate or hasDisableAutoUpdate; the lambda writes
        /// this object's own isAutoUpdateEnabled whenever run invokes it.
        /// </summary>
        public object EnableAutoUpdate() { return run(onEnableAutoUpdate, () => isAutoUpdateEnabled = true); }
    }

}
