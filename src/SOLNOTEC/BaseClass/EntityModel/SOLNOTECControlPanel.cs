/*
 * Holds panel-lock state for one device: the lock flag, has flags for reading it and for enabling
 * and disabling the lock, and handler slots for both commands. Nothing here invokes the handlers
 * or keeps the flags in step with isPanelLocked.
 */
using SOLNOTEC.BaseClass;
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("controlPanel")]

    public class SOLNOTECControlPanel
    {
        private bool _hasDisablePanelLock;
        public bool hasDisablePanelLock { get { return _hasDisablePanelLock; } set { _hasDisablePanelLock = value; } }

        private bool _hasEnablePanelLock;
        public bool hasEnablePanelLock { get { return _hasEnablePanelLock; } set { _hasEnablePanelLock = value; } }

        private bool _hasIsPanelLocked;
        public bool hasIsPanelLocked { get { return _hasIsPanelLocked; } set { _hasIsPanelLocked = value; } }

        private bool _isPanelLocked;
        public bool isPanelLocked { get { return _isPanelLocked; } set { _isPanelLocked = value; } }

        private SOLNOTECBaseDevice _device;
        public SOLNOTECBaseDevice device { get { return _device; } set { _device = value; } }

        /// <summary>
        /// Public delegate fields that stay null until assigned.
        /// </summary>
        public Action onDisablePanelLock;
        public Action onEnablePanelLock;
    }
}
